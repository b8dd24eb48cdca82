/*
 * Defines the ORG_CONT table with its own print templates, shortened cell text for the table view,
 * and the placeholder values for each printed row.
 */
using System.Collections.Generic;
using Meldato;

namespace AlneNor
{
    internal class ORG_CONT_DataTable : CDataTable
    {
        public ORG_CONT_DataTable()
            : base("ORG_CONT", AlneNorRes.print_org_cont, AlneNorRes.print_org_cont_row)
        {
        }
        /// <summary>
        /// Cuts RUS_NAME beyond 100 characters, and RUS_CITY, OPYS_KONT or OPYS beyond 50, to that
        /// length plus "...". Otherwise it returns the raw string, so only empty values reach the
        /// base table-view formatting.
        /// </summary>
        public override string GetTableViewCellData(CDataValue dv)
        {
            if (dv.Name == "RUS_NAME")
            {
                if (dv.AsString.Length > 100)
                    return dv.AsString.Substring(0, 100) + "...";
            }
            if (dv.Name == "RUS_CITY")
            {
                if (dv.AsString.Length > 50)
                    return dv.AsString.Substring(0, 50) + "...";
            }
            if (dv.Name == "OPYS_KONT")
            {
                if (dv.AsString.Length > 50)
                    return dv.AsString.Substring(0, 50) + "...";
            }
            else if (dv.Name == "OPYS")
            {
                if (dv.AsString.Length > 50)
                    return dv.AsString.Substring(0, 50) + "...";
            }
            return dv.AsString;
        }
        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
            dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
            dict.Add("RUS_NUM", dr["RUS_NUM"].AsString);
            dict.Add("RUS_LEI", dr["RUS_LEI"].AsString);
            // Thousands-separated with two decimals: 1234.5 gives "1,234.50" when the culture uses
            // comma and point.
            dict.Add("OPYS_KONT", dr["OPYS_KONT"].ToString("#,##0.00"));
            dict.Add("OPYS", Misc.RtfReplaceEnterToPar(dr["OPYS"].AsString));
        }
    }
}
