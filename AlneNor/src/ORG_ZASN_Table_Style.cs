/*
 * Grid columns for the ORG_ZASN table, ending with the ID column.
 */
using Meldato.Grid;

namespace AlneNor
{
    class ORG_ZASN_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            var result = new[] {
                new MeldatoGridColumn("RUS_NAME", 300),
                new MeldatoGridColumn("RUS_CITY", 300),
				new MeldatoGridColumn("RUS_NUM", 200),
				new MeldatoGridColumn("RUS_LEI", 150),
				new MeldatoGridColumn("ST_CAP", 150, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
				new MeldatoGridColumn("RUS_DIYA", 200),
				GetIDColumn (),
				};
			// Index 4 is ST_CAP, the one double column, and it is given precision 10. Keep this
			// index in step with the array order.
			result [4].NumericPrecision = 10;
			return result;
        }
    }
}
