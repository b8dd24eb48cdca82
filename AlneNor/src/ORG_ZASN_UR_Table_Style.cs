namespace AlneNor
{
    class ORG_ZASN_UR_Table_Style : Table_2_Form_Style
    {
        public override Meldato.Grid.MeldatoGridColumn[] GetColumnsDescription()
        {
            Meldato.Grid.MeldatoGridColumn[] cols = { new Meldato.Grid.MeldatoGridColumn("FND_NAME", 400),
                                                new Meldato.Grid.MeldatoGridColumn("FND_ADDR", 300),
                                                new Meldato.Grid.MeldatoGridColumn("FND_EDRPOU", 300),
                                                new Meldato.Grid.MeldatoGridColumn("FND_CH", 150, Meldato.Grid.MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
                                                Table_2_Form_Style.GetIDColumn()};
            // Index 3 is the numeric FND_CH column; reordering the array would move this precision
            // to another column.
            cols[3].NumericPrecision = 10;
            return cols;
        }
    }
}
