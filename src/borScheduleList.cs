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
	*                             borScheduleList                           *
	*                                                                       *
	************************************************************************/
	/// <summary>Base clas for programmed business object</summary>
	/// <remarks>A list view is constructed by boScheduleList from a Select method call.</remarks>
	public class borScheduleList : borScheduleView, IRecordDelete, IRecordResync
	{
		/// <summary>Parent business class instance</summary>
		private boScheduleList bizParent;

		/// <summary>
		/// The base constructor stores the record before the parent is checked below.
		/// </summary>
		internal borScheduleList(boScheduleList parent, dorScheduleBase rec)
			: base(rec)
		{
			// The parent is required because Delete and Resync both go through it.
			if (parent == null) throw new ArgumentNullException("parent");
			bizParent = parent;
		}

		//  ------------------------------------------------------------
		public void Delete() { bizParent.Delete(this); }

		public bool Resync() { return bizParent.Resync(this); }
	}
}
