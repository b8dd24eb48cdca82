/*
 * Reads and writes named settings stored as rows of t_options, opening a new SQLite client on each
 * call with the shared path and password settings. GetOption returns the given default when the
 * lookup yields an empty string, so a stored empty value reads the same as a missing one.
 */
using System;
using System.Windows.Forms;

using Meldato;

namespace Meldato
{
    class Options
    {
        public static String GetOption(String name, String defvalue)
        {
            SQLiteClient client = new SQLiteClient(
                SQLiteClientSettings.DatabasePath,
                SQLiteClientSettings.Password
            );
            String s = client.GetOneFieldValue(
                "t_options",
                "opt_value",
                new SQLiteWhereCondition("opt_name", name)
            );
            return s == "" ? defvalue : s;
        }

        public static void SetOption(String name, String value)
        {
            SQLiteClient client = new SQLiteClient(
                SQLiteClientSettings.DatabasePath,
                SQLiteClientSettings.Password
            );
            client.Update(
                "t_options",
                new SQLiteFieldValues("opt_value", value),
                new SQLiteWhereCondition("opt_name", name)
            );
        }
    }
}
