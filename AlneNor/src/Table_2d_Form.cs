using System.Collections.Generic;

namespace AlneNor
{
    /// <summary>
    /// A table page that shows only the rows whose filter field holds FilterValue; a row added
    /// here gets FilterValue in that field. An empty FilterValue shows every row.
    /// </summary>
    class Table_2d_Form : Table_2_Form
    {
        private string m_sfilterfield = "";
        private string m_sfiltervalue = "";

        public Table_2d_Form(string filterfield, RowEditFormBase editform, Table_2_Form_Style style)
            : base(editform, style)
        {
            m_sfilterfield = filterfield;
        }

        internal string FilterValue
        {
            get { return m_sfiltervalue; }
            set { m_sfiltervalue = value; }
        }

        protected override List<Dictionary<string, string>> GetTableViewData()
        {
            return Data.GetTableViewData(m_sfilterfield, m_sfiltervalue);
        }

        /// <summary>
        /// The rows of other owners, not shown here, are passed over, so the row changes places
        /// with the next row shown.
        /// </summary>
        protected override int MoveRow(int idx, bool up)
        {
            int moved = -1;
            for (int next = base.MoveRow(idx, up); next != -1; next = base.MoveRow(idx, up))
            {
                moved = idx = next;
                // The row it changed places with now stands on its other side.
                if (m_sfiltervalue == "" || (string)Data[up ? idx + 1 : idx - 1][m_sfilterfield] == m_sfiltervalue)
                    break;
            }
            return moved;
        }

        protected override int AddDataRow()
        {
            int idx = base.AddDataRow();
            Data[idx][m_sfilterfield].AsString = m_sfiltervalue;
            return idx;
        }
    }
}
