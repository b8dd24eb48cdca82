using System.Collections.Generic;

namespace AlneNor
{
    /// <summary>
    /// Founders, shareholders and members of an ORG_CSHIP row; RUS_ZASN links each row to its owner.
    /// </summary>
    internal class ORG_CSHIP_UR_DataTable : CDataTable
    {
        string m_sprinttemplate_row;

        public ORG_CSHIP_UR_DataTable()
            : this("ORG_CSHIP_UR", AlneNorRes.print_org_cship_ur_row)
        {
        }
        protected ORG_CSHIP_UR_DataTable(string name, string printtemplrow)
            : base(name, "", printtemplrow)
        {
            m_sprinttemplate_row = printtemplrow;
        }

        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            dict.Add("FND_NAME", dr["FND_NAME"].ToString());
            dict.Add("FND_ADDR", dr["FND_ADDR"].AsString);
            dict.Add("FND_EDRPOU", dr["FND_EDRPOU"].AsString);
            dict.Add("FND_CH", dr["FND_CH"].ToString("#,##0.##########"));
        }
        /// <summary>
        /// Prints only the rows of one owner, those whose RUS_ZASN equals rus_zasn.
        /// </summary>
        public string GeneratePrint(string rus_zasn)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            string rm = "";
            foreach (CDataRow r in this)
            {
                if (r["RUS_ZASN"].AsString != rus_zasn)
                    continue;
                d.Clear(); GetPrintRowData(r, ref d);
                rm += FillTemplate(m_sprinttemplate_row, d);
            }
            return rm;
        }
    }
}
