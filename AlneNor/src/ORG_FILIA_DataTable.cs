/*
 * Adapts the branches table for the grid and for printing. FIL_P, FIL_CITY and FIL_URL values
 * longer than 50 characters are cut to 50 plus "...", and a row is copied into a print dictionary
 * under five column names.
 */
using System.Collections.Generic;

namespace AlneNor
{
    //-------------------------------------------------------------------------
    /// <summary>
    /// Таблица "Филиалы"
    /// </summary>
    internal class ORG_FILIA_DataTable : CDataTable
    {
        //-------------------------------------------------------------------------
        #region Constructor
        public ORG_FILIA_DataTable()
            : base("ORG_FILIA", AlneNorRes.print_org_filia, AlneNorRes.print_org_filia_row)
        {
        }
        #endregion

        public override string GetTableViewCellData(CDataValue dv)
        {
            // Other columns, and values of exactly 50 characters, are returned whole.
            if (dv.Name == "FIL_P" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "FIL_CITY" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            if (dv.Name == "FIL_URL" && dv.AsString.Length > 50)
                return dv.AsString.Substring(0, 50) + "...";
            return dv.AsString;
        }

        /// <summary>
        /// Построить словарь для печати строки
        /// </summary>
        /// <param name="dr">строка данных</param>
        public override void GetPrintRowData(CDataRow dr, ref Dictionary<string, string> dict)
        {
            // Dictionary.Add throws on a duplicate key, so the caller must pass a dictionary
            // without these five keys.
            dict.Add("FIL_P", dr["FIL_P"].ToString());
            dict.Add("FIL_K", dr["FIL_K"].AsString);
            dict.Add("FIL_CITY", dr["FIL_CITY"].AsString);
            dict.Add("FIL_POSP", dr["FIL_POSP"].AsString);
            dict.Add("FIL_URL", dr["FIL_URL"].AsString);
        }
    }
}
