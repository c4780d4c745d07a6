using System;
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
	/************************************************************************
	*                                                                       *
	*                     BUSINESS LIST VIEW IMPLEMENTATION                 *
	*                             - View Only -                             *
	*                               borTokenList                            *
	*                                                                       *
	************************************************************************/
	/// <summary>Extended read-only data view</summary>
	/// <remarks>A list view is constructed by boTokenList from a Select method call.</remarks>
	public class borTokenList : borBaseRO<dorTokenListBase>, IRecordResync, borTokenListBase
	{
		/// <summary>Parent business class instance</summary>
		private boTokenList bizParent;

		/// <summary>
		/// Only boTokenList creates these rows, one per record returned by a Select.
		/// </summary>
		internal borTokenList(boTokenList parent, dorTokenListBase rec)
		{
			// The parent is required because Resync is handed to it; a null parent throws before
			// the record is stored.
			if (parent == null) throw new ArgumentNullException("parent");
			bizParent = parent;
			// The ID reads RECID of the list record, not an ID field as in borToken.
			RecordInit(rec);
		}

		//  ------------------------------------------------------------
		/// <summary>[Field] RecID</summary>
		public override int ID { get { return REC.RECID; } }

		/// <summary>[Field] Store</summary>
		public string Store { get { return REC.Store; } }
		/// <summary>[Field] CardTypeId</summary>
		public string CardTypeId { get { return REC.CardTypeId; } }
		/// <summary>[Field] CardNumber</summary>
		public string CardNumber { get { return REC.CardNumber; } }
		/// <summary>[Field] TokenType</summary>
		public int TokenType { get { return REC.TokenType; } }
		/// <summary>[Field] TranDate</summary>
		public DateTime TranDate { get { return REC.TranDate; } }
		/// <summary>[Field] AccountNumber</summary>
		public string AccountNumber { get { return REC.AccountNumber; } }
		/// <summary>[Field] Terminal</summary>
		public string Terminal { get { return REC.Terminal; } }
		/// <summary>[Field] SecureCardData</summary>
		public string SecureCardData { get { return REC.SecureCardData; } }
		/// <summary>[Field] FirstName</summary>
		public string FirstName { get { return REC.FirstName; } }
		/// <summary>[Field] LastName</summary>
		public string LastName { get { return REC.LastName; } }
		/// <summary>[Field] ExpDate</summary>
		public DateTime ExpDate { get { return REC.ExpDate; } }
		/// <summary>[Field] CardType</summary>
		public string CardType { get { return REC.CardType; } }
		/// <summary>[Field] ProfileID</summary>
		public string ProfileID { get { return REC.ProfileID; } }
		//  ------------------------------------------------------------------------
		public bool Resync() { return bizParent.Resync(this); }
	}
}
