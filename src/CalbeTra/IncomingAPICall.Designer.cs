using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace CalbeTra
{
	[Table(Name="dbo.IncomingAPICall")]
	public partial class IncomingAPICall : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        EvbetraDataContext db; 
		private long _ID;
		
		private string _APIUri;
		
		private string _JsonRequest;

        private string _Source;
		
		private string _JsonResponse;
		
		private System.Nullable<System.DateTime> _ReqDate;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnAPIUriChanging(string value);
    partial void OnAPIUriChanged();
    partial void OnJsonRequestChanging(string value);
    partial void OnJsonRequestChanged();
    partial void OnSourceChanging(string value);
    partial void OnSourceChanged();
    partial void OnJsonResponseChanging(string value);
    partial void OnJsonResponseChanged();
    partial void OnReqDateChanging(System.Nullable<System.DateTime> value);
    partial void OnReqDateChanged();
    #endregion


        public void insert_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.IncomingAPICalls.InsertOnSubmit(this);
            db.SubmitChanges();
        }

        public static void insert_BulkData(System.Collections.Generic.List<IncomingAPICall> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.IncomingAPICalls.InsertAllOnSubmit(objs);
            db.SubmitChanges();
        }
        

        public void delete_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.IncomingAPICalls.Attach(this);
            db.IncomingAPICalls.DeleteOnSubmit(this);
            db.SubmitChanges();
        }


        public static void delete_BulkData(System.Collections.Generic.List<IncomingAPICall> objs)
        {
            EvbetraDataContext db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            db.IncomingAPICalls.AttachAll(objs);
            db.IncomingAPICalls.DeleteAllOnSubmit(objs);
            db.SubmitChanges();
        }

        public void update_Data()
        {
            db = new EvbetraDataContext(SystemDetails.GetConnectionString);
            var o = db.IncomingAPICalls.Single(c => c.ID == this.ID);
            o.APIUri = this._APIUri;
            o.JsonRequest = this._JsonRequest;
            o.JsonResponse = this._JsonResponse;
            o.ReqDate = this._ReqDate;
            o.Source = this._Source;
            db.SubmitChanges();
            db.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, o);
        }
		public IncomingAPICall()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APIUri", DbType="VarChar(500)")]
		public string APIUri
		{
			get
			{
				return this._APIUri;
			}
			set
			{
				if ((this._APIUri != value))
				{
					this.OnAPIUriChanging(value);
					this.SendPropertyChanging();
					this._APIUri = value;
					this.SendPropertyChanged("APIUri");
					this.OnAPIUriChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JsonRequest", DbType="VarChar(MAX)")]
		public string JsonRequest
		{
			get
			{
				return this._JsonRequest;
			}
			set
			{
				if ((this._JsonRequest != value))
				{
					this.OnJsonRequestChanging(value);
					this.SendPropertyChanging();
					this._JsonRequest = value;
					this.SendPropertyChanged("JsonRequest");
					this.OnJsonRequestChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Source", DbType = "VarChar(100)")]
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
                    this.OnSourceChanging(value);
                    this.SendPropertyChanging();
                    this._Source = value;
                    this.SendPropertyChanged("Source");
                    this.OnSourceChanged();
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JsonResponse", DbType="VarChar(MAX)")]
		public string JsonResponse
		{
			get
			{
				return this._JsonResponse;
			}
			set
			{
				if ((this._JsonResponse != value))
				{
					this.OnJsonResponseChanging(value);
					this.SendPropertyChanging();
					this._JsonResponse = value;
					this.SendPropertyChanged("JsonResponse");
					this.OnJsonResponseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReqDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ReqDate
		{
			get
			{
				return this._ReqDate;
			}
			set
			{
				if ((this._ReqDate != value))
				{
					this.OnReqDateChanging(value);
					this.SendPropertyChanging();
					this._ReqDate = value;
					this.SendPropertyChanged("ReqDate");
					this.OnReqDateChanged();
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
#pragma warning restore 1591
