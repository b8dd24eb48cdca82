/*
 * Shortens long text cells for the grid and numbers each new row's RUS_ZASN one past the current
 * maximum. It prints the table by filling a row template for each row, including a related table's
 * nested rows, then fills an outer template.
 */
using System;
using System.Collections.Generic;
using Meldato;
using Meldato.Grid;

namespace AlneNor
{
    class ORG_ZASN_DataTable : CDataTable
    {
        public ORG_ZASN_DataTable() : base("ORG_ZASN") { }

        public override string GetTableViewCellData(CDataValue dv)
        {
            // Text over 50 characters in these three columns is cut to its first 50 plus "...", so
            // a 60-character value shows as 53 characters.
            if (dv.Name == "RUS_NAME" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "RUS_CITY" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "RUS_DIYA" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            return dv.AsString;
        }

        public override void AfterAddRow(int idx)
        {
            // Scans every row and keeps one more than the largest RUS_ZASN seen, never going below
            // 1; rows holding 1 and 3 give the new row 4.
            int irus_zasn = 1;

            foreach (CDataRow r in this)
            {
                if (irus_zasn <= Misc.ToInt32Safe((string)r["RUS_ZASN"]) )
                {
                    irus_zasn = Misc.ToInt32Safe((string)r["RUS_ZASN"]) + 1;
                }
            }

            this[idx]["RUS_ZASN"].AsString = irus_zasn.ToString();
        }

        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
            dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
            dict.Add("RUS_NUM", dr["RUS_NUM"].AsString);
            dict.Add("RUS_LEI", dr["RUS_LEI"].ToString());
            // Uses thousands separators and up to ten decimals, so 1234.5 prints as 1,234.5.
            dict.Add("ST_CAP", dr["ST_CAP"].ToString("#,##0.##########"));
            dict.Add("RUS_DIYA", Misc.RtfReplaceEnterToPar(dr["RUS_DIYA"].AsString));
        }

        public string GeneratePrint(CDataTable zasnur)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            String rows = "";
             
            foreach (CDataRow dr in this)
            {
                dict.Clear();
                GetPrintRowData(dr, ref dict);
                // The cast needs zasnur to be an ORG_ZASN_UR_DataTable, or it throws
                // InvalidCastException; that table's rows for this record fill the row template's
                // ROWS key.
                dict.Add("ROWS", ((ORG_ZASN_UR_DataTable)zasnur).GeneratePrint(dr["RUS_ZASN"].AsString));
                rows += FillTemplate(AlneNorRes.print_org_zasn_row, dict);
            }

            // The dictionary still holds the last row's keys here; GetPrintData clears it before
            // the ROWS and TITLE adds.
            GetPrintData(ref dict);
            dict.Add("ROWS", rows);

            dict.Add("TITLE", Description);
            return FillTemplate(AlneNorRes.print_org_zasn, dict);
        }


    }
}
