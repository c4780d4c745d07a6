/*
 * Holds schedules: a description, a grid step and a span of days and times. doScheduleList and
 * doSchedule.Get read Schedule rows. doSchedule.Update inserts or updates the seven written
 * columns and then accepts the record's changes, and Delete removes a row by ID. GetRecord copies
 * a record's eight stored values into a recScheduleUpdate, the IScheduleRecord form, leaving out
 * the two grids.
 */
using System;
using System.Data;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.DB
{
	/// <summary>The step of a schedule's time grid.</summary>
	public enum ScheduleIncrement
	{
		/// <summary>
		/// The members carry no explicit numbers, so they are 0, 1 and 2 in this order; inserting
		/// one in between shifts the number each step maps to.
		/// </summary>
		Increment15,
		Increment30,
		Increment60
	}

	/// <summary>A row of Schedule as lists and lookups read it.</summary>
	public class dorScheduleBase : dorBase
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Description { get; set; } = "";
		public ScheduleIncrement Increment { get; set; }
	}

	public class dorSchedule : dorScheduleBase
	{
		public dorSchedule()
		{
		}

		/// <summary>
		/// Copies only the four list columns; the day and time span stays at its defaults until the
		/// full row is loaded or set.
		/// </summary>
		public dorSchedule(dorScheduleBase rec)
		{
			ID = rec.ID;
			HQID = rec.HQID;
			Description = rec.Description;
			Increment = rec.Increment;
		}

		public int StartDay { get; set; }
		public int EndDay { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		/// <summary>Grids the caller hands around with the record; not stored.</summary>
		public DataTable Listschedule { get; set; }
		public DataTable Clearschedule { get; set; }

		public IScheduleRecord GetRecord()
		{
			return new recScheduleUpdate
			{
				ID = ID, HQID = HQID, Description = Description, Increment = Increment,
				StartDay = StartDay, EndDay = EndDay, StartTime = StartTime, EndTime = EndTime
			};
		}
	}

	public class doaSchedule
	{
		public dorSchedule REC;

		public doaSchedule(dorSchedule rec)
		{
			REC = rec;
		}
	}

	public interface IScheduleRecord : IRecord, ISchedule
	{
		int HQID { get; }
		ScheduleIncrement Increment { get; }
		int StartDay { get; }
		int EndDay { get; }
		DateTime StartTime { get; }
		DateTime EndTime { get; }
	}

	/// <summary>The values of a schedule, as GetRecord gives them and CopyRecord takes them.</summary>
	public class recScheduleUpdate : IScheduleRecord
	{
		public int ID { get; set; }
		public int HQID { get; set; }
		public string Description { get; set; }
		public ScheduleIncrement Increment { get; set; }
		public int StartDay { get; set; }
		public int EndDay { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
	}

	public class doSchedule
	{
		/// <summary>
		/// ID is left out because Insert returns it and Update uses it as the key. Listschedule and
		/// Clearschedule are not among the columns, so they are never written.
		/// </summary>
		private static readonly string[] Columns = { "HQID", "Description", "Increment", "StartDay", "EndDay", "StartTime", "EndTime" };

		public dorSchedule Get(SqlDatabaseScope scope, int id)
		{
			return scope.LoadOne<dorSchedule>("SELECT * FROM Schedule WHERE ID = @ID", "@ID", id);
		}

		/// <summary>Inserts a new record (setting its ID) or updates the stored one.</summary>
		public void Update(SqlDatabaseScope scope, doaSchedule doa)
		{
			dorSchedule dor = doa.REC;
			if (dor.RecState == DataRecState.Added)
				dor.ID = scope.Insert("Schedule", dor, Columns);
			else
				scope.Update("Schedule", "ID", dor, Columns);
			// Runs only after the write succeeded; if Insert or Update throws, AcceptChanges is
			// skipped and the record keeps its current state.
			dor.AcceptChanges();
		}

		public void Delete(SqlDatabaseScope scope, dorScheduleBase dor)
		{
			scope.Execute("DELETE FROM Schedule WHERE ID = @ID", "@ID", dor.ID);
		}
	}

	public static class doScheduleList
	{
		public static dolRecord<dorScheduleBase> Get(SqlDatabaseScope scope, rrTableQuery query, int id, string param)
		{
			return KeyedSelect.Rows<dorScheduleBase>(scope, "*", "Schedule", "ID", id);
		}
	}

	public static class tsScheduleBase
	{
		public static rrTable Build()
		{
			// The list shows only Description and Increment, with the grid step as its integer.
			return new rrTable("Schedule", rhSchedule.TableName)
				.AddColumn(new rrTableColumn("Description", rhSchedule.Field.Description, rrTableColumnType.String))
				.AddColumn(new rrTableColumn("Increment", rhSchedule.Field.Increment, rrTableColumnType.Int));
		}
	}
}
