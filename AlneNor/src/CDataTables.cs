/*
 * Name-keyed table collections: SpecialDataTables maps the lowercase key "owship" to the
 * Os_DataTable type, and AllTables.List holds the single name "OWSHIP".
 */
using System;
using System.Collections.Generic;

namespace AlneNor
{
    class CDataTables : Dictionary<string, CDataTable>
    {
        public CDataTables() : base()
        {
        }
    }

    class SpecialDataTables : Dictionary<string, Type>
    {
        public SpecialDataTables() : base ()
        {
			Add ("owship", typeof (Os_DataTable));
        }
    }
    class AllTables
    {
        public static string[] List = new[] {
												"OWSHIP",
 
												};
    }
}
