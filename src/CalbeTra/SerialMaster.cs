/*
 * Maps one row of dbo.SerialMaster. A row ties a serial number and unique code to product and
 * manufacturer details, with validity dates, three activity flags, a verification count and a
 * request number. The object persists itself through methods that each open a new
 * EvbetraDataContext from SystemDetails.GetConnectionString and submit at once. update_Data loads
 * the stored row by SerialID, overwrites every column from this object, then submits. Setters
 * raise change events only when a value really changes, and that is how the loaded copy becomes
 * marked as modified.
 */
namespace CalbeTra
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SerialMaster")]
    public class SerialMaster : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every setter. Its empty property name only signals that some property is about
        /// to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Each instance method sets this to a new context. It keeps no tracked state from one call
        /// to the next.
        /// </summary>
        EvbetraDataContext db;

        private long _SerialID;
        
        /// <summary>
        /// Separate from the identity key SerialID. This column allows NULL, so a row may exist
        /// without a serial number.
        /// </summary>
        private System.Nullable<long> _SerialNo;
        
        /// <summary>
        /// The only string column mapped as NOT NULL. A null here makes SubmitChanges fail instead
        /// of storing an empty row.
        /// </summary>
        private string _UniqueCode;
        
        private string _ProductCode;
        
        private string _ProductName;
        
        private string _ManufacturerCode;
        
        private string _ManufacturerName;
        
        private System.Nullable<System.DateTime> _CreatedOn;
        
        private System.Nullable<System.DateTime> _ValidTill;
        
        /// <summary>
        /// This flag and the two after it are nullable Bit columns. Each has three states, and null
        /// is neither true nor false in comparisons such as Active == true.
        /// </summary>
        private System.Nullable<bool> _Active;
        
        private System.Nullable<bool> _InternationalActive;
        
        private System.Nullable<bool> _CountryActive;
        
        /// <summary>
        /// Nullable, so a row whose count was never set reads as null rather than 0.
        /// </summary>
        private System.Nullable<int> _VerificationCount;
        
        private System.Nullable<int> _ReqNo;

        /// <summary>
        /// SerialID is an identity column synced on insert. After SubmitChanges, this object holds
        /// the key the database generated.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.SerialMasters.InsertOnSubmit(this);
            db.SubmitChanges();
        }
        /// <summary>
        /// Queues the whole list and writes it in one SubmitChanges call. An empty list queues
        /// nothing, so nothing is written.
        /// </summary>
        public static void insert_BulkData(List<SerialMaster> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.SerialMasters.InsertAllOnSubmit(objs);
            db.SubmitChanges();
        }

        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // The object is attached as unchanged before deletion. Every column keeps the default
            // update check, so the DELETE matches only if all values held here equal the stored
            // row. Otherwise a ChangeConflictException is thrown.
            db.SerialMasters.Attach(this);
            db.SerialMasters.DeleteOnSubmit(this);
            db.SubmitChanges();
        }
        public static void delete_BulkData(List<SerialMaster> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // The whole list is attached and removed in one submission. If any row's check fails,
            // SubmitChanges throws.
            db.SerialMasters.AttachAll(objs);
            db.SerialMasters.DeleteAllOnSubmit(objs);
            db.SubmitChanges();
        }

        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // Single throws if no row has this SerialID.
            SerialMaster org = (from c in db.SerialMasters where c.SerialID == this.SerialID select c).Single();
            org.CreatedOn = this._CreatedOn; org.Active = this._Active; org.CountryActive = this._CountryActive; org.CreatedOn = this._CreatedOn;
            org.InternationalActive = this._InternationalActive; org.ManufacturerCode = this._ManufacturerCode; org.ManufacturerName = this._ManufacturerName;
            // org was loaded by this same SerialID, so the key assignment carries an equal value.
            // The setter sees no change and raises no events.
            org.ProductCode = this._ProductCode; org.ProductName = this._ProductName; org.SerialID = this._SerialID; org.SerialNo = this._SerialNo;
            org.UniqueCode = this._UniqueCode; org.ValidTill = this._ValidTill; org.ReqNo = this._ReqNo; org.VerificationCount = this._VerificationCount;
            db.SubmitChanges();
            // Reloads only org from the database. This object keeps the values the caller set.
            db.Refresh(RefreshMode.OverwriteCurrentValues, org);
        }
        public SerialMaster()
        {
        }
        
        /// <summary>
        /// Generated by the database and excluded from inserts. A new object reads 0 until
        /// insert_Data returns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long SerialID
        {
            get
            {
                return this._SerialID;
            }
            set
            {
                if ((this._SerialID != value))
                {
                    this.SendPropertyChanging();
                    this._SerialID = value;
                    this.SendPropertyChanged("SerialID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNo", DbType="BigInt")]
        public System.Nullable<long> SerialNo
        {
            get
            {
                return this._SerialNo;
            }
            set
            {
                if ((this._SerialNo != value))
                {
                    this.SendPropertyChanging();
                    this._SerialNo = value;
                    this.SendPropertyChanged("SerialNo");
                }
            }
        }

        /// <summary>
        /// CanBeNull=false tells LINQ to SQL that the column never holds NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniqueCode", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCode", DbType="VarChar(255)")]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductName", DbType="VarChar(255)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturerCode", DbType="VarChar(255)")]
        public string ManufacturerCode
        {
            get
            {
                return this._ManufacturerCode;
            }
            set
            {
                if ((this._ManufacturerCode != value))
                {
                    this.SendPropertyChanging();
                    this._ManufacturerCode = value;
                    this.SendPropertyChanged("ManufacturerCode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturerName", DbType="VarChar(255)")]
        public string ManufacturerName
        {
            get
            {
                return this._ManufacturerName;
            }
            set
            {
                if ((this._ManufacturerName != value))
                {
                    this.SendPropertyChanging();
                    this._ManufacturerName = value;
                    this.SendPropertyChanged("ManufacturerName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime")]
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
        
        /// <summary>
        /// Nullable. A row with no expiry date reads as null here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidTill", DbType="DateTime")]
        public System.Nullable<System.DateTime> ValidTill
        {
            get
            {
                return this._ValidTill;
            }
            set
            {
                if ((this._ValidTill != value))
                {
                    this.SendPropertyChanging();
                    this._ValidTill = value;
                    this.SendPropertyChanged("ValidTill");
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit column. Assigning null over true counts as a change and raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit")]
        public System.Nullable<bool> Active
        {
            get
            {
                return this._Active;
            }
            set
            {
                if ((this._Active != value))
                {
                    this.SendPropertyChanging();
                    this._Active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternationalActive", DbType="Bit")]
        public System.Nullable<bool> InternationalActive
        {
            get
            {
                return this._InternationalActive;
            }
            set
            {
                if ((this._InternationalActive != value))
                {
                    this.SendPropertyChanging();
                    this._InternationalActive = value;
                    this.SendPropertyChanged("InternationalActive");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryActive", DbType="Bit")]
        public System.Nullable<bool> CountryActive
        {
            get
            {
                return this._CountryActive;
            }
            set
            {
                if ((this._CountryActive != value))
                {
                    this.SendPropertyChanging();
                    this._CountryActive = value;
                    this.SendPropertyChanged("CountryActive");
                }
            }
        }
        
        /// <summary>
        /// Arithmetic on a null count stays null. For example, adding 1 to null gives null, not 1,
        /// so a count that was never set does not grow by incrementing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VerificationCount", DbType="Int")]
        public System.Nullable<int> VerificationCount
        {
            get
            {
                return this._VerificationCount;
            }
            set
            {
                // A lifted comparison: null and 3 count as different, null and null as equal.
                if ((this._VerificationCount != value))
                {
                    this.SendPropertyChanging();
                    this._VerificationCount = value;
                    this.SendPropertyChanged("VerificationCount");
                }
            }
        }
        
        /// <summary>
        /// Nullable Int column. It is compared and assigned like VerificationCount.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReqNo", DbType="Int")]
        public System.Nullable<int> ReqNo
        {
            get
            {
                return this._ReqNo;
            }
            set
            {
                if ((this._ReqNo != value))
                {
                    this.SendPropertyChanging();
                    this._ReqNo = value;
                    this.SendPropertyChanged("ReqNo");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Lets a tracking context copy the original values before the field changes. The UPDATE's
        /// WHERE clause checks against those copies.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new arguments object is built for each call, so listeners receive the name of the
        /// property that changed.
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
