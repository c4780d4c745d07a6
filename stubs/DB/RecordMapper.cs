// Stand-in for the maker's application framework (MELDADEX.APP.DB): moves values between rows and
// record objects by member name, converting SQLite's storage types to the members' types.
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MELDADEX.APP.DB
{
	public static class RecordMapper
	{
		private const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
		private static readonly ConcurrentDictionary<(Type, string), MemberInfo> Members = new ConcurrentDictionary<(Type, string), MemberInfo>();

		/// <summary>Sets each member of rec that a column of the row names.</summary>
		public static T Load<T>(DataRow row, T rec)
		{
			foreach (DataColumn col in row.Table.Columns)
			{
				MemberInfo m = Member(rec.GetType(), col.ColumnName);
				if (m == null) continue;
				PropertyInfo p = m as PropertyInfo;
				if (p != null && !p.CanWrite) continue;
				Type type = p != null ? p.PropertyType : ((FieldInfo)m).FieldType;
				object value = Convert(row[col], type);
				if (p != null) p.SetValue(rec, value); else ((FieldInfo)m).SetValue(rec, value);
			}
			return rec;
		}

		/// <summary>Parameter pairs (@Column, value) for the named members of rec.</summary>
		public static object[] Args(object rec, string[] columns)
		{
			return columns.SelectMany(c => new object[] { "@" + c, Get(rec, c) }).ToArray();
		}

		public static object Get(object rec, string name)
		{
			MemberInfo m = Member(rec.GetType(), name);
			if (m == null) throw new ArgumentException("No member " + name + " on " + rec.GetType().Name);
			return m is PropertyInfo ? ((PropertyInfo)m).GetValue(rec) : ((FieldInfo)m).GetValue(rec);
		}

		/// <summary>The member of type that a column or name stands for, found once per type and name.</summary>
		private static MemberInfo Member(Type type, string name)
		{
			return Members.GetOrAdd((type, name), k => Find(k.Item1, k.Item2));
		}

		private static MemberInfo Find(Type type, string name)
		{
			return (MemberInfo)type.GetProperties(Flags).Where(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetIndexParameters().Length == 0)
				.OrderBy(p => p.DeclaringType == type ? 0 : 1).FirstOrDefault() ?? type.GetField(name, Flags);
		}

		/// <summary>A value for a parameter: enums as numbers, null as DBNull.</summary>
		public static object ToDb(object value)
		{
			if (value == null) return DBNull.Value;
			if (value is Enum) return System.Convert.ToInt64(value);
			if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
			if (value is decimal) return (double)(decimal)value;
			if (value is Guid) return value.ToString();
			return value;
		}

		/// <summary>A stored value as the given type (SQLite keeps integers, reals, text and blobs).</summary>
		public static object Convert(object value, Type type)
		{
			Type t = Nullable.GetUnderlyingType(type);
			if (value == null || value == DBNull.Value)
				return (t != null || !type.IsValueType) ? null : Activator.CreateInstance(type);
			if (t == null) t = type;
			if (t.IsInstanceOfType(value)) return value;
			if (t.IsEnum) return Enum.ToObject(t, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
			if (t == typeof(bool)) return value is string ? ((string)value == "1" || bool.Parse((string)value)) : System.Convert.ToInt64(value) != 0;
			if (t == typeof(DateTime)) return value is string ? DateTime.Parse((string)value, CultureInfo.InvariantCulture) : new DateTime(System.Convert.ToInt64(value));
			if (t == typeof(Guid)) return value is byte[] ? new Guid((byte[])value) : Guid.Parse(value.ToString());
			if (t == typeof(decimal)) return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
			if (t == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			if (t == typeof(byte[])) return value;
			return System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
		}
	}
}
