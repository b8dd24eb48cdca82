/*
 * Adapts the securities table for the grid, printing and XML loading. Four long text columns are
 * shortened in grid cells, and a row is turned into a dictionary of formatted strings for
 * printing. Rows are read from an XML element, and a P_ZASN attribute on a row, when present,
 * overrides its P_STOP field.
 */
using System.Collections.Generic;
using System.Xml;
using Meldato;

namespace AlneNor
{
    //-------------------------------------------------------------------------
    /// <summary>
    /// Таблица "Ценные бумаги"
    /// </summary>
    internal class CORP_CP_DataTable : CDataTable
    {
        //-------------------------------------------------------------------------
        #region Constructor
        public CORP_CP_DataTable()
            : base("CORP_CP", AlneNorRes.print_corp_cp, AlneNorRes.print_corp_cp_row)
        {
        }
        #endregion

        public override string GetTableViewCellData(CDataValue dv)
        {
            // Only RUS_NAME, VD_CP, VLA_CP and P_STOP are shortened: a 60-character name shows as
            // its first 50 characters plus "...", 53 in all, while one of exactly 50 stays whole.
            if (dv.Name == "RUS_NAME" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "VD_CP" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "VLA_CP" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "P_STOP" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            return dv.AsString;
        }

        /// <summary>
        /// Построить словарь для печати строки
        /// </summary>
        /// <param name="dr">строка данных</param>
        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            // Dictionary.Add throws on a key that is already present, so dict must arrive without
            // any of these eight keys.
            dict.Add("RUS_NAME", dr["RUS_NAME"].ToString());
            dict.Add("RUS_CITY", dr["RUS_CITY"].AsString);
            dict.Add("RUS_NUM", dr["RUS_NUM"].AsString);
            dict.Add("RUS_LEI", dr["RUS_LEI"].AsString);
            dict.Add("VD_CP", dr["VD_CP"].AsString);
            // The format string asks for thousands grouping and up to ten decimals without
            // trailing zeros.
            dict.Add("VLA_CP", dr["VLA_CP"].ToString("#,##0.##########"));
            dict.Add("DAT_STOP", dr["DAT_STOP"].ToString("dd.MM.yyyy"));
            dict.Add("P_STOP", Misc.RtfReplaceEnterToPar(dr["P_STOP"].AsString));
        }

        public override bool ReadFromXMLNode(System.Xml.XmlNode node, string prefix, XmlNamespaceManager nsmgr)
        {
            if (!node.HasChildNodes)
                return false;
            // The table element is looked up by XMLName first, then by the same name with "DTS" in
            // front. With prefix "x" the row path is "x:row"; with an empty prefix it is plain
            // "row".
            XmlNode n = node.SelectSingleNode((prefix == "" ? "" : prefix + ":") + XMLName, nsmgr);
            if (n == null)
                n = node.SelectSingleNode((prefix == "" ? "" : prefix + ":") + "DTS" + XMLName, nsmgr);
            if (n != null)
            {
                XmlNodeList nl = n.SelectNodes((prefix == "" ? "row" : prefix + ":row"), nsmgr);
                foreach (XmlNode rownode in nl)
                {
                    CDataRow newrec = GetTemplateRow();
                    newrec.ReadFromXMLNode(rownode);
                    // P_ZASN is read after the row's own fields, so when it is present it
                    // overwrites any P_STOP the row carried.
                    XmlAttribute xa = rownode.Attributes["P_ZASN"];
                    if (xa != null)
                        newrec["P_STOP"].SetFromXMLString(xa.Value);
                    Add(newrec);
                }
                // Finding the table element counts as success even when it holds no rows.
                return true;
            }
            return false;
        }
    }
}
