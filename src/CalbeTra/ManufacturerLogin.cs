/*
 * Maps one row of dbo.ManufacturerLogin to an object that can persist itself. Each persistence
 * method opens a new EvbetraDataContext from SystemDetails.GetConnectionString, queues the change
 * and calls SubmitChanges at once. Every call is therefore its own database round trip, and
 * nothing is kept between calls. Property setters raise PropertyChanging before a real change and
 * PropertyChanged after it. LINQ to SQL uses these events to detect edits on the tracked copy
 * loaded in update_Data.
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
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ManufacturerLogin")]
    public class ManufacturerLogin : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One instance serves every changing notification. Its empty property name only signals
        /// that some property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds the context from the latest instance operation. Each method replaces it, so no
        /// tracked state carries over from one call to the next.
        /// </summary>
        EvbetraDataContext db;

        private long _ID;
        
        private string _ManufacturerCode;
        
        private string _ManufacturerName;
        
        private string _Password;
        
        private string _ManufacturerNickName;

        /// <summary>
        /// ID is an identity column with AutoSync on insert. After SubmitChanges, this object's ID
        /// therefore holds the value the database generated.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ManufacturerLogins.InsertOnSubmit(this);
            db.SubmitChanges();
        }
        /// <summary>
        /// All rows are sent in one SubmitChanges call. An empty list queues nothing, so nothing is
        /// written.
        /// </summary>
        public static void insert_BulkData(List<ManufacturerLogin> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ManufacturerLogins.InsertAllOnSubmit(objs);
            db.SubmitChanges();
        }

        /// <summary>
        /// Attach registers the object as unchanged, then it is marked for deletion. No column sets
        /// UpdateCheck, so the DELETE compares the values held here against the stored row. If they
        /// differ, SubmitChanges throws a ChangeConflictException and no row is deleted.
        /// </summary>
        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ManufacturerLogins.Attach(this);
            db.ManufacturerLogins.DeleteOnSubmit(this);
            db.SubmitChanges();
        }
        public static void delete_BulkData(List<ManufacturerLogin> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ManufacturerLogins.AttachAll(objs);
            db.ManufacturerLogins.DeleteAllOnSubmit(objs);
            db.SubmitChanges();
        }

        /// <summary>
        /// Loads the stored row with this ID into a tracked copy, copies the four editable columns
        /// onto it and submits. Single throws if no row has this ID. The refresh reloads org from
        /// the database, not this object, so the caller's instance keeps exactly the values it
        /// sent.
        /// </summary>
        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            ManufacturerLogin org = (from c in db.ManufacturerLogins where c.ID == this.ID select c).Single();
            org.ManufacturerCode = this._ManufacturerCode;
            org.ManufacturerName = this._ManufacturerName;
            org.ManufacturerNickName = this._ManufacturerNickName;
            org.Password = this._Password;
            db.SubmitChanges();
            db.Refresh(RefreshMode.OverwriteCurrentValues, org);
        }
        public ManufacturerLogin()
        {
        }
        
        /// <summary>
        /// Because the column is database generated, any value set here is left out of the insert.
        /// A new object reads 0 until SubmitChanges fills in the real value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Assigning the value already held raises no events, so a tracked copy is not
                // marked as changed.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturerCode", DbType="VarChar(100)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="VarChar(255)")]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                if ((this._Password != value))
                {
                    this.SendPropertyChanging();
                    this._Password = value;
                    this.SendPropertyChanged("Password");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturerNickName", DbType="VarChar(255)")]
        public string ManufacturerNickName
        {
            get
            {
                return this._ManufacturerNickName;
            }
            set
            {
                if ((this._ManufacturerNickName != value))
                {
                    this.SendPropertyChanging();
                    this._ManufacturerNickName = value;
                    this.SendPropertyChanged("ManufacturerNickName");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raised before the field changes, so a tracking context can keep the original values for
        /// the concurrency check in the UPDATE or DELETE.
        /// </summary>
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
