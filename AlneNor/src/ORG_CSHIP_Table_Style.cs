/*
 * Describes the grid columns for a table view: six named data columns with pixel widths, VLA_CP
 * typed as a double, and the column from GetIDColumn placed last.
 */
using Meldato.Grid;

namespace AlneNor
{
    class ORG_CSHIP_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            // Widths are the second constructor argument: RUS_NAME gets 300 and every other named
            // column gets 200.
            MeldatoGridColumn[] columns = {
                                        new MeldatoGridColumn("RUS_NAME", 300),
                                        new MeldatoGridColumn("RUS_CITY", 200),
                                        new MeldatoGridColumn("RUS_NUM", 200),
                                        new MeldatoGridColumn("RUS_LEI", 200),
                                        new MeldatoGridColumn("VLA_CP", 200, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
                                        new MeldatoGridColumn("OPYS", 200),
                                        GetIDColumn()
                                    };
            // Index 4 is the numeric VLA_CP column, so reordering the array moves this precision
            // to another column.
            columns[4].NumericPrecision = 10;
            return columns;
        }
    }
}
