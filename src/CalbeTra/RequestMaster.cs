/*
 * Maps one row of dbo.RequestMaster for LINQ to SQL, with RequestID as the database-generated key,
 * and saves itself. Inserts and deletes, single or bulk, build a new EvbetraDataContext, queue the
 * objects and commit them with one SubmitChanges. update_Data loads the stored row by RequestID
 * and copies this object's values onto it. Setters raise change events only when a value really
 * changes, so the context writes only changed columns.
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
    [Table(Name = "dbo.RequestMaster")]
    public class RequestMaster : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-named args for every PropertyChanging raise. Which member is changing is
        /// not reported at that stage.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// The context made by the last instance method. Each call replaces it.
        /// </summary>
        EvbetraDataContext db;

        /// <summary>
        /// Key filled in by the database. It reads 0 until insert_Data has submitted.
        /// </summary>
        private long _RequestID;
        private System.Nullable<long> _RequestNo;
        private System.Nullable<long> _ReqLineNo;
        private string _ProductCode;
        private string _ProductName;
        private System.Nullable<long> _QuantityGenerated;
        private System.Nullable<long> _SerialFrom;
        private System.Nullable<long> _SerialTill;
        private System.Nullable<System.DateTime> _CreatedOn;

        #region Insert Update Delete
        /// <summary>
        /// Saves this object as a new row. After SubmitChanges, AutoSync.OnInsert copies the
        /// generated RequestID back into this instance.
        /// </summary>
        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.RequestMasters.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// One SubmitChanges for the whole list, run in a single transaction when none is open.
        /// Either every request row is stored or none is.
        /// </summary>
        public static void insert_BulkData(List<RequestMaster> objs)
        {
            EvbetraDataContext data = new EvbetraDataContext(SystemDetails.GetConnectionString);
            data.RequestMasters.InsertAllOnSubmit(objs);
            data.SubmitChanges();
        }

        /// <summary>
        /// Attach registers this object as an existing, unchanged row, found by RequestID. The
        /// delete then also requires the stored columns to still equal this object's values, or
        /// ChangeConflictException is thrown.
        /// </summary>
        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.RequestMasters.Attach(this);
            db.RequestMasters.DeleteOnSubmit(this);
            db.SubmitChanges();
        }

        /// <summary>
        /// Batch form of delete_Data. All objects are attached and removed in one SubmitChanges,
        /// and one mismatch makes the whole call throw.
        /// </summary>
        public static void delete_BulkData(List<RequestMaster> objs)
        {
            EvbetraDataContext data = new EvbetraDataContext(SystemDetails.GetConnectionString);
            data.RequestMasters.AttachAll(objs);
            data.RequestMasters.DeleteAllOnSubmit(objs);
            data.SubmitChanges();
        }

        /// <summary>
        /// Loads the stored row with the same RequestID, copies this object's values onto it, saves
        /// only the changed columns, and reloads that copy. The caller's object is left as it was.
        /// </summary>
        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            // Throws InvalidOperationException when no row has this RequestID, for example for an
            // object never inserted whose key is still 0.
            RequestMaster TempObj = db.RequestMasters.Single(c => c.RequestID == this.RequestID);
            TempObj.CreatedOn = this._CreatedOn;
            TempObj.ProductCode = this._ProductCode;
            TempObj.ProductName = this._ProductName;
            TempObj.QuantityGenerated = this._QuantityGenerated;
            TempObj.ReqLineNo = this._ReqLineNo;
            // This assigns the key that Single just matched on. The values are always equal, so
            // the setter's equality check makes this line do nothing.
            TempObj.RequestID = this._RequestID;
            TempObj.RequestNo = this._RequestNo;
            TempObj.SerialFrom = this._SerialFrom;
            TempObj.SerialTill = this._SerialTill;
            // If every copied value already equals the stored one, no UPDATE is sent.
            db.SubmitChanges();
            db.Refresh(RefreshMode.OverwriteCurrentValues, TempObj);
        }

        #endregion

        public RequestMaster()
        {
        }

        [Column(Storage = "_RequestID", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long RequestID
        {
            get
            {
                return this._RequestID;
            }
            set
            {
                // The setter raises no events for an unchanged value, which keeps the key out of
                // the change set during update_Data.
                if ((this._RequestID != value))
                {
                    this.SendPropertyChanging();
                    this._RequestID = value;
                    this.SendPropertyChanged("RequestID");
                }
            }
        }

        [Column(Storage = "_RequestNo", DbType = "BigInt")]
        public System.Nullable<long> RequestNo
        {
            get
            {
                return this._RequestNo;
            }
            set
            {
                // Nullable comparison: null against 1001 is a change, and null against null is
                // not.
                if ((this._RequestNo != value))
                {
                    this.SendPropertyChanging();
                    this._RequestNo = value;
                    this.SendPropertyChanged("RequestNo");
                }
            }
        }

        [Column(Storage = "_ReqLineNo", DbType = "BigInt")]
        public System.Nullable<long> ReqLineNo
        {
            get
            {
                return this._ReqLineNo;
            }
            set
            {
                if ((this._ReqLineNo != value))
                {
                    this.SendPropertyChanging();
                    this._ReqLineNo = value;
                    this.SendPropertyChanged("ReqLineNo");
                }
            }
        }

        [Column(Storage = "_ProductCode", DbType = "VarChar(255)")]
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

        [Column(Storage = "_ProductName", DbType = "VarChar(255)")]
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

        /// <summary>
        /// The setters do not link these values. Nothing here checks that SerialFrom is at most
        /// SerialTill, or that QuantityGenerated matches the size of that range.
        /// </summary>
        [Column(Storage = "_QuantityGenerated", DbType = "BigInt")]
        public System.Nullable<long> QuantityGenerated
        {
            get
            {
                return this._QuantityGenerated;
            }
            set
            {
                if ((this._QuantityGenerated != value))
                {
                    this.SendPropertyChanging();
                    this._QuantityGenerated = value;
                    this.SendPropertyChanged("QuantityGenerated");
                }
            }
        }

        [Column(Storage = "_SerialFrom", DbType = "BigInt")]
        public System.Nullable<long> SerialFrom
        {
            get
            {
                return this._SerialFrom;
            }
            set
            {
                if ((this._SerialFrom != value))
                {
                    this.SendPropertyChanging();
                    this._SerialFrom = value;
                    this.SendPropertyChanged("SerialFrom");
                }
            }
        }

        [Column(Storage = "_SerialTill", DbType = "BigInt")]
        public System.Nullable<long> SerialTill
        {
            get
            {
                return this._SerialTill;
            }
            set
            {
                if ((this._SerialTill != value))
                {
                    this.SendPropertyChanging();
                    this._SerialTill = value;
                    this.SendPropertyChanged("SerialTill");
                }
            }
        }

        [Column(Storage = "_CreatedOn", DbType = "DateTime")]
        public System.Nullable<System.DateTime> CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                // Stored exactly as assigned. Nothing in this class fills in CreatedOn on insert.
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

        /// <summary>
        /// Raised before the assignment, so a tracking context can save the original values before
        /// they are overwritten.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Skipped when no context or other subscriber is listening, which is the case for a
            // new object before insert_Data.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Fired after the assignment and names the member, for example "SerialTill", for listeners
        /// that need to know which value changed.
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
