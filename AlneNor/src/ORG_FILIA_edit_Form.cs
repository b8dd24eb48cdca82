/*
 * Edits one row in a fixed-size dialog built on RowEditFormBase, with five labelled text boxes and
 * OK and Cancel, filled from Row when the form loads. OK runs the inherited OKBtn_Click. Cancel
 * and Esc both set DialogResult.Cancel.
 */
using System;

namespace AlneNor
{
    class ORG_FILIA_edit_Form : RowEditFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FIL_P;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox FIL_K;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox FIL_CITY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox FIL_POSP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox FIL_URL;

        public ORG_FILIA_edit_Form()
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

        /// <summary>
        /// Every box is multiline without AcceptsReturn, so Enter in any of them presses OK as the
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.FIL_P = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FIL_K = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FIL_CITY = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.FIL_POSP = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FIL_URL = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Найменування підрозділу:";
            // 
            // FIL_P
            // 
            this.FIL_P.Location = new System.Drawing.Point(259, 12);
            this.FIL_P.Multiline = true;
            this.FIL_P.Name = "FIL_P";
            this.FIL_P.Size = new System.Drawing.Size(296, 20);
            this.FIL_P.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ідентифікаційний (реєстраційний) код:";
            // 
            // FIL_K
            // 
            this.FIL_K.Location = new System.Drawing.Point(259, 44);
            this.FIL_K.Multiline = true;
            this.FIL_K.Name = "FIL_K";
            this.FIL_K.Size = new System.Drawing.Size(296, 20);
            this.FIL_K.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Місцезнаходження:";
            // 
            // FIL_CITY
            // 
            this.FIL_CITY.Location = new System.Drawing.Point(259, 76);
            this.FIL_CITY.Multiline = true;
            this.FIL_CITY.Name = "FIL_CITY";
            this.FIL_CITY.Size = new System.Drawing.Size(296, 20);
            this.FIL_CITY.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 28);
            this.label4.TabIndex = 6;
            this.label4.Text = "Керівник (прізвище, ім'я, по батькові, посада):";
            // 
            // FIL_POSP
            // 
            this.FIL_POSP.Location = new System.Drawing.Point(259, 108);
            this.FIL_POSP.Multiline = true;
            this.FIL_POSP.Name = "FIL_POSP";
            this.FIL_POSP.Size = new System.Drawing.Size(296, 20);
            this.FIL_POSP.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(240, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Адреса вебсайту:";
            // 
            // FIL_URL
            // 
            this.FIL_URL.Location = new System.Drawing.Point(259, 148);
            this.FIL_URL.Multiline = true;
            this.FIL_URL.Name = "FIL_URL";
            this.FIL_URL.Size = new System.Drawing.Size(296, 20);
            this.FIL_URL.TabIndex = 9;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(399, 184);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 10;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(480, 184);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 11;
            this.CancelBtn.Text = "Відмінити";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ORG_FILIA_edit_Form
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(569, 214);
            this.Controls.Add(this.FIL_P);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FIL_K);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FIL_CITY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.FIL_POSP);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.FIL_URL);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ORG_FILIA_edit_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Дочірні компанії, філії, представництва та інші відокремлені підрозділи емітента на території держави зони ризику";
            this.Load += new System.EventHandler(this.ORG_FILIA_edit_Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills the controls from Row each time the dialog is shown.
        /// </summary>
        void ORG_FILIA_edit_Form_Load(object sender, EventArgs e)
        {
            // The base class's load step runs before LoadData reads Row into the controls.
            RowEditFormBase_Form_Load(sender, e);
            LoadData(Row, new ComboBoxHelpers());
        }
    }
}
