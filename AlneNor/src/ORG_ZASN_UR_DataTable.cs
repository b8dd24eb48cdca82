namespace AlneNor
{
    /// <summary>
    /// Founders, members and shareholders of an ORG_ZASN row; the same fields as ORG_CSHIP_UR.
    /// </summary>
    internal class ORG_ZASN_UR_DataTable : ORG_CSHIP_UR_DataTable
    {
        public ORG_ZASN_UR_DataTable()
            : base("ORG_ZASN_UR", AlneNorRes.print_org_zasn_ur_row)
        {
        }
    }
}
