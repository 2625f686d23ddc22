/*
 * Maps one row of the dbo.LogMaster table for LINQ to SQL, and the object also saves itself. Each
 * insert, delete or update method opens a new EvbetraDataContext from
 * SystemDetails.GetConnectionString and ends with a single SubmitChanges, so no change is left
 * pending between calls. Property setters raise PropertyChanging before a real change and
 * PropertyChanged after it, and this is how a context tracking the object learns what to write.
 * insert_Data and delete_Data attach the caller's own instance, while update_Data edits a copy
 * loaded by ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Web;
using TechUtilities;


namespace CalbeTra
{
    [Table(Name = "dbo.LogMaster")]
    public class LogMaster : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every PropertyChanging raise shares this one args object, whose property name is empty.
        /// The change tracker only needs to know that some member is about to change, so no
        /// per-property name or allocation is needed.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds the context made by the latest instance call. Each insert, delete or update
        /// replaces it with a new one.
        /// </summary>
        EvbetraDataContext db;

        /// <summary>
        /// Identity key. It is 0 until the SubmitChanges in insert_Data copies back the value the
        /// database generated.
        /// </summary>
        private long _ID;
        private System.Nullable<long> _UserID;
        private string _MobileNo;
        private string _UniqueCode;
        private string _Message;
        private string _Result;
        private System.Nullable<int> _VerificationCount;
        private string _VerificationSource;
        private string _Circle;
        private string _userAddress;
        private System.Nullable<System.DateTime> _VerifiedDate;
        private string _latlong;

        #region Insert Update Delete
        /// <summary>
        /// Adds this instance to a new context and saves it at once. ID is marked IsDbGenerated
        /// with AutoSync.OnInsert, so after SubmitChanges returns, ID holds the new identity value,
        /// for example 0 before the call and 57 after it.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.LogMasters.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// Queues every item and writes them all in one SubmitChanges. LINQ to SQL runs that call
        /// in one transaction when none is open, so if any row fails the whole batch rolls back.
        /// Each object that is saved gets its own generated ID. An empty list sends nothing.
        /// </summary>
        public static void insert_BulkData(List<LogMaster> objs)
        {
            EvbetraDataContext data = new EvbetraDataContext(SystemDetails.GetConnectionString);
            data.LogMasters.InsertAllOnSubmit(objs);
            data.SubmitChanges();
        }

        /// <summary>
        /// Attach treats the instance as an unchanged copy of an existing row, found by ID, so the
        /// caller can delete with an object this context never loaded. No column sets UpdateCheck,
        /// so the values on the instance also serve as the original values for the concurrency
        /// check. If the stored row no longer matches them, SubmitChanges throws
        /// ChangeConflictException.
        /// </summary>
        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.LogMasters.Attach(this);
            db.LogMasters.DeleteOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// Works like delete_Data for a list: every object is attached, marked and removed in one
        /// SubmitChanges. One missing or mismatched row makes the whole call throw.
        /// </summary>
        public static void delete_BulkData(List<LogMaster> objs)
        {
            EvbetraDataContext data = new EvbetraDataContext(SystemDetails.GetConnectionString);
            data.LogMasters.AttachAll(objs);
            data.LogMasters.DeleteAllOnSubmit(objs);
            data.SubmitChanges();
        }

        /// <summary>
        /// Loads the stored row by ID into a tracked copy, writes this instance's values into every
        /// mapped column except ID, and saves.
        /// </summary>
        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // Single throws InvalidOperationException when no row has this ID. For example, an
            // instance that was never inserted still has ID 0, and this throws if no stored row
            // has that ID.
            LogMaster TempObj = db.LogMasters.Single(c => c.ID == this.ID);
            // Each assignment goes through the setter, so only values that really differ raise
            // PropertyChanging and mark TempObj as changed. SubmitChanges then updates only those
            // columns, and sends no UPDATE when nothing differs.
            TempObj.Message = this._Message;
            TempObj.MobileNo = this._MobileNo;
            TempObj.Result = this._Result;
            TempObj.UniqueCode = this._UniqueCode;
            TempObj.UserID = this._UserID;
            TempObj.VerificationCount = this._VerificationCount;
            TempObj.VerificationSource = this._VerificationSource;
            TempObj.Circle = this._Circle;
            TempObj.VerifiedDate = this._VerifiedDate;
            TempObj.userAddress = this._userAddress;
            TempObj.latlong = this._latlong;
            db.SubmitChanges();
            // Reloads TempObj from the database after the write. The caller's instance is not
            // attached to db, so its own fields keep the values they had.
            db.Refresh(RefreshMode.OverwriteCurrentValues, TempObj);
        }

        #endregion

        public LogMaster()
        {
        }

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Assigning the value already held does nothing and raises no events, so unchanged
                // members stay out of the change set.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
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
                // Comparison of nullables: null against null counts as equal, while null against 5
                // counts as a change and raises both events.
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
                // String != compares contents, so assigning an equal string that is a different
                // object raises nothing.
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
        /// The setter does not check the declared column lengths, such as 450 characters here. A
        /// longer value is passed on to the database as it is.
        /// </summary>
        [Column(Storage = "_Message", DbType = "VarChar(450)")]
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

        [Column(Storage = "_VerificationSource", DbType = "VarChar(50)")]
        public string VerificationSource
        {
            get
            {
                return this._VerificationSource;
            }
            set
            {
                if ((this._VerificationSource != value))
                {
                    this.SendPropertyChanging();
                    this._VerificationSource = value;
                    this.SendPropertyChanged("VerificationSource");
                }
            }
        }

        [Column(Storage = "_Circle", DbType = "VarChar(50)")]
        public string Circle
        {
            get
            {
                return this._Circle;
            }
            set
            {
                if ((this._Circle != value))
                {
                    this.SendPropertyChanging();
                    this._Circle = value;
                    this.SendPropertyChanged("Circle");
                }
            }
        }

        [Column(Storage = "_userAddress", DbType = "VarChar(255)")]
        public string userAddress
        {
            get
            {
                return this._userAddress;
            }
            set
            {
                if ((this._userAddress != value))
                {
                    this.SendPropertyChanging();
                    this._userAddress = value;
                    this.SendPropertyChanged("userAddress");
                }
            }
        }

        [Column(Storage = "_VerifiedDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> VerifiedDate
        {
            get
            {
                return this._VerifiedDate;
            }
            set
            {
                if ((this._VerifiedDate != value))
                {
                    this.SendPropertyChanging();
                    this._VerifiedDate = value;
                    this.SendPropertyChanged("VerifiedDate");
                }
            }
        }

        [Column(Storage = "_latlong", DbType = "VarChar(255)")]
        public string latlong
        {
            get
            {
                return this._latlong;
            }
            set
            {
                if ((this._latlong != value))
                {
                    this.SendPropertyChanging();
                    this._latlong = value;
                    this.SendPropertyChanged("latlong");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field is assigned, so a tracking context can copy the original values
        /// first. If the order were reversed, the tracker would record the new value as the
        /// original one and would see no change to save.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // If no context tracks the instance and nothing else subscribes, there is no handler
            // and the raise is skipped.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the assignment and carries the member name, for example "MobileNo", for
        /// listeners that need to know which value changed.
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
