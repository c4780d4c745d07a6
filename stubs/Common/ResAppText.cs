// Stand-in for the maker's application framework (MELDADEX.APP.Common): the framework's texts.
using System.Collections.Generic;

namespace MELDADEX.APP.Common
{
	public static class ResAppText
	{
		private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
		{
			{ "ERR_DATA_INVALID", "The database is neither a store nor a headquarters database." },
			{ "ERR_INVALID_CONTEX", "The business context is not open." },
			{ "ERR_LOGIN_USER", "The user name or the password is not correct." },
			{ "ERR_LOGIN_USER-", "The user is not known." },
			{ "ERR_INVALID_USER", "The password of this user cannot be changed here." },
			{ "ERR_ACCESS_DENIED", "Access denied ({0})." },
			{ "ERR_LICENSE", "The module '{0}' has no valid licence." },
			{ "MSG_CASHIER_PASSRESETFLAG", "The password has expired and must be changed before logging on." },
			{ "MSG_MANAGERPERMISSION", "Only a manager or an administrator may log on here." },
		};

		/// <summary>The text of a key; an unknown key is returned as it is.</summary>
		public static string Text(string key)
		{
			string text;
			return key != null && Texts.TryGetValue(key, out text) ? text : key;
		}

		public static string ValueNotBlank(string field)
		{
			return string.Format("'{0}' must not be blank.", field);
		}

		public static string ValueInvalid()
		{
			return "The value is not valid.";
		}

		public static string ValueInvalid(string table, string field, object value)
		{
			return string.Format("{0}: no valid record has {1} '{2}'.", table, field, value);
		}

		public static string ValueMust(string field, string value)
		{
			return string.Format("'{0}' must be '{1}'.", field, value);
		}

		public static string ValueMustPositive(string field)
		{
			return string.Format("'{0}' must not be negative.", field);
		}

		public static string ValueDuplicate(string field, string value)
		{
			return string.Format("'{0}' '{1}' is already in use.", field, value);
		}
	}
}
