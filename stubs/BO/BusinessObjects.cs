// Stand-in for the maker's application framework (MELDADEX.APP.BO): the business-object and record
// base classes that run every job through the context's proxy.
using System;
using System.ComponentModel;
using System.Linq;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.DB;

namespace MELDADEX.APP.BO
{
	public interface IRecordDelete
	{
		void Delete();
	}

	public interface IRecordResync
	{
		bool Resync();
	}

	public interface IRecordUpdate
	{
		void Update();
	}

	/// <summary>An object bound to a business context.</summary>
	public abstract class bcoBase
	{
		protected bcoBase(IBusinessContext ctx)
		{
			if (ctx == null) throw new ArgumentNullException("context");
			Context = ctx;
		}

		public IBusinessContext Context { get; private set; }
	}

	/// <summary>A settings object that the context's storage loads once.</summary>
	public abstract class bdoBase : bcoBase
	{
		protected bdoBase(IBusinessContext ctx) : base(ctx) { }

		public virtual void Load() { }
	}

	/// <summary>Base of the business objects: access is asked before the proxy is called.</summary>
	public abstract class boBase : bcoBase
	{
		protected boBase(IBusinessContext ctx) : base(ctx) { }

		public virtual bool AccessOK(AccessTokenType access)
		{
			return true;
		}

		protected void Demand(AccessTokenType access)
		{
			if (!AccessOK(access)) throw new PermissionException(string.Format(ResAppText.Text("ERR_ACCESS_DENIED"), access));
		}

		protected object ProxyGet<A>(string key, string param)
		{
			Demand(AccessTokenType.View);
			return Context.Proxy.Get(Context, typeof(A), key, param);
		}

		protected object ProxyPost<A>(AccessTokenType access, object rec, string key, string param)
		{
			Demand(access);
			return Context.Proxy.Post(Context, typeof(A), rec, key, param);
		}

		/// <summary>Posts an edit record (New or Edit access) after its own checks; gives the action's answer.</summary>
		protected object PostRecord<A, D>(borBase<D> bor) where D : dorBase
		{
			bor.RecordBeforeUpdate();
			return ProxyPost<A>(bor.RecordState == DataRecState.Added ? AccessTokenType.New : AccessTokenType.Edit, bor.ObjectExtract(null), null, null);
		}

		internal static D RecordOf<D>(object result) where D : class
		{
			return result == null ? null : (result as D ?? (D)((dynamic)result).REC);
		}
	}

	/// <summary>A business object over one stored object, with numbered change groups.</summary>
	public abstract class boBaseObject<A> : boBase
	{
		private long _changes;

		protected boBaseObject(IBusinessContext ctx) : base(ctx) { }

		protected object BaseGet(string key, string param = null)
		{
			return ProxyGet<A>(key, param);
		}

		protected object BasePost(object rec, string key, string param)
		{
			return ProxyPost<A>(AccessTokenType.Edit, rec, key, param);
		}

		/// <summary>Marks group 0; null marks every group.</summary>
		protected void RegisterChange(string name)
		{
			if (name == null) _changes = -1; else RegisterChange(0, name);
		}

		protected void RegisterChange(int group, string name)
		{
			_changes |= 1L << group;
		}

		protected bool GetDataStatus(int group)
		{
			return (_changes & (1L << group)) != 0;
		}

		protected void AcceptChanges()
		{
			_changes = 0;
		}
	}

	/// <summary>A business object that reads single records.</summary>
	public abstract class boBaseRecord<A> : boBase
	{
		protected boBaseRecord(IBusinessContext ctx) : base(ctx) { }

		protected object GetRecord(string key, string param)
		{
			return ProxyGet<A>(key, param);
		}
	}

	/// <summary>A business object that reads, saves and deletes single records through edit records E.</summary>
	public abstract class boBaseRecord<E, D, A> : boBaseRecord<A> where E : borBase<D> where D : dorBase
	{
		protected boBaseRecord(IBusinessContext ctx) : base(ctx) { }

		/// <summary>Saves an edit record that has changes and takes the saved record back.</summary>
		protected void UpdateCore(E bor)
		{
			if (!bor.HasChanges()) return;
			object result = PostRecord<A, D>(bor);
			if (result != null) bor.ObjectSynch(result, null);
			bor.REC.AcceptChanges();
		}

		protected void DeleteCore(E bor)
		{
			ProxyPost<A>(AccessTokenType.Delete, bor.REC, ParamEncoder.EncodeKey(bor.ID), "D");
			bor.REC.ResetChanges(DataRecState.Remove);
		}

		protected object ExtractCore(E bor, bool validate, object param = null)
		{
			if (validate) bor.RecordBeforeUpdate();
			return bor.ObjectExtract(null);
		}

		/// <summary>Only a stored record can be read again.</summary>
		protected bool ValidateResync(E bor)
		{
			return bor != null && bor.RecordState != DataRecState.Added && bor.ID != 0;
		}
	}

