// Stand-in for the maker's application framework (MELDADEX.APP.Core.Shared): the settings that the
// host program sets, the application session that raises the host's events, and shared contracts.
using System;
using System.Collections.Generic;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Core.Shared.Models;

namespace MELDADEX.APP.Core.Shared
{
	public static class AppSettings
	{
		public class RegisterSettings
		{
			public int Number { get; set; }
		}

		public class SmtpSettings
		{
			public string SmtpHost { get; set; }
			public int SmtpPort { get; set; }
			public string EmailFrom { get; set; }
			public int SmtpAuth { get; set; }
			public string Password { get; set; }
			public bool RequireSecureConnection { get; set; }
		}

		public class DatabaseSettings
		{
			public DatabaseType DatabaseType { get; set; }
		}

		public static RegisterSettings Regiter { get; set; } = new RegisterSettings();
		public static SmtpSettings SMTPConfiguration { get; set; } = new SmtpSettings();
		public static DatabaseSettings Database { get; set; } = new DatabaseSettings { DatabaseType = DatabaseType.Sqlite };
	}

	/// <summary>The host's session: its configuration and the events it listens to.</summary>
	public class ApplicationSession
	{
		public class SessionConfiguration
		{
			public int StoreID { get; set; }
		}

		public static SessionConfiguration Configuration { get; set; } = new SessionConfiguration();

		public event Action<TimeCardModel> onTimeCardAddedAfter;
		public event Action<ICashier> onCashierEditedAfter;

		public void RaiseEvent_onTimeCardAddedAfter(TimeCardModel model)
		{
			if (onTimeCardAddedAfter != null) onTimeCardAddedAfter(model);
		}

		public void RaiseEvent_onCashierEditedAfter(ICashier cashier)
		{
			if (onCashierEditedAfter != null) onCashierEditedAfter(cashier);
		}
	}

	/// <summary>Hands out one shared instance of each service type.</summary>
	public class ServiceProvider
	{
		private readonly Dictionary<Type, object> _objects = new Dictionary<Type, object>();

		public static ServiceProvider Instance { get; } = new ServiceProvider();

		public object GetObject(Type type)
		{
			lock (_objects)
			{
				object obj;
				if (!_objects.TryGetValue(type, out obj)) _objects.Add(type, obj = Activator.CreateInstance(type));
				return obj;
			}
		}
	}
}

namespace MELDADEX.APP.Core.Shared.Models
{
	public class TimeCardModel
	{
		public int ID { get; set; }
		public int CashierID { get; set; }
		public int RegisterID { get; set; }
		public int StoreID { get; set; }
		public string CashierProfile { get; set; }
		public DateTime TimeIn { get; set; }
	}
}

namespace MELDADEX.APP.Core.Shared.Contracts
{
	public enum DatabaseType
	{
		SqlServer,
		Sqlite
	}

	public enum DrawerNumber
	{
		None = 0,
		Drawer1 = 1,
		Drawer2 = 2
	}

	public enum ItemType
	{
		Standard = 0,
		Kit = 1,
		Matrix = 2,
		Serialized = 3,
		Serialized_trusted = 4,
		Voucher = 5,
		Weighed = 6
	}

	public enum ItemClassType
	{
		Matrix = 0,
		Kit = 1,
		Lot = 2
	}

	public interface ICashier
	{
		int ID { get; }
		string Number { get; }
		string Name { get; }
		string Password { get; }
		DateTime? PasswordChangedDate { get; }
	}

	public interface IUser
	{
		int ID { get; }
		string Number { get; }
		string Name { get; }
		string EmailAddress { get; }
		bool IsAdmin { get; }
	}
}
