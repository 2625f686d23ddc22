/*
 * Maps one row of dbo.SMSAnamoly, an incoming message logged with its mobile number, text, source
 * and time, and inserts it. A caller fills the properties and then calls insert_Data, which opens
 * a new EvbetraDataContext, queues this object and submits it. After that, ID holds the identity
 * the server assigned. Setters raise PropertyChanging and PropertyChanged only when the value
 * actually changes.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace CalbeTra
{
    /// <summary>
    /// An incoming message whose code was invalid.
    /// </summary>
    [Table(Name = "dbo.SMSAnamoly")]
    public class SMSAnamoly : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Context of the most recent insert_Data call; null before the first one and not mapped to
        /// any column.
        /// </summary>
        EvbetraDataContext db;

        private long _ID;
        private string _MobileNo;
        private string _Message;
        private string _Source;
        private System.Nullable<System.DateTime> _CreatedOn;

        /// <summary>
        /// Each call creates its own context from SystemDetails.GetConnectionString and submits
        /// immediately, so the row is written before the method returns. Any database error comes
        /// out of SubmitChanges as an exception.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.SMSAnamolies.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// Server-assigned identity. A value set before insert_Data is ignored, and
        /// AutoSync.OnInsert fills in the real one afterwards.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        [Column(Storage = "_MobileNo", DbType = "VarChar(50)")]
        public string MobileNo
        {
            get
            {
                return this._MobileNo;
            }
            set
            {
                if ((this._MobileNo != value))
                {
                    this.SendPropertyChanging();
                    this._MobileNo = value;
                    this.SendPropertyChanged("MobileNo");
                }
            }
        }

        [Column(Storage = "_Message", DbType = "VarChar(500)")]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                // String != compares contents. The setter does not check the VarChar(500) limit;
                // that limit applies only when the row is written.
                if ((this._Message != value))
                {
                    this.SendPropertyChanging();
                    this._Message = value;
                    this.SendPropertyChanged("Message");
                }
            }
        }

        [Column(Storage = "_Source", DbType = "VarChar(50)")]
        public string Source
        {
            get
            {
                return this._Source;
            }
            set
            {
                if ((this._Source != value))
                {
                    this.SendPropertyChanging();
                    this._Source = value;
                    this.SendPropertyChanged("Source");
                }
            }
        }

        /// <summary>
        /// Nothing in this class fills CreatedOn. It is an ordinary mapped column, so insert_Data
        /// writes whatever the caller set, and NULL if nothing was set.
        /// </summary>
        [Column(Storage = "_CreatedOn", DbType = "DateTime")]
        public System.Nullable<System.DateTime> CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                if ((this._CreatedOn != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedOn = value;
                    this.SendPropertyChanged("CreatedOn");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
