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
	*                  DATA ACCESS CLASS  - READ-ONLY                       *
	*                             - ViewFull Mode -                         *
	*                               borToken                                 *
	*                                                                       *
	************************************************************************/
	/// <summary>Data business class instance with user fields</summary>
	/// <remarks>A business class instance is returned by boToken from a 
	/// number of supported search methods.</remarks>
	public class borToken : borBaseRO<dorTokenList>, borTokenListBase
	{
		//  ------------------------------------------------------------
		//  IMPLEMENTATION
		//  ------------------------------------------------------------
		/// <summary>View mode the record was loaded in</summary>
		private borTokenViewMode _mode;

		/// <summary>Save parent business object</summary>
		private boToken _parent;

		/// <summary>
		/// Only boToken creates instances. Both the parent and a loaded record are required, so a
		/// borToken always wraps a record.
		/// </summary>
		internal borToken(boToken parent, doaTokenList doa, borTokenViewMode mode)
		{
			if (parent == null) throw new ArgumentNullException("parent");
			if (doa == null || doa.REC == null) throw new ArgumentNullException("record");
			_parent = parent;
			_mode = mode;
			// Every field property below reads straight from the record set here and has no
			// setter.
			RecordInit(doa.REC);
		}

		//  ------------------------------------------------------------
		/// <summary>Record ID</summary>
		public override int ID { get { return REC.ID; } }

		/// <summary>[Field] TranDate</summary>
		public DateTime TranDate { get { return REC.TranDate; } }

		/// <summary>[Field] CardTypeId</summary>
		public string CardTypeId { get { return REC.CardTypeId; } }
		/// <summary>[Field] CardNumber</summary>
		public string CardNumber { get { return REC.CardNumber; } }
		/// <summary>[Field] SecureCardData</summary>
		public string SecureCardData { get { return REC.SecureCardData; } }
		/// <summary>[Field] Terminal</summary>
		public string Terminal { get { return REC.Terminal; } }
		/// <summary>[Field] Store</summary>
		public string Store { get { return REC.Store; } }
		/// <summary>[Field] TokenType</summary>
		public int TokenType { get { return REC.TokenType; } }
		/// <summary>[Field] AccountNumber</summary>
		public string AccountNumber { get { return REC.AccountNumber; } }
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

		//  ------------------------------------------------------------
		//  STATIC ROUTINES FOR QUICK READ-ONLY CALLS
		//  ------------------------------------------------------------
		/// <summary>Static Get method.</summary>
		/// <param name="ctx">Business context</param>
		/// <param name="ID">Record ID</param>
		public static borToken Get(IBusinessContext ctx, int ID, borTokenViewMode mode)
		{
			// Resolves boToken for the given context through ObjectFactory. It returns null in the
			// same cases as the instance Get by ID.
			return ((boToken)ObjectFactory.GetObject(typeof(boToken), ctx)).Get(ID, mode);
		}


		/// <summary>Get by user interface key.</summary>
		/// <param name="ctx">Business context</param>
		/// <param name="key">User interface key</param>
		/// <param name="exact">Indicates that key matching is to be exact</param>
		public static borToken Get(IBusinessContext ctx, string key, bool exact, borTokenViewMode mode)
		{
			// The key form matches exactly or loosely as "exact" says, and gives null when nothing
			// matches.
			return ((boToken)ObjectFactory.GetObject(typeof(boToken), ctx)).Get(key, exact, mode);
		}


	}
}
