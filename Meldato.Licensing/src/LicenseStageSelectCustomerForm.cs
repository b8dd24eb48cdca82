/*
 * Lets the user pick the customer (payer) for a new license, as one stage of the license-adding
 * wizard run by the LicenseAddForm passed to the constructor. On load it reads t_customer twice
 * from the local SQLite database. One list holds customers without c_ru_guid, keyed by c_id; the
 * other holds those with one, keyed by c_ru_guid. Any option whose list is empty is disabled.
 * OnBeforeNext then writes the chosen customer type, c_id and ru guid into the parent form's
 * shared license object, and blocks advancing while an existing-customer option has no selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Meldato
{
    internal class LicenseStageSelectCustomerForm : LicenseStageFormBase
    {
        // Required designer variable.
        private IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
        this.panel1 = new System.Windows.Forms.Panel();
        this.cbMeldatoIDCustomer = new System.Windows.Forms.ComboBox();
        this.cbCustomer = new System.Windows.Forms.ComboBox();
        this.rbMeldatoIDCustomer = new System.Windows.Forms.RadioButton();
        this.rbCustomer = new System.Windows.Forms.RadioButton();
        this.rbNewMeldatoIDCustomer = new System.Windows.Forms.RadioButton();
        this.rbNewCustomer = new System.Windows.Forms.RadioButton();
        this.label1 = new System.Windows.Forms.Label();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.panel1.Controls.Add(this.cbMeldatoIDCustomer);
        this.panel1.Controls.Add(this.cbCustomer);
        this.panel1.Controls.Add(this.rbMeldatoIDCustomer);
        this.panel1.Controls.Add(this.rbCustomer);
        this.panel1.Controls.Add(this.rbNewMeldatoIDCustomer);
        this.panel1.Controls.Add(this.rbNewCustomer);
        this.panel1.Location = new System.Drawing.Point(12, 35);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(720, 423);
        this.panel1.TabIndex = 1;
        // 
        // cbMeldatoIDCustomer
        // 
        this.cbMeldatoIDCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbMeldatoIDCustomer.FormattingEnabled = true;
        this.cbMeldatoIDCustomer.Location = new System.Drawing.Point(22, 152);
        this.cbMeldatoIDCustomer.Name = "cbMeldatoIDCustomer";
        this.cbMeldatoIDCustomer.Size = new System.Drawing.Size(405, 21);
        this.cbMeldatoIDCustomer.TabIndex = 5;
        // 
        // cbCustomer
        // 
        this.cbCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbCustomer.FormattingEnabled = true;
        this.cbCustomer.Location = new System.Drawing.Point(22, 98);
        this.cbCustomer.Name = "cbCustomer";
        this.cbCustomer.Size = new System.Drawing.Size(405, 21);
        this.cbCustomer.TabIndex = 3;
        // 
        // rbMeldatoIDCustomer
        // 
        this.rbMeldatoIDCustomer.AutoSize = true;
        this.rbMeldatoIDCustomer.Location = new System.Drawing.Point(3, 128);
        this.rbMeldatoIDCustomer.Name = "rbMeldatoIDCustomer";
        this.rbMeldatoIDCustomer.Size = new System.Drawing.Size(271, 17);
        this.rbMeldatoIDCustomer.TabIndex = 4;
        this.rbMeldatoIDCustomer.TabStop = true;
        this.rbMeldatoIDCustomer.Text = "Існуючий замовник, зареєстрований в Meldato.ID";
        this.rbMeldatoIDCustomer.UseVisualStyleBackColor = true;
        this.rbMeldatoIDCustomer.CheckedChanged += new System.EventHandler(this.rbNewCustomer_CheckedChanged);
        // 
        // rbCustomer
        // 
        this.rbCustomer.AutoSize = true;
        this.rbCustomer.Location = new System.Drawing.Point(3, 74);
        this.rbCustomer.Name = "rbCustomer";
        this.rbCustomer.Size = new System.Drawing.Size(123, 17);
        this.rbCustomer.TabIndex = 2;
        this.rbCustomer.TabStop = true;
        this.rbCustomer.Text = "Існуючий замовник";
        this.rbCustomer.UseVisualStyleBackColor = true;
        this.rbCustomer.CheckedChanged += new System.EventHandler(this.rbNewCustomer_CheckedChanged);
        // 
        // rbNewMeldatoIDCustomer
        // 
        this.rbNewMeldatoIDCustomer.AutoSize = true;
        this.rbNewMeldatoIDCustomer.Location = new System.Drawing.Point(3, 44);
        this.rbNewMeldatoIDCustomer.Name = "rbNewMeldatoIDCustomer";
        this.rbNewMeldatoIDCustomer.Size = new System.Drawing.Size(295, 17);
        this.rbNewMeldatoIDCustomer.TabIndex = 1;
        this.rbNewMeldatoIDCustomer.TabStop = true;
        this.rbNewMeldatoIDCustomer.Text = "Новий замовник, раніше зареєстрований в Meldato.ID";
        this.rbNewMeldatoIDCustomer.UseVisualStyleBackColor = true;
        this.rbNewMeldatoIDCustomer.CheckedChanged += new System.EventHandler(this.rbNewCustomer_CheckedChanged);
        // 
        // rbNewCustomer
        // 
        this.rbNewCustomer.AutoSize = true;
        this.rbNewCustomer.Location = new System.Drawing.Point(3, 14);
        this.rbNewCustomer.Name = "rbNewCustomer";
        this.rbNewCustomer.Size = new System.Drawing.Size(110, 17);
        this.rbNewCustomer.TabIndex = 0;
        this.rbNewCustomer.TabStop = true;
        this.rbNewCustomer.Text = "Новий замовник";
        this.rbNewCustomer.UseVisualStyleBackColor = true;
        this.rbNewCustomer.CheckedChanged += new System.EventHandler(this.rbNewCustomer_CheckedChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(242, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Оберить замовника ліцензії (платника)";
        // 
        // LicenseStageSelectCustomerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(744, 470);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "LicenseStageSelectCustomerForm";
        this.Text = "LicenseStageSelectCustomerForm";
        this.Load += new System.EventHandler(this.LicenseStageSelectCustomerForm_Load);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

        }

        private Panel panel1;
        private RadioButton rbMeldatoIDCustomer;
        private RadioButton rbCustomer;
        private RadioButton rbNewMeldatoIDCustomer;
        private RadioButton rbNewCustomer;
        private Label label1;

        #endregion

        public LicenseStageSelectCustomerForm(LicenseAddForm laform) : base(laform)
        {
            InitializeComponent();
        }

        private ComboBox cbCustomer;
        private ComboBox cbMeldatoIDCustomer;
        /// <summary>
        /// Wrap the two combo boxes and are created in the Load handler, so OnBeforeNext relies on
        /// Load having run first.
        /// </summary>
        private ComboBoxHelper m_cust_helper;
        private ComboBoxHelper m_eid_cust_helper;

        /// <summary>
        /// Returns false to keep the wizard on this stage, or true once m_selectedtype and the
        /// customer fields on m_laform.m_lic are set.
        /// </summary>
        internal override bool OnBeforeNext()
        {
            // Both fields are cleared first so that neither new-customer choice carries an id or
            // guid over from an earlier pass through this stage.
            m_laform.m_lic.m_c_id = 0;
            m_laform.m_lic.m_ru_guid = "";
            if (rbNewCustomer.Checked)
            {
                m_laform.m_selectedtype = LicenseAddForm.CustomerType.ctNew;
            }
            else if (rbNewMeldatoIDCustomer.Checked)
            {
                m_laform.m_selectedtype = LicenseAddForm.CustomerType.ctNewEID;
            }
            else if (rbCustomer.Checked)
            {
                if (cbCustomer.SelectedIndex == -1)
                {
                    MessageBox.Show(LicensingRes.str_licadd_error_no_customer, LicensingRes.str_message_box_title,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // The helper was loaded with c_id strings as keys, so its Value is converted back
                // to the integer customer id.
                m_laform.m_lic.m_c_id = Misc.ToInt32Safe(m_cust_helper.Value);
                m_laform.m_selectedtype = LicenseAddForm.CustomerType.ctExisting;
            }
            else if (rbMeldatoIDCustomer.Checked)
            {
                if (cbMeldatoIDCustomer.SelectedIndex == -1)
                {
                    MessageBox.Show(LicensingRes.str_licadd_error_no_customer, LicensingRes.str_message_box_title,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                m_laform.m_lic.m_ru_guid = m_eid_cust_helper.Value;
                LocalLicenseMgr llm = new LocalLicenseMgr();
                // Maps the selected ru guid to the matching local customer id, so m_c_id is also
                // filled for this choice.
                m_laform.m_lic.m_c_id = llm.GetCustomerByRuGUID(m_laform.m_lic.m_ru_guid);
                m_laform.m_selectedtype = LicenseAddForm.CustomerType.ctExistingEID;
            }

            return true;
        }

        /// <summary>
        /// Shared by all four radio buttons, so each combo box is usable only while its own option
        /// is checked.
        /// </summary>
        private void rbNewCustomer_CheckedChanged(object sender, EventArgs e)
        {
            cbCustomer.Enabled = rbCustomer.Checked;
			cbMeldatoIDCustomer.Enabled = rbMeldatoIDCustomer.Checked;
        }

        private void LicenseStageSelectCustomerForm_Load(object sender, EventArgs e)
        {
            // Checking this raises CheckedChanged, which disables both combo boxes before they are
            // filled.
            rbNewCustomer.Checked = true;
            m_cust_helper = new ComboBoxHelper(cbCustomer);
            m_eid_cust_helper = new ComboBoxHelper(cbMeldatoIDCustomer);

            SQLiteClient dbc = new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
            SQLiteFields fields = new SQLiteFields();

            fields.Add("c_id");
            fields.Add("c_name");
            fields.Add("c_edrpou");

            // The first list takes only customers with no c_ru_guid, ordered by c_edrpou.
            SQLiteTable ldata = dbc.Select("t_customer", fields, "c_ru_guid is null",
                new SQLiteSorting("c_edrpou", SQLiteSorting.Direction.Asc));

            Dictionary<string, string> data = new Dictionary<string, string>();

            for (int i = 0; i < ldata.Count; i++)
            {
                string value = ldata[i]["c_edrpou"];

                // The display text is the c_edrpou, with ", " and the name appended only when the
                // name is non-empty. For example, "12345678" becomes "12345678, Name".
                if (ldata[i]["c_name"] != "")
                {
                    value += ", " + ldata[i]["c_name"];
                }

                data.Add(ldata[i]["c_id"], value);
            }

            m_cust_helper.LoadData(data);

            // Disables the existing-customer option when there is nothing to choose from.
            if (data.Count == 0)
            {
                rbCustomer.Enabled = false;
            }

            // The same field list and dictionary are reused for the second query, so both are
            // cleared before it.
            fields.Clear();

            fields.Add("c_ru_guid");
            fields.Add("c_name");
            fields.Add("c_edrpou");

            ldata = dbc.Select("t_customer", fields, "c_ru_guid is not null",
                new SQLiteSorting("c_edrpou", SQLiteSorting.Direction.Asc));

            data.Clear();

            for (int i = 0; i < ldata.Count; i++)
            {
                string value = ldata[i]["c_edrpou"];

                if (ldata[i]["c_name"] != "")
                {
                    value += ", " + ldata[i]["c_name"];
                }

                // Several rows can share a c_ru_guid, so only the first row in c_edrpou order is
                // kept and the duplicate key is never added twice.
                if (!data.ContainsKey(ldata[i]["c_ru_guid"]))
                {
                    data.Add(ldata[i]["c_ru_guid"], value);
                }
            }

            m_eid_cust_helper.LoadData(data);

            // Disables the Meldato.ID option when no customer has a ru guid.
            if (data.Count == 0)
            {
                rbMeldatoIDCustomer.Enabled = false;
            }
        }
    }
}
