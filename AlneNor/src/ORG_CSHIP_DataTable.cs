/*
 * Defines the ORG_CSHIP table, whose rows carry a RUS_ZASN number that ties each one to the
 * ORG_CSHIP_UR table when printing. New rows get the next free number, and each printed row embeds
 * the text the companion table builds from that number.
 */
using System.Collections.Generic;
using Meldato;

namespace AlneNor
{
    internal class ORG_CSHIP_DataTable : CDataTable
    {
        public ORG_CSHIP_DataTable()
            : base("ORG_CSHIP")
        {
        }

        public override string GetTableViewCellData(CDataValue dv)
        {
            if (dv.Name == "RUS_NAME")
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

        /// <summary>
        /// Gives the new row a RUS_ZASN one above the highest numeric value in the table, and at
        /// least 1: with rows holding "1" and "3", the new row gets "4". The new row is already in
        /// the list, so its own template value is counted too.
        /// </summary>
        public override void AfterAddRow(int idx)
        {
            int nowmaxzasn = 1;
            foreach (CDataRow r in this)
            {
                if (nowmaxzasn <= Misc.ToInt32Safe((string)r["RUS_ZASN"]))
                    nowmaxzasn = Misc.ToInt32Safe((string)r["RUS_ZASN"]) + 1;
            }
            this[idx]["RUS_ZASN"].AsString = nowmaxzasn.ToString();
        }

        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
            dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
            dict.Add("RUS_NUM", dr["RUS_NUM"].AsString);
            dict.Add("RUS_LEI", dr["RUS_LEI"].ToString());
            // Up to ten decimals without trailing zeros: 1500.25 gives "1,500.25" when the culture
            // uses comma and point.
            dict.Add("VLA_CP", dr["VLA_CP"].ToString("#,##0.##########"));
            dict.Add("OPYS", Misc.RtfReplaceEnterToPar(dr["OPYS"].AsString));
        }

        /// <summary>
        /// For each row, gets print text from cshipur, which must be an ORG_CSHIP_UR_DataTable,
        /// built from this row's RUS_ZASN, and puts it in the row template's [ROWS]. The filled
        /// rows then go into the table template's [ROWS].
        /// </summary>
        public string GeneratePrint(CDataTable cshipur)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(); // data

            string rm = "";
            foreach (CDataRow r in this)
            {
                d.Clear(); GetPrintRowData(r, ref d);
                string urm = ((ORG_CSHIP_UR_DataTable)cshipur).GeneratePrint(r["RUS_ZASN"].AsString);
                d.Add("ROWS", urm);
                rm += FillTemplate(AlneNorRes.print_org_cship_row, d);
            }

            // GetPrintData clears d, removing the last row's ROWS entry so the Add below does not
            // clash with it.
            GetPrintData(ref d);
            d.Add("ROWS", rm);
            d.Add("TITLE", Description);

            return FillTemplate(AlneNorRes.print_org_cship, d);
        }
    }
}
