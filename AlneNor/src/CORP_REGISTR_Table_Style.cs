/*
 * Builds the grid layout for this table by overriding the base style: seven columns, each given a
 * field name and a number, with two capital columns typed as double and the ID column from
 * GetIDColumn last.
 */
using Meldato.Grid;

namespace AlneNor
{
    class CORP_REGISTR_Table_Style : Table_2_Form_Style
    {
       

        public override MeldatoGridColumn[] GetColumnsDescription()
        {
            MeldatoGridColumn[] columns = new MeldatoGridColumn[7]
            {
                new MeldatoGridColumn("RUS_NAME", 300),
                new MeldatoGridColumn("RUS_CITY", 200),
                new MeldatoGridColumn("RUS_NUM", 200),
                new MeldatoGridColumn("RUS_LEI", 150),
                new MeldatoGridColumn("ST_CAP", 200, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
                new MeldatoGridColumn("VLA_CAP", 200, MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
                GetIDColumn()
            };
            // Indices 4 and 5 are ST_CAP and VLA_CAP; these lines must change if the column order
            // does.
            columns[4].NumericPrecision = 10;
            columns[5].NumericPrecision = 10;
            return columns;
        }



    }


}
