/*
 * Builds the grid layout for this table by overriding the base style: six columns given only a
 * field name and a number, with no column type, then the ID column from GetIDColumn last.
 */
using Meldato.Grid;

namespace AlneNor
{
    class ORG_CONT_Table_Style : Table_2_Form_Style
    {


        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            MeldatoGridColumn[] columns = new MeldatoGridColumn[7]
            {
                new MeldatoGridColumn("RUS_NAME", 300),
                new MeldatoGridColumn("RUS_CITY", 200),
                new MeldatoGridColumn("RUS_NUM", 200),
                new MeldatoGridColumn("RUS_LEI", 100),
                new MeldatoGridColumn("OPYS_KONT", 300),
                new MeldatoGridColumn("OPYS", 200),
                GetIDColumn()
            };
            return columns;
        }



    }


}
