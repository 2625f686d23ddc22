/*
 * Maps one row of dbo.ProductTransfer, which records a product pair and a nullable serial range
 * with a creation time. Insert, delete and update each open a new EvbetraDataContext from
 * SystemDetails.GetConnectionString and submit at once. The bulk methods put a whole list into a
 * single SubmitChanges call. update_Data works by loading the stored row by TransferID and copying
 * values onto it. The change notifications raised by the setters are what make that loaded copy
 * count as modified.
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

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductTransfer")]
    public class ProductTransfer : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Replaced by each instance method, so it only ever refers to the context of the most
        /// recent call.
        /// </summary>
        EvbetraDataContext db;

        private long _TransferID;
        
        private string _FromProduct;
        
        private string _ToProduct;
        
        /// <summary>
        /// Nullable, matching BigInt columns that allow NULL. A transfer can leave either end of
        /// the range unset.
        /// </summary>
        private System.Nullable<long> _SerialFrom;
        
        private System.Nullable<long> _SerialTo;
        
        private System.Nullable<System.DateTime> _CreatedOn;

        public void insert_Data()
        {
            // TransferID is an identity column synced on insert. Once SubmitChanges returns, this
            // object carries the key the database assigned.
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ProductTransfers.InsertOnSubmit(this);
            db.SubmitChanges();
        }
        public static void insert_BulkData(List<ProductTransfer> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.ProductTransfers.InsertAllOnSubmit(objs);
            db.SubmitChanges();
        }

        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // The object is attached as unchanged and then marked for deletion. Every mapped
            // column uses the default update check, so the DELETE only succeeds while the values
            // held here still match the stored row. Otherwise a ChangeConflictException is thrown.
            db.ProductTransfers.Attach(this);
            db.ProductTransfers.DeleteOnSubmit(this);
            db.SubmitChanges();
        }
        public static void delete_BulkData(List<ProductTransfer> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // AttachAll followed by DeleteAllOnSubmit removes the whole list in one submission. If
            // any row's check fails, SubmitChanges throws.
            db.ProductTransfers.AttachAll(objs);
            db.ProductTransfers.DeleteAllOnSubmit(objs);
            db.SubmitChanges();
        }

        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // Single throws if no row has this TransferID. The primary key allows no more than one
            // match.
            ProductTransfer org = (from c in db.ProductTransfers where c.TransferID == this.TransferID select c).Single();
            org.CreatedOn = this._CreatedOn;
            org.FromProduct = this._FromProduct;
            org.SerialFrom = this._SerialFrom;
            org.SerialTo = this._SerialTo;
            org.ToProduct = this._ToProduct;
            db.SubmitChanges();
            // Reloads only the tracked copy org. This object is left with the values the caller
            // supplied.
            db.Refresh(RefreshMode.OverwriteCurrentValues, org);
        }
        public ProductTransfer()
        {
        }
        
        /// <summary>
        /// The database generates this value, so it is not sent on insert. A new object reads 0
        /// until insert_Data returns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransferID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long TransferID
        {
            get
            {
                return this._TransferID;
            }
            set
            {
                if ((this._TransferID != value))
                {
                    this.SendPropertyChanging();
                    this._TransferID = value;
                    this.SendPropertyChanged("TransferID");
                }
            }
        }
        
        /// <summary>
        /// The class does not shorten strings. A value longer than 450 characters is rejected by
        /// SQL Server when changes are submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromProduct", DbType="VarChar(450)")]
        public string FromProduct
        {
            get
            {
                return this._FromProduct;
            }
            set
            {
                if ((this._FromProduct != value))
                {
                    this.SendPropertyChanging();
                    this._FromProduct = value;
                    this.SendPropertyChanged("FromProduct");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToProduct", DbType="VarChar(450)")]
        public string ToProduct
        {
            get
            {
                return this._ToProduct;
            }
            set
            {
                if ((this._ToProduct != value))
                {
                    this.SendPropertyChanging();
                    this._ToProduct = value;
                    this.SendPropertyChanged("ToProduct");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialFrom", DbType="BigInt")]
        public System.Nullable<long> SerialFrom
        {
            get
            {
                return this._SerialFrom;
            }
            set
            {
                // This is a lifted comparison. Null against null counts as equal, so no events are
                // raised. Null against 5 counts as different, so clearing a value does raise both
                // events.
                if ((this._SerialFrom != value))
                {
                    this.SendPropertyChanging();
                    this._SerialFrom = value;
                    this.SendPropertyChanged("SerialFrom");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialTo", DbType="BigInt")]
        public System.Nullable<long> SerialTo
        {
            get
            {
                return this._SerialTo;
            }
            set
            {
                if ((this._SerialTo != value))
                {
                    this.SendPropertyChanging();
                    this._SerialTo = value;
                    this.SendPropertyChanged("SerialTo");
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
                // A date earlier than 1753 does not fit the SQL DateTime type, so SubmitChanges
                // fails on it.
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
                // The shared empty-name arguments tell a listener that some property is about to
                // change, without naming which one.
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
