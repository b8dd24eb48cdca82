/*
 * Grid columns for VLA_RES, ending with the ID column.
 */
using Meldato.Grid;

namespace AlneNor
{
    class VLA_RES_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
			var result = new[]{
				new MeldatoGridColumn ("RUS_NAME", 300),
				new MeldatoGridColumn ("RUS_CITIZEN", 100),
				new MeldatoGridColumn ("RUS_CITY", 200),
				new MeldatoGridColumn ("VLA_CP", 200, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
				new MeldatoGridColumn ("OPYS", 200),
				GetIDColumn (),
			};
			// Index 3 is VLA_CP, the only double column; keep this index in step with the array
			// order.
			result [3].NumericPrecision = 10;
			return result;
        }
    }
}
