/*
 * Holds the small containers that SQLiteClient turns into SQL: field values for inserts and
 * updates, equality conditions, selected fields, a sort, and the rows a select returns. The value
 * lists keep insertion order, because the client binds parameters by position. A result table is a
 * list of rows keyed by field name, and GetList copies it into plain dictionaries.
 */
using System;
using System.Collections.Generic;

namespace Meldato
{
    /// <summary>
    /// Значения полей для вставки/обновления: имя поля и значение (null - NULL)
    /// </summary>
    class SQLiteFieldValues : List<KeyValuePair<string, object>>
    {
        public SQLiteFieldValues()
        {
        }

        public SQLiteFieldValues(string name, string value)
        {
            AddValue(name, value);
        }

        public void AddValue(string name, string value)
        {
            Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>
        /// The value is boxed as an int, so it is bound as an integer rather than as text.
        /// </summary>
        public void AddValue(string name, int value)
        {
            Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>
        /// The client binds a null value as DBNull, so the field is set to NULL.
        /// </summary>
        public void AddNullValue(string name)
        {
            Add(new KeyValuePair<string, object>(name, null));
        }
    }

    /// <summary>
    /// Условия на равенство полей, объединяются через and
    /// </summary>
    class SQLiteWhereCondition : List<KeyValuePair<string, object>>
    {
        public SQLiteWhereCondition()
        {
        }

        public SQLiteWhereCondition(string name, string value)
        {
            AddCondition(name, value);
        }

        public SQLiteWhereCondition(string name, int value)
        {
            AddCondition(name, value);
        }

        public void AddCondition(string name, string value)
        {
            Add(new KeyValuePair<string, object>(name, value));
        }

        public void AddCondition(string name, int value)
        {
            Add(new KeyValuePair<string, object>(name, value));
        }
    }

    /// <summary>
    /// This enum has a single member, which only serves to pick the SQLiteFields constructor.
    /// </summary>
    enum SQLiteFilter
    {
        All
    }

    /// <summary>
    /// Список выбираемых полей; SQLiteFilter.All - все поля
    /// </summary>
    class SQLiteFields : List<string>
    {
        public SQLiteFields()
        {
        }

        /// <summary>
        /// The filter is ignored and the list stays empty, which ToString renders as "*", i.e.
        /// every field.
        /// </summary>
        public SQLiteFields(SQLiteFilter filter)
        {
        }

        /// <summary>
        /// An empty list gives "*", and ["c_id", "c_name"] gives "c_id, c_name".
        /// </summary>
        public override string ToString()
        {
            return Count == 0 ? "*" : string.Join(", ", this);
        }
    }

    class SQLiteSorting
    {
        public enum Direction
        {
            Asc,
            Desc
        }

        private string m_sfield;
        private Direction m_direction;

        public SQLiteSorting(string field)
            : this(field, Direction.Asc)
        {
        }

        public SQLiteSorting(string field, Direction direction)
        {
            m_sfield = field;
            m_direction = direction;
        }

        // 1 - по убыванию
        public SQLiteSorting(string field, int direction)
            : this(field, direction == 1 ? Direction.Desc : Direction.Asc)
        {
        }

        /// <summary>
        /// SQLiteSorting("o_id") gives "o_id asc".
        /// </summary>
        public override string ToString()
        {
            return m_sfield + (m_direction == Direction.Desc ? " desc" : " asc");
        }
    }

    /// <summary>
    /// Строка результата: имя поля - значение, NULL читается как ""
    /// </summary>
    class SQLiteRow : Dictionary<string, string>
    {
    }

    class SQLiteTable : List<SQLiteRow>
    {
        /// <summary>
        /// Each row is copied into a new dictionary, so adding or removing entries in the returned
        /// list leaves this table's rows unchanged.
        /// </summary>
        public List<Dictionary<string, string>> GetList()
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            foreach (SQLiteRow row in this)
                list.Add(new Dictionary<string, string>(row));
            return list;
        }
    }
}
