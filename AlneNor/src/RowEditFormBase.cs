using System;
using System.Globalization;
using System.Windows.Forms;

namespace AlneNor
{
    /// <summary>
    /// Base of the row edit dialogs. Table_2_Form sets Data, Row and NewRow before it shows the
    /// dialog; the dialog fills its controls from Row on Load and saves them back on OK.
    /// </summary>
    class RowEditFormBase : OsoblFormBase
    {
        private bool m_bnewrow = false;
        private string m_scaption = null;

        internal bool NewRow
        {
            get { return m_bnewrow; }
            set { m_bnewrow = value; }
        }

        /// <summary>
        /// The dialog's own caption, kept from its first showing, is led by what is done to the
        /// row.
        /// </summary>
        protected void RowEditFormBase_Form_Load(object sender, EventArgs e)
        {
            if (m_scaption == null)
                m_scaption = Text;
            Text = (m_bnewrow ? AlneNorRes.str_table_add_row : AlneNorRes.str_table_edit_row) + ": " + m_scaption;
        }

        /// <summary>
        /// The dialog closes with OK only once the row passes ValidateData and is saved. The OK
        /// buttons carry no DialogResult: Mono closes a dialog as soon as that is set, before the
        /// Click handlers run.
        /// </summary>
        protected void OKBtn_Click(object sender, EventArgs e)
        {
            if (!ValidateData(Row))
                return;
            SaveData(Row);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checks the row as typed in the dialog against the rules of its fields. The typed values
        /// are saved into a copy of the row, so a refused row stays as it was before the dialog.
        /// </summary>
        internal override bool ValidateData(int row)
        {
            CDataRow saved = Data[row];
            Data[row] = saved.Clone();
            SaveData(row);
            Errors errs = new Errors();
            bool valid = Data[row].Validate(ref errs, "");
            Data[row] = saved;
            if (!valid)
                MessageBox.Show(errs.ToMessageBoxString(), AlneNorRes.str_message_box_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return valid;
        }

        /// <summary>
        /// Mono raises no CloseUp, so a date picked in a blank picker is shown from here; the
        /// blank value, MinDate, stays blank.
        /// </summary>
        protected override void OnValueChanged(DateTimePicker dtp)
        {
            if (dtp.Format == DateTimePickerFormat.Custom && dtp.Value != dtp.MinDate)
            {
                dtp.Format = DateTimePickerFormat.Short;
                dtp.CustomFormat = "dd.MM.yyyy";
            }
        }

        /// <summary>
        /// Lets a key through only when the text it leaves still reads as a number in the current
        /// culture, e.g. "12,5" under uk-UA; editing keys always pass.
        /// </summary>
        internal void DoubleEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;
            TextBox tb = (TextBox)sender;
            string s = tb.Text.Substring(0, tb.SelectionStart) + e.KeyChar + tb.Text.Substring(tb.SelectionStart + tb.SelectionLength);
            double d;
            e.Handled = !double.TryParse(s, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out d);
        }
    }
}
