/*
 * Grid text and print fields for the CORP_REGISTR table, taken from the row by column name.
 */
using System.Collections.Generic;
using System.Data.OleDb;

namespace AlneNor
{
    class CORP_REGISTR_DataTable : CDataTable
    {
	public CORP_REGISTR_DataTable() : base ("CORP_REGISTR", AlneNorRes.print_corp_registr, AlneNorRes.print_corp_registr_row)
	{
	}

		public override string GetTableViewCellData(CDataValue dv)
		{
			// A RUS_NAME or RUS_CITY value over 50 characters shows as its first 50 plus "...", so
			// a 60-character name appears as 53 characters. Other columns pass unchanged.
			if (dv.Name == "RUS_NAME" && dv.AsString.Length > 50)
				return dv.AsString.Substring(0, 50) + "...";
			if (dv.Name == "RUS_CITY" && dv.AsString.Length > 50)
				return dv.AsString.Substring(0, 50) + "...";
			return dv.AsString;
		}

		public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
		{
			dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
			dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
			dict.Add("RUS_NUM", dr["RUS_NUM"].AsString);
			dict.Add("RUS_LEI", dr["RUS_LEI"].AsString);
			dict.Add("ST_CAP", dr["ST_CAP"].ToString("#,##0.##########"));
			dict.Add("VLA_CAP", dr["VLA_CAP"].ToString("#,##0.##########"));
		}
	}
}
