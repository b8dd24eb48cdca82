/*
 * Grid text and print fields for VLA_RES, built the same way as VLA_CSHIP. OPYS is shortened to 50
 * characters plus "..." in the grid, and the print row takes five columns.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Meldato;

namespace AlneNor
{
    class VLA_RES_DataTable : CDataTable
    {
		public VLA_RES_DataTable() : base ("VLA_RES", AlneNorRes.print_vla_res, AlneNorRes.print_vla_res_row)
		{
		}

		public override string GetTableViewCellData(CDataValue dv)
		{
			if (dv.Name == "OPYS" && dv.AsString.Length > 50)
				return dv.AsString.Substring(0, 50) + "...";
			return dv.AsString;
		}

		public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
		{
			// RUS_NAME and RUS_CITIZEN go through ToString(), and the rest through AsString or a
			// number format.
			dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
			dict.Add("RUS_CITIZEN", dr["RUS_CITIZEN"].ToString());
			dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
			dict.Add("VLA_CP", dr["VLA_CP"].ToString("#,##0.##########"));
			dict.Add("OPYS", Misc.RtfReplaceEnterToPar(dr["OPYS"].AsString));
		}
	}
}
