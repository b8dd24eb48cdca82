/*
 * Grid text and print fields for the VLA_CSHIP table. Only OPYS is shortened in the grid, to 50
 * characters plus "...", and for print its text passes through Misc.RtfReplaceEnterToPar.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Meldato;

namespace AlneNor
{
    class VLA_CSHIP_DataTable : CDataTable
    {
	public VLA_CSHIP_DataTable() : base ("VLA_CSHIP", AlneNorRes.print_vla_cship, AlneNorRes.print_vla_cship_row)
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
            dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
            dict.Add("RUS_CITIZEN", dr["RUS_CITIZEN"].ToString());
            dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
            // "#,##0.##########" groups thousands and keeps up to ten decimals, dropping trailing
            // zeros, so 1234.5 prints as 1,234.5.
            dict.Add("VLA_CP", dr["VLA_CP"].ToString("#,##0.##########"));
            dict.Add("OPYS", Misc.RtfReplaceEnterToPar(dr["OPYS"].AsString));
        }
    }
}
