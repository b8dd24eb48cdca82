/*
 * Describes the grid columns for a table view: five named text columns with pixel widths, followed
 * by the column from GetIDColumn.
 */
using Meldato.Grid;

namespace AlneNor
{
    class ORG_FILIA_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            // FIL_P, FIL_CITY and FIL_URL get 300 and the other two named columns get 200.
            MeldatoGridColumn[] columns = {
                                        new MeldatoGridColumn("FIL_P", 300),
                                        new MeldatoGridColumn("FIL_K", 200),
                                        new MeldatoGridColumn("FIL_CITY", 300),
                                        new MeldatoGridColumn("FIL_POSP", 200),
                                        new MeldatoGridColumn("FIL_URL", 300),
                                        GetIDColumn()
                                    };
            return columns;
        }
    }
}
