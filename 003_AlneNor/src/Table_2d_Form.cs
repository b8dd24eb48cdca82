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

        protected override int AddDataRow()
        {
            int idx = base.AddDataRow();
            Data[idx][m_sfilterfield].AsString = m_sfiltervalue;
            return idx;
        }
    }
}
