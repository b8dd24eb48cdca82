namespace AlneNor
{
    /// <summary>
    /// ORG_ZASN_UR shows the same columns as ORG_CSHIP_UR.
    /// </summary>
    class ORG_ZASN_UR_Table_Style : ORG_CSHIP_UR_Table_Style
    {
    }
}
