namespace AlneNor
{
    /// <summary>
    /// VLA_CSHIP shows the same columns as VLA_RES.
    /// </summary>
    class VLA_CSHIP_Table_Style : VLA_RES_Table_Style
    {
    }
}
