/*
 * Drives a two-step wizard whose stage forms sit inside pnlStage and share state through m_lic and
 * m_selectedtype, which each stage reaches through its m_laform. Next first asks the current
 * stage's OnBeforeNext, then either moves one stage on or, from the last stage, calls SaveLicense
 * and closes with OK only if that succeeds. Back steps one stage back without any check.
 * SaveLicense writes through a LocalLicenseMgr and undoes its own inserts when a later step fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Meldato
{
    /// <summary>
    /// Add-licence wizard: selects the customer, edits its data, then saves the customer, a new
    /// order and one unpaid licence for the customer's code. The licence gets its guid only when
    /// "Оновити" receives it from the licence server.
    /// </summary>
    internal class LicenseAddForm : Form
    {
        /// <summary>
        /// Kinds of customer choice; m_selectedtype starts at ctNew and is internal so the stages
        /// can change it.
        /// </summary>
        internal enum CustomerType
        {
            ctNew,
            ctNewEID,
            ctExisting,
            ctExistingEID
        }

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
        this.pnlStage = new System.Windows.Forms.Panel();
        this.btnBack = new System.Windows.Forms.Button();
        this.btnNext = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // pnlStage
        // 
        this.pnlStage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlStage.Location = new System.Drawing.Point(0, 0);
        this.pnlStage.Name = "pnlStage";
        this.pnlStage.Size = new System.Drawing.Size(744, 470);
        this.pnlStage.TabIndex = 0;
        // 
        // btnBack
        // 
        this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnBack.Location = new System.Drawing.Point(495, 476);
        this.btnBack.Name = "btnBack";
        this.btnBack.Size = new System.Drawing.Size(75, 23);
        this.btnBack.TabIndex = 1;
        this.btnBack.Text = "< Назад";
        this.btnBack.UseVisualStyleBackColor = true;
        this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
        // 
        // btnNext
        // 
        this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnNext.Location = new System.Drawing.Point(576, 476);
        this.btnNext.Name = "btnNext";
        this.btnNext.Size = new System.Drawing.Size(75, 23);
        this.btnNext.TabIndex = 2;
        this.btnNext.Text = "Далі >";
        this.btnNext.UseVisualStyleBackColor = true;
        this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(657, 476);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Скасувати";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // LicenseAddForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(744, 508);
        this.Controls.Add(this.pnlStage);
        this.Controls.Add(this.btnBack);
        this.Controls.Add(this.btnNext);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LicenseAddForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Додавання ліцензії";
        this.Load += new System.EventHandler(this.LicenseAddForm_Load);
        this.ResumeLayout(false);

        }

        private Panel pnlStage;
        private Button btnBack;
        private Button btnNext;
        private Button btnCancel;

        #endregion

        /// <summary>
        /// Shared record the stages fill; an m_c_id of 0 means the customer is not yet stored,
        /// which makes SaveLicense add it rather than update it.
        /// </summary>
        internal LocalLicense m_lic = new LocalLicense();
        internal CustomerType m_selectedtype = CustomerType.ctNew;

        private string m_softtype;
        private List<LicenseStageFormBase> m_stages = new List<LicenseStageFormBase>();
        /// <summary>
        /// Stays -1 until the first ShowStage, so that call has no previous stage to hide.
        /// </summary>
        private int m_istage = -1;

        public LicenseAddForm(string softtype)
        {
            m_softtype = softtype;
            InitializeComponent();
        }

        private void LicenseAddForm_Load(object sender, EventArgs e)
        {
            m_stages.Add(new LicenseStageSelectCustomerForm(this));
            m_stages.Add(new LicenseStageCustomerEditForm(this));
            foreach (LicenseStageFormBase stage in m_stages)
            {
                // A Form must stop being top-level before it can be added to another control's
                // Controls collection.
                stage.TopLevel = false;
                stage.FormBorderStyle = FormBorderStyle.None;
                stage.Dock = DockStyle.Fill;
                pnlStage.Controls.Add(stage);
            }
            ShowStage(0);
        }

        private void ShowStage(int i)
        {
            if (m_istage >= 0)
                m_stages[m_istage].Hide();
            m_istage = i;
            // OnBeforeShow runs before the stage becomes visible, so anything it sets is in place
            // when the stage appears; with two stages, ShowStage(1) enables Back and relabels Next
            // as Готово.
            m_stages[i].OnBeforeShow();
            m_stages[i].Show();
            btnBack.Enabled = i > 0;
            btnNext.Text = (i == m_stages.Count - 1) ? "Готово" : "Далі >";
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (m_istage > 0)
                ShowStage(m_istage - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!m_stages[m_istage].OnBeforeNext())
                return;
            if (m_istage < m_stages.Count - 1)
            {
                ShowStage(m_istage + 1);
                return;
            }
            // On a failure the message has been shown and the wizard stays open.
            if (SaveLicense())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Saves the customer (new or updated), a new order and one licence left unpaid; on a
        /// failure removes what this call added, as Licensing.AddOldStyleLicense does.
        /// </summary>
        internal bool SaveLicense()
        {
            LocalLicenseMgr lmgr = new LocalLicenseMgr();
            bool bisnew = m_lic.m_c_id == 0;
            if (bisnew)
            {
                m_lic.m_c_id = lmgr.AddCustomer(m_lic, "");
                if (m_lic.m_c_id == 0)
                    return false;
            }
            else if (!lmgr.UpdateCustomer(m_lic, ""))
                return false;

            m_lic.m_softtype = m_softtype;
            // Every save creates a new order under a fresh guid.
            m_lic.m_oguid = Guid.NewGuid().ToString();
            m_lic.m_o_id = lmgr.AddOrder(m_lic, "");
            if (m_lic.m_o_id == 0)
            {
                // Only a customer added by this call is deleted; an existing customer keeps the
                // update already written.
                if (bisnew)
                {
                    lmgr.DeleteCustomer(m_lic.m_c_id, "");
                    m_lic.m_c_id = 0;
                }
                return false;
            }

            // Clear followed by a single Add leaves exactly one licence item, coded with the
            // customer's m_c_edrpou.
            m_lic.Clear();
            LocalLicenseItem li = new LocalLicenseItem();
            li.m_code = m_lic.m_c_edrpou;
            m_lic.Add(li);
            // AddLicenses returning 0 counts as failure and undoes both the new customer and the
            // order.
            if (lmgr.AddLicenses(m_lic, "") == 0)
            {
                if (bisnew)
                {
                    lmgr.DeleteCustomer(m_lic.m_c_id, "");
                    m_lic.m_c_id = 0;
                }
                lmgr.DeleteOrder(m_lic.m_o_id);
                return false;
            }
            return true;
        }
    }
}
