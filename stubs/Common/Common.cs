// Stand-in for the maker's application framework (MELDADEX.APP.Common): shared record interfaces,
// attributes and small records.
using System;

namespace MELDADEX.APP.Common
{
	public enum AccessTokenType
	{
		View,
		New,
		Edit,
		Delete
	}

	public interface IRecord
	{
		int ID { get; }
	}

	public interface ILookupable
	{
		string LookupCode { get; }
		string LookupName { get; }
	}

	public interface IListable
	{
		int ID { get; }
		string Code { get; }
		string Name { get; }
	}

	public interface IContactAddress
	{
		string Address1 { get; }
		string Address2 { get; }
		string City { get; }
		string State { get; }
		string Zip { get; }
		string Country { get; }
		string Phone { get; }
		string EMail { get; }
	}

	public interface IContactName
	{
		string Title { get; }
		string First { get; }
		string Last { get; }
		string GetText(int format);
	}

	public interface ICompany
	{
		string Name { get; }
		string VATRegNumber { get; }
		IContactAddress Address { get; }
	}

	public interface ISchedule
	{
		string Description { get; }
	}

	public interface ISysLoginRecord
	{
		string EMail { get; }
		bool Admin { get; }
	}

	/// <summary>The number under which a shared object or lookup is stored.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class NumberAttribute : Attribute
	{
		public NumberAttribute(int number)
		{
			Number = number;
		}

		public int Number { get; private set; }
	}

	/// <summary>A numbered custom field with its title.</summary>
	public class rrCustomFieldDat
	{
		public rrCustomFieldDat(string name, string title, int number)
		{
			Name = name;
			Title = title;
			Number = number;
		}

		public string Name { get; private set; }
		public string Title { get; private set; }
		public int Number { get; private set; }
	}

	/// <summary>A postal address with phone and e-mail.</summary>
	public class recAddress : IContactAddress
	{
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string Country { get; set; }
		public string Phone { get; set; }
		public string EMail { get; set; }
	}
}
