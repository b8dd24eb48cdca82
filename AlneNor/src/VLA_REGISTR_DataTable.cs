/*
 * Grid text and print fields for the VLA_REGISTR table. RUS_CITY, RUS_CITY_T and OSN_FUNC are cut
 * to 50 characters plus "..." in the grid.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Meldato;

namespace AlneNor
{
    class VLA_REGISTR_DataTable : CDataTable
    {
	public VLA_REGISTR_DataTable() : base ("VLA_REGISTR", AlneNorRes.print_vla_register, AlneNorRes.print_vla_register_row)
	{
	}

		public override string GetTableViewCellData(CDataValue dv)
		{
			if (dv.Name == "RUS_CITY" && dv.AsString.Length > 50)
				return dv.AsString.Substring(0, 50) + "...";
			if (dv.Name == "RUS_CITY_T" && dv.AsString.Length > 50)
				return dv.AsString.Substring(0, 50) + "...";
			if (dv.Name == "OSN_FUNC" && dv.AsString.Length > 50)
				return dv.AsString.Substring(0, 50) + "...";
			return dv.AsString;
		}

        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            // Dictionary.Add throws if a key is already in dict, and dr[...] throws if the row
            // lacks that column. So dict must arrive without these keys, and the row must hold
            // every column named here.
            dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
            dict.Add("RUS_CITIZEN", dr["RUS_CITIZEN"].ToString());
            dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
            dict.Add("RUS_CITY_T", dr["RUS_CITY_T"].AsString);
            dict.Add("RUS_POSP", dr["RUS_POSP"].AsString);
            dict.Add("RISH_POSP", dr["RISH_POSP"].AsString);
            dict.Add("OSN_FUNC", Misc.RtfReplaceEnterToPar(dr["OSN_FUNC"].AsString));
            // "#,##0.00" always prints two decimals, so 1234.5 becomes 1,234.50, while the grid
            // gives this column precision 10.
            dict.Add("R_VIN", dr["R_VIN"].ToString("#,##0.00"));
        }
    }
}
