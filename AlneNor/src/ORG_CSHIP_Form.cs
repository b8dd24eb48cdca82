/*
 * Shows a master table and a filtered detail table as borderless child forms inside two panels,
 * both bound to tables of an EmRUS object. Initialize creates both children and must run before
 * any load. Whenever the master selection changes or data loads, the selected master row's
 * RUS_ZASN value becomes the detail's FilterValue before the detail reloads. Deleting a master row
 * first removes the detail rows that share its RUS_ZASN.
 */
using Meldato;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlneNor {
    class ORG_CSHIP_Form : OsoblFormBase {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelCSHIP;
        private System.Windows.Forms.Panel panelCSHIP_UR;
        protected System.Windows.Forms.Label label5;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The master panel is anchored top, left and right, so only its width follows the form;
        /// the detail panel is also anchored to the bottom and absorbs any height change.
        /// </summary>
        private void InitializeComponent() {
            this.panelCSHIP = new System.Windows.Forms.Panel();
            this.panelCSHIP_UR = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panelCSHIP
            // 
            this.panelCSHIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCSHIP.Location = new System.Drawing.Point(0, 0);
            this.panelCSHIP.Name = "panelCSHIP";
            this.panelCSHIP.Size = new System.Drawing.Size(852, 278);
            this.panelCSHIP.TabIndex = 0;
            // 
            // panelCSHIP_UR
            // 
            this.panelCSHIP_UR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCSHIP_UR.Location = new System.Drawing.Point(0, 320);
            this.panelCSHIP_UR.Name = "panelCSHIP_UR";
            this.panelCSHIP_UR.Size = new System.Drawing.Size(852, 88);
            this.panelCSHIP_UR.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(4, 287);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(836, 30);
            this.label5.TabIndex = 7;
            this.label5.Text = "Перелік засновників, акціонерів, учасників, що відноситься до інформації щодо ная" +
                "вності в структурі власності емітента юридичних осіб, місцем реєстрації яких є і" +
                "ноземні держави зони ризику:\r\n";
            // 
            // ORG_CSHIP_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(852, 408);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panelCSHIP_UR);
            this.Controls.Add(this.panelCSHIP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ORG_CSHIP_Form";
            this.ShowInTaskbar = false;
            this.Text = "Table_o_Form";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ORG_CSHIP_Form_Layout);
            this.Resize += new System.EventHandler(this.ORG_CSHIP_Form_Resize);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Both stay null until Initialize, so the load and layout handlers do nothing before then.
        /// </summary>
        Table_2_Form m_cship_form = null;
        Table_2d_Form m_cship_ur_form = null;

        // The owner table and its lower table in EmRUS; ORG_ZASN_Form names its own.
        protected string m_stable = "ORG_CSHIP";
        protected string m_stable_ur = "ORG_CSHIP_UR";

        public ORG_CSHIP_Form(){
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the children from the tables they are already bound to; with an empty master or
        /// no selected row, the detail keeps its previous FilterValue.
        /// </summary>
        internal override void LoadData() {
            if (m_cship_form != null) {
                m_cship_form.LoadData();
            }
            if (m_cship_ur_form != null) {
                if (m_cship_form.Data.Count > 0 && m_cship_form.DataSelectedIndex != -1) {
                    m_cship_ur_form.FilterValue = m_cship_form.Data[m_cship_form.DataSelectedIndex]["RUS_ZASN"].AsString;
                }
                m_cship_ur_form.LoadData();
            }
        }

        /// <summary>
        /// The master is rebound and loaded before its selected row is read for the detail filter.
        /// </summary>
        internal void LoadData(EmRUS emr) {
            if (m_cship_form != null) {
                m_cship_form.Data = emr[m_stable];
                m_cship_form.LoadData();
            }
            if (m_cship_ur_form != null) {
                m_cship_ur_form.Data = emr[m_stable_ur];
                if (m_cship_form.Data.Count > 0 && m_cship_form.DataSelectedIndex != -1) {
                    m_cship_ur_form.FilterValue = m_cship_form.Data[m_cship_form.DataSelectedIndex]["RUS_ZASN"].AsString;
                }
                m_cship_ur_form.LoadData();
            }
        }

        /// <summary>
        /// The caller's handler is attached to DataChanged on both children, so edits in either
        /// table reach the owner.
        /// </summary>
        public void Initialize(EmRUS emr, EventHandler eh) {
            m_cship_form = CreateTableForm();
            m_cship_form.TopLevel = false;
            m_cship_form.Parent = panelCSHIP;
            m_cship_form.DataChanged += eh;
            m_cship_form.RowSelectionChanged += new EventHandler(MeldatoORG_CSHIP_SelectionChanged);
            m_cship_form.BeforeDelete += new EventHandler(MeldatoORG_CSHIP_BeforeDelete);
            m_cship_form.Data = emr[m_stable];
            m_cship_form.Width = this.panelCSHIP.Width;
            m_cship_form.Height = this.panelCSHIP.Height;
            m_cship_form.Refresh();
            m_cship_form.Show();

            m_cship_ur_form = CreateTableURForm();
            m_cship_ur_form.TopLevel = false;
            m_cship_ur_form.Parent = panelCSHIP_UR;
            m_cship_ur_form.DataChanged += eh;
            m_cship_ur_form.Data = emr[m_stable_ur];
            m_cship_ur_form.Width = this.panelCSHIP_UR.Width;
            m_cship_ur_form.Height = this.panelCSHIP_UR.Height;
            m_cship_ur_form.Refresh();
            m_cship_ur_form.Show();
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own edit form and table style.
        /// </summary>
        protected virtual Table_2_Form CreateTableForm() {
            return new Table_2_Form(new ORG_CSHIP_edit_Form(), new ORG_CSHIP_Table_Style());
        }

        protected virtual Table_2d_Form CreateTableURForm() {
            // RUS_ZASN is the detail's key column, the same field copied from the selected master
            // row into FilterValue.
            return new Table_2d_Form("RUS_ZASN",new ORG_CSHIP_UR_edit_Form(""), new ORG_CSHIP_UR_Table_Style());
        }

        /// <summary>
        /// Only the detail's height follows its panel; the master keeps the height set in
        /// Initialize because its panel does not stretch vertically.
        /// </summary>
        private void ORG_CSHIP_Form_Layout(object sender, LayoutEventArgs e) {
            if (m_cship_form != null) {
                m_cship_form.Width = this.panelCSHIP.Width;
                m_cship_form.Refresh();
            }
            if (m_cship_ur_form != null) {
                m_cship_ur_form.Width = this.panelCSHIP_UR.Width;
                m_cship_ur_form.Height = this.panelCSHIP_UR.Height;
                m_cship_ur_form.Refresh();
            }
        }

        private void MeldatoORG_CSHIP_SelectionChanged(object sender, EventArgs e) {
            if (m_cship_ur_form != null) {
                if (m_cship_form.Data.Count > 0 && m_cship_form.DataSelectedIndex != -1) {
                    m_cship_ur_form.FilterValue = m_cship_form.Data[m_cship_form.DataSelectedIndex]["RUS_ZASN"].AsString;
                }
                m_cship_ur_form.LoadData();
            }
        }

        /// <summary>
        /// Cascades the master delete to every detail row whose RUS_ZASN matches the selected row;
        /// with no selection nothing is removed.
        /// </summary>
        private void MeldatoORG_CSHIP_BeforeDelete(object sender, EventArgs e) {
            if (m_cship_form.Data.Count > 0 && m_cship_form.DataSelectedIndex != -1) {
                string filter = m_cship_form.Data[m_cship_form.DataSelectedIndex]["RUS_ZASN"].AsString;
                m_cship_ur_form.Data.DeleteRows("RUS_ZASN", filter);
            }
        }

        /// <summary>
        /// Repeats the Layout handler's sizing on Resize.
        /// </summary>
        private void ORG_CSHIP_Form_Resize(object sender, EventArgs e) {
            if (m_cship_form != null) {
                m_cship_form.Width = this.panelCSHIP.Width;
                m_cship_form.Refresh();
            }
            if (m_cship_ur_form != null) {
                m_cship_ur_form.Width = this.panelCSHIP_UR.Width;
                m_cship_ur_form.Height = this.panelCSHIP_UR.Height;
                m_cship_ur_form.Refresh();
            }
        }
    }
}
