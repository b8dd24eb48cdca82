/*
 * Modal dialog for editing one row about the issuer's corporate rights in a foreign legal entity:
 * name, location, registration number, LEI, authorized capital and the issuer's percentage share
 * of it. On Load the base load step runs and LoadData then receives Row. OK runs the inherited
 * OKBtn_Click, and Cancel or Esc closes with DialogResult.Cancel.
 */
using System;

namespace AlneNor
{
    class CORP_REGISTR_edit_Form : RowEditFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RUS_NAME;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RUS_CITY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox RUS_NUM;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox RUS_LEI;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ST_CAP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox VLA_CAP;

        public CORP_REGISTR_edit_Form()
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
        /// ST_CAP and VLA_CAP route their keystrokes to the inherited DoubleEdit_KeyPress. label6
        /// is 28 pixels tall so its longer caption wraps onto two lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.RUS_NAME = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RUS_CITY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RUS_NUM = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.RUS_LEI = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ST_CAP = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.VLA_CAP = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Найменування юридичної особи:";
            // 
            // RUS_NAME
            // 
            this.RUS_NAME.Location = new System.Drawing.Point(259, 12);
            this.RUS_NAME.Multiline = true;
            this.RUS_NAME.Name = "RUS_NAME";
            this.RUS_NAME.Size = new System.Drawing.Size(296, 20);
            this.RUS_NAME.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Місцезнаходження:";
            // 
            // RUS_CITY
            // 
            this.RUS_CITY.Location = new System.Drawing.Point(259, 44);
            this.RUS_CITY.Multiline = true;
            this.RUS_CITY.Name = "RUS_CITY";
            this.RUS_CITY.Size = new System.Drawing.Size(296, 20);
            this.RUS_CITY.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Реєстраційний номер:";
            // 
            // RUS_NUM
            // 
            this.RUS_NUM.Location = new System.Drawing.Point(259, 76);
            this.RUS_NUM.Multiline = true;
            this.RUS_NUM.Name = "RUS_NUM";
            this.RUS_NUM.Size = new System.Drawing.Size(296, 20);
            this.RUS_NUM.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Код LEI:";
            // 
            // RUS_LEI
            // 
            this.RUS_LEI.Location = new System.Drawing.Point(259, 108);
            this.RUS_LEI.Multiline = true;
            this.RUS_LEI.Name = "RUS_LEI";
            this.RUS_LEI.Size = new System.Drawing.Size(296, 20);
            this.RUS_LEI.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(240, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Розмір статутного капіталу:";
            // 
            // ST_CAP
            // 
            this.ST_CAP.Location = new System.Drawing.Point(259, 140);
            this.ST_CAP.Name = "ST_CAP";
            this.ST_CAP.Size = new System.Drawing.Size(138, 20);
            this.ST_CAP.TabIndex = 9;
            this.ST_CAP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoubleEdit_KeyPress);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(240, 28);
            this.label6.TabIndex = 10;
            this.label6.Text = "Частка емітента в статутному капіталі, %:";
            // 
            // VLA_CAP
            // 
            this.VLA_CAP.Location = new System.Drawing.Point(259, 172);
            this.VLA_CAP.Name = "VLA_CAP";
            this.VLA_CAP.Size = new System.Drawing.Size(138, 20);
            this.VLA_CAP.TabIndex = 11;
            this.VLA_CAP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoubleEdit_KeyPress);
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(399, 216);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 12;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(480, 216);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 13;
            this.CancelBtn.Text = "Відмінити";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // CORP_REGISTR_edit_Form
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(569, 246);
            this.Controls.Add(this.RUS_NAME);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RUS_CITY);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RUS_NUM);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.RUS_LEI);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ST_CAP);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.VLA_CAP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CORP_REGISTR_edit_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Корпоративні права емітента в юридичній особі, зареєстрованій в іноземній державі зони ризику";
            this.Load += new System.EventHandler(this.CORP_REGISTR_edit_Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills the controls from Row each time the dialog is shown.
        /// </summary>
        void CORP_REGISTR_edit_Form_Load(object sender, EventArgs e)
        {
            RowEditFormBase_Form_Load(sender, e);
            LoadData(Row, new ComboBoxHelpers());
        }
    }
}
