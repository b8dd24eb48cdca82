/*
 * Page that embeds two Table_2_Form grids as child windows: the ORG_CONT contract rows in the
 * upper panel and the ORG_CONT_F summary text in the lower one, each with its own row-edit dialog
 * and table style. Initialize must run after construction to create both grids from an EmRUS and
 * wire one DataChanged handler to both of them. Until then LoadData and the layout handler do
 * nothing. Later reloads go through LoadData, which asks each grid to reload its data.
 */
using System;
using System.Windows.Forms;

namespace AlneNor {
    /// <summary>
    /// Hosts two embedded tables: the contracts above, and below the ORG_CONT_F text.
    /// </summary>
    class ORG_CONT_Form : OsoblFormBase {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelCONT;
        private System.Windows.Forms.Panel panelCONT_F;
        private System.Windows.Forms.Label label5;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.panelCONT = new System.Windows.Forms.Panel();
            this.panelCONT_F = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panelCONT
            // 
            this.panelCONT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCONT.Location = new System.Drawing.Point(0, 0);
            this.panelCONT.Name = "panelCONT";
            this.panelCONT.Size = new System.Drawing.Size(852, 278);
            this.panelCONT.TabIndex = 0;
            // 
            // panelCONT_F
            // 
            this.panelCONT_F.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCONT_F.Location = new System.Drawing.Point(0, 320);
            this.panelCONT_F.Name = "panelCONT_F";
            this.panelCONT_F.Size = new System.Drawing.Size(852, 88);
            this.panelCONT_F.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(4, 287);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(836, 30);
            this.label5.TabIndex = 7;
            this.label5.Text = "Загальна сума договорів (контрактів) з клієнтами/контрагентами держави зони ризику:";
            // 
            // ORG_CONT_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(852, 408);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panelCONT_F);
            this.Controls.Add(this.panelCONT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ORG_CONT_Form";
            this.ShowInTaskbar = false;
            this.Text = "Table_o_Form";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ORG_CONT_Form_Layout);
            this.Resize += new System.EventHandler(this.ORG_CONT_Form_Layout);
            this.ResumeLayout(false);

        }

        Table_2_Form m_cont_form = null;
        Table_2_Form m_cont_f_form = null;

        public ORG_CONT_Form(){
            InitializeComponent();
        }

        internal override void LoadData() {
            if (m_cont_form != null) {
                m_cont_form.LoadData();
            }
            if (m_cont_f_form != null) {
                m_cont_f_form.LoadData();
            }
        }

        public void Initialize(EmRUS emr, EventHandler eh) {
            m_cont_form = new Table_2_Form(new ORG_CONT_edit_Form(), new ORG_CONT_Table_Style());
            // A form must stop being top-level before it can be parented inside a panel, because
            // WinForms rejects a top-level form as a child control.
            m_cont_form.TopLevel = false;
            m_cont_form.Parent = panelCONT;
            m_cont_form.DataChanged += eh;
            m_cont_form.Data = emr["ORG_CONT"];
            m_cont_form.Width = this.panelCONT.Width;
            m_cont_form.Height = this.panelCONT.Height;
            m_cont_form.Show();

            m_cont_f_form = new Table_2_Form(new ORG_CONT_F_edit_Form(), new ORG_CONT_F_Table_Style());
            m_cont_f_form.TopLevel = false;
            m_cont_f_form.Parent = panelCONT_F;
            m_cont_f_form.DataChanged += eh;
            m_cont_f_form.Data = emr["ORG_CONT_F"];
            m_cont_f_form.Width = this.panelCONT_F.Width;
            m_cont_f_form.Height = this.panelCONT_F.Height;
            m_cont_f_form.Show();
        }

        /// <summary>
        /// The upper table follows the page's width only, its panel keeping a fixed height; the
        /// lower one follows both sizes of its panel.
        /// </summary>
        private void ORG_CONT_Form_Layout(object sender, EventArgs e) {
            // The null checks matter because Layout and Resize can fire before Initialize has
            // created the grids, for example while the page is first laid out.
            if (m_cont_form != null) {
                m_cont_form.Width = this.panelCONT.Width;
                m_cont_form.Refresh();
            }
            if (m_cont_f_form != null) {
                m_cont_f_form.Width = this.panelCONT_F.Width;
                m_cont_f_form.Height = this.panelCONT_F.Height;
                m_cont_f_form.Refresh();
            }
        }
    }
}
