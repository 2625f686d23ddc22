/*
 * Maps one row of dbo.ManufacturerMaster for LINQ to SQL and carries its own insert, delete and
 * update calls. Each call builds a new EvbetraDataContext from SystemDetails.GetConnectionString,
 * queues its work and commits it with one SubmitChanges. The ID comes from the database on insert.
 * update_Data finds the stored row by that ID and copies the other eleven columns onto it. Change
 * notifications from the setters let the tracking context tell changed columns from unchanged
 * ones.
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
    [Table(Name = "dbo.ManufacturerMaster")]
    public class ManufacturerMaster : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args instance with an empty name, used for every PropertyChanging raise. The
        /// tracker reacts to the event, not to the name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Context from the most recent instance call. The next insert, delete or update overwrites
        /// it.
        /// </summary>
        EvbetraDataContext db;

        /// <summary>
        /// Database identity. It stays 0 on a new object until insert_Data has run SubmitChanges.
        /// </summary>
        private long _ID;
        private string _ManufacturerCode;
        private string _ManufacturerName;
        private string _Address1;
        private string _Address2;
        private string _City;
        private string _State;
        private string _Country;
        private string _ZipCode;
        private string _EmailID;
        private string _Website;
        private string _PhoneNo;

        #region Insert Update Delete
        /// <summary>
        /// Inserts this object through a new context. Because of AutoSync.OnInsert on ID, the
        /// generated key is written back into this instance once SubmitChanges succeeds.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ManufacturerMasters.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// All rows go in one SubmitChanges, which LINQ to SQL wraps in a transaction when none is
        /// open. If one row is rejected, for example because of a null ManufacturerCode, none of
        /// the batch is kept.
        /// </summary>
        public static void insert_BulkData(List<ManufacturerMaster> objs)
        {
            EvbetraDataContext data = new EvbetraDataContext(SystemDetails.GetConnectionString);
            data.ManufacturerMasters.InsertAllOnSubmit(objs);
            data.SubmitChanges();
        }

        /// <summary>
        /// Attaches this object as an unmodified row and marks it deleted. No column sets
        /// UpdateCheck, so its current values serve as the originals to match. If the stored row
        /// was changed since, ChangeConflictException is thrown.
        /// </summary>
        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ManufacturerMasters.Attach(this);
            db.ManufacturerMasters.DeleteOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// Deletes a list with one SubmitChanges. Every object must match a stored row, or the call
        /// throws and the batch is not applied.
        /// </summary>
        public static void delete_BulkData(List<ManufacturerMaster> objs)
        {
            EvbetraDataContext data = new EvbetraDataContext(SystemDetails.GetConnectionString);
            data.ManufacturerMasters.AttachAll(objs);
            data.ManufacturerMasters.DeleteAllOnSubmit(objs);
            data.SubmitChanges();
        }

        /// <summary>
        /// Takes the key from this instance, loads the stored row into a tracked copy, overwrites
        /// its eleven non-key columns with this object's values, saves, then reloads the copy.
        /// </summary>
        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // Single requires exactly one match. An ID that is not in the table throws
            // InvalidOperationException before any column is copied.
            ManufacturerMaster TempObj = db.ManufacturerMasters.Single(c => c.ID == this.ID);
            // Values equal to the stored ones leave TempObj unchanged. If only City differs, for
            // example, the UPDATE sets only City.
            TempObj.Address1 = this._Address1;
            TempObj.Address2 = this._Address2;
            TempObj.City = this._City;
            TempObj.Country = this._Country;
            TempObj.EmailID = this._EmailID;
            TempObj.ManufacturerCode = this._ManufacturerCode;
            TempObj.ManufacturerName = this._ManufacturerName;
            TempObj.PhoneNo = this._PhoneNo;
            TempObj.State = this._State;
            TempObj.Website = this._Website;
            TempObj.ZipCode = this._ZipCode;
            db.SubmitChanges();
            // The reload affects only TempObj. This instance keeps the values the caller gave it.
            db.Refresh(RefreshMode.OverwriteCurrentValues, TempObj);
        }

        #endregion

        public ManufacturerMaster()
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
                // Only a different value raises the two events, so assigning the same key again is
                // silent.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL and CanBeNull is false, but the setter still accepts null. A null
        /// code is only turned away when it reaches the database.
        /// </summary>
        [Column(Storage = "_ManufacturerCode", DbType = "VarChar(255) NOT NULL", CanBeNull = false)]
        public string ManufacturerCode
        {
            get
            {
                return this._ManufacturerCode;
            }
            set
            {
                // Strings are compared by content, so a new string with the same characters counts
                // as no change.
                if ((this._ManufacturerCode != value))
                {
                    this.SendPropertyChanging();
                    this._ManufacturerCode = value;
                    this.SendPropertyChanged("ManufacturerCode");
                }
            }
        }

        [Column(Storage = "_ManufacturerName", DbType = "VarChar(255)")]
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

        [Column(Storage = "_Address1", DbType = "VarChar(255)")]
        public string Address1
        {
            get
            {
                return this._Address1;
            }
            set
            {
                if ((this._Address1 != value))
                {
                    this.SendPropertyChanging();
                    this._Address1 = value;
                    this.SendPropertyChanged("Address1");
                }
            }
        }

        [Column(Storage = "_Address2", DbType = "VarChar(255)")]
        public string Address2
        {
            get
            {
                return this._Address2;
            }
            set
            {
                if ((this._Address2 != value))
                {
                    this.SendPropertyChanging();
                    this._Address2 = value;
                    this.SendPropertyChanged("Address2");
                }
            }
        }

        /// <summary>
        /// Declared widths differ between columns: 250 here, 255 for the addresses, 100 for State,
        /// ZipCode and PhoneNo. The setters enforce none of them.
        /// </summary>
        [Column(Storage = "_City", DbType = "VarChar(250)")]
        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                if ((this._City != value))
                {
                    this.SendPropertyChanging();
                    this._City = value;
                    this.SendPropertyChanged("City");
                }
            }
        }

        [Column(Storage = "_State", DbType = "VarChar(100)")]
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                if ((this._State != value))
                {
                    this.SendPropertyChanging();
                    this._State = value;
                    this.SendPropertyChanged("State");
                }
            }
        }

        [Column(Storage = "_Country", DbType = "VarChar(250)")]
        public string Country
        {
            get
            {
                return this._Country;
            }
            set
            {
                if ((this._Country != value))
                {
                    this.SendPropertyChanging();
                    this._Country = value;
                    this.SendPropertyChanged("Country");
                }
            }
        }

        [Column(Storage = "_ZipCode", DbType = "VarChar(100)")]
        public string ZipCode
        {
            get
            {
                return this._ZipCode;
            }
            set
            {
                if ((this._ZipCode != value))
                {
                    this.SendPropertyChanging();
                    this._ZipCode = value;
                    this.SendPropertyChanged("ZipCode");
                }
            }
        }

        /// <summary>
        /// The setter stores the text as given and does not check its format.
        /// </summary>
        [Column(Storage = "_EmailID", DbType = "VarChar(255)")]
        public string EmailID
        {
            get
            {
                return this._EmailID;
            }
            set
            {
                if ((this._EmailID != value))
                {
                    this.SendPropertyChanging();
                    this._EmailID = value;
                    this.SendPropertyChanged("EmailID");
                }
            }
        }

        [Column(Storage = "_Website", DbType = "VarChar(255)")]
        public string Website
        {
            get
            {
                return this._Website;
            }
            set
            {
                if ((this._Website != value))
                {
                    this.SendPropertyChanging();
                    this._Website = value;
                    this.SendPropertyChanged("Website");
                }
            }
        }

        [Column(Storage = "_PhoneNo", DbType = "VarChar(100)")]
        public string PhoneNo
        {
            get
            {
                return this._PhoneNo;
            }
            set
            {
                if ((this._PhoneNo != value))
                {
                    this.SendPropertyChanging();
                    this._PhoneNo = value;
                    this.SendPropertyChanged("PhoneNo");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Must run before the field is assigned. A tracking context copies the object's original
        /// state when it receives this event, and it needs the old value to see the change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // The handler is null when no context tracks the object and nobody else subscribes,
            // and then the call does nothing.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after the field is assigned, with the property name, for example "City", for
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
