// Stand-in for the maker's application framework (MELDADEX.APP.BO): lookups (cached lists of
// records by ID and in load order), their records and maps.
using System;
using System.Collections.Generic;
using System.Linq;
using MELDADEX.APP.Common;

namespace MELDADEX.APP.BO
{
	public interface DictionaryResolver<R>
	{
		R this[int id] { get; }
		R this[string code] { get; }
	}

	public abstract class _lorBase : IListable
	{
		public abstract int ID { get; }
		public abstract string Code { get; }
		public abstract string Name { get; }
		public abstract bool Inactive { get; }
		public virtual string FullName { get { return Name; } }
		public virtual string GroupCode { get { return null; } }
		public object Tag { get; set; }
		public bool IsValid { get { return !Inactive; } }
	}

	public abstract class lorBase : _lorBase
	{
	}

	public abstract class loBase
	{
		protected loBase(IBusinessContext ctx)
		{
			Context = ctx;
		}

		public IBusinessContext Context { get; private set; }

		public virtual bool Cacheable { get { return true; } }

		public abstract void Load();
	}

	/// <summary>Records by ID (HT) and in load order (LS); unknown IDs give the lazy record of CreateRec.</summary>
	public abstract class loBase<R> : loBase, DictionaryResolver<R> where R : lorBase
	{
		protected readonly Dictionary<int, R> HT = new Dictionary<int, R>();
		protected readonly List<R> LS = new List<R>();
		protected R _zero;
		protected R _blank;

		protected loBase(IBusinessContext ctx) : base(ctx) { }

		public override void Load()
		{
			HT.Clear();
			LS.Clear();
			_zero = CreateRec(0, "0");
			_blank = CreateRec(0, string.Empty);
		}

		protected abstract R CreateRec(int id, string code);

		public R this[int id]
		{
			get { R r; return HT.TryGetValue(id, out r) ? r : CreateRec(id, null); }
		}

		/// <summary>The loaded record with that code, else null.</summary>
		public R this[string code]
		{
			get { return LS.FirstOrDefault(r => string.Equals(r.Code, code, StringComparison.OrdinalIgnoreCase)); }
		}

		/// <summary>The valid records in load order.</summary>
		public virtual IListable[] GetTitles(int param)
		{
			return LS.Where(r => r.IsValid).ToArray();
		}
	}

	public abstract class loBase<R, A> : loBase<R> where R : lorBase
	{
		protected loBase(IBusinessContext ctx) : base(ctx) { }

		/// <summary>Runs the lookup's select on the proxy; the result is the record list the action gives.</summary>
		protected dynamic BaseSelect(string key = null, string param = null)
		{
			return Context.Proxy.Select(Context, typeof(A), null, null, key, param);
		}
	}

	public abstract class lomBase<R>
	{
		protected lomBase(DictionaryResolver<R> dictionary)
		{
			Dictionary = dictionary;
		}

		protected DictionaryResolver<R> Dictionary { get; private set; }
	}
}
