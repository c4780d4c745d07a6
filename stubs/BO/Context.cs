// Stand-in for the maker's application framework (MELDADEX.APP.BO): business contexts, their managers,
// modules, licences and the context builder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.DB;

namespace MELDADEX.APP.BO
{
	public enum ContextTypeEnum
	{
		Desktop,
		Session,
		Sales
	}

	public interface IBusinessContextBase
	{
		ContextApplicationManager Application { get; }
	}

	public interface IDatabaseContext
	{
		SqlDatabase Database { get; }
	}

	public interface IBusinessContext : IBusinessContextBase
	{
		ContextDescriptor Descriptor { get; }
		IActionManager Proxy { get; }
		ContextAccessManager Access { get; }
		ContextCacheManager Cache { get; }
		ContextDataManager Storage { get; }
		DictionaryManager Dictionary { get; }
		TableSchemaManager TableSchema { get; }
		void Clear();
	}

	/// <summary>A business context on a database, as the action classes see it.</summary>
	public interface BusinessContext : IBusinessContext, IDatabaseContext
	{
	}

	public interface ISessionContext : BusinessContext
	{
		DataCommandManager DataCommand { get; }
		IMiniCache UserCache { get; }
		bool StartAsStoreAdmin { get; }
	}

	public interface IServiceContext : IBusinessContextBase, IDatabaseContext
	{
		ISessionContext Context { get; }
		ContextDescriptor Descriptor { get; }
		IActionManager Proxy { get; }
		ContextCacheManager Cache { get; }
		ContextDataManager Storage { get; }
		DictionaryManager Dictionary { get; }
		TableSchemaManager TableSchema { get; }
		void Clear();
		ISessionContext GetContext(IIdentity identity, string token);
	}

	public interface IContextLogon
	{
		bool LogonEnabled { get; }
		bool LoggedIn { get; }
		void Logon(NetworkCredential credential);
	}

	public interface IContextBuilder
	{
		void Build(IBusinessContext ctx);
	}

	public abstract class BusinessContextBase
	{
		private readonly ContextApplicationManager _application = new ContextApplicationManager();

		public ContextApplicationManager Application { get { return _application; } }
	}

	/// <summary>The modules registered on a context.</summary>
	public class ContextApplicationManager
	{
		private readonly List<ModuleDescriptor> _modules = new List<ModuleDescriptor>();

		public IList<ModuleDescriptor> Modules { get { return _modules; } }
	}

	public class ContextDescriptor
	{
		public ContextDescriptor(int id, string area) : this(id, area, ContextTypeEnum.Desktop, null) { }

		public ContextDescriptor(int id, string area, ContextTypeEnum type, object tag)
		{
			ID = id;
			Area = area;
			Type = type;
			Tag = tag;
		}

		/// <summary>1 for a store database, 2 for a headquarters database.</summary>
		public int ID { get; private set; }
		public string Area { get; private set; }
		public ContextTypeEnum Type { get; private set; }
		public object Tag { get; private set; }
	}

	public static class BusinessContextExt
	{
		private static readonly ConditionalWeakTable<IBusinessContext, Dictionary<Type, object>> Helpers = new ConditionalWeakTable<IBusinessContext, Dictionary<Type, object>>();

		/// <summary>The context's own instance of a helper class, made with the context on first use.</summary>
		public static T Get<T>(this IBusinessContext ctx) where T : class
		{
			Dictionary<Type, object> map = Helpers.GetOrCreateValue(ctx);
			object obj;
			if (!map.TryGetValue(typeof(T), out obj)) map.Add(typeof(T), obj = Activator.CreateInstance(typeof(T), ctx));
			return (T)obj;
		}
	}

	/// <summary>Shared settings objects: one per [Number], loaded once; plain objects by type.</summary>
	public class ContextDataManager
	{
		private readonly IBusinessContext _ctx;
		private readonly Dictionary<int, bdoBase> _numbered = new Dictionary<int, bdoBase>();
		private readonly List<object> _objects = new List<object>();

		public ContextDataManager(IBusinessContext ctx)
		{
			_ctx = ctx;
		}

		public void Add(object obj)
		{
			_objects.RemoveAll(o => o.GetType() == obj.GetType());
			_objects.Add(obj);
		}

		public T Read<T>() where T : class
		{
			return _objects.OfType<T>().FirstOrDefault();
		}

		public T Get<T>() where T : bdoBase
		{
			int number = NumberOf(typeof(T));
			bdoBase obj;
			if (!_numbered.TryGetValue(number, out obj))
			{
				obj = (bdoBase)Activator.CreateInstance(typeof(T), _ctx);
				obj.Load();
				_numbered[number] = obj;
			}
			return (T)obj;
		}

		public void Reset(int number)
		{
			_numbered.Remove(number);
		}

		public void Clear()
		{
			_numbered.Clear();
			_objects.Clear();
		}

		internal static int NumberOf(Type type)
		{
			NumberAttribute attr = (NumberAttribute)Attribute.GetCustomAttribute(type, typeof(NumberAttribute));
			if (attr == null) throw new InvalidOperationException(type.Name + " has no [Number].");
			return attr.Number;
		}
	}

