using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                  CUSTOM BUSINESS IMPLEMENTATION CLASS                 *
	*                             - View Only -                             *
	*                               boTokenList                             *
	*                                                                       *
	************************************************************************/
	/// <summary>The business class is used to manipulate list views for a 
	/// specific business entity.</summary>
	/// <remarks>The list instance only supports generic methods such as 'Select'.</remarks>
	/// <seealso cref="borToken"/>
	public class boTokenList : boListView<borTokenList, dorTokenListBase, aoTokenList>
	{
		/// <summary>Context helper instance</summary>
		public readonly ContextHelper CH;

		/// <summary>Class constructor</summary>
		public boTokenList(IBusinessContext ctx) : base(ctx) { CH = new ContextHelper(Context); }

		/// <summary>
		/// Columns and query for the list come from tsTokenList, built for the current context.
		/// </summary>
		protected override rrTable GetTable() { return tsTokenList.Build(Context); }

		/// <summary>
		/// Every access type is allowed for this list.
		/// </summary>
		public override bool AccessOK(AccessTokenType access) { return true; }

		/// <param name="dor">Source data list record</param>
		protected override borTokenList CreateRec(dorTokenListBase dor)
		{
			// Each row from a Select is wrapped with this list as its parent, which the row later
			// uses to resync.
			return new borTokenList(this, dor);
		}

	}
}
