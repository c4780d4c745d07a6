namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Read-only contract giving a cashier's ID, number and name.
	/// </summary>
	public interface borCashiersBase
	{
		int ID { get; }

		string Number { get; }

		string Name { get; }
	}
}
