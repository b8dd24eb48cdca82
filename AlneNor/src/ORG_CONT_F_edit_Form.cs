/*
 * Modal dialog editing the single free-text SUM_DOG field of an ORG_CONT_F row, the general
 * information on contract sums. SUM_DOG sets AcceptsReturn, so Enter inside it adds a line break
 * instead of pressing the AcceptButton. OK runs the inherited OKBtn_Click, and Cancel or Esc
 * closes with DialogResult.Cancel.
 */
using System;

namespace AlneNor
{
    class ORG_CONT_F_edit_Form : RowEditFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox SUM_DOG;

        public ORG_CONT_F_edit_Form()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SUM_DOG = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Загальна інформація про суму договорів (контрактів):";
            // 
            // SUM_DOG
            // 
            this.SUM_DOG.AcceptsReturn = true;
            this.SUM_DOG.Location = new System.Drawing.Point(259, 12);
            this.SUM_DOG.Multiline = true;
            this.SUM_DOG.Name = "SUM_DOG";
            this.SUM_DOG.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SUM_DOG.Size = new System.Drawing.Size(296, 60);
            this.SUM_DOG.TabIndex = 1;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(399, 88);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 2;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(480, 88);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Відмінити";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ORG_CONT_F_edit_Form
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(569, 118);
            this.Controls.Add(this.SUM_DOG);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ORG_CONT_F_edit_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загальна сума договорів (контрактів)";
            this.Load += new System.EventHandler(this.ORG_CONT_F_edit_Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills the controls from Row each time the dialog is shown.
        /// </summary>
        void ORG_CONT_F_edit_Form_Load(object sender, EventArgs e)
        {
            RowEditFormBase_Form_Load(sender, e);
            LoadData(Row, new ComboBoxHelpers());
        }
    }
}
