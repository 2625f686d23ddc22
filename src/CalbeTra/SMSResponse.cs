/*
 * Maps one row of dbo.SMSResponse, an outgoing SMS kept together with the gateway's answer, and
 * inserts it. A caller fills the mobile number, code, product fields, message, response and date,
 * then calls insert_Data. That method opens a new EvbetraDataContext, queues this object and
 * submits it, after which ID holds the server-assigned identity. Each setter raises
 * PropertyChanging and PropertyChanged only when the new value differs from the stored one, which
 * is what LINQ to SQL change tracking relies on.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace CalbeTra
{
    /// <summary>
    /// An SMS sent through the gateway, with the gateway's reply.
    /// </summary>
    [Table(Name = "dbo.SMSResponse")]
    public class SMSResponse : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds the context from the most recent insert_Data call; null until then and not a
        /// mapped column.
        /// </summary>
        EvbetraDataContext db;

        private long _ID;
        private string _MobileNo;
        private string _UniqueCode;
        private string _ProductCode;
        private string _ProductName;
        private string _Message;
        private string _Response;
        private System.Nullable<System.DateTime> _MessageDate;

        /// <summary>
        /// A new context is built per call and SubmitChanges runs at once, so the row exists when
        /// the method returns. Any failure surfaces as an exception from SubmitChanges.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.SMSResponses.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// IsDbGenerated keeps a preset ID out of the INSERT, and AutoSync.OnInsert writes the
        /// generated value back after the submit.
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

        [Column(Storage = "_UniqueCode", DbType = "VarChar(50)")]
        public string UniqueCode
        {
            get
            {
                return this._UniqueCode;
            }
            set
            {
                if ((this._UniqueCode != value))
                {
                    this.SendPropertyChanging();
                    this._UniqueCode = value;
                    this.SendPropertyChanged("UniqueCode");
                }
            }
        }

        /// <summary>
        /// A VarChar(50) string here, whereas ProductMaster.ProductCode is a BigInt. Code that
        /// joins or compares the two must convert, for example from 42L to "42".
        /// </summary>
        [Column(Storage = "_ProductCode", DbType = "VarChar(50)")]
        public string ProductCode
        {
            get
            {
                return this._ProductCode;
            }
            set
            {
                if ((this._ProductCode != value))
                {
                    this.SendPropertyChanging();
                    this._ProductCode = value;
                    this.SendPropertyChanged("ProductCode");
                }
            }
        }

        /// <summary>
        /// Copied text, not a link: it keeps whatever name was set when the row was written.
        /// </summary>
        [Column(Storage = "_ProductName", DbType = "VarChar(200)")]
        public string ProductName
        {
            get
            {
                return this._ProductName;
            }
            set
            {
                if ((this._ProductName != value))
                {
                    this.SendPropertyChanging();
                    this._ProductName = value;
                    this.SendPropertyChanged("ProductName");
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
                if ((this._Message != value))
                {
                    this.SendPropertyChanging();
                    this._Message = value;
                    this.SendPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// VarChar(500). The setter does not check the length; a longer reply is refused only when
        /// the row is written.
        /// </summary>
        [Column(Storage = "_Response", DbType = "VarChar(500)")]
        public string Response
        {
            get
            {
                return this._Response;
            }
            set
            {
                if ((this._Response != value))
                {
                    this.SendPropertyChanging();
                    this._Response = value;
                    this.SendPropertyChanged("Response");
                }
            }
        }

        /// <summary>
        /// Not filled by this class. insert_Data writes the caller's value, or NULL if none was
        /// set.
        /// </summary>
        [Column(Storage = "_MessageDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> MessageDate
        {
            get
            {
                return this._MessageDate;
            }
            set
            {
                // Lifted comparison: null against null is equal, and null against a date differs.
                // Setting a first date therefore raises both events.
                if ((this._MessageDate != value))
                {
                    this.SendPropertyChanging();
                    this._MessageDate = value;
                    this.SendPropertyChanged("MessageDate");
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
