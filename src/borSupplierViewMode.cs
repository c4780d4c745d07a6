namespace MELDADEX.RMS.BO
{
	/// <summary>
	/// Supplier view modes; an unset value reads as Base.
	/// </summary>
	public enum borSupplierViewMode
	{
		Base,
		Full
	}
}
