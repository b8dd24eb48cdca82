using System.Collections.Generic;
using Meldato;

namespace AlneNor
{
    /// <summary>
    /// The text on the sums of the contracts (one memo field SUM_DOG) under the ORG_CONT table.
    /// </summary>
    internal class ORG_CONT_F_DataTable : CDataTable
    {
        public ORG_CONT_F_DataTable()
            : base("ORG_CONT_F", AlneNorRes.print_org_cont_f, "")
        {
        }

        public override string GeneratePrint()
        {
            // The texts of all rows are printed as paragraphs of one SUM_DOG.
            string sumdog = "";
            foreach (CDataRow r in this)
            {
                if (sumdog != "")
                    sumdog += "\\par ";
                sumdog += Misc.RtfReplaceEnterToPar(r["SUM_DOG"].AsString);
            }
            Dictionary<string, string> d = new Dictionary<string, string>();
            GetPrintData(ref d);
            d.Add("SUM_DOG", sumdog);
            d.Add("TITLE", Description);
            return FillTemplate(AlneNorRes.print_org_cont_f, d);
        }
    }
}
