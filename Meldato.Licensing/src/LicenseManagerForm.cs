/*
 * Shows the licenses of one software type in a grid and lets the user add, import, export, refresh
 * and bill them. The constructor stores the software type, and Load defines the grid columns and
 * calls RefreshLicensesGrid. That method queries a SQLite database that joins customers, orders
 * and licenses, then loads the resulting rows into the grid. Each menu item or button handler
 * changes licenses through other classes and then reloads the grid.
 * egcLicenses_RowSelectionChanged enables actions based on m_bbaddatabase and the selected row,
 * and m_bloading silences it while the grid is being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Meldato.Grid;

namespace Meldato
{
    public class LicenseManagerForm : Form
    {
        /// <summary>
        /// Disposes the components container, which owns the context menu, only on explicit
        /// disposal, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// OKBtn is both AcceptButton and CancelButton, so Enter and Esc both close the form with
        /// OK. btnAddlic reuses gcmLicAdd_Click, so the button and the menu item behave the same.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            OKBtn = new Button();
            egcLicenses = new MeldatoGridCtrl();
            gridContextMenu = new ContextMenuStrip(components);
            gcmLicAdd = new ToolStripMenuItem();
            gcmLicAddOld = new ToolStripMenuItem();
            gcmLicLoad = new ToolStripMenuItem();
            gcmLicSave = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            gcmLicRefresh = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            gcmLicBill = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            gcmLicShowAll = new ToolStripMenuItem();
            saveLicDialog = new SaveFileDialog();
            openLicDialog = new OpenFileDialog();
            btnAddlic = new Button();
            btnRemovePassword = new Button();
            gridContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // OKBtn
            // 
            OKBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OKBtn.DialogResult = DialogResult.OK;
            OKBtn.Location = new Point(729, 453);
            OKBtn.Name = "OKBtn";
            OKBtn.Size = new Size(75, 23);
            OKBtn.TabIndex = 8;
            OKBtn.Text = "Закрити";
            OKBtn.UseVisualStyleBackColor = true;
            // 
            // egcLicenses
            // 
            egcLicenses.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            egcLicenses.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            egcLicenses.ContextMenuStrip = gridContextMenu;
            egcLicenses.DisableControls = false;
            egcLicenses.Location = new Point(12, 12);
            egcLicenses.Name = "egcLicenses";
            egcLicenses.RowKeySelected = "";
            egcLicenses.Size = new Size(792, 435);
            egcLicenses.TabIndex = 9;
            egcLicenses.RowSelectionChanged += egcLicenses_RowSelectionChanged;
            // 
            // gridContextMenu
            // 
            gridContextMenu.Items.AddRange(new ToolStripItem[] { gcmLicAdd, gcmLicAddOld, gcmLicLoad, gcmLicSave, toolStripSeparator1, gcmLicRefresh, toolStripSeparator2, gcmLicBill, toolStripSeparator3, gcmLicShowAll });
            gridContextMenu.Name = "gridContextMenu";
            gridContextMenu.Size = new Size(295, 176);
            // 
            // gcmLicAdd
            // 
            gcmLicAdd.Name = "gcmLicAdd";
            gcmLicAdd.Size = new Size(294, 22);
            gcmLicAdd.Text = "Додати";
            gcmLicAdd.Click += gcmLicAdd_Click;
            // 
            // gcmLicAddOld
            // 
            gcmLicAddOld.Name = "gcmLicAddOld";
            gcmLicAddOld.Size = new Size(294, 22);
            gcmLicAddOld.Text = "Додати з рєстраційного коду Емкон:Звіт";
            gcmLicAddOld.Click += gcmLicAddOld_Click;
            // 
            // gcmLicLoad
            // 
            gcmLicLoad.Name = "gcmLicLoad";
            gcmLicLoad.Size = new Size(294, 22);
            gcmLicLoad.Text = "Завантажити";
            gcmLicLoad.Click += gcmLicLoad_Click;
            // 
            // gcmLicSave
            // 
            gcmLicSave.Name = "gcmLicSave";
            gcmLicSave.Size = new Size(294, 22);
            gcmLicSave.Text = "Зберегти";
            gcmLicSave.Click += gcmLicSave_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(291, 6);
            // 
            // gcmLicRefresh
            // 
            gcmLicRefresh.Name = "gcmLicRefresh";
            gcmLicRefresh.Size = new Size(294, 22);
            gcmLicRefresh.Text = "Оновити";
            gcmLicRefresh.Click += gcmLicRefresh_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(291, 6);
            // 
            // gcmLicBill
            // 
            gcmLicBill.Name = "gcmLicBill";
            gcmLicBill.Size = new Size(294, 22);
            gcmLicBill.Text = "Відкрити рахунок";
            gcmLicBill.Click += gcmLicBill_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(291, 6);
            // 
            // gcmLicShowAll
            // 
            gcmLicShowAll.Name = "gcmLicShowAll";
            gcmLicShowAll.Size = new Size(294, 22);
            gcmLicShowAll.Text = "Показати неактивні ліцензії";
            gcmLicShowAll.Click += gcmLicShowAll_Click;
            // 
            // saveLicDialog
            // 
            saveLicDialog.Filter = "Файли ліцензій Емкон:Звіт (*.dat)|*.dat|Всі файли (*.*)|*.*";
            saveLicDialog.FilterIndex = 0;
            saveLicDialog.Title = "Зберегти файл ліцензії";
            // 
            // openLicDialog
            // 
            openLicDialog.Filter = "Файли ліцензій Емкон:Звіт (*.dat)|*.dat|Всі файли (*.*)|*.*";
            openLicDialog.FilterIndex = 0;
            openLicDialog.Title = "Завантажити файл ліцензії";
            // 
            // btnAddlic
            // 
            btnAddlic.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAddlic.Location = new Point(12, 453);
            btnAddlic.Name = "btnAddlic";
            btnAddlic.Size = new Size(140, 23);
            btnAddlic.TabIndex = 32;
            btnAddlic.Text = "Додати ліцензію";
            btnAddlic.UseVisualStyleBackColor = true;
            btnAddlic.Click += gcmLicAdd_Click;
            // 
            // btnRemovePassword
            // 
            btnRemovePassword.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRemovePassword.Enabled = false;
            btnRemovePassword.Location = new Point(158, 453);
            btnRemovePassword.Name = "btnRemovePassword";
            btnRemovePassword.Size = new Size(140, 23);
            btnRemovePassword.TabIndex = 33;
            btnRemovePassword.Text = "remove pwd";
            btnRemovePassword.UseVisualStyleBackColor = true;
            btnRemovePassword.Visible = false;
            btnRemovePassword.Click += btnRemovePassword_Click;
            // 
            // LicenseManagerForm
            // 
            AcceptButton = OKBtn;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = OKBtn;
            ClientSize = new Size(816, 482);
            Controls.Add(btnRemovePassword);
            Controls.Add(btnAddlic);
            Controls.Add(egcLicenses);
            Controls.Add(OKBtn);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseManagerForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Управління ліцензіями";
            Load += LicenseManagerForm_Load;
            gridContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// m_softtype is read by Load, by the query and by most handlers.
        /// </summary>
        public LicenseManagerForm(string softtype)
        {
            m_softtype = softtype;
            InitializeComponent();
        }

        /// <summary>
        /// When gcmLicShowAll is unchecked, the query keeps only licenses that have no deactivation
        /// date or one later than SQLite's date(). Doubling single quotes turns a type such as O'X
        /// into O''X inside the literal.
        /// </summary>
        private void RefreshLicensesGrid()
        {
            SQLiteClient objDb = new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
            string softtype = (m_softtype ?? "").Replace("'", "''");
            string strquery = gcmLicShowAll.Checked ? @"select c_edrpou, c_name, o_date, lic_edrpou, lic_activate_datetime, lic_deactivate_datetime, lic_valid, c_ru_guid, o_guid, lic_guid, lic_id, t_order.o_id, t_customer.c_id from t_customer, t_order, t_license where t_customer.c_id = t_order.c_id and t_order.o_id = t_license.o_id and o_soft_type = '" + softtype + "'"
                    : @"select c_edrpou, c_name, o_date, lic_edrpou, lic_activate_datetime, lic_deactivate_datetime, lic_valid, c_ru_guid, o_guid, lic_guid, lic_id, t_order.o_id, t_customer.c_id from t_customer, t_order, t_license where t_customer.c_id = t_order.c_id and t_order.o_id = t_license.o_id and (lic_deactivate_datetime is null or lic_deactivate_datetime>date()) and o_soft_type = '" + softtype + "'";

            SQLiteTable resTable = objDb.SelectQuery(strquery);
            // Maps lic_valid "1" to "true" and every other value to "false". This matches the
            // egcBool column and the string comparisons used later in this class.
            foreach (SQLiteRow row in resTable)
                row["lic_valid"] = (row["lic_valid"] == "1") ? "true" : "false";

            // While LoadData runs, selection events return early, and the handler is then called
            // once explicitly after loading.
            m_bloading = true;
            egcLicenses.LoadData(resTable.GetList());
            m_bloading = false;
            // An empty result marks the database as bad only if the connection is also invalid.
            // That flag disables the actions in the selection handler.
            if (resTable.Count == 0 && !objDb.IsValidConnection())
                m_bbaddatabase = true;
            egcLicenses_RowSelectionChanged(this, new EventArgs());
            // Every row whose lic_valid is "false" gets red text, applied only to its visible
            // cells.
            foreach (DataGridViewRow row in egcLicenses.Grid.Rows)
            {
                if (row.Cells["lic_valid"].Value.ToString() == "false")
                {
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        if (row.Cells[i].Visible)
                            row.Cells[i].Style.ForeColor = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Load hides and disables this item unless the type is "eczv". The out results are ignored
        /// and the grid reloads either way.
        /// </summary>
        private void gcmLicAddOld_Click(object sender, EventArgs e)
        {
            if (!gcmLicAddOld.Enabled)
                return;
            var lic = new Licensing();
            lic.ECSoftType = m_softtype;
            string um;
            bool licOk;
            lic.AddOldStyleLicense(out um,out licOk);
            RefreshLicensesGrid();
        }

        /// <summary>
        /// The grid reloads only when the add dialog returns OK.
        /// </summary>
        private void gcmLicAdd_Click(object sender, EventArgs e)
        {
            using (LicenseAddForm licaf = new LicenseAddForm(m_softtype))
                if (licaf.ShowDialog() == DialogResult.OK)
                    RefreshLicensesGrid();
        }

        /// <summary>
        /// LoadLicense returns an id, and a result of 0 skips the reload.
        /// </summary>
        private void gcmLicLoad_Click(object sender, EventArgs e)
        {
            if (!gcmLicLoad.Enabled)
                return;
            if (openLicDialog.ShowDialog() != DialogResult.OK)
                return;

            LocalLicenseMgr objLicMgr = new LocalLicenseMgr();
            int lid = objLicMgr.LoadLicense(openLicDialog.FileName);
            if (lid != 0)
                RefreshLicensesGrid();
        }

        /// <summary>
        /// RowKeySelected holds the lic_id key column. A value of 0 from ToInt32Safe stops the save
        /// before any dialog is shown.
        /// </summary>
        private void gcmLicSave_Click(object sender, EventArgs e)
        {
            if (!gcmLicSave.Enabled)
                return;
            int lid = Misc.ToInt32Safe(egcLicenses.RowKeySelected);
            if (lid == 0) return;

            if (saveLicDialog.ShowDialog() != DialogResult.OK)
                return;

            LocalLicenseMgr objLicMgr = new LocalLicenseMgr();
            objLicMgr.SaveLicense(lid, saveLicDialog.FileName);
        }

        /// <summary>
        /// Updates invalid licenses first, then checks paid licenses, then reloads the grid.
        /// </summary>
        private void gcmLicRefresh_Click(object sender, EventArgs e)
        {
            LocalLicenseMgr objLicMgr = new LocalLicenseMgr();
            objLicMgr.UpdateInvalidLicenses(m_softtype);
            objLicMgr.CheckPaidLicenses(m_softtype);
            RefreshLicensesGrid();
        }

        /// <summary>
        /// Uses the o_guid of the first selected row. Types "ecsvfin" and "ecidzr" each get their
        /// own query, and any other type gets the third. The Enabled check relies on the selection
        /// handler, which enables Bill only when a non-test row with an o_guid is selected.
        /// </summary>
        private void gcmLicBill_Click(object sender, EventArgs e)
        {
            if (!gcmLicBill.Enabled) return;
            string url;
            if (m_softtype == "ecsvfin")   
                url = @"https://billing.example/bill.php?ecsvfn&guid=" + egcLicenses.Grid.SelectedRows[0].Cells["o_guid"].Value.ToString();
            else if (m_softtype == "ecidzr")
                url = @"https://billing.example/bill.php?ecidzr&guid=" + egcLicenses.Grid.SelectedRows[0].Cells["o_guid"].Value.ToString();
            else
                url = @"https://billing.example/bill.php?eczvn&guid=" + egcLicenses.Grid.SelectedRows[0].Cells["o_guid"].Value.ToString();

            // Hands the address to the shell with the "open" verb, so the system's default handler
            // opens it.
            ProcessStartInfo objPsi = new ProcessStartInfo();
            objPsi.FileName = url;
            objPsi.UseShellExecute = true;
            objPsi.Verb = "open";
            objPsi.WindowStyle = ProcessWindowStyle.Normal;
            Misc.ShellExecute(objPsi);
        }

        private void LicenseManagerForm_Load(object sender, EventArgs e)
        {
            if (m_softtype != "eczv")
            {
                gcmLicAddOld.Enabled = false;
                gcmLicAddOld.Visible = false;
            }
            // The thirteen columns follow the order of the select list. Only the first seven get
            // headers and widths, and columns 7 to 12 are hidden.
            var columns = new[]
            {
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn(),
                new MeldatoGridColumn()
            };

            columns[0].Name = "c_edrpou";
            columns[1].Name = "c_name";
            columns[2].Name = "o_date";
            columns[3].Name = "lic_edrpou";
            columns[4].Name = "lic_activate_datetime";
            columns[5].Name = "lic_deactivate_datetime";
            columns[6].Name = "lic_valid";
            columns[7].Name = "ru_guid";
            columns[8].Name = "o_guid";
            columns[9].Name = "lic_guid";
            columns[10].Name = "lic_id";
            columns[11].Name = "o_id";
            columns[12].Name = "c_id";

            columns[0].Header = LicensingRes.str_egc_header_edrpou;
            columns[1].Header = LicensingRes.str_egc_header_name;
            columns[2].Header = LicensingRes.str_egc_header_order_date;
            columns[3].Header = LicensingRes.str_egc_header_lic_edrpou;
            columns[4].Header = LicensingRes.str_egc_header_lic_actdate;
            columns[5].Header = LicensingRes.str_egc_header_lic_deactdate;
            columns[6].Header = LicensingRes.str_egc_header_lic_valid;

            columns[0].Width = 100;
            columns[1].Width = 220;
            columns[2].Width = 80;
            columns[3].Width = 100;
            columns[4].Width = 80;
            columns[5].Width = 80;
            columns[6].Width = 80;

            // Marking lic_id as the key is what makes RowKeySelected return a license id for
            // gcmLicSave_Click.
            columns[10].KeyColumn = true;
            columns[7].Visible = false;
            columns[8].Visible = false;
            columns[9].Visible = false;
            columns[10].Visible = false;
            columns[11].Visible = false;
            columns[12].Visible = false;

            // Columns 2, 4 and 5 are date columns, and column 6 is boolean and is fed the
            // "true"/"false" strings.
            columns[2].Type = MeldatoGridColumn.MeldatoGridColumnType.egcDate;
            columns[4].Type = MeldatoGridColumn.MeldatoGridColumnType.egcDate;
            columns[5].Type = MeldatoGridColumn.MeldatoGridColumnType.egcDate;

            columns[6].Type = MeldatoGridColumn.MeldatoGridColumnType.egcBool;

            // The columns must be initialized before RefreshLicensesGrid calls LoadData.
            egcLicenses.Initialize(columns,true);
            RefreshLicensesGrid();
        }

        private void egcLicenses_RowSelectionChanged(object sender, EventArgs e)
        {
            // Returns without changes while RefreshLicensesGrid is loading data.
            if (m_bloading)
                return;
            // If the database was marked bad, every listed action is disabled first. The two
            // checks below can only switch Save and Bill on or off from there.
            gcmLicAdd.Enabled = !m_bbaddatabase;
            gcmLicAddOld.Enabled = !m_bbaddatabase;
            gcmLicSave.Enabled = !m_bbaddatabase;
            gcmLicLoad.Enabled = !m_bbaddatabase;
            gcmLicBill.Enabled = !m_bbaddatabase;
            gcmLicShowAll.Enabled = !m_bbaddatabase;
            btnAddlic.Enabled = !m_bbaddatabase;
            // Save needs a selected row whose lic_edrpou is not the test code, whose lic_guid is
            // non-empty and whose lic_valid is "true". For example, a row with lic_valid "false"
            // leaves Save disabled.
            if (egcLicenses.Grid.SelectedRows == null || egcLicenses.Grid.SelectedRows.Count <= 0 || egcLicenses.Grid.SelectedRows[0].Cells["lic_edrpou"].Value == null ||
                egcLicenses.Grid.SelectedRows[0].Cells["lic_edrpou"].Value.ToString() == LocalLicenseItem.TestCode ||
                egcLicenses.Grid.SelectedRows[0].Cells["lic_guid"].Value == null || egcLicenses.Grid.SelectedRows[0].Cells["lic_guid"].Value.ToString() == "" || egcLicenses.Grid.SelectedRows[0].Cells["lic_valid"].Value == null ||
                egcLicenses.Grid.SelectedRows[0].Cells["lic_valid"].Value.ToString() != "true")
                gcmLicSave.Enabled = false;
            else
                gcmLicSave.Enabled = true;
            // Bill needs a selected non-test row with a non-empty o_guid, which gcmLicBill_Click
            // reads.
            if (egcLicenses.Grid.SelectedRows == null || egcLicenses.Grid.SelectedRows.Count <= 0 || egcLicenses.Grid.SelectedRows[0].Cells["lic_edrpou"].Value == null ||
                egcLicenses.Grid.SelectedRows[0].Cells["lic_edrpou"].Value.ToString() == LocalLicenseItem.TestCode ||
                egcLicenses.Grid.SelectedRows[0].Cells["o_guid"].Value == null || egcLicenses.Grid.SelectedRows[0].Cells["o_guid"].Value.ToString() == "")
                gcmLicBill.Enabled = false;
            else
                gcmLicBill.Enabled = true;
        }

        /// <summary>
        /// The checked state chooses which query RefreshLicensesGrid runs, so it is toggled before
        /// the reload.
        /// </summary>
        private void gcmLicShowAll_Click(object sender, EventArgs e)
        {
            gcmLicShowAll.Checked = !gcmLicShowAll.Checked;
            RefreshLicensesGrid();
        }

        private void btnRemovePassword_Click(object sender, EventArgs e)
        {
            // Opens a client with the configured path and password and calls SetPassword on it.
            // The button is created hidden and disabled.
            SQLiteClient objDb = new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
            objDb.SetPassword("");
        }

        private IContainer components;
        private Button OKBtn;
        private MeldatoGridCtrl egcLicenses;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem gcmLicAdd;
        private ToolStripMenuItem gcmLicLoad;
        private ToolStripMenuItem gcmLicSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem gcmLicRefresh;
        private ToolStripMenuItem gcmLicAddOld;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem gcmLicBill;
        private SaveFileDialog saveLicDialog;
        private OpenFileDialog openLicDialog;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem gcmLicShowAll;
        private String m_softtype;
        /// <summary>
        /// True only while the grid is being filled, so that RowSelectionChanged does nothing
        /// during the load.
        /// </summary>
        private bool m_bloading;
        /// <summary>
        /// Set by RefreshLicensesGrid when the query returns no rows and the connection is invalid.
        /// </summary>
        private bool m_bbaddatabase;
        private Button btnAddlic;
        private Button btnRemovePassword;
     }
}
