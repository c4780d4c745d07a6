#region Imports directives
using System;
using System.Security.Principal;
using RS = MELDADEX.APP.Common.ResAppText;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;
#endregion


namespace MELDADEX.RMS.BO
{
	#region Context Managers

	#region ServiceContext

	/// <summary>
	/// Represents a software service for the application to run.
	/// </summary>
	/// <remarks>
	/// The service coordinates and manages common objects used by the application such as <see cref="SqlDatabase"/>
	/// object to retrieve data from server, <see cref="ContextCacheManager"/> manager object to caches frequently objects
	/// used by any session that belong to the service, and <see cref="ContextDataManager"/> object to stores some
	/// settings for the application to operate, for more information about other objects, see <see cref="ServiceContext"/>
	/// class.
	/// 
	/// Other specific and important role of <see cref="ServiceContext"/> is to create an instance of
	/// <see cref="ServiceSessionContext"/> class. The <see cref="ServiceSessionContext"/> class implements
	/// <see cref="ISessionContext"/> and provides access to different data and configuration for current
	/// working session.
	/// </remarks>
	public class ServiceContext : BusinessContextBase, IServiceContext
	{
		/// <summary>
		/// These managers are shared by every session created from this service. Each session keeps
		/// only its own command manager and user cache.
		/// </summary>
		private SqlDatabase m_Database;
		private ContextCacheManager m_Cache;
		private ContextDataManager m_Storage;
		private DictionaryManager m_Dictionary;
		private TableSchemaManager m_TableSchema;

		private ContextDescriptor m_Descriptor;
		private ServiceSessionContext m_context;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceContext"/> class.
		/// </summary>
		/// <param name="connectionString">
		/// A <see cref="string"/> value specifies the connection string to connect to SQL database.
		/// </param>
		public ServiceContext(string connectionString)
		{
			// create database object to connect to server
			m_Database = new SqlDatabase(connectionString);

			// The default scope is used only to probe tables and read the database version.
			SqlDatabaseScope scope = m_Database.DefaultScope;

			int DatabaseRole = 0;

			// HQConfiguration is tested first, so a database that has both tables is treated as
			// headquarters. A database with neither table is rejected.
			if (Helper.TableExists(scope, "HQConfiguration")) DatabaseRole = ContextBuilder.HQ_CTX_NUMBER;      // headquarters
			else if (Helper.TableExists(scope, "Configuration")) DatabaseRole = ContextBuilder.QS_CTX_NUMBER;   // store
			else throw new Exception(RS.Text("ERR_DATA_INVALID"));

			// The descriptor must exist before the session logs in, because the session's
			// Descriptor reads it from this service.
			m_Descriptor = new ContextDescriptor(DatabaseRole, "RMS", ContextTypeEnum.Sales, null);

			// create and login for service session
			m_context = new ServiceSessionContext(this);
			// The service session is logged in before the managers below are built from it. After
			// login its Proxy and Access no longer throw.
			m_context.Login();

			// create manager object
			m_Dictionary = new DictionaryManager(m_context);
			m_TableSchema = new TableSchemaManager(m_context);
			m_Cache = new ContextCacheManager(m_context);
			m_Storage = new ContextDataManager(m_context);

			// create settings
			DescriptorRms descriptor = new DescriptorRms(DatabaseRole == ContextBuilder.HQ_CTX_NUMBER, RmsHelper.DatabaseVersion(scope, DatabaseRole == ContextBuilder.HQ_CTX_NUMBER));
			m_Storage.Add(descriptor);
		}

		/// <summary>
		/// Gets the current <see cref="ISessionContext"/> object.
		/// </summary>
		public ISessionContext Context
		{
			get { return m_context; }
		}

		/// <summary>
		/// Gets an <see cref="ContextDescriptor"/> object containing additional information about this business context.
		/// This property is read-only.
		/// </summary>
		public ContextDescriptor Descriptor
		{
			get { return m_Descriptor; }
		}

		/// <summary>
		/// Gets a <see cref="IActionManager"/> object to access data-proxy behind application tier. This property is read-only.
		/// </summary>
		public IActionManager Proxy
		{
			get { return m_context.Proxy; }
		}

		/// <summary>
		/// Gets a <see cref="SqlDatabase"/> object to connect to database server. This property is read-only.
		/// </summary>
		public SqlDatabase Database
		{
			get { return m_Database; }
		}

