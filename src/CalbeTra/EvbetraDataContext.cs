/*
 * Maps the database named mskfdb for LINQ to SQL. Each constructor passes a connection and a
 * mapping to DataContext. Each Table property exposes one mapped entity class, for queries and for
 * queued inserts and deletes that SubmitChanges then writes. The entity classes in this program
 * create a new context for every operation through the constructor that takes a string.
 */
namespace CalbeTra
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="mskfdb")]
	public class EvbetraDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Every instance built without its own mapping shares this field. The Table and Column
		/// attributes on the entity classes are therefore read into mapping metadata once, not once
		/// per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the configuration connection string named mskfdbConnectionString. If that entry is
		/// missing, the indexer returns null and this constructor throws a NullReferenceException
		/// before any connection is opened.
		/// </summary>
		public EvbetraDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["mskfdbConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		public EvbetraDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public EvbetraDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Lets a caller use another mapping, such as an XmlMappingSource, instead of the attribute
		/// mapping shared by the other constructors.
		/// </summary>
		public EvbetraDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public EvbetraDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<IncomingAPICall> IncomingAPICalls
		{
			get
			{
				// GetTable returns the same Table<T> each time for a given context, so repeated
				// reads of this property share one set of tracked changes.
				return this.GetTable<IncomingAPICall>();
			}
		}
		
		public System.Data.Linq.Table<UserDetail> UserDetails
		{
			get
			{
				return this.GetTable<UserDetail>();
			}
		}
		
		public System.Data.Linq.Table<LogmasterSecondVerification> LogmasterSecondVerifications
		{
			get
			{
				return this.GetTable<LogmasterSecondVerification>();
			}
		}
		
		public System.Data.Linq.Table<ManufacturerLogin> ManufacturerLogins
		{
			get
			{
				return this.GetTable<ManufacturerLogin>();
			}
		}
		
		public System.Data.Linq.Table<ManufacturerMaster> ManufacturerMasters
		{
			get
			{
				return this.GetTable<ManufacturerMaster>();
			}
		}
		
		public System.Data.Linq.Table<ProductTransfer> ProductTransfers
		{
			get
			{
				return this.GetTable<ProductTransfer>();
			}
		}
		
		public System.Data.Linq.Table<RequestMaster> RequestMasters
		{
			get
			{
				return this.GetTable<RequestMaster>();
			}
		}
		
		public System.Data.Linq.Table<SMSAnamoly> SMSAnamolies
		{
			get
			{
				return this.GetTable<SMSAnamoly>();
			}
		}
		
		public System.Data.Linq.Table<SMSResponse> SMSResponses
		{
			get
			{
				return this.GetTable<SMSResponse>();
			}
		}
		
		public System.Data.Linq.Table<SMSTemplate> SMSTemplates
		{
			get
			{
				return this.GetTable<SMSTemplate>();
			}
		}
		
		public System.Data.Linq.Table<SerialMaster> SerialMasters
		{
			get
			{
				return this.GetTable<SerialMaster>();
			}
		}
		
		public System.Data.Linq.Table<ProductMaster> ProductMasters
		{
			get
			{
				return this.GetTable<ProductMaster>();
			}
		}
		
		public System.Data.Linq.Table<LogMaster> LogMasters
		{
			get
			{
				return this.GetTable<LogMaster>();
			}
		}
	}
}
