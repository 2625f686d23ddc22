/*
 * Maps one row of dbo.LogmasterSecondVerification for LINQ to SQL and writes it to the database. A
 * caller fills the properties and then calls insert_Data, which opens a new EvbetraDataContext on
 * SystemDetails.GetConnectionString, queues this object and submits it at once. Each setter skips
 * a value equal to the stored one. Otherwise it raises PropertyChanging, stores the field, then
 * raises PropertyChanged, which is how LINQ to SQL change tracking and any binding learn of edits.
 * The Column attributes name the private fields as storage, so rows that LINQ to SQL loads fill
 * those fields directly without raising the events.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace CalbeTra
{
    /// <summary>
    /// A repeated check from the mobile of an earlier LogMaster row.
    /// </summary>
    [Table(Name = "dbo.LogmasterSecondVerification")]
    public class LogmasterSecondVerification : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name serves every PropertyChanging call in
        /// this class. Listeners therefore learn that some property of this object is about to
        /// change, but not which one.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds the context made by the most recent insert_Data call and is null before that. It
        /// has no Column attribute, so LINQ to SQL does not map it.
        /// </summary>
        EvbetraDataContext db;

        private long _ID;
        /// <summary>
        /// Nullable, so a row can be saved with no earlier row named. No association is declared in
        /// this class, so the link exists only as this value.
        /// </summary>
        private System.Nullable<long> _LogmasterID;
        private System.Nullable<long> _UserID;
        private string _MobileNo;
        private string _UniqueCode;
        private string _Message;
        private string _Result;
        private System.Nullable<int> _VerificationCount;
        private string _Source;

        /// <summary>
        /// Each call builds a new context and keeps it in db. SubmitChanges sends the INSERT and,
        /// through AutoSync on ID, copies the server's identity value back into ID before
        /// returning. Failures, such as a refused connection or a constraint error, come out of
        /// SubmitChanges as exceptions.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.LogmasterSecondVerifications.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// IsDbGenerated keeps any ID set before insert_Data out of the INSERT, because the server
        /// assigns it. AutoSync.OnInsert then writes that value back, so ID reads 0 until the
        /// insert has been submitted.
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
                // Setting the value the field already holds raises neither event, so listeners see
                // nothing for a no-op assignment.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        [Column(Storage = "_LogmasterID", DbType = "BigInt")]
        public System.Nullable<long> LogmasterID
        {
            get
            {
                return this._LogmasterID;
            }
            set
            {
                // Lifted comparison on the nullable: null against null counts as equal, and null
                // against a number counts as different. Going from null to 0 therefore still
                // raises both events.
                if ((this._LogmasterID != value))
                {
                    this.SendPropertyChanging();
                    this._LogmasterID = value;
                    this.SendPropertyChanged("LogmasterID");
                }
            }
        }

        [Column(Storage = "_UserID", DbType = "BigInt")]
        public System.Nullable<long> UserID
        {
            get
            {
                return this._UserID;
            }
            set
            {
                if ((this._UserID != value))
                {
                    this.SendPropertyChanging();
                    this._UserID = value;
                    this.SendPropertyChanged("UserID");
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
                // String != compares contents, not references. The setter does not check the
                // VarChar(50) limit; that limit applies only when the row is written.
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

        [Column(Storage = "_Result", DbType = "VarChar(50)")]
        public string Result
        {
            get
            {
                return this._Result;
            }
            set
            {
                if ((this._Result != value))
                {
                    this.SendPropertyChanging();
                    this._Result = value;
                    this.SendPropertyChanged("Result");
                }
            }
        }

        /// <summary>
        /// Nullable, so a count that was never set is written as NULL, not 0.
        /// </summary>
        [Column(Storage = "_VerificationCount", DbType = "Int")]
        public System.Nullable<int> VerificationCount
        {
            get
            {
                return this._VerificationCount;
            }
            set
            {
                if ((this._VerificationCount != value))
                {
                    this.SendPropertyChanging();
                    this._VerificationCount = value;
                    this.SendPropertyChanged("VerificationCount");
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field changes, because LINQ to SQL listens to this event to keep the
        /// object's original values. That is why every setter calls it ahead of the assignment.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object per call carries the name. The string literal in each setter must stay
        /// equal to its property's name, or bindings will not refresh that property.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
