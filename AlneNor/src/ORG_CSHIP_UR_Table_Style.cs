/*
 * Grid columns for the founder list, with the ID column last.
 */
using Meldato.Grid;

namespace AlneNor
{
    class ORG_CSHIP_UR_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            var result = new[]{
				new MeldatoGridColumn ("FND_NAME", 400),
				new MeldatoGridColumn ("FND_ADDR", 300),
				new MeldatoGridColumn ("FND_EDRPOU", 300),
				new MeldatoGridColumn ("FND_CH", 150, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
				GetIDColumn ()
				};
			// Index 3 is FND_CH, the only double column; if the array is reordered, this index
			// must move with it.
			result [3].NumericPrecision = 10;
			return result;
        }
    }
}
