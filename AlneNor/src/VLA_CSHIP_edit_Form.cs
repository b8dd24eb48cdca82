/*
 * A dialog that edits one table row through five text boxes: a name, citizenship, place of
 * residence, a share percentage and a multiline description. On each Load it first lets the base
 * class set the caption from NewRow, then fills the controls from Row. OK goes to the base
 * OKBtn_Click, which validates a copy of the row before saving. Cancel carries
 * DialogResult.Cancel, so it closes the dialog without saving anything. Key presses in the share
 * box go through DoubleEdit_KeyPress, which lets through only text that still parses as a number
 * in the current culture.
 */
using System;

namespace AlneNor
{
    class VLA_CSHIP_edit_Form : RowEditFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RUS_NAME;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RUS_CITIZEN;
        protected System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox RUS_CITY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox VLA_CP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox OPYS;

        public VLA_CSHIP_edit_Form()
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
            this.VLA_CP = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.OPYS = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Прізвище, ім'я, по батькові фізичної особи:";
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
            this.label2.Location = new System.Drawing.Point(12, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Громадянство:";
            // 
            // RUS_CITIZEN
            // 
            this.RUS_CITIZEN.Location = new System.Drawing.Point(259, 52);
            this.RUS_CITIZEN.Multiline = true;
            this.RUS_CITIZEN.Name = "RUS_CITIZEN";
            this.RUS_CITIZEN.Size = new System.Drawing.Size(296, 20);
            this.RUS_CITIZEN.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Місце проживання:";
            // 
            // RUS_CITY
            // 
            this.RUS_CITY.Location = new System.Drawing.Point(259, 84);
            this.RUS_CITY.Multiline = true;
            this.RUS_CITY.Name = "RUS_CITY";
            this.RUS_CITY.Size = new System.Drawing.Size(296, 20);
            this.RUS_CITY.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 119);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 28);
            this.label4.TabIndex = 6;
            this.label4.Text = "Розмір частки в статутному капіталі емітента, %:";
            // 
            // VLA_CP
            // 
            this.VLA_CP.Location = new System.Drawing.Point(259, 116);
            this.VLA_CP.Name = "VLA_CP";
            this.VLA_CP.Size = new System.Drawing.Size(138, 20);
            this.VLA_CP.TabIndex = 7;
            this.VLA_CP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DoubleEdit_KeyPress);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(240, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Опис структури власності:";
            // 
            // OPYS
            // 
            this.OPYS.AcceptsReturn = true;
            this.OPYS.Location = new System.Drawing.Point(259, 156);
            this.OPYS.Multiline = true;
            this.OPYS.Name = "OPYS";
            this.OPYS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OPYS.Size = new System.Drawing.Size(296, 60);
            this.OPYS.TabIndex = 9;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(399, 232);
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
            this.CancelBtn.Location = new System.Drawing.Point(480, 232);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 11;
            this.CancelBtn.Text = "Відмінити";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // VLA_CSHIP_edit_Form
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(569, 262);
            this.Controls.Add(this.RUS_NAME);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RUS_CITIZEN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RUS_CITY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.VLA_CP);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.OPYS);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VLA_CSHIP_edit_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Фізичні особи, які мають громадянство іноземної держави зони ризику, у структурі власності емітента";
            this.Load += new System.EventHandler(this.VLA_CSHIP_edit_Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills the controls from Row each time the dialog is shown.
        /// </summary>
        void VLA_CSHIP_edit_Form_Load(object sender, EventArgs e)
        {
            RowEditFormBase_Form_Load(sender, e);
            // The controls are filled again on every showing, so whichever row was set last is the
            // one shown.
            LoadData(Row, new ComboBoxHelpers());
        }
    }
}
