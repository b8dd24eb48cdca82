/*
 * Lists the grid columns for a table style: eight data columns with display widths, one typed as
 * integer and one as date, followed by the shared ID column from Table_2_Form_Style.
 */
using Meldato.Grid;

namespace AlneNor
{
    class CORP_CP_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            // The ID column is appended last, so the eight data columns keep indexes 0 to 7.
            MeldatoGridColumn[] ret = new MeldatoGridColumn[] { 
                                new MeldatoGridColumn("RUS_NAME", 200),
                                new MeldatoGridColumn("RUS_CITY", 200),
                                new MeldatoGridColumn("RUS_NUM", 150),
                                new MeldatoGridColumn("RUS_LEI", 100),													
                                new MeldatoGridColumn("VD_CP", 200), 
                                new MeldatoGridColumn("VLA_CP",150, MeldatoGridColumn.MeldatoGridColumnType.egcInt),
                                new MeldatoGridColumn("DAT_STOP", 100, MeldatoGridColumn.MeldatoGridColumnType.egcDate),
                                new MeldatoGridColumn("P_STOP", 200),
								Table_2_Form_Style.GetIDColumn()};

            // Index 5 is VLA_CP, the integer column; reordering the array above would move this
            // precision onto a different column.
            ret[5].NumericPrecision= 10;
            return ret;
        }
    }
}
