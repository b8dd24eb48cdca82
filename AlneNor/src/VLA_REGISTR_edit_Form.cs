/*
 * A fixed-size modal dialog that edits one row of a person record: name, citizenship, residence
 * and its transliteration, position, appointment decision, remuneration and main functions. The
 * Load handler fills the text boxes from Row, while the OK click and the numeric key filter come
 * from members inherited from RowEditFormBase.
 */
using System;

namespace AlneNor
{
    class VLA_REGISTR_edit_Form : RowEditFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RUS_NAME;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RUS_CITIZEN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox RUS_CITY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox RUS_CITY_T;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox RUS_POSP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox RISH_POSP;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Single-line remuneration box whose keystrokes are filtered by DoubleEdit_KeyPress.
        /// </summary>
        private System.Windows.Forms.TextBox R_VIN;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// AcceptsReturn lets Enter start a new line here instead of pressing OKBtn, the form's
        /// AcceptButton.
        /// </summary>
        private System.Windows.Forms.TextBox OSN_FUNC;

        public VLA_REGISTR_edit_Form()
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
            this.RUS_NAME = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RUS_CITIZEN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RUS_CITY = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.RUS_CITY_T = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.RUS_POSP = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.RISH_POSP = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.R_VIN = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.OSN_FUNC = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Прізвище, ім'я, по батькові:";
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
            this.label2.Text = "Громадянство:";
            // 
            // RUS_CITIZEN
            // 
            this.RUS_CITIZEN.Location = new System.Drawing.Point(259, 44);
            this.RUS_CITIZEN.Multiline = true;
            this.RUS_CITIZEN.Name = "RUS_CITIZEN";
            this.RUS_CITIZEN.Size = new System.Drawing.Size(296, 20);
            this.RUS_CITIZEN.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Місце проживання:";
            // 
            // RUS_CITY
            // 
            this.RUS_CITY.Location = new System.Drawing.Point(259, 76);
            this.RUS_CITY.Multiline = true;
            this.RUS_CITY.Name = "RUS_CITY";
            this.RUS_CITY.Size = new System.Drawing.Size(296, 20);
            this.RUS_CITY.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 28);
            this.label4.TabIndex = 6;
            this.label4.Text = "Місце проживання (транслітерація українською мовою):";
            // 
            // RUS_CITY_T
            // 
            this.RUS_CITY_T.Location = new System.Drawing.Point(259, 108);
            this.RUS_CITY_T.Multiline = true;
            this.RUS_CITY_T.Name = "RUS_CITY_T";
            this.RUS_CITY_T.Size = new System.Drawing.Size(296, 20);
            this.RUS_CITY_T.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(240, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Посада:";
            // 
            // RUS_POSP
            // 
            this.RUS_POSP.Location = new System.Drawing.Point(259, 148);
            this.RUS_POSP.Multiline = true;
            this.RUS_POSP.Name = "RUS_POSP";
            this.RUS_POSP.Size = new System.Drawing.Size(296, 20);
            this.RUS_POSP.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(240, 28);
            this.label6.TabIndex = 10;
            this.label6.Text = "Рішення про призначення на посаду (орган, дата, номер):";
            // 
            // RISH_POSP
            // 
            this.RISH_POSP.Location = new System.Drawing.Point(259, 180);
            this.RISH_POSP.Multiline = true;
            this.RISH_POSP.Name = "RISH_POSP";
            this.RISH_POSP.Size = new System.Drawing.Size(296, 20);
            this.RISH_POSP.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 223);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(240, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "Розмір винагороди, грн:";
            // 
            // R_VIN
            // 
            this.R_VIN.Location = new System.Drawing.Point(259, 220);
            this.R_VIN.Name = "R_VIN";
            this.R_VIN.Size = new System.Drawing.Size(138, 20);
            this.R_VIN.TabIndex = 13;
            this.R_VIN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoubleEdit_KeyPress);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 255);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(240, 15);
            this.label8.TabIndex = 14;
            this.label8.Text = "Основні функції:";
            // 
            // OSN_FUNC
            // 
            this.OSN_FUNC.AcceptsReturn = true;
            this.OSN_FUNC.Location = new System.Drawing.Point(259, 252);
            this.OSN_FUNC.Multiline = true;
            this.OSN_FUNC.Name = "OSN_FUNC";
            this.OSN_FUNC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OSN_FUNC.Size = new System.Drawing.Size(296, 60);
            this.OSN_FUNC.TabIndex = 15;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(399, 328);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 16;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(480, 328);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 17;
            this.CancelBtn.Text = "Відмінити";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // VLA_REGISTR_edit_Form
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(569, 358);
            this.Controls.Add(this.RUS_NAME);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RUS_CITIZEN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RUS_CITY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.RUS_CITY_T);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.RUS_POSP);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.RISH_POSP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.R_VIN);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.OSN_FUNC);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VLA_REGISTR_edit_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Фізичні особи, які мають громадянство іноземної держави зони ризику, в органах управління емітента";
            this.Load += new System.EventHandler(this.VLA_REGISTR_edit_Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills the controls from Row each time the dialog is shown.
        /// </summary>
        void VLA_REGISTR_edit_Form_Load(object sender, EventArgs e)
        {
            RowEditFormBase_Form_Load(sender, e);
            // A new ComboBoxHelpers is built on every load, so none is kept between showings.
            LoadData(Row, new ComboBoxHelpers());
        }
    }
}