	/// <summary>A list of records R over rows D, selected, deleted and read again through the action A.</summary>
	public abstract class boListBase<R, D, A> : boBase where R : borRecord<D> where D : dorBase
	{
		private readonly BindingList<R> _list = new BindingList<R>();

		protected boListBase(IBusinessContext ctx) : base(ctx) { }

		public BindingList<R> List { get { return _list; } }

		protected abstract rrTable GetTable();

		protected abstract R CreateRec(D dor);

		protected virtual void ListChanged() { }

		/// <summary>Selects the rows into List and returns them.</summary>
		public R[] Select(string key = null, string param = null)
		{
			dynamic result = ProxyGetList(key, param);
			_list.Clear();
			if (result != null && result.List != null)
				foreach (object dor in result.List) _list.Add(CreateRec((D)dor));
			return _list.ToArray();
		}

		private object ProxyGetList(string key, string param)
		{
			Demand(AccessTokenType.View);
			return Context.Proxy.Select(Context, typeof(A), new rrTableQuery(GetTable()), null, key, param);
		}

		public void Delete(R row)
		{
			ProxyPost<A>(AccessTokenType.Delete, row.REC, ParamEncoder.EncodeKey(row.ID), "D");
			_list.Remove(row);
			ListChanged();
		}

		public bool Resync(R row)
		{
			D rec;
			if (typeof(IActionGet).IsAssignableFrom(typeof(A)))
				rec = RecordOf<D>(ProxyGet<A>(ParamEncoder.EncodeKey(row.ID), "V"));
			else
			{
				// an action without Get reads the row again by a select on its key
				dynamic result = ProxyGetList(ParamEncoder.EncodeKey(row.ID), "V");
				rec = result == null || result.List == null || result.List.Length == 0 ? null : (D)result.List[0];
			}
			if (rec == null) return false;
			row.RecordInit(rec);
			return true;
		}
	}

	public abstract class boListView<R, D, A> : boListBase<R, D, A> where R : borBaseRO<D> where D : dorBase
	{
		protected boListView(IBusinessContext ctx) : base(ctx) { }
	}

	/// <summary>A list whose rows are edited and saved one by one.</summary>
	public abstract class boListEdit<R, D, A> : boListBase<R, D, A> where R : borBase<D> where D : dorBase
	{
		protected boListEdit(IBusinessContext ctx) : base(ctx) { }

		protected D GetRecord(string key, string param)
		{
			return RecordOf<D>(ProxyGet<A>(key, param));
		}

		public void Update(R row)
		{
			if (!row.HasChanges()) return;
			PostRecord<A, D>(row);
			if (!List.Contains(row)) List.Add(row);
			ListChanged();
		}
	}

	/// <summary>A business record over a data record.</summary>
	public abstract class borRecord<T> : IRecord where T : dorBase
	{
		protected internal T REC { get; private set; }

		public abstract int ID { get; }

		protected internal virtual void RecordInit(T rec)
		{
			REC = rec;
		}
	}

	public abstract class borBaseRO<T> : borRecord<T> where T : dorBase
	{
	}

	/// <summary>An editable business record: setters register their changes on the data record.</summary>
	public abstract class borBase<T> : borRecord<T>, INotifyPropertyChanged where T : dorBase
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public DataRecState RecordState { get { return REC.RecState; } }

		protected virtual bool EnableFieldChange { get { return true; } }

		protected virtual IBindingList RecordList { get { return null; } }

		protected internal override void RecordInit(T rec)
		{
			base.RecordInit(rec);
			RecordBuild();
		}

		protected internal virtual void RecordBuild() { }

		protected internal virtual void RecordBeforeUpdate() { }

		protected internal virtual object ObjectExtract(string key)
		{
			return RecordPack();
		}

		protected internal virtual void ObjectSynch(object dat, string key)
		{
			RecordInit((T)dat);
		}

		public virtual bool HasChanges()
		{
			return REC.HasChanges();
		}

		protected T RecordPack()
		{
			return REC;
		}

		/// <summary>Group 0; null marks the whole record.</summary>
		protected void RegisterChange(string field)
		{
			if (field != null) { RegisterChange(0, field); return; }
			if (!EnableFieldChange) throw new InvalidOperationException();
			REC.RegisterChange();
		}

		protected void RegisterChange(int group, string field)
		{
			if (!EnableFieldChange) throw new InvalidOperationException(field);
			REC.SetParam(group);
			if (REC.RecState == DataRecState.Unchanged) REC.RecState = DataRecState.Modified;
			NotifyChanges(field);
		}

		protected void NotifyChanges(params string[] fields)
		{
			if (PropertyChanged != null) foreach (string f in fields) PropertyChanged(this, new PropertyChangedEventArgs(f));
		}
	}

	public abstract class rorBase
	{
	}

	public abstract class roBase
	{
		protected roBase(BusinessContext ctx)
		{
			Context = ctx;
		}

		public BusinessContext Context { get; private set; }

		public abstract string GetFilterText();
	}
}
