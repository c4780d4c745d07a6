using System;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.DB
{
	/// <summary>A row of CustomButtons: a button of the point of sale and the command it runs.</summary>
	public class dorCustomButton : dorBase
	{
		public int ID { get; set; }
		public int Number { get; set; }
		public string Command { get; set; }
		public string Caption { get; set; }
		public int Style { get; set; }
		public byte[] Picture { get; set; }
	}

	public class doCustomButton
	{
		private static readonly string[] Columns = { "Number", "Command", "Caption", "Style", "Picture" };

		public dorCustomButton[] Get(SqlDatabaseScope scope)
		{
			return scope.Load<dorCustomButton>("SELECT ID, Number, Command, Caption, Style, Picture FROM CustomButtons ORDER BY Number");
		}

		/// <summary>Inserts a new row (setting its ID), updates a modified one (inserting it again when its row is gone:
		/// deleted by an earlier post, or its insert rolled back), deletes a removed one.</summary>
		public void Update(SqlDatabaseScope scope, dorCustomButton dor)
		{
			if (dor.RecState == DataRecState.Added)
				dor.ID = scope.Insert("CustomButtons", dor, Columns);
			else if (dor.RecState == DataRecState.Remove)
				scope.Execute("DELETE FROM CustomButtons WHERE ID = @ID", "@ID", dor.ID);
			else if (dor.HasChanges() && scope.Update("CustomButtons", "ID", dor, Columns) == 0)
				dor.ID = scope.Insert("CustomButtons", dor, Columns);
			dor.AcceptChanges();
		}
	}
}
