/*
 * Locates the local licence database and wraps Mono.Data.Sqlite in helpers that build SQL text
 * from a table name, field names, equality conditions and a sort. Values travel as parameters
 * named @v0, @v1… for fields and @w0, @w1… for conditions, bound in list order. The SQL text is
 * built in the same order, so the two line up. Every public call opens its own connection through
 * Open and disposes it before returning, so nothing is shared between calls except the path and
 * password an instance keeps. Insert, Update, Delete, the selects and SetPassword catch every
 * exception and turn it into their failure value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace Meldato
{
    /// <summary>
    /// Где лежит локальная база лицензий
    /// </summary>
    static class SQLiteClientSettings
    {
        // Папка базы: её находит и задаёт Licensing.ValidateEnvironment
        internal static string DatabaseFolder = "";
        /// <summary>
        /// DatabasePath joins this to DatabaseFolder. While the folder is still "", the path is
        /// just this file name, resolved against the working directory.
        /// </summary>
        internal static string DatabaseFileName = "licensing.db";
        // База без пароля
        internal static string Password = "";

        /// <summary>
        /// This is recomputed on every read, so a changed folder or file name reaches clients built
        /// afterwards. A client keeps the path it was given in its constructor.
        /// </summary>
        internal static string DatabasePath
        {
            get { return Path.Combine(DatabaseFolder, DatabaseFileName); }
        }
    }

    /// <summary>
    /// Клиент базы SQLite: каждый вызов открывает и закрывает своё соединение.
    /// Значения полей и условий передаются параметрами; строки условий и запросы
    /// вызывающего кода идут в SQL как есть. Ошибка базы даёт 0, false или пустой результат.
    /// </summary>
    class SQLiteClient
    {
        /// <summary>
        /// Fixed for the instance's life. Every Open reuses it.
        /// </summary>
        private string m_spath;
        /// <summary>
        /// Never null, so the check in Open can compare it with "". SetPassword replaces it only
        /// after the database accepts the new password.
        /// </summary>
        private string m_spassword;

        public SQLiteClient(string path, string password)
        {
            m_spath = path;
            m_spassword = password ?? "";
        }

        /// <summary>
        /// The caller owns the returned open connection and must dispose it, as each caller here
        /// does with using.
        /// </summary>
        private SqliteConnection Open()
        {
            // FailIfMissing: отсутствующая база - ошибка, а не новый пустой файл.
            // Пустой пароль в строку соединения не ставится: шифрования здесь нет.
            string cs = "Data Source=" + m_spath + ";Version=3;FailIfMissing=True;";
            if (m_spassword != "")
                cs += "Password=" + m_spassword + ";";
            SqliteConnection conn = new SqliteConnection(cs);
            conn.Open();
            return conn;
        }

        private static void AddParameters(SqliteCommand cmd, List<KeyValuePair<string, object>> values, string prefix)
        {
            for (int i = 0; i < values.Count; i++)
                cmd.Parameters.AddWithValue("@" + prefix + i, values[i].Value ?? DBNull.Value);
        }

        private static string WhereText(SQLiteWhereCondition where)
        {
            if (where == null || where.Count == 0)
                return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < where.Count; i++)
                sb.Append(i == 0 ? "" : " and ").Append(where[i].Key).Append("=@w").Append(i);
            return sb.ToString();
        }

        /// <summary>
        /// The where argument is either text from WhereText or a caller's raw condition. A sort of
        /// SQLiteSorting("o_id", 1) appends " order by o_id desc".
        /// </summary>
        private static string SelectText(string table, string fields, string where, SQLiteSorting sorting)
        {
            string sql = "select " + fields + " from " + table;
            if (!string.IsNullOrEmpty(where))
                sql += " where " + where;
            if (sorting != null)
                sql += " order by " + sorting.ToString();
            return sql;
        }

        /// <summary>
        /// Exceptions are not caught here but reach Update and Delete, which turn them into false.
        /// Fields and conditions get different prefixes, so an update that has both never reuses a
        /// parameter name.
        /// </summary>
        private int Execute(string sql, SQLiteFieldValues values, SQLiteWhereCondition where)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                if (values != null)
                    AddParameters(cmd, values, "v");
                if (where != null)
                    AddParameters(cmd, where, "w");
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each cell is kept as a string, and NULL becomes "", so a NULL and an empty string read
        /// the same. Cells are keyed by the reader's column name, so of two result columns with the
        /// same name only the later one survives.
        /// </summary>
        private SQLiteTable Query(string sql, SQLiteWhereCondition where)
        {
            SQLiteTable table = new SQLiteTable();
            try
            {
                using (SqliteConnection conn = Open())
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    if (where != null)
                        AddParameters(cmd, where, "w");
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SQLiteRow row = new SQLiteRow();
                            for (int i = 0; i < reader.FieldCount; i++)
                                row[reader.GetName(i)] = reader.IsDBNull(i) ? "" : Convert.ToString(reader.GetValue(i));
                            table.Add(row);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rows already read before the failure are dropped, so a caller sees either the
                // full result or an empty table.
                table.Clear();
            }
            return table;
        }

        /// <summary>
        /// Вставка строки; возвращает ID новой строки или 0
        /// </summary>
        public int Insert(string table, SQLiteFieldValues values, string idfield)
        {
            // Field names and parameter placeholders are built in one loop, so name i always pairs
            // with @v i.
            StringBuilder names = new StringBuilder();
            StringBuilder pars = new StringBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                names.Append(i == 0 ? "" : ", ").Append(values[i].Key);
                pars.Append(i == 0 ? "" : ", ").Append("@v").Append(i);
            }
            try
            {
                using (SqliteConnection conn = Open())
                using (SqliteCommand cmd = new SqliteCommand("insert into " + table + " (" + names + ") values (" + pars + ")", conn))
                {
                    AddParameters(cmd, values, "v");
                    cmd.ExecuteNonQuery();
                    // idfield - целочисленный первичный ключ таблицы, т.е. rowid
                    cmd.CommandText = "select last_insert_rowid()";
                    // The follow-up query takes no parameters, so the ones bound for the insert
                    // are removed. It runs on the same connection, which last_insert_rowid needs
                    // to see the row just inserted.
                    cmd.Parameters.Clear();
                    // last_insert_rowid returns a 64-bit value. A rowid above Int32.MaxValue makes
                    // Convert throw, and the catch below turns that into 0.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private bool Update(string table, SQLiteFieldValues values, string where, SQLiteWhereCondition wherecond)
        {
            StringBuilder sets = new StringBuilder();
            for (int i = 0; i < values.Count; i++)
                sets.Append(i == 0 ? "" : ", ").Append(values[i].Key).Append("=@v").Append(i);
            string sql = "update " + table + " set " + sets;
            if (!string.IsNullOrEmpty(where))
                sql += " where " + where;
            try
            {
                Execute(sql, values, wherecond);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Update(string table, SQLiteFieldValues values, SQLiteWhereCondition where)
        {
            // WhereText and the bound values come from the same list, so each @w index matches its
            // condition.
            return Update(table, values, WhereText(where), where);
        }

        public bool Update(string table, SQLiteFieldValues values, string where)
        {
            return Update(table, values, where, null);
        }

        /// <summary>
        /// An empty condition list adds no where clause and deletes every row of the table.
        /// </summary>
        public bool Delete(string table, SQLiteWhereCondition where)
        {
            string sql = "delete from " + table;
            if (where.Count > 0)
                sql += " where " + WhereText(where);
            try
            {
                Execute(sql, null, where);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An empty field list is selected as "*".
        /// </summary>
        public SQLiteTable Select(string table, SQLiteFields fields, SQLiteWhereCondition where, SQLiteSorting sorting)
        {
            return Query(SelectText(table, fields.ToString(), WhereText(where), sorting), where);
        }

        public SQLiteTable Select(string table, SQLiteFields fields, SQLiteWhereCondition where)
        {
            return Select(table, fields, where, null);
        }

        public SQLiteTable Select(string table, SQLiteFields fields, string where, SQLiteSorting sorting)
        {
            return Query(SelectText(table, fields.ToString(), where, sorting), null);
        }

        public SQLiteTable Select(string table, SQLiteFields fields, string where)
        {
            return Select(table, fields, where, null);
        }

        /// <summary>
        /// Runs any SQL text. A statement that returns no rows, such as drop table, yields an empty
        /// table, just as an error does.
        /// </summary>
        public SQLiteTable SelectQuery(string sql)
        {
            return Query(sql, null);
        }

        /// <summary>
        /// Значение поля первой найденной строки; "" если строки нет
        /// </summary>
        public string GetOneFieldValue(string table, string field, SQLiteWhereCondition where, SQLiteSorting sorting)
        {
            // " limit 1" comes after any order by, so with a sort this reads the first row in that
            // order.
            SQLiteTable st = Query(SelectText(table, field, WhereText(where), sorting) + " limit 1", where);
            return FirstValue(st);
        }

        public string GetOneFieldValue(string table, string field, SQLiteWhereCondition where)
        {
            return GetOneFieldValue(table, field, where, null);
        }

        public string GetOneFieldValue(string table, string field, string where, SQLiteSorting sorting)
        {
            SQLiteTable st = Query(SelectText(table, field, where, sorting) + " limit 1", null);
            return FirstValue(st);
        }

        public string GetOneFieldValue(string table, string field, string where)
        {
            return GetOneFieldValue(table, field, where, null);
        }

        /// <summary>
        /// With a single field selected, the row holds one entry, so the first value is that
        /// field's value. A missing row and a NULL both give "".
        /// </summary>
        private static string FirstValue(SQLiteTable st)
        {
            if (st.Count > 0)
                foreach (string value in st[0].Values)
                    return value;
            return "";
        }

        /// <summary>
        /// Because of FailIfMissing, a database file that does not exist makes this return false
        /// instead of creating a new file.
        /// </summary>
        public bool IsValidConnection()
        {
            try
            {
                using (SqliteConnection conn = Open())
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Смена пароля базы (нужен кодек шифрования SQLite)
        /// </summary>
        public bool SetPassword(string password)
        {
            try
            {
                using (SqliteConnection conn = Open())
                    conn.ChangePassword(password);
                // Only reached after ChangePassword succeeds, so later calls open with the new
                // password. After a failure the old one stays.
                m_spassword = password ?? "";
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
