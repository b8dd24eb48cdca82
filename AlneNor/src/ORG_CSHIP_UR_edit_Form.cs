/*
 * Dialog for editing one founder row. Its text boxes carry the same names as the FND_ grid
 * columns. Handlers for the OK button and for numeric key entry are attached on Load and removed
 * on close.
 */
using System;
using System.Windows.Forms;

namespace AlneNor
{
    class ORG_CSHIP_UR_edit_Form : RowEditFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.TextBox FND_CH;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox FND_EDRPOU;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox FND_ADDR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FND_NAME;
        private System.Windows.Forms.Label label2;

        private string m_edrpou = "";

		public ORG_CSHIP_UR_edit_Form (string edrpou)
		{
			m_edrpou = edrpou;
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
        /// OK has no DialogResult, so closing on OK is left to OKBtn_Click. Cancel closes the
        /// dialog through its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.FND_CH = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FND_EDRPOU = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FND_ADDR = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FND_NAME = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(399, 204);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 8;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(480, 204);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 9;
            this.CancelBtn.Text = "Відмінити";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // FND_CH
            // 
            this.FND_CH.Location = new System.Drawing.Point(259, 169);
            this.FND_CH.Name = "FND_CH";
            this.FND_CH.Size = new System.Drawing.Size(138, 20);
            this.FND_CH.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(201, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Розмір пакету акцій (часток) емітента:";
            // 
            // FND_EDRPOU
            // 
            this.FND_EDRPOU.Location = new System.Drawing.Point(259, 116);
            this.FND_EDRPOU.Multiline = true;
            this.FND_EDRPOU.Name = "FND_EDRPOU";
            this.FND_EDRPOU.Size = new System.Drawing.Size(296, 20);
            this.FND_EDRPOU.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 41);
            this.label3.TabIndex = 4;
            this.label3.Text = "Ідентифікаційний код юридичної особи, якщо засновник, акціонер, учасник – юридична особа:";
            // 
            // FND_ADDR
            // 
            this.FND_ADDR.Location = new System.Drawing.Point(259, 77);
            this.FND_ADDR.Multiline = true;
            this.FND_ADDR.Name = "FND_ADDR";
            this.FND_ADDR.Size = new System.Drawing.Size(296, 20);
            this.FND_ADDR.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(242, 28);
            this.label1.TabIndex = 2;
            this.label1.Text = "Місцезнаходження, якщо засновник, акціонер, учасник – юридична особа:";
            // 
            // FND_NAME
            // 
            this.FND_NAME.Location = new System.Drawing.Point(259, 12);
            this.FND_NAME.Multiline = true;
            this.FND_NAME.Name = "FND_NAME";
            this.FND_NAME.Size = new System.Drawing.Size(296, 20);
            this.FND_NAME.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 60);
            this.label2.TabIndex = 0;
            this.label2.Text = "Прізвище, ім'я, по батькові, якщо засновник, акціонер, учасник – фізична особа; найменування, якщо засновник – юридична особа:";
            // 
            // ORG_CSHIP_UR_edit_Form
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(569, 234);
            this.Controls.Add(this.FND_CH);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.FND_EDRPOU);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.FND_ADDR);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FND_NAME);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ORG_CSHIP_UR_edit_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Перелік засновників, акціонерів, учасників, що відноситься до інформації щодо наявності в структурі власності емітента юридичних осіб, місцем реєстрації яких є іноземні держави зони ризику";
            this.Load += new System.EventHandler(this.ORG_CSHIP_UR_edit_Form_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ORG_CSHIP_UR_edit_Form_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// The base load runs first, then the handlers are wired, and Row is passed to LoadData
		/// last.
		/// </summary>
		void ORG_CSHIP_UR_edit_Form_Load(object sender, EventArgs e)
        {
            RowEditFormBase_Form_Load(sender, e);
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            FND_CH.KeyPress += new KeyPressEventHandler(DoubleEdit_KeyPress);
			LoadData(Row, new ComboBoxHelpers());
        }

        private void ORG_CSHIP_UR_edit_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing newly built delegates works because delegates with the same target and
            // method compare equal.
            this.OKBtn.Click -= new System.EventHandler(this.OKBtn_Click);
            FND_CH.KeyPress -= new KeyPressEventHandler(DoubleEdit_KeyPress);
        }
    }
}
