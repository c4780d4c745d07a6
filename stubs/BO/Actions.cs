// Stand-in for the maker's application framework (MELDADEX.APP.BO): the action interfaces, the
// in-process proxy that runs them, the action base class and the key encoder.
using System;
using MELDADEX.APP.DB;

namespace MELDADEX.APP.BO
{
	public interface IActionSelect
	{
		object Select(object query, object rec, string key, string param);
	}

	public interface IActionGet
	{
		object Get(string key, string param);
	}

	public interface IActionPost
	{
		object Post(object rec, string key, string param);
	}

	public interface IActionManager
	{
		object Select(IBusinessContext ctx, Type action, object query, object rec, string key, string param);
		object Get(IBusinessContext ctx, Type action, string key, string param = null);
		object Post(IBusinessContext ctx, Type action, object rec, string key, string param);
	}

	/// <summary>Runs the action class a business object names, in process, with the session context.</summary>
	public class DatabaseProxy : IActionManager
	{
		private readonly ISessionContext _session;

		public DatabaseProxy(ISessionContext session)
		{
			_session = session;
		}

		public object Select(IBusinessContext ctx, Type action, object query, object rec, string key, string param)
		{
			return ((IActionSelect)Create(action)).Select(query, rec, key, param);
		}

		public object Get(IBusinessContext ctx, Type action, string key, string param = null)
		{
			return ((IActionGet)Create(action)).Get(key, param);
		}

		public object Post(IBusinessContext ctx, Type action, object rec, string key, string param)
		{
			return ((IActionPost)Create(action)).Post(rec, key, param);
		}

		private object Create(Type action)
		{
			return Activator.CreateInstance(action, _session);
		}
	}

	public abstract class aoBase
	{
		protected aoBase(ISessionContext ctx)
		{
			Context = ctx;
		}

		public ISessionContext Context { get; private set; }

		protected SqlDatabaseScope DefaultScope { get { return Context.Database.DefaultScope; } }

		protected SqlDatabaseScope BeginTran()
		{
			return Context.Database.BeginTran();
		}

		protected T DataAccess<T>() where T : new()
		{
			return Context.DataCommand.Get<T>();
		}
	}

	/// <summary>A session seen by static data helpers.</summary>
	public class SessionContext
	{
		private readonly ISessionContext _ctx;

		public SessionContext(ISessionContext ctx)
		{
			_ctx = ctx;
		}

		public ContextDataManager Storage { get { return _ctx.Storage; } }

		public T DataAccess<T>() where T : new()
		{
			return _ctx.DataCommand.Get<T>();
		}
	}

	/// <summary>Keys: "I:id" an ID, "G:guid" a sync GUID, "E:code" an exact code, "L:code" a loose code.</summary>
	public static class ParamEncoder
	{
		public static string EncodeKey(int id)
		{
			return "I:" + id;
		}

		public static string EncodeKey(Guid guid)
		{
			return "G:" + guid.ToString("D");
		}

		public static string EncodeKey(string code, bool exact)
		{
			return (exact ? "E:" : "L:") + code;
		}

		/// <summary>The ID a key holds, 0 for none.</summary>
		public static int DecodeKey(this string key)
		{
			int id;
			if (key == null) return 0;
			if (key.StartsWith("I:")) key = key.Substring(2);
			return int.TryParse(key, out id) ? id : 0;
		}

		/// <summary>The sync GUID of a "G:" key, else the ID.</summary>
		public static dynamic DecodeKeyIDOrSyncGuid(this string key)
		{
			if (key != null && key.StartsWith("G:")) return Guid.Parse(key.Substring(2));
			return DecodeKey(key);
		}

		/// <summary>null when the key holds an ID or GUID (code is then the key), 0 for an exact code, 1 for a loose one, -1 for no key.</summary>
		public static int? EvaluateKey(string key, out string code)
		{
			code = key;
			if (string.IsNullOrEmpty(key)) return -1;
			if (key.StartsWith("E:") || key.StartsWith("L:"))
			{
				code = key.Substring(2);
				return key[0] == 'E' ? 0 : 1;
			}
			return null;
		}

		public static int? EvaluateKey(string key, ref string code, int reserved = 0)
		{
			return EvaluateKey(key, out code);
		}
	}
}
