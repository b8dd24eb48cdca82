/*
 * Keeps a ComboBox's visible captions in step with a parallel list of key/value pairs, so callers
 * can select and read entries by key instead of by caption. LoadData fills the list from a
 * dictionary or from two named columns of a table, then rebuilds the box's items in the same
 * order. Because of that shared order, the box's selected index maps straight back to a list
 * entry, which the Value property relies on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Meldato
{
    class ComboBoxHelper
    {
        private System.Windows.Forms.ComboBox m_combobox;

        /// <summary>
        /// Entry i matches item i in the combo box, so items added to the box by other code break
        /// the lookup by index.
        /// </summary>
        private List<KeyValuePair<String, String>> m_items =
            new List<KeyValuePair<string, string>>();

        public ComboBoxHelper(ComboBox cb)
        {
            m_combobox = cb;
        }

        public void LoadData(Dictionary<String, String> items)
        {
            m_items.Clear();
            foreach (KeyValuePair<String, String> pair in items)
            {
                m_items.Add(new KeyValuePair<String, String>(pair.Key, pair.Value));
            }
            LoadCombobox();
        }

        public void LoadData(SQLiteTable items, String keyfield, String valuefield)
        {
            m_items.Clear();
            foreach (SQLiteRow row in items)
            {
                m_items.Add(new KeyValuePair<String, String>(row[keyfield], row[valuefield]));
            }
            LoadCombobox();
        }

        protected void LoadCombobox()
        {
            m_combobox.Items.Clear();
            for (int i = 0; i < m_items.Count; i++)
            {
                m_combobox.Items.Add (m_items[i].Value);
            }
        }

        public String Value
        {
            get
            {
                // With no selection an empty string is returned instead of a key.
                if (m_combobox.SelectedIndex == -1)
                {
                    return "";
                }
                else
                {
                    return m_items[m_combobox.SelectedIndex].Key;
                }
            }
            set
            {
                // The selection is cleared first, so a key that is not in the list leaves nothing
                // selected. The loop does not stop at the first match, so with keys "a", "b", "a"
                // and value "a", index 2 is selected.
                m_combobox.SelectedIndex = -1;
                for (int i = 0; i < m_items.Count; i++)
                {
                    if (m_items[i].Key == value)
                    {
                        m_combobox.SelectedIndex = i;
                    }
                }
            }
        }
    }

    class ComboBoxHelpers : Dictionary<String, ComboBoxHelper>
    {
    }
}
