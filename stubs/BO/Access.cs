// Stand-in for the maker's application framework (MELDADEX.APP.BO): the access manager of a context.
using System;
using System.Collections.Generic;

namespace MELDADEX.APP.BO
{
	public interface IAccessManager
	{
		bool AccessOK(string token);
	}

	/// <summary>Who is logged on to a context and which access tokens that user holds: an administrator holds every token.</summary>
	public abstract class ContextAccessManager
	{
		private readonly List<string> _areas = new List<string>();

		protected ContextAccessManager(IBusinessContext ctx)
		{
			Context = ctx;
		}

		public IBusinessContext Context { get; private set; }
		public IList<string> Areas { get { return _areas; } }
		public bool IsLogged { get; private set; }
		public int UserID { get; private set; }
		public string UserNumber { get; private set; }
		public string UserName { get; private set; }
		public bool IsAdmin { get; private set; }
		public int ManagerRoleID { get; protected set; }

		public abstract bool IsDirect { get; }

		public abstract void ChangePassword(string oldPassword, string newPassword);

		protected void Logon(int id, string number, string name, string email, bool isAdmin)
		{
			UserID = id;
			UserNumber = number;
			UserName = name;
			IsAdmin = isAdmin;
			IsLogged = true;
		}

		/// <summary>Gives the session its access again: full access for a service session.</summary>
		public void Reaccess(bool full)
		{
			IsAdmin = full;
			IsLogged = true;
		}

		public bool Probe(string area, string token)
		{
			return IsLogged && IsAdmin;
		}
	}

	public abstract class ContextAccessManagerDesktop : ContextAccessManager
	{
		protected ContextAccessManagerDesktop(IBusinessContext ctx) : base(ctx) { }
	}
}
