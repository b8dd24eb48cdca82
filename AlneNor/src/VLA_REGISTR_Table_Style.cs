/*
 * Grid columns for VLA_REGISTR, with each width in the second argument, ending with the ID column.
 */
using Meldato.Grid;

namespace AlneNor
{
    class VLA_REGISTR_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            var result = new[] {
                new MeldatoGridColumn("RUS_NAME", 200),
                new MeldatoGridColumn("RUS_CITIZEN", 100),
                new MeldatoGridColumn("RUS_CITY", 150),
				new MeldatoGridColumn("RUS_CITY_T", 200),
				new MeldatoGridColumn("RUS_POSP", 100),
				new MeldatoGridColumn("RISH_POSP", 300),
				new MeldatoGridColumn("R_VIN", 150, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
				new MeldatoGridColumn("OSN_FUNC", 200),
				GetIDColumn (),
};
			// Index 6 is R_VIN, the only double column. If columns are inserted or reordered, this
			// index must follow it.
			result [6].NumericPrecision = 10;
            return result;
        }
    }
}
