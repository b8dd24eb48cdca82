/*
 * Fills a WinForms ComboBox with the display texts of key/text pairs and keeps the pairs in a list
 * in the same order, so the box's selected index maps back to a key. Value reads and writes the
 * selection by key, and ComboBoxHelpers is a dictionary of helpers keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlneNor
{
    class ComboBoxHelper
    {
        ComboBox m_combobox = null;
        List<KeyValuePair<string, string>> m_items = new List<KeyValuePair<string, string>>();
        public ComboBoxHelper(ComboBox cb)
        {
            m_combobox = cb;
        }
        public void LoadData(Dictionary<string, string> items)
        {
            LoadData(items, -1);
        }
        public void LoadData(Dictionary<string, string> items, int maxlength)
        {
            m_items.Clear();
            if (items != null)
            {
                foreach (KeyValuePair<string, string> kvp in items)
                    m_items.Add(new KeyValuePair<string, string>(kvp.Key, CutString( kvp.Value, maxlength)));
            }
            LoadCombobox();
        }

        /// <summary>
        /// Shortens text longer than maxlength back to the last space before the cut and adds
        /// "...", while -1 turns cutting off. "alpha beta gamma" with 12 gives "alpha beta...".
        /// When there is no space after the first character, the hard cut is kept.
        /// </summary>
        protected string CutString(string s, int maxlength)
        {
            if (maxlength == -1 || s.Length <= maxlength)
                return s;
            s = s.Substring(0, maxlength);
            int c = s.LastIndexOf(' ');
            if (c > 0)
                s = s.Substring(0, c);
            return s + "...";
        }

        protected void LoadCombobox()
        {
            m_combobox.Items.Clear();
            for (int i = 0; i < m_items.Count; i++)
            {
                m_combobox.Items.Add(m_items[i].Value);
            }
        }
        public string Value
        {
            get
            {
                if (m_combobox.SelectedIndex == -1)
                    return "";
                return m_items[m_combobox.SelectedIndex].Key;
            }
            set
            {
                // The selection is cleared first, so an unknown key leaves nothing selected; with
                // duplicate keys the last match wins.
                m_combobox.SelectedIndex = -1;
                for (int i = 0; i < m_items.Count; i++)
                {
                    if (m_items[i].Key == value)
                        m_combobox.SelectedIndex = i;
                }

            }
        }
    }
    class ComboBoxHelpers : Dictionary<string, ComboBoxHelper>
    {
        public ComboBoxHelpers()
        {

        }

    }
}
