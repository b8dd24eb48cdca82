/*
 * Grid layout for ORG_CONT_F: a single text column SUM_DOG of width 600, followed by the shared ID
 * column.
 */
using Meldato.Grid;

namespace AlneNor
{
    class ORG_CONT_F_Table_Style : Table_2_Form_Style
    {
        public override MeldatoGridColumn[] GetColumnsDescription()
        {
			var result = new[] {
				
				new MeldatoGridColumn ("SUM_DOG", 600, MeldatoGridColumn.MeldatoGridColumnType.egcText),
				
				GetIDColumn ()
				};
			return result;
        }
    }
}
