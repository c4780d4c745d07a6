/*
 * A receipt reprint record held by its boReceiptReprint parent. Several names share one column:
 * LookupCode, Number and AccountNumber all return AccountNumber, and LookupName and Name both
 * return FirstName. Many properties have setters that write REC directly with no change
 * registration, and the class has no update method. The static Get methods resolve the parent
 * through ObjectFactory.
 */
using System;
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.MPS.BO;

namespace MELDADEX.RMS.BO
{
  public class borReceiptReprint : borBaseRO<dorReceiptReprint>, 
    borReceiptReprintBase, IRecord
  {
	  borReceiptReprintViewMode mode;
		boReceiptReprint parent;
	  internal borReceiptReprint(boReceiptReprint parent, 
			doaReceiptReprint doa, borReceiptReprintViewMode mode)
	  {
		    if (parent == null)
		      throw new ArgumentNullException("parent");
		    // Throws when the parent or the loaded data is missing, so REC is set whenever the
		    // object exists.
		    if (doa == null || doa.REC == null)
		      throw new ArgumentNullException("record");

		    this.parent = parent;
		    this.mode = mode;

		    RecordInit(doa.REC);
	  }

	  public string LookupCode { get { return REC.AccountNumber; } }

	  public string LookupName { get { return REC.FirstName; } }

	  public string Number { get { return REC.AccountNumber; } }

	  public override
		int ID
	{
		get
		{
			 return REC.ID;
		}
	}

	  public DateTime LastUpdated { get { return REC.LastUpdated; } }
	  
		public
	string AccountNumber
	{
	  get
	  {
		 return REC.AccountNumber;
	  }
	}

	  public
	string Name
	{
	  get
	  {
		 return REC.FirstName;
	  }
	}
	
		public
			string TransactionType
	{
		get
		{
			 return REC.TransactionType;
		}
	}

	public
	string TransactionMode
	{
		get
		{
			 return REC.TransactionMode;
		}
	}

		public
		int TransactionNumber
	{
		get
		{
			 return REC.TransactionNumber;
		}
	}

		public
		short TranCode
	{
		get
		{
			 return REC.TranCode;
		}
	}
	public
		short TranType
	{
		get
		{
			 return REC.TranType;
		}
	}

	public
			string ReceiptText
	{
		get
		{
			 return REC.ReceiptText;
		}
	}

			public
		string OPOSName
	{
		get
		{
			 return REC.OPOSName;
		}
		// Like the other setters below, this only changes the in-memory REC and registers no
		// change.
		set
		{
			REC.OPOSName = value;
		}
	}
			public
		byte[] SignatureData
	{
		get
		{
			 return REC.SignatureData;
		}
		set
		{
			REC.SignatureData = value;
		}
	}
			public
		int TokenID
	{
		get
		{
			 return REC.TokenID;
		}
		set
		{
			REC.TokenID = value;
		}
	}
			public
		short DeviceType
	{
		get
		{
			 return REC.DeviceType;
		}
		set
		{
			REC.DeviceType = value;
		}
	}
			public
		string SignExist
	{
		get
		{
			 return REC.SignExist;
		}
		set
		{
			REC.SignExist = value;
		}
	}
			/// <summary>
			/// Amount, TipAmount and CashBack are independent fields. No total is computed here.
			/// </summary>
			public
			decimal Amount
	{
		get
		{
			 return REC.Amount;
		}
		set
		{
			REC.Amount = value;
		}
	}
			public
			decimal TipAmount
	{
		get
		{
			 return REC.TipAmount;
		}
		set
		{
			REC.TipAmount = value;
		}
	}
			public
			decimal CashBack
	{
		get
		{
			 return REC.CashBack;
		}
		set
		{
			REC.CashBack = value;
		}
	}
			public
			string FirstName
	{
		get
		{
			 return REC.FirstName;
		}
		set
		{
			REC.FirstName = value;
		}
	}
			public
			string LastName
	{
		get
		{
			 return REC.LastName;
		}
		set
		{
			REC.LastName = value;
		}
	}
			public
			string Customer
	{
		get
		{
			 return REC.Customer;
		}
		set
		{
			REC.Customer = value;
		}
	}

			/// <summary>
			/// The compressed receipt is exposed as raw bytes, separate from ReceiptText, and
			/// nothing here decompresses it.
			/// </summary>
			public
			byte[] Receiptcompressed
	{
		get
		{
			 return REC.Receiptcompressed;
		}
		set
		{
			REC.Receiptcompressed = value;
		}
	}
			public
			string ReceiptCopyType
	{
		get
		{
			 return REC.ReceiptCopyType;
		}
		set
		{
			REC.ReceiptCopyType = value;
		}
	}
	  /// <summary>
	  /// Loads by ID through a boReceiptReprint resolved for the context, returning null when the
	  /// record is missing.
	  /// </summary>
	  public static borReceiptReprint Get(IBusinessContext ctx, int ID, 
	    borReceiptReprintViewMode mode)
	  {
		  return ((boReceiptReprint)ObjectFactory.GetObject(
			typeof(boReceiptReprint), ctx)).Get(ID, mode);
	  }

	  public static borReceiptReprint Get(IBusinessContext ctx, string key, bool exact,
	    borReceiptReprintViewMode mode)
	  {
		  return ((boReceiptReprint)ObjectFactory.GetObject(
			typeof(boReceiptReprint), ctx)).Get(key, exact, mode);
	  }
  } 
}
