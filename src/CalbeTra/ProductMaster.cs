/*
 * Maps one row of dbo.ProductMaster for LINQ to SQL: names, brand and manufacturer text, an image
 * and tag string, two nullable flags, a count and five SMS columns. Unlike the other entities
 * beside it, it has no insert method of its own, so adding or saving a product takes a data
 * context held by the caller. Each property wraps the private field named as Storage in its Column
 * attribute. Setters skip unchanged values; otherwise they raise PropertyChanging, store the value
 * and raise PropertyChanged, which feeds LINQ to SQL change tracking. No Column attribute gives a
 * Name, so each property's name is also its column name, and renaming a property changes the SQL
 * this class maps to.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace CalbeTra
{
    /// <summary>
    /// A product; its serials name it by ProductCode, and its SMS columns hold the SMSTemplate ID sent for each result ("0": none).
    /// </summary>
    [Table(Name = "dbo.ProductMaster")]
    public class ProductMaster : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances, with an empty property name. A PropertyChanging listener can
        /// tell that the object is about to change, but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private long _ProductCode;
        private string _ProductName;
        private string _BrandName;
        private string _ManufacturerCode;
        private string _ManufacturerName;
        private string _Image;
        private string _tag;
        private System.Nullable<bool> _Active;
        private System.Nullable<bool> _InternationalActive;
        private System.Nullable<int> _VerificationCount;
        private string _SMSPositive;
        private string _SMSPositiveRepeat;
        private string _SMSNegative;
        private string _SMSNegativeRepeat;
        private string _SMSInvalid;

        /// <summary>
        /// The identity primary key: the server assigns it on insert, and AutoSync.OnInsert copies
        /// it back. A value set on a new object is therefore not sent, and the property reads 0
        /// until the row has been submitted.
        /// </summary>
        [Column(Storage = "_ProductCode", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long ProductCode
        {
            get
            {
                return this._ProductCode;
            }
            set
            {
                // An equal value raises no events, so assigning the same code again is invisible
                // to listeners.
                if ((this._ProductCode != value))
                {
                    this.SendPropertyChanging();
                    this._ProductCode = value;
                    this.SendPropertyChanged("ProductCode");
                }
            }
        }

        /// <summary>
        /// VarChar(200). The setter does not check the length; the limit applies only when the row
        /// is written.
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

        [Column(Storage = "_BrandName", DbType = "VarChar(200)")]
        public string BrandName
        {
            get
            {
                return this._BrandName;
            }
            set
            {
                if ((this._BrandName != value))
                {
                    this.SendPropertyChanging();
                    this._BrandName = value;
                    this.SendPropertyChanged("BrandName");
                }
            }
        }

        /// <summary>
        /// Text, not a number, unlike ProductCode. It is compared and stored exactly as given.
        /// </summary>
        [Column(Storage = "_ManufacturerCode", DbType = "VarChar(50)")]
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

        [Column(Storage = "_ManufacturerName", DbType = "VarChar(200)")]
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

        [Column(Storage = "_Image", DbType = "VarChar(500)")]
        public string Image
        {
            get
            {
                return this._Image;
            }
            set
            {
                if ((this._Image != value))
                {
                    this.SendPropertyChanging();
                    this._Image = value;
                    this.SendPropertyChanged("Image");
                }
            }
        }

        /// <summary>
        /// The lower-case property name is also the column name, since no Name is set in the
        /// attribute.
        /// </summary>
        [Column(Storage = "_tag", DbType = "VarChar(500)")]
        public string tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                if ((this._tag != value))
                {
                    this.SendPropertyChanging();
                    this._tag = value;
                    this.SendPropertyChanged("tag");
                }
            }
        }

        /// <summary>
        /// Nullable, so a product has three states here: true, false, or null when the column is
        /// NULL. Code that tests it must decide what null means; for example, Active == true is
        /// false for null.
        /// </summary>
        [Column(Storage = "_Active", DbType = "Bit")]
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

        /// <summary>
        /// Nullable like Active, with the same three states. Neither flag is derived from the other
        /// in this class.
        /// </summary>
        [Column(Storage = "_InternationalActive", DbType = "Bit")]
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

        /// <summary>
        /// Nullable int: a product never counted reads null, not 0.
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

        /// <summary>
        /// Held as VarChar(50) text rather than a number. A value such as "12" is compared as a
        /// string by the setter and by any query, so "12" and "012" count as different.
        /// </summary>
        [Column(Storage = "_SMSPositive", DbType = "VarChar(50)")]
        public string SMSPositive
        {
            get
            {
                return this._SMSPositive;
            }
            set
            {
                if ((this._SMSPositive != value))
                {
                    this.SendPropertyChanging();
                    this._SMSPositive = value;
                    this.SendPropertyChanged("SMSPositive");
                }
            }
        }

        /// <summary>
        /// Same form as SMSPositive: text up to 50 characters, null when the column is NULL.
        /// </summary>
        [Column(Storage = "_SMSPositiveRepeat", DbType = "VarChar(50)")]
        public string SMSPositiveRepeat
        {
            get
            {
                return this._SMSPositiveRepeat;
            }
            set
            {
                if ((this._SMSPositiveRepeat != value))
                {
                    this.SendPropertyChanging();
                    this._SMSPositiveRepeat = value;
                    this.SendPropertyChanged("SMSPositiveRepeat");
                }
            }
        }

        /// <summary>
        /// Same form as SMSPositive.
        /// </summary>
        [Column(Storage = "_SMSNegative", DbType = "VarChar(50)")]
        public string SMSNegative
        {
            get
            {
                return this._SMSNegative;
            }
            set
            {
                if ((this._SMSNegative != value))
                {
                    this.SendPropertyChanging();
                    this._SMSNegative = value;
                    this.SendPropertyChanged("SMSNegative");
                }
            }
        }

        [Column(Storage = "_SMSNegativeRepeat", DbType = "VarChar(50)")]
        public string SMSNegativeRepeat
        {
            get
            {
                return this._SMSNegativeRepeat;
            }
            set
            {
                if ((this._SMSNegativeRepeat != value))
                {
                    this.SendPropertyChanging();
                    this._SMSNegativeRepeat = value;
                    this.SendPropertyChanged("SMSNegativeRepeat");
                }
            }
        }

        /// <summary>
        /// Same form as SMSPositive. None of the five SMS columns is checked against the others or
        /// against any template table in this class.
        /// </summary>
        [Column(Storage = "_SMSInvalid", DbType = "VarChar(50)")]
        public string SMSInvalid
        {
            get
            {
                return this._SMSInvalid;
            }
            set
            {
                if ((this._SMSInvalid != value))
                {
                    this.SendPropertyChanging();
                    this._SMSInvalid = value;
                    this.SendPropertyChanged("SMSInvalid");
                }
            }
        }

        /// <summary>
        /// Declared to satisfy INotifyPropertyChanging. It is raised from SendPropertyChanging
        /// only, and only while at least one handler is attached.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Must run before the field is assigned, because LINQ to SQL uses this event to copy the
        /// original values before the first edit.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A fresh args object per call carries the name. The literal passed from each setter must
        /// match its property's name for bindings to update.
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
