/*
 * Runs a WinForms editor for one report per licensed EDRPOU code, with a header (name,
 * registration number, date) and nine tab pages that each host an embedded form bound to one table
 * of the shared EmRUS model in m_data. The Load handler builds the model from a resource schema,
 * creates and binds the hosted forms, then chooses the first licensed code. Changes anywhere raise
 * AlneNorForm_DataChanged, which sets the dirty flag shown as an asterisk in the caption.
 * Switching codes, loading another file or closing the window first goes through
 * SaveReportBeforeClosing, which can save, discard or cancel. Reports are written and read as XML,
 * and a printable RTF copy can be produced and opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Meldato;

namespace AlneNor
{
    /// <summary>
    /// Every hosted form reaches the model only through m_data, so the form owns the single live
    /// report and each page edits a slice of it.
    /// </summary>
    public class AlneNorForm : Form
    {
        /// <summary>
        /// Holds the report being edited; Clear, LoadReportXml and GetReportXml all act on this one
        /// instance, and the code field m_edrpou tells which company it belongs to.
        /// </summary>
        private EmRUS m_data = new EmRUS();
        /// <summary>
        /// The XML file the report was last saved to or loaded from; an empty string means none
        /// yet, which makes SaveReport ask for a file.
        /// </summary>
        private string m_sreportpath = "";
        private Meldato.Licensing m_lics = new Meldato.Licensing();

        public AlneNorForm()
        {
            // The licensing settings are set before InitializeComponent, so they are in place
            // before any license query in the Load handler.
            m_lics.ECSoftType = "ecidzr";
            m_lics.HideInvalid = true;
            InitializeComponent();
        }

        private void btnLics_Click(object sender, EventArgs e)
        {
            // After the manager closes, the code list is rebuilt; selecting index 0 there can fire
            // the selection handler and so prompt to save the current report.
            m_lics.ShowLicenseManager();
            LoadEdrpouList();
        }

        private void AlneNorForm_Load(object sender, EventArgs e)
        {
            // While m_bloading is set, both LoadData and the selection handler return at once, so
            // filling the combo and binding the pages cannot trigger a report switch halfway
            // through setup.
            m_bloading = true;

            // The helper must exist before LoadEdrpouList, which fills the combo through it.
            m_cb_edrpou = new ComboBoxHelper(EDRPOU);
            LoadEdrpouList();

            // The model's tables are created from the schema in the resources before any page
            // binds to m_data by table name.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(AlneNorRes.osobl);
            m_data.InitializeNewTable(doc);

            OsoblFormBase c;
            // Each page hosts a Form as a child control; TopLevel must be false before Parent is
            // set, because WinForms rejects a top-level form as a child.
            c = new Table_2_Form(new VLA_CSHIP_edit_Form(), new VLA_CSHIP_Table_Style());
            c.TopLevel = false;
            c.Parent = Page_VLA_CSHIP;
            c.DataChanged += new EventHandler(this.AlneNorForm_DataChanged);
            c.Data = m_data["VLA_CSHIP"];
            c.Show();
            c.LoadData();
            c = new Table_2_Form(new VLA_RES_edit_Form(), new VLA_RES_Table_Style());
            c.TopLevel = false;
            c.Parent = Page_VLA_RES;
            c.DataChanged += new EventHandler(this.AlneNorForm_DataChanged);
            c.Data = m_data["VLA_RES"];
            c.Show();
            c.LoadData();
            // Three pages use dedicated forms that receive the whole model and the change handler
            // through Initialize, instead of a single table through Data.
            ORG_CSHIP_Form d;
            d = new ORG_CSHIP_Form();
            d.TopLevel = false;
            d.Parent = Page_ORG_CSHIP;
            d.Show();
            d.Initialize(m_data, new System.EventHandler(this.AlneNorForm_DataChanged));
            d.LoadData();
            c = new Table_2_Form(new VLA_REGISTR_edit_Form(), new VLA_REGISTR_Table_Style());
            c.TopLevel = false;
            c.Parent = Page_VLA_REGISTR;
            c.DataChanged += new EventHandler(this.AlneNorForm_DataChanged);
            c.Data = m_data["VLA_REGISTR"];
            c.Show();
            c.LoadData();
            ORG_CONT_Form cont;
            cont = new ORG_CONT_Form();
            cont.TopLevel = false;
            cont.Parent = Page_ORG_CONT;
            cont.Show();
            cont.Initialize(m_data, new System.EventHandler(this.AlneNorForm_DataChanged));
            cont.LoadData();
            c = new Table_2_Form(new ORG_FILIA_edit_Form(), new ORG_FILIA_Table_Style());
            c.TopLevel = false;
            c.Parent = Page_ORG_FILIA;
            c.DataChanged += new EventHandler(this.AlneNorForm_DataChanged);
            c.Data = m_data["ORG_FILIA"];
            c.Show();
            c.LoadData();
            ORG_ZASN_Form f;
            f = new ORG_ZASN_Form();
            f.TopLevel = false;
            f.Parent = Page_ORG_ZASN;
            f.Show();
            f.Initialize(m_data, new System.EventHandler(this.AlneNorForm_DataChanged));
            f.LoadData();
            c = new Table_2_Form(new CORP_REGISTR_edit_Form(), new CORP_REGISTR_Table_Style());
            c.TopLevel = false;
            c.Parent = Page_CORP_REGISTR;
            c.DataChanged += new EventHandler(this.AlneNorForm_DataChanged);
            c.Data = m_data["CORP_REGISTR"];
            c.Show();
            c.LoadData();
            c = new Table_2_Form(new CORP_CP_edit_Form(), new CORP_CP_Table_Style());
            c.TopLevel = false;
            c.Parent = Page_CORP_CP;
            c.DataChanged += new EventHandler(this.AlneNorForm_DataChanged);
            c.Data = m_data["CORP_CP"];
            c.Show();
            c.LoadData();
            // Sizes every hosted form to the client area of the first page, since no Layout event
            // has done so yet.
            ResizeTabForms(0);

            // Lowered first, so the handler stores the selected code and loads its data.
            m_bloading = false;
            EDRPOU_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Pushes the header fields from the model into the controls, then rebinds every page's
        /// hosted form to the model's current table and redraws it. It assumes each page holds its
        /// form at Controls[0], as the Load handler arranges.
        /// </summary>
        private void LoadData()
        {
            if (m_bloading) return;

            D_NAME.Text = m_data.m_name;
            REGNUM.Text = m_data.m_regnum;
            REGDATE.Value = m_data.m_regdate;

            ((OsoblFormBase)Page_VLA_CSHIP.Controls[0]).Data = m_data["VLA_CSHIP"];
            ((OsoblFormBase)Page_VLA_CSHIP.Controls[0]).LoadData();
            ((OsoblFormBase)Page_VLA_RES.Controls[0]).Data = m_data["VLA_RES"];
            ((OsoblFormBase)Page_VLA_RES.Controls[0]).LoadData();
            ((ORG_CSHIP_Form)Page_ORG_CSHIP.Controls[0]).LoadData(m_data);
            ((OsoblFormBase)Page_VLA_REGISTR.Controls[0]).Data = m_data["VLA_REGISTR"];
            ((OsoblFormBase)Page_VLA_REGISTR.Controls[0]).LoadData();
            ((OsoblFormBase)Page_ORG_CONT.Controls[0]).Data = m_data["ORG_CONT"];
            ((OsoblFormBase)Page_ORG_CONT.Controls[0]).LoadData();
            ((OsoblFormBase)Page_ORG_FILIA.Controls[0]).Data = m_data["ORG_FILIA"];
            ((OsoblFormBase)Page_ORG_FILIA.Controls[0]).LoadData();
            ((ORG_ZASN_Form)Page_ORG_ZASN.Controls[0]).LoadData(m_data);
            ((OsoblFormBase)Page_CORP_REGISTR.Controls[0]).Data = m_data["CORP_REGISTR"];
            ((OsoblFormBase)Page_CORP_REGISTR.Controls[0]).LoadData();
            ((OsoblFormBase)Page_CORP_CP.Controls[0]).Data = m_data["CORP_CP"];
            ((OsoblFormBase)Page_CORP_CP.Controls[0]).LoadData();

        }

        /// <summary>
        /// Shared by all hosted forms and by the name, number and date controls, so any edit marks
        /// the report unsaved.
        /// </summary>
        private void AlneNorForm_DataChanged(object sender, EventArgs e)
        {
            m_bchanged = true;
            UpdateCaption();
        }

        /// <summary>
        /// Offers only valid licenses. A code must appear in at most one valid license, because
        /// Dictionary.Add throws ArgumentException on a repeated key. With at least one code, index
        /// 0 is selected, which raises the selection handler.
        /// </summary>
        internal void LoadEdrpouList()
        {
            Dictionary<string, string> edrpou_list = new Dictionary<string,string>();
            LicenseItems lics = m_lics.GetAvailableLicences();
            foreach (KeyValuePair<string, LicenseItem> pair in lics)
            {
                if (!pair.Value.Valid) continue;
                edrpou_list.Add(pair.Value.Edrpou, pair.Value.Edrpou);
            }
            m_cb_edrpou.LoadData(edrpou_list);
            if (edrpou_list.Count > 0) EDRPOU.SelectedIndex = 0;
        }

        /// <summary>
        /// A license whose ID is 0 counts as not licensed.
        /// </summary>
        internal bool IsLicensedEdrpou(string edrpou)
        {
            LicenseItem li = m_lics.GetAvailableLicense(edrpou);
            return li.ID != 0;
        }

        /// <summary>
        /// Set during form setup and during LoadReport so that selection and reload handlers do
        /// nothing until the data is consistent.
        /// </summary>
        private bool m_bloading = false;
        /// <summary>
        /// Set only while ClearLoadedReport runs.
        /// </summary>
        private bool m_bclearing = false;
        /// <summary>
        /// True once anything has been edited since the last load, switch or save; drives the
        /// caption asterisk and the save prompt.
        /// </summary>
        private bool m_bchanged = false;
        /// <summary>
        /// Reentrancy guard for ResizeTabForms, since resizing a hosted form makes its page lay out
        /// again and call back in.
        /// </summary>
        private bool m_bsizechanging = false;
        /// <summary>
        /// Set while the combo is being switched back to the current code, so that change does not
        /// re-enter the handler.
        /// </summary>
        private bool m_bedrpouchanging = false;

        /// <summary>
        /// The caption is rebuilt from the fixed title each time, so the asterisk never doubles.
        /// </summary>
        private void UpdateCaption()
        {
            Text = "Інформація про зв’язки з іноземними державами зони ризику";
            if (m_bchanged) Text += "*";
        }

        private ComboBoxHelper m_cb_edrpou;

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, the handler returns early when loading, when
        /// reverting, or when the chosen code already equals the model's code and is not empty.
        /// Example: with "111" loaded and unsaved edits, picking "222" and pressing Cancel puts
        /// "111" back into the combo; that raises this handler again, which returns because
        /// m_bedrpouchanging is set.
        /// </summary>
        private void EDRPOU_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bloading || m_bedrpouchanging || m_cb_edrpou.Value == m_data.m_edrpou && m_cb_edrpou.Value != "") return;

            if (m_data.m_edrpou != "" && !SaveReportBeforeClosing())
            {
                m_bedrpouchanging = true;
                m_cb_edrpou.Value = m_data.m_edrpou;
                m_bedrpouchanging = false;
                return;
            }

            // Clearing and loading set the header text boxes, which raise the change event, so the
            // dirty flag is reset only after both.
            ClearLoadedReport();
            m_data.m_edrpou = m_cb_edrpou.Value; 
            LoadData();
            m_bchanged = false;
            UpdateCaption();
        }

        /// <summary>
        /// Returns true when the caller may drop the current report: nothing changed, the user
        /// declined to save, or the save succeeded. Cancel, a failed save and any other dialog
        /// result return false.
        /// </summary>
        private bool SaveReportBeforeClosing()
        {
            if (!m_bchanged) return true;
            switch (MessageBox.Show(AlneNorRes.str_question_save_report,
                    AlneNorRes.str_message_box_title,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question))
            {
                case DialogResult.No:
                    return true;
                case DialogResult.Yes:
                    return SaveReport();
                case DialogResult.Cancel:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Refusing to close keeps the window open when the user cancels or the save does not
        /// complete.
        /// </summary>
        private void AlneNorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SaveReportBeforeClosing()) e.Cancel = true;
        }

        private bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Asks for a file when no path is known or its folder no longer exists. For an existing
        /// file, Yes overwrites it, No asks for another name, and Cancel aborts. Only a completed
        /// write clears the dirty flag.
        /// </summary>
        private bool SaveReport()
        {
            if (!ValidateData()) return false;

            if (m_sreportpath == "" || !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(m_sreportpath)))
            {
                string s = SelectFile(m_sreportpath);
                if (s == "") return false;
                m_sreportpath = s;
            }

            if (System.IO.File.Exists(m_sreportpath))
            {
                DialogResult res = MessageBox.Show(AlneNorRes.str_stg_report_exists, 
                    AlneNorRes.str_message_box_title,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                if (res == DialogResult.Cancel ) return false;
                if (res == DialogResult.No)
                {
                    string s = SelectFile(m_sreportpath);
                    if (s == "") return false;
                    m_sreportpath = s;
                }
            }

            XmlDocument doc = m_data.GetReportXml();
            doc.Save(m_sreportpath);
            m_bchanged = false;
            UpdateCaption();
            return true;
        }

        /// <summary>
        /// Returns the chosen full path, or "" when the dialog is dismissed, which every caller
        /// treats as abort. It starts in the folder of the current report, or otherwise in the
        /// executable's folder with "report.xml".
        /// </summary>
        private string SelectFile(string s)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.CheckPathExists = true;
            dlg.Filter = AlneNorRes.str_stg_file_filter;
            dlg.FilterIndex = 0;
            dlg.Title = AlneNorRes.str_stg_save_file_title;
            if (m_sreportpath != "")
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(m_sreportpath);
                dlg.FileName = System.IO.Path.GetFileName(m_sreportpath);
            }
            else
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                dlg.FileName = "report.xml";
            }
            if (dlg.ShowDialog() != DialogResult.OK) return "";
            return dlg.FileName;
        }

        /// <summary>
        /// Gives every page's hosted form the client size of page idx, so all tabs match the page
        /// that laid itself out; for example, a layout on page 3 sizes all nine forms to page 3.
        /// </summary>
        protected void ResizeTabForms(int idx)
        {
            if (m_bsizechanging) return;
            m_bsizechanging = true;
            for (int i = 0; i < infoPages.TabCount; i++)
            {
                if (infoPages.TabPages[i].Controls.Count > 0 && infoPages.TabPages[i].Controls[0] != null)
                {
                    infoPages.TabPages[i].Controls[0].Width = infoPages.TabPages[idx].ClientSize.Width;
                    infoPages.TabPages[i].Controls[0].Height = infoPages.TabPages[idx].ClientSize.Height;
                    infoPages.TabPages[i].Controls[0].Refresh();
                }
            }

            m_bsizechanging = false;
        }

        /// <summary>
        /// The header values are copied from the controls into the model here, because edits to
        /// them only set the dirty flag and are not written back on change.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (EDRPOU.Text == "")
            {
                MessageBox.Show(AlneNorRes.str_no_company_selected, 
                    AlneNorRes.str_message_box_title,
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return;
            }
            m_data.m_edrpou = EDRPOU.Text;
            m_data.m_name = D_NAME.Text;
            m_data.m_regnum = REGNUM.Text;
            m_data.m_regdate = REGDATE.Value;
            SaveReport();
        }

        /// <summary>
        /// Each page's Layout handler passes its own position in infoPages, from 0 to 8, matching
        /// the order the pages are added in InitializeComponent.
        /// </summary>
        private void Page_VLA_CSHIP_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(0);
        }

        private void Page_VLA_RES_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(1);
        }

        private void Page_ORG_CSHIP_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(2);
        }

        private void Page_VLA_REGISTR_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(3);
        }

        private void Page_ORG_CONT_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(4);
        }

        private void Page_ORG_FILIA_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(5);
        }

        private void Page_ORG_ZASN_Layout(object sender, LayoutEventArgs e)
        {
             ResizeTabForms(6);
        }

        private void Page_CORP_REGISTR_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(7);
        }

        private void Page_CORP_CP_Layout(object sender, LayoutEventArgs e)
        {
            ResizeTabForms(8);
        }

        /// <summary>
        /// Unsaved changes are dealt with before the open dialog, so a cancelled prompt leaves the
        /// current report untouched.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (!SaveReportBeforeClosing()) return;
            LoadReport();
        }

        /// <summary>
        /// When the selected file does not exist, the document stays empty, no root is found, and
        /// false is returned without a message. A parse error is shown and aborts the load.
        /// </summary>
        private bool LoadReport()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckPathExists = true;
            dlg.Filter = AlneNorRes.str_stg_file_filter;
            dlg.FilterIndex = 0;
            dlg.Title = AlneNorRes.str_stg_open_file_title;
            if (m_sreportpath != "")
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(m_sreportpath);
            }
            else
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            if (dlg.ShowDialog() != DialogResult.OK) return false;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            if (System.IO.File.Exists(dlg.FileName))
            {
                try
                {
                    doc.Load(dlg.FileName);
                }
                catch (Exception xe)
                {
                    MessageBox.Show(xe.Message,
                        AlneNorRes.str_message_box_title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("z", "http://nssmc.gov.ua/Schem/EmRUS");
            // The report root must be the element "root" in the namespace registered under the
            // prefix z; any other document is rejected.
            XmlNode report = doc.SelectSingleNode("z:root", nsmgr);
            if (report == null)
            {
                return false;
            }
            
            string re_edrpou = report.Attributes["D_EDRPOU"].Value;
            // A report can be opened only for a code that currently has a license.
            if(!IsLicensedEdrpou(re_edrpou))
            {
                MessageBox.Show(AlneNorRes.str_err_not_licensed, 
                            AlneNorRes.str_message_box_title,
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                return false;
            }

            // The loading flag stops the combo change from running the selection handler, which
            // would clear the report and prompt again.
            m_bloading = true;
            ClearLoadedReport();
            m_cb_edrpou.Value = re_edrpou;
            m_data.LoadReportXml(doc);
            // The path is stored after ClearLoadedReport, which empties m_sreportpath.
            m_sreportpath = dlg.FileName;
            m_bloading = false;
            // The dirty flag is reset after this, because LoadData sets the header fields, which
            // raises the change event.
            LoadData();
            m_bchanged = false;
            UpdateCaption();
            return true;
        }

        /// <summary>
        /// Resets the header controls (the date to now) and empties the model, and forgets the file
        /// path so the next save asks for one.
        /// </summary>
        private void ClearLoadedReport()
        {
            m_bclearing = true;
            m_sreportpath = "";
            D_NAME.Text = "";
            REGNUM.Text = "";
            REGDATE.Value = DateTime.Now;
            m_data.Clear();
            m_bclearing = false;
        }

        /// <summary>
        /// Writes the RTF into the folder m_sreportpath names when that is an existing directory,
        /// otherwise into the folder from the Temp environment variable. If the name cannot be
        /// created, a counter is added, e.g. "12345678_idzr .rtf" fails, so "12345678_idzr_1 .rtf"
        /// is tried next, then _2 and so on.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            string s = m_sreportpath;
            if (!System.IO.Directory.Exists(s))
                s = System.Environment.GetEnvironmentVariable("Temp");
            if (!s.EndsWith("\\"))
                s += "\\";
            System.IO.FileStream f;

            string c = EDRPOU.Text + "_idzr";
            string path = s + c + " .rtf";

            int i = 1;
            for (; ; )
            {
                try
                {
                    f = new System.IO.FileStream(path, System.IO.FileMode.Create);
                }
                catch (Exception)
                {
                    path = s + c + "_" + i.ToString() + " .rtf";
                    i++;
                    continue;
                }
                break;
            }

            m_data.GeneratePrint(f, D_NAME.Text, EDRPOU.Text, REGDATE.Value, REGNUM.Text);
            // The stream is disposed before the shell opens the file, so the process that opens it
            // does not find it held by this program.
            f.Dispose();

            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.FileName = path;
            info.UseShellExecute = true;
            info.Verb = "open";
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            // UseShellExecute with the "open" verb opens the file in whatever program is
            // associated with .rtf.
            Misc.ShellExecute(info);

        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLics;
        private System.Windows.Forms.ComboBox EDRPOU;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The nine pages inside are what ResizeTabForms walks by index.
        /// </summary>
        private System.Windows.Forms.TabControl infoPages;
        private System.Windows.Forms.TabPage Page_VLA_CSHIP;
        private System.Windows.Forms.TabPage Page_VLA_RES;
        private System.Windows.Forms.TabPage Page_ORG_CSHIP;
        private System.Windows.Forms.TabPage Page_VLA_REGISTR;
        private System.Windows.Forms.TabPage Page_ORG_CONT;
        private System.Windows.Forms.TabPage Page_ORG_FILIA;
        private System.Windows.Forms.TabPage Page_ORG_ZASN;
        private System.Windows.Forms.TabPage Page_CORP_REGISTR;
        private System.Windows.Forms.TabPage Page_CORP_CP;
        private System.Windows.Forms.TextBox D_NAME;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox REGNUM;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker REGDATE;
        private System.Windows.Forms.Button btnPrint;

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events: the name, number and date controls raise
        /// AlneNorForm_DataChanged, each page's Layout goes to its resize handler, and Load and
        /// FormClosing go to the setup and save-prompt handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlneNorForm));
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLics = new System.Windows.Forms.Button();
            this.EDRPOU = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.infoPages = new System.Windows.Forms.TabControl();
            this.Page_VLA_CSHIP = new System.Windows.Forms.TabPage();
            this.Page_VLA_RES = new System.Windows.Forms.TabPage();
            this.Page_ORG_CSHIP = new System.Windows.Forms.TabPage();
            this.Page_VLA_REGISTR = new System.Windows.Forms.TabPage();
            this.Page_ORG_CONT = new System.Windows.Forms.TabPage();
            this.Page_ORG_FILIA = new System.Windows.Forms.TabPage();
            this.Page_ORG_ZASN = new System.Windows.Forms.TabPage();
            this.Page_CORP_REGISTR = new System.Windows.Forms.TabPage();
            this.Page_CORP_CP = new System.Windows.Forms.TabPage();
            this.D_NAME = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.REGNUM = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.REGDATE = new System.Windows.Forms.DateTimePicker();
            this.btnPrint = new System.Windows.Forms.Button();
            this.infoPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnLoad.Location = new System.Drawing.Point(591, 496);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(90, 23);
            this.btnLoad.TabIndex = 34;
            this.btnLoad.Text = "Завантажити";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(881, 496);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 35;
            this.btnSave.Text = "Зберегти";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLics
            // 
            this.btnLics.Location = new System.Drawing.Point(349, 4);
            this.btnLics.Name = "btnLics";
            this.btnLics.Size = new System.Drawing.Size(194, 22);
            this.btnLics.TabIndex = 38;
            this.btnLics.Text = "Управління ліцензіями";
            this.btnLics.UseVisualStyleBackColor = true;
            this.btnLics.Click += new System.EventHandler(this.btnLics_Click);
            // 
            // EDRPOU
            // 
            this.EDRPOU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EDRPOU.DropDownWidth = 700;
            this.EDRPOU.FormattingEnabled = true;
            this.EDRPOU.Location = new System.Drawing.Point(196, 5);
            this.EDRPOU.Name = "EDRPOU";
            this.EDRPOU.Size = new System.Drawing.Size(147, 21);
            this.EDRPOU.TabIndex = 37;
            this.EDRPOU.SelectedIndexChanged += new System.EventHandler(this.EDRPOU_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            this.label4.Location = new System.Drawing.Point(12, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(182, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Ідентифікаційний код за ЄДРПОУ:";
            // 
            // infoPages
            // 
            this.infoPages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.infoPages.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.infoPages.Controls.Add(this.Page_VLA_CSHIP);
            this.infoPages.Controls.Add(this.Page_VLA_RES);
            this.infoPages.Controls.Add(this.Page_ORG_CSHIP);
            this.infoPages.Controls.Add(this.Page_VLA_REGISTR);
            this.infoPages.Controls.Add(this.Page_ORG_CONT);
            this.infoPages.Controls.Add(this.Page_ORG_FILIA);
            this.infoPages.Controls.Add(this.Page_ORG_ZASN);
            this.infoPages.Controls.Add(this.Page_CORP_REGISTR);
            this.infoPages.Controls.Add(this.Page_CORP_CP);
            this.infoPages.Location = new System.Drawing.Point(12, 117);
            this.infoPages.Multiline = true;
            this.infoPages.Name = "infoPages";
            this.infoPages.SelectedIndex = 0;
            this.infoPages.ShowToolTips = true;
            this.infoPages.Size = new System.Drawing.Size(944, 373);
            this.infoPages.TabIndex = 39;
            // 
            // Page_VLA_CSHIP
            // 
            this.Page_VLA_CSHIP.AutoScroll = true;
            this.Page_VLA_CSHIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_VLA_CSHIP.Location = new System.Drawing.Point(4, 217);
            this.Page_VLA_CSHIP.Name = "Page_VLA_CSHIP";
            this.Page_VLA_CSHIP.Padding = new System.Windows.Forms.Padding(3);
            this.Page_VLA_CSHIP.Size = new System.Drawing.Size(936, 152);
            this.Page_VLA_CSHIP.TabIndex = 0;
            this.Page_VLA_CSHIP.Text = "1. Інформація щодо наявності в структурі власності емітента фізичних осіб, які мають громадянство іноземної держави зони ризику";
            this.Page_VLA_CSHIP.ToolTipText = "1. Інформація щодо наявності в структурі власності емітента фізичних осіб, які мають громадянство іноземної держави зони ризику";
            this.Page_VLA_CSHIP.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_VLA_CSHIP_Layout);
            // 
            // Page_VLA_RES
            // 
            this.Page_VLA_RES.AutoScroll = true;
            this.Page_VLA_RES.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_VLA_RES.Location = new System.Drawing.Point(4, 217);
            this.Page_VLA_RES.Name = "Page_VLA_RES";
            this.Page_VLA_RES.Padding = new System.Windows.Forms.Padding(3);
            this.Page_VLA_RES.Size = new System.Drawing.Size(936, 152);
            this.Page_VLA_RES.TabIndex = 1;
            this.Page_VLA_RES.Text = "2. Інформація щодо наявності в структурі власності емітента фізичних осіб, постійним місцем проживання яких є іноземні держави зони ризику";
            this.Page_VLA_RES.ToolTipText = "2. Інформація щодо наявності в структурі власності емітента фізичних осіб, постійним місцем проживання яких є іноземні держави зони ризику";
            this.Page_VLA_RES.UseVisualStyleBackColor = true;
            this.Page_VLA_RES.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_VLA_RES_Layout);
            // 
            // Page_ORG_CSHIP
            // 
            this.Page_ORG_CSHIP.AutoScroll = true;
            this.Page_ORG_CSHIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_ORG_CSHIP.Location = new System.Drawing.Point(4, 217);
            this.Page_ORG_CSHIP.Name = "Page_ORG_CSHIP";
            this.Page_ORG_CSHIP.Padding = new System.Windows.Forms.Padding(3);
            this.Page_ORG_CSHIP.Size = new System.Drawing.Size(936, 152);
            this.Page_ORG_CSHIP.TabIndex = 2;
            this.Page_ORG_CSHIP.Text = "3. Інформація щодо наявності в структурі власності емітента юридичних осіб, місцем реєстрації яких є іноземні держави зони ризику";
            this.Page_ORG_CSHIP.ToolTipText = "3. Інформація щодо наявності в структурі власності емітента юридичних осіб, місцем реєстрації яких є іноземні держави зони ризику";
            this.Page_ORG_CSHIP.UseVisualStyleBackColor = true;
            this.Page_ORG_CSHIP.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_ORG_CSHIP_Layout);
            // 
            // Page_VLA_REGISTR
            // 
            this.Page_VLA_REGISTR.AutoScroll = true;
            this.Page_VLA_REGISTR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_VLA_REGISTR.Location = new System.Drawing.Point(4, 217);
            this.Page_VLA_REGISTR.Name = "Page_VLA_REGISTR";
            this.Page_VLA_REGISTR.Padding = new System.Windows.Forms.Padding(3);
            this.Page_VLA_REGISTR.Size = new System.Drawing.Size(936, 152);
            this.Page_VLA_REGISTR.TabIndex = 3;
            this.Page_VLA_REGISTR.Text = "4. Інформація щодо наявності в органах управління емітента фізичних осіб, які мають громадянство іноземної держави зони ризику";
            this.Page_VLA_REGISTR.ToolTipText = "4. Інформація щодо наявності в органах управління емітента фізичних осіб, які мають громадянство іноземної держави зони ризику";
            this.Page_VLA_REGISTR.UseVisualStyleBackColor = true;
            this.Page_VLA_REGISTR.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_VLA_REGISTR_Layout);
            // 
            // Page_ORG_CONT
            // 
            this.Page_ORG_CONT.AutoScroll = true;
            this.Page_ORG_CONT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_ORG_CONT.Location = new System.Drawing.Point(4, 217);
            this.Page_ORG_CONT.Name = "Page_ORG_CONT";
            this.Page_ORG_CONT.Padding = new System.Windows.Forms.Padding(3);
            this.Page_ORG_CONT.Size = new System.Drawing.Size(936, 152);
            this.Page_ORG_CONT.TabIndex = 4;
            this.Page_ORG_CONT.Text = "5. Інформація щодо наявності у емітента ділових відносин з клієнтами/контрагентами держави зони ризику або клієнтами/контрагентами, які контролюються державою зони ризику для клієнтів/контрагентів";
            this.Page_ORG_CONT.ToolTipText = "5. Інформація щодо наявності у емітента ділових відносин з контрагентами держави зони ризику або контрагентами, які контролюються державою зони ризику";
            this.Page_ORG_CONT.UseVisualStyleBackColor = true;
            this.Page_ORG_CONT.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_ORG_CONT_Layout);
            // 
            // Page_ORG_FILIA
            // 
            this.Page_ORG_FILIA.AutoScroll = true;
            this.Page_ORG_FILIA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_ORG_FILIA.Location = new System.Drawing.Point(4, 217);
            this.Page_ORG_FILIA.Name = "Page_ORG_FILIA";
            this.Page_ORG_FILIA.Padding = new System.Windows.Forms.Padding(3);
            this.Page_ORG_FILIA.Size = new System.Drawing.Size(936, 152);
            this.Page_ORG_FILIA.TabIndex = 5;
            this.Page_ORG_FILIA.Text = "6. Інформація щодо розташування дочірніх компаній/підприємств, філій, представництв та/або інших відокремлених структурних підрозділів емітента на території держави зони ризику";
            this.Page_ORG_FILIA.ToolTipText = "6. Інформація щодо розташування дочірніх компаній/підприємств, філій, представництв та/або інших відокремлених структурних підрозділів емітента на території держави зони ризику";
            this.Page_ORG_FILIA.UseVisualStyleBackColor = true;
            this.Page_ORG_FILIA.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_ORG_FILIA_Layout);
            // 
            // Page_ORG_ZASN
            // 
            this.Page_ORG_ZASN.AutoScroll = true;
            this.Page_ORG_ZASN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_ORG_ZASN.Location = new System.Drawing.Point(4, 217);
            this.Page_ORG_ZASN.Name = "Page_ORG_ZASN";
            this.Page_ORG_ZASN.Padding = new System.Windows.Forms.Padding(3);
            this.Page_ORG_ZASN.Size = new System.Drawing.Size(936, 152);
            this.Page_ORG_ZASN.TabIndex = 6;
            this.Page_ORG_ZASN.Text = "7. Інформація щодо наявності юридичних осіб засновником, учасником, акціонером яких є емітент разом з особами, визначеними підпунктами 1–3";
            this.Page_ORG_ZASN.ToolTipText = "7. Інформація щодо наявності юридичних осіб засновником, учасником, акціонером яких є емітент разом з особами, визначеними підпунктами 1–3";
            this.Page_ORG_ZASN.UseVisualStyleBackColor = true;
            this.Page_ORG_ZASN.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_ORG_ZASN_Layout);
            // 
            // Page_CORP_REGISTR
            // 
            this.Page_CORP_REGISTR.AutoScroll = true;
            this.Page_CORP_REGISTR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_CORP_REGISTR.Location = new System.Drawing.Point(4, 217);
            this.Page_CORP_REGISTR.Name = "Page_CORP_REGISTR";
            this.Page_CORP_REGISTR.Padding = new System.Windows.Forms.Padding(3);
            this.Page_CORP_REGISTR.Size = new System.Drawing.Size(936, 152);
            this.Page_CORP_REGISTR.TabIndex = 7;
            this.Page_CORP_REGISTR.Text = "8. Інформація щодо наявності у емітента корпоративних прав в юридичній особі, зареєстрованій в іноземній державі зони ризику";
            this.Page_CORP_REGISTR.ToolTipText = "8. Інформація щодо наявності у емітента корпоративних прав в юридичній особі, зареєстрованій в іноземній державі зони ризику";
            this.Page_CORP_REGISTR.UseVisualStyleBackColor = true;
            this.Page_CORP_REGISTR.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_CORP_REGISTR_Layout);
            // 
            // Page_CORP_CP
            // 
            this.Page_CORP_CP.AutoScroll = true;
            this.Page_CORP_CP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Page_CORP_CP.Location = new System.Drawing.Point(4, 217);
            this.Page_CORP_CP.Name = "Page_CORP_CP";
            this.Page_CORP_CP.Padding = new System.Windows.Forms.Padding(3);
            this.Page_CORP_CP.Size = new System.Drawing.Size(936, 152);
            this.Page_CORP_CP.TabIndex = 8;
            this.Page_CORP_CP.Text = "9. Інформація щодо наявності у емітента цінних паперів (крім акцій) юридичної особи, яка зареєстрована в іноземній державі зони ризику";
            this.Page_CORP_CP.ToolTipText = "9. Інформація щодо наявності у емітента цінних паперів (крім акцій) юридичної особи, яка зареєстрована в іноземній державі зони ризику";
            this.Page_CORP_CP.UseVisualStyleBackColor = true;
            this.Page_CORP_CP.Layout += new System.Windows.Forms.LayoutEventHandler(this.Page_CORP_CP_Layout);
            // 
            // D_NAME
            // 
            this.D_NAME.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.D_NAME.Location = new System.Drawing.Point(196, 32);
            this.D_NAME.Multiline = true;
            this.D_NAME.Name = "D_NAME";
            this.D_NAME.Size = new System.Drawing.Size(756, 20);
            this.D_NAME.TabIndex = 41;
            this.D_NAME.TextChanged += new System.EventHandler(this.AlneNorForm_DataChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Повне найменування емітента:";
            // 
            // REGNUM
            // 
            this.REGNUM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.REGNUM.Location = new System.Drawing.Point(349, 58);
            this.REGNUM.Multiline = true;
            this.REGNUM.Name = "REGNUM";
            this.REGNUM.Size = new System.Drawing.Size(194, 20);
            this.REGNUM.TabIndex = 43;
            this.REGNUM.TextChanged += new System.EventHandler(this.AlneNorForm_DataChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(295, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Вихідний реєстраційний номер електронного документа:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(330, 13);
            this.label3.TabIndex = 44;
            this.label3.Text = "Дата реєстрації суб’єктом розкриття електронного документа:";
            // 
            // REGDATE
            // 
            this.REGDATE.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.REGDATE.Location = new System.Drawing.Point(349, 82);
            this.REGDATE.Name = "REGDATE";
            this.REGDATE.Size = new System.Drawing.Size(100, 20);
            this.REGDATE.TabIndex = 45;
            this.REGDATE.ValueChanged += new System.EventHandler(this.AlneNorForm_DataChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.Location = new System.Drawing.Point(687, 496);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(188, 23);
            this.btnPrint.TabIndex = 46;
            this.btnPrint.Text = "Зберегти в текстовому вигляді";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // AlneNorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 531);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.REGDATE);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.REGNUM);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.D_NAME);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.infoPages);
            this.Controls.Add(this.btnLics);
            this.Controls.Add(this.EDRPOU);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlneNorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Інформація про зв’язки з іноземними державами зони ризику";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AlneNorForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlneNorForm_FormClosing);
            this.infoPages.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
