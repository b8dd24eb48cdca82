/*
 * Shows a fixed-size modal dialog with one text box and two buttons whose DialogResult values
 * close it. Enter and Escape press them through AcceptButton and CancelButton, and Code then
 * returns what was typed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Meldato
{
    /// <summary>
    /// Asks for an old-style registration code.
    /// </summary>
    internal class RegisterOldStyleForm : Form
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
        this.label1 = new System.Windows.Forms.Label();
        this.tbCode = new System.Windows.Forms.TextBox();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(117, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Реєстраційний код:";
        // 
        // tbCode
        // 
        this.tbCode.Location = new System.Drawing.Point(15, 28);
        this.tbCode.Name = "tbCode";
        this.tbCode.Size = new System.Drawing.Size(445, 20);
        this.tbCode.TabIndex = 1;
        // 
        // btnOK
        // 
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(304, 60);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex = 2;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(385, 60);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Скасувати";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // RegisterOldStyleForm
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(472, 95);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.tbCode);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RegisterOldStyleForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Додати ліцензію з реєстраційного коду";
        this.ResumeLayout(false);
        this.PerformLayout();

        }

        private Label label1;
        private TextBox tbCode;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        public RegisterOldStyleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text box's text exactly as typed, with nothing trimmed or checked, and "" when the
        /// box was left empty.
        /// </summary>
        public string Code
        {
            get { return tbCode.Text; }
        }
    }
}
