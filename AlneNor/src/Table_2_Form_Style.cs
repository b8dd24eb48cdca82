using Meldato.Grid;

namespace AlneNor
{
    /// <summary>
    /// Column layout of a table page. A column with no header takes the description of its field
    /// in the template when the page loads its data.
    /// </summary>
    class Table_2_Form_Style
    {
        public virtual MeldatoGridColumn[] GetColumnsDescription()
        {
            return new MeldatoGridColumn[] { GetIDColumn() };
        }

        /// <summary>
        /// The hidden key column "row", which CDataTable.GetTableViewData fills with the row's
        /// index in the table.
        /// </summary>
        public static MeldatoGridColumn GetIDColumn()
        {
            MeldatoGridColumn col = new MeldatoGridColumn("row", MeldatoGridColumn.MeldatoGridColumnType.egcInt);
            col.Visible = false;
            col.KeyColumn = true;
            return col;
        }
    }
}