	/// <summary>Objects cached for the context by name.</summary>
	public class ContextCacheManager : Dictionary<string, object>
	{
		public ContextCacheManager(IBusinessContext ctx) { }
	}

	public interface IMiniCache
	{
		void Flush();
	}

	/// <summary>A small per-user cache.</summary>
	public class MiniCache : Dictionary<string, object>, IMiniCache
	{
		public void Flush() { Clear(); }
	}

	public static class MiniCacheManager
	{
		public static MiniCache Create(string name, int size, int minutes)
		{
			return new MiniCache();
		}
	}

	public class TableSchemaManager
	{
		private readonly Dictionary<string, rrTable> _tables = new Dictionary<string, rrTable>(StringComparer.OrdinalIgnoreCase);

		public TableSchemaManager(IBusinessContext ctx) { }

		public rrTable Get(string name)
		{
			rrTable t;
			return _tables.TryGetValue(name, out t) ? t : null;
		}

		public void Add(string name, rrTable table) { _tables[name] = table; }

		public void Clear() { _tables.Clear(); }
	}

	/// <summary>The data objects of a session: one instance of each type.</summary>
	public class DataCommandManager
	{
		private readonly Dictionary<Type, object> _objects = new Dictionary<Type, object>();

		public T Get<T>() where T : new()
		{
			object obj;
			if (!_objects.TryGetValue(typeof(T), out obj)) _objects.Add(typeof(T), obj = new T());
			return (T)obj;
		}

		public void Clear() { _objects.Clear(); }
	}

	/// <summary>The lookups a context may load, by name; each loaded once unless it is not cacheable.</summary>
	public class DictionaryManager
	{
		private readonly IBusinessContext _ctx;
		private readonly Dictionary<string, Type> _registered = new Dictionary<string, Type>();
		private readonly Dictionary<Type, loBase> _loaded = new Dictionary<Type, loBase>();

		public DictionaryManager(IBusinessContext ctx)
		{
			_ctx = ctx;
		}

		public void Register(string name, Type type)
		{
			_registered[name] = type;
		}

		public T Get<T>() where T : loBase
		{
			if (!_registered.ContainsValue(typeof(T))) throw new InvalidOperationException(typeof(T).Name + " is not registered.");
			loBase lo;
			if (_loaded.TryGetValue(typeof(T), out lo)) return (T)lo;
			lo = (loBase)Activator.CreateInstance(typeof(T), _ctx);
			lo.Load();
			if (lo.Cacheable) _loaded.Add(typeof(T), lo);
			return (T)lo;
		}

		public void Reset<T>() where T : loBase
		{
			_loaded.Remove(typeof(T));
		}

		public void Clear() { _loaded.Clear(); }
	}

	public abstract class DictionaryBase : bcoBase
	{
		protected DictionaryBase(IBusinessContext ctx) : base(ctx) { }

		protected T Get<T>() where T : loBase
		{
			return Context.Dictionary.Get<T>();
		}
	}

	public enum ModuleIdentifier
	{
		RetailsModule = 30425
	}

	public class ModuleDescriptor
	{
		public ModuleDescriptor(ModuleIdentifier id, string name, Version version)
		{
			ID = id;
			Name = name;
			Version = version;
		}

		public ModuleIdentifier ID { get; private set; }
		public string Name { get; private set; }
		public Version Version { get; private set; }
	}

	/// <summary>Stand-in for the licence store: it holds no licence, so it gives none and verifies none.</summary>
	public static class LicenseManager
	{
		public static string GetLicense(int module)
		{
			return null;
		}

		internal static bool Verify(ModuleLicense license)
		{
			return false;
		}
	}

	public class ModuleLicense
	{
		public ModuleLicense(string license, ModuleDescriptor module)
		{
			License = license;
			Module = module;
		}

		public string License { get; private set; }
		public ModuleDescriptor Module { get; private set; }
		public bool IsValid { get { return LicenseManager.Verify(this); } }
	}

	public static class BasicAccessToken
	{
		public const string Inventory = "Inventory";
	}

	public abstract class ContextBuilderBase
	{
		protected void RegisterAccess(IBusinessContext ctx, string area)
		{
			ctx.Access.Areas.Add(area);
		}

		protected void RegisterModule(IBusinessContext ctx, ModuleDescriptor module)
		{
			if (!ctx.Application.Modules.Contains(module)) ctx.Application.Modules.Add(module);
		}

		/// <summary>Refuses a module without a valid licence.</summary>
		protected void RegisterLicense(IBusinessContext ctx, ModuleLicense license)
		{
			if (!license.IsValid) throw new LicenseException(string.Format(ResAppText.Text("ERR_LICENSE"), license.Module.Name));
		}
	}

	/// <summary>Checks a database against a module before the module is registered.</summary>
	public abstract class DatabaseAdminBase
	{
		protected DatabaseAdminBase(ModuleDescriptor module)
		{
			Module = module;
		}

		public ModuleDescriptor Module { get; private set; }
		public string ErrorMessage { get; protected set; }

		public abstract bool Check(SqlDatabaseScope scope);
	}

	public static class ObjectFactory
	{
		public static object GetObject(Type type, IBusinessContext ctx)
		{
			return Activator.CreateInstance(type, ctx);
		}
	}
}
