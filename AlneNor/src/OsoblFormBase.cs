/*
 * Binds one data table row to the form's controls by matching names: LoadData fills each matched
 * control from the row, and SaveData writes the controls back. CheckBoxes take boolean fields,
 * DateTimePickers take date fields and show DateTime.MinValue as a blank face, and combos listed
 * in the ComboBoxHelpers go through their helper. Every other matched control goes by its Text.
 * Edits made after loading are reported through DataChanged, and date changes also reach the
 * overridable OnValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Meldato;

namespace AlneNor
{
    //-------------------------------------------------------------------------
    internal class OsoblFormBase : Form
    {
        //-------------------------------------------------------------------------
        #region Fields
        /// <summary>
        /// Номер строки данных
        /// </summary>
        private int m_row = -1;

        /// <summary>
        /// Raised only through handlers that LoadData attaches after setting each value, so filling
        /// the controls does not raise it.
        /// </summary>
        internal event EventHandler DataChanged;

        private CDataTable m_data;

        private ComboBoxHelpers m_cb_helpers;

        private bool m_dataloaded;
        #endregion

        //-------------------------------------------------------------------------
        #region Properties
        internal CDataTable Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// Holds -1 until set, the same value LoadData treats as the template row.
        /// </summary>
        internal int Row
        {
            get { return m_row; }
            set { m_row = value; }
        }

        internal ComboBoxHelpers CBHelpers
        {
            get { return m_cb_helpers; }
        }

        /// <summary>
        /// Becomes true only after LoadData(int, ComboBoxHelpers) has filled the controls; an
        /// out-of-range row leaves it unchanged.
        /// </summary>
        internal bool DataLoaded
        {
            get { return m_dataloaded; }
            set { m_dataloaded = value; }
        }
        #endregion

        //-------------------------------------------------------------------------
        #region Methods
        internal virtual void CommissionDateChanged()
        {
        }

        internal virtual void LoadData()
        {
        }

        /// <summary>
        /// Загрузка данных
        /// </summary>
        /// <param name="row">строка данных</param>
        /// <param name="hlprs">связи ComboBox с данными</param>
        internal virtual void LoadData(int row, ComboBoxHelpers hlprs)
        {
            m_cb_helpers = hlprs;
            CDataRow cr;
            // -1 loads the template row's default values. Any other index outside 0..Count-1
            // returns after storing hlprs but before touching a control.
            if (row == -1)
                cr = Data.TemplateRow; //значения по-умолчанию
            else
            {
                if (row < 0 || row >= m_data.Count)
                    return;
                cr = Data[row];
            }
            foreach (KeyValuePair<string, CDataValue> p in cr)
            {
                // The search includes nested containers. Only the first control with the field's
                // name is used, and fields without a control are skipped.
                Control[] cs = Controls.Find(p.Value.Name,true);
                if (cs != null && cs.Length > 0)
                {
                    Control c = cs[0];
                    // The type must match exactly, so a class derived from CheckBox falls through
                    // to the Text branch.
                    if (c.GetType() == typeof(CheckBox) && p.Value.ValueType == CDataValue.dvType.dvtBool)
                    {
                        (c as CheckBox).Checked = p.Value.AsBool;
                        (c as CheckBox).CheckedChanged += OFBctrl_DataChanged;
                    }
                    else if (c.GetType() == typeof(DateTimePicker) && p.Value.ValueType == CDataValue.dvType.dvtDateTime)
                    {
                        // MinValue stands for no date: the picker shows a single space, its Value
                        // is parked at MinDate, and CloseUp is hooked so that picking from the
                        // calendar brings back the short format.
                        if (p.Value.AsDateTime != DateTime.MinValue)
                        {
                            (c as DateTimePicker).Format = DateTimePickerFormat.Short;
                            (c as DateTimePicker).CustomFormat = "dd.MM.yyyy";
                            (c as DateTimePicker).Value = p.Value.AsDateTime;
                        }
                        else
                        {
                            (c as DateTimePicker).Format = DateTimePickerFormat.Custom;
                            (c as DateTimePicker).CustomFormat = " ";
                            (c as DateTimePicker).Value = (c as DateTimePicker).MinDate;
                            (c as DateTimePicker).CloseUp += DTPctrl_CloseUp;
                        }
                        (c as DateTimePicker).ValueChanged += DTPctrl_ValueChanged;
                        (c as DateTimePicker).KeyDown += DTPctrl_KeyDown;
                    }
                    else if (c.GetType() == typeof(ComboBox) && m_cb_helpers != null && m_cb_helpers.ContainsKey(p.Value.Name))
                    {
                        // SaveData reads the value back from the same helper, not from the combo's
                        // Text.
                        m_cb_helpers[p.Value.Name].Value = p.Value.AsString;
                        c.TextChanged += OFBctrl_DataChanged;
                    }
                    else
                    {
                        // This also covers a checkbox or picker whose field has another type.
                        c.Text = p.Value.ToString();
                        c.TextChanged += OFBctrl_DataChanged;
                    }
                }
            }
            m_dataloaded = true;
        }

        private void DTPctrl_CloseUp(object sender, EventArgs e)
        {
            // Acts only on a blank picker: the picked date becomes visible again and
            // OnValueChanged is called.
            if ((sender as DateTimePicker).Format == DateTimePickerFormat.Custom)
            {
                (sender as DateTimePicker).Format = DateTimePickerFormat.Short;
                (sender as DateTimePicker).CustomFormat = "dd.MM.yyyy";
                OnValueChanged(sender as DateTimePicker);
            }
        }

        void DTPctrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete or Backspace blanks the date the same way LoadData does for MinValue, and
            // SaveData later stores it as DateTime.MinValue.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                (sender as DateTimePicker).Format = DateTimePickerFormat.Custom;
                (sender as DateTimePicker).CustomFormat = " ";
                (sender as DateTimePicker).Value = (sender as DateTimePicker).MinDate;
                (sender as DateTimePicker).CloseUp += DTPctrl_CloseUp;
            }
        }

        void DTPctrl_ValueChanged(object sender, EventArgs e)
        {
            // Each picker change both raises DataChanged and passes the picker to OnValueChanged.
            OFBctrl_DataChanged(sender, e);
            OnValueChanged(sender as DateTimePicker);
        }

        protected void OFBctrl_DataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(sender, e);
        }

        /// <summary>
        /// Empty hook, called on each picker value change and when a blank picker gets a date from
        /// the calendar.
        /// </summary>
        protected virtual void OnValueChanged(DateTimePicker dtp)
        {
        }
        #endregion

        //-------------------------------------------------------------------------
        #region Work with table
        /// <summary>
        /// Сохранение данных
        /// </summary>
        internal virtual void SaveData()
        {
            if (m_data.Count == 0)
                return;
            // Each row is filled from the same form controls, so every row's matched fields end up
            // holding the values shown on the form.
            for (int i = 0; i < m_data.Count; i++)
                SaveData(i);
        }

        /// <summary>
        /// Сохранение данных
        /// </summary>
        /// <param name="row">строка данных</param>
        internal virtual void SaveData(int row)
        {
            if (row < 0 || row >= m_data.Count)
                return;
            foreach (KeyValuePair<string, CDataValue> p in m_data[row])
            {
                Control[] cs = Controls.Find(p.Value.Name, true);
                if (cs != null && cs.Length > 0)
                {
                    Control c = cs[0];
                    // A combo with a helper gives the helper's value, as LoadData set it.
                    bool bhelped = c.GetType() == typeof(ComboBox) && m_cb_helpers != null && m_cb_helpers.ContainsKey(p.Value.Name);
                    // Branches are tried in this order: boolean checkbox, date picker, any number
                    // field, helped combo, plain Text. A numeric field bound to a helped combo
                    // therefore parses the helper's value.
                    if (c.GetType() == typeof(CheckBox) && p.Value.ValueType == CDataValue.dvType.dvtBool)
                        p.Value.AsBool = (c as CheckBox).Checked;
                    else if (c.GetType() == typeof(DateTimePicker) && p.Value.ValueType == CDataValue.dvType.dvtDateTime)
                    {
                        // A blank picker's Text is stored as DateTime.MinValue, the marker
                        // LoadData reads as no date.
                        if ((c as DateTimePicker).Text != "" && (c as DateTimePicker).Text != " ")
                            p.Value.AsDateTime = (c as DateTimePicker).Value;
                        else
                            p.Value.AsDateTime = DateTime.MinValue;
                    }
                    else if (p.Value.ValueType == CDataValue.dvType.dvtNumber)
                    {
                        string s = bhelped ? m_cb_helpers[p.Value.Name].Value : c.Text;
                        p.Value.AsDouble = (s == "" ? double.MinValue : Misc.ToDoubleSafe(s));
                    }
                    else if (bhelped)
                    {
                        p.Value.AsString = m_cb_helpers[p.Value.Name].Value;
                    }
                    else
                        p.Value.AsString = c.Text;
                }
            }
        }

        /// <summary>
        /// Проверка данных
        /// </summary>
        /// <param name="row">строка данных</param>
        /// <returns>true - данные верны</returns>
        internal virtual bool ValidateData(int row)
        {
            // Accepts every row here; a derived form can override this to return false.
            return true;
        }
        #endregion
    }
}