		/// <summary>
		/// Gets a <see cref="ContextCacheManager"/> object managed a set of in-memory objects. This property is read-only.
		/// </summary>
		public ContextCacheManager Cache
		{
			get { return m_Cache; }
		}

		/// <summary>
		/// Gets a <see cref="ContextDataManager"/> object managed a set of general settings. This property is read-only.
		/// </summary>
		public ContextDataManager Storage
		{
			get { return m_Storage; }
		}

		/// <summary>
		/// Gets a <see cref="DictionaryManager"/> object managed a set of application resources. This property is read-only.
		/// </summary>
		public DictionaryManager Dictionary
		{
			get { return m_Dictionary; }
		}

		/// <summary>
		/// Gets a <see cref="TableSchemaManager"/> object manages a set of information for data validation. This property is read-only.
		/// </summary>
		public TableSchemaManager TableSchema
		{
			get { return m_TableSchema; }
		}

		/// <summary>
		/// Clear all objects in this business context.
		/// </summary>
		public void Clear()
		{
			// Errors are swallowed, and one failure skips the managers after it in this order.
			try
			{
				m_Cache.Clear();
				m_Storage.Clear();
				m_Dictionary.Clear();
				m_TableSchema.Clear();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Creates and authenticates a new session and returns associated <see cref="ISessionContext"/> object.
		/// </summary>
		/// <param name="identity">An <see cref="IIdentity"/> object representing the login user identity.</param>
		/// <param name="token">A <see cref="string"/> token.</param>
		/// <returns>A new instance of <see cref="ISessionContext"/> object.</returns>
		public ISessionContext GetContext(IIdentity identity, string token)
		{
			// Each call builds a new session. The identity is cast to WindowsIdentity, so any
			// other identity type becomes null and Login throws.
			ServiceSessionContext context = new ServiceSessionContext(this);
			context.Login(identity as WindowsIdentity, token);
			return context;
		}

		// explicit method for IBusinessContextBase
		ContextApplicationManager IBusinessContextBase.Application
		{
			// Explicit implementation that exposes the base Application through the interface.
			get { return base.Application; }
		}
	}

	#endregion

	#region ServiceSessionContext

	/// <summary>
	/// Defines class for persistent data exchange between the application layer and the data layer for a session viable.
	/// </summary>
	/// <remarks>
	/// The <see cref="ServiceSessionContext"/> class defines a low-level data access interface.
	/// Use the <see cref="ServiceSessionContext"/> class to execute all application's actions. An instance of the
	/// <see cref="ServiceSessionContext"/> class represents a active working client session. The <see cref="ServiceSessionContext"/>
	/// maintains the following information about the conversation:
	/// 
	/// The reference to the <see cref="ServiceContext"/> object -- Each <see cref="ServiceSessionContext"/> object
	/// corresponds to a particular <see cref="ServiceContext"/> object. The <see cref="ServiceContext"/> class controls
	/// caching and settings allowing the <see cref="ServiceSessionContext"/> objects maintain their only conversational
	/// state.
	/// </remarks>
	public class ServiceSessionContext : ISessionContext
	{
		private IActionManager m_proxy;
		private ContextAccessManagerRms AccessManager;

		/// <summary>
		/// The service supplies the database, cache, storage, dictionary and schema. Only the
		/// command manager and user cache belong to this session.
		/// </summary>
		private ServiceContext m_service;
		private DataCommandManager CommandManager;
		private MiniCache uCache;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceSessionContext"/> class.
		/// </summary>
		/// <param name="service">An instance of the <see cref="ServiceContext"/> object.</param>
		public ServiceSessionContext(ServiceContext service)
		{
			if (service == null) throw new ArgumentNullException("service");

			m_service = service;
			CommandManager = new DataCommandManager();
			uCache = MiniCacheManager.Create("UCACHE", 20, 10);
		}


		public bool StartAsStoreAdmin
		{
			// Always false for service sessions.
			get { return false; }
		}


		/// <summary>
		/// Gets an <see cref="IActionManager"/> object to act as source data proxy. This property is read-only.
		/// </summary>
		public IActionManager Proxy
		{
			get
			{
				// Null until one of the Login overloads runs, so access before login throws.
				if (m_proxy == null) throw new Exception(RS.Text("ERR_INVALID_CONTEX"));
				return m_proxy;
			}
		}

		/// <summary>
		/// Gets an <see cref="ContextAccessManager"/> object control securities for current session. This property is read-only.
		/// </summary>
		public ContextAccessManager Access
		{
			get
			{
				if (AccessManager == null) throw new Exception(RS.Text("ERR_INVALID_CONTEX"));
				return AccessManager;
			}
		}

		/// <summary>
		/// Gets the <see cref="ServiceContext"/> object referenced by this session context. This property is read-only.
		/// </summary>
		public ServiceContext Service
		{
			get { return m_service; }
		}

		/// <summary>
		/// Gets the <see cref="ContextApplicationManager"/> object referenced by the service context. This property is read-only.
		/// </summary>
		public ContextApplicationManager Application
		{
			get { return m_service.Application; }
		}

		/// <summary>
		/// Gets an <see cref="ContextDescriptor"/> object containing additional information about this business context.
		/// This property is read-only.
		/// </summary>
		public ContextDescriptor Descriptor
		{
			get { return m_service.Descriptor; }
		}

		/// <summary>
		/// Gets a <see cref="SqlDatabase"/> object to connect to database server. This property is read-only.
		/// </summary>
		public SqlDatabase Database
		{
			get { return m_service.Database; }
		}

		/// <summary>
		/// Gets a <see cref="ContextCacheManager"/> object managed a set of in-memory objects. This property is read-only.
		/// </summary>
		public ContextCacheManager Cache
		{
			get { return m_service.Cache; }
		}

		/// <summary>
		/// Gets a <see cref="ContextDataManager"/> object managed a set of general settings. This property is read-only.
		/// </summary>
		public ContextDataManager Storage
		{
			get { return m_service.Storage; }
		}

		/// <summary>
		/// Gets a <see cref="DictionaryManager"/> object managed a set of application resources. This property is read-only.
		/// </summary>
		public DictionaryManager Dictionary
		{
			get { return m_service.Dictionary; }
		}

		/// <summary>
		/// Gets a <see cref="TableSchemaManager"/> object manages a set of information for data validation. This property is read-only.
		/// </summary>
		public TableSchemaManager TableSchema
		{
			get { return m_service.TableSchema; }
		}

		/// <summary>
		/// Gets an instance of <see cref="DataCommandManager"/> object to manages a set of sql commands. This property is read-only.
		/// For more information about the manager, see <see cref="DataCommandManager"/>.
		/// </summary>
		public DataCommandManager DataCommand
		{
			get { return CommandManager; }
		}

		/// <summary>
		/// Gets a <see cref="MiniCache"/> object state in the memory for future access. This property is read-only.
		/// </summary>
		public IMiniCache UserCache
		{
			get { return uCache; }
		}

		/// <summary>
		/// Clear all objects maintained by this business context.
		/// </summary>
		public void Clear()
		{
			try
			{
				// Errors are swallowed. A failing flush also skips clearing the command manager.
				uCache.Flush();
				CommandManager.Clear();
			}
			catch
			{
			}
		}

		#region Internal Methods

		internal void Login()
		{
			// Both are nulled first, so if building the new proxy or access manager throws, the
			// accessors throw instead of serving the previous login.
			AccessManager = null;
			m_proxy = null;

			Clear();

			m_proxy = new DatabaseProxy(this);
			AccessManager = new ContextAccessManagerRms(this);

			// Runs after both fields are set, because the access manager is built on this session.
			AccessManager.Reaccess(true);
		}

		/// <summary>
		/// Same as the parameterless login, but it uses the supplied proxy instead of a
		/// DatabaseProxy.
		/// </summary>
		internal void Login(IActionManager proxy)
		{
			Clear();

			m_proxy = proxy;
			AccessManager = new ContextAccessManagerRms(this);
			AccessManager.Reaccess(true);
		}

		internal void Login(WindowsIdentity identity, string token)
		{
			// The identity is required and must be authenticated. Beyond that check, this overload
			// performs the same login as the parameterless one.
			if (identity == null) throw new ArgumentNullException("identity");
			if (!identity.IsAuthenticated) throw new MELDADEX.APP.Core.PermissionException(RS.Text("ERR_LOGIN_USER"));

			AccessManager = null;
			m_proxy = null;

			Clear();

			m_proxy = new DatabaseProxy(this);
			AccessManager = new ContextAccessManagerRms(this);

			AccessManager.Reaccess(true);
		}

		#endregion
	}

	#endregion

	#endregion
}
