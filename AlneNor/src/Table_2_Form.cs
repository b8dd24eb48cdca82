/*
 * Shows the rows of Data in a grid and changes them through one shared row edit dialog. Each
 * button handler changes Data first, then calls RowChanged, which reloads the grid, reselects the
 * row by its index and reports the change. The grid's hidden "row" key column links a grid line
 * back to its index in Data. GetTableViewData, AddDataRow and MoveRow are virtual so that a
 * subclass can show only part of Data while the handlers stay the same. Data must be set before
 * LoadData runs, and the edit dialog is passed in once through the constructor.
 */
using Meldato;
using Meldato.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlneNor
{
    /// <summary>
    /// A table page: the rows of Data in a grid, and buttons that add, edit, delete, copy and move
    /// them through the row edit dialog. The grid's hidden "row" column holds each row's index in
    /// Data.
    /// </summary>
    class Table_2_Form : OsoblFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Meldato.Grid.MeldatoGridCtrl m_grid;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;

        /// <summary>
        /// The one dialog instance used for every add and edit; EditRow sets its Data, Row and
        /// NewRow again before each showing.
        /// </summary>
        private RowEditFormBase m_editform;

        internal event EventHandler RowSelectionChanged;
        /// <summary>
        /// Raised before the selected row is removed, while DataSelectedIndex still names it.
        /// </summary>
        internal event EventHandler BeforeDelete;

        /// <summary>
        /// Double-clicking a cell of the inner grid takes the same path as the Edit button.
        /// </summary>
        public Table_2_Form(RowEditFormBase editform, Table_2_Form_Style style)
        {
            m_editform = editform;
            InitializeComponent();
            m_grid.Initialize(style.GetColumnsDescription(), true);
            m_grid.Grid.CellDoubleClick += new DataGridViewCellEventHandler(this.m_grid_CellDoubleClick);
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
            this.m_grid = new Meldato.Grid.MeldatoGridCtrl();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Додати";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(99, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(90, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Редагувати";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(195, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Видалити";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(291, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(90, 23);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Text = "Копіювати";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(387, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(90, 23);
            this.btnUp.TabIndex = 4;
            this.btnUp.Text = "Вгору";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(483, 3);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(90, 23);
            this.btnDown.TabIndex = 5;
            this.btnDown.Text = "Вниз";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // m_grid
            // 
            this.m_grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grid.Location = new System.Drawing.Point(0, 29);
            this.m_grid.Name = "m_grid";
            this.m_grid.Size = new System.Drawing.Size(852, 249);
            this.m_grid.TabIndex = 6;
            this.m_grid.RowSelectionChanged += new System.EventHandler(this.m_grid_RowSelectionChanged);
            // 
            // Table_2_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(852, 278);
            this.Controls.Add(this.m_grid);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Table_2_Form";
            this.ShowInTaskbar = false;
            this.Text = "Table_2_Form";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The index in Data of the selected row, or -1 with no selection.
        /// </summary>
        internal int DataSelectedIndex
        {
            get
            {
                // The key is the text of the selected line's hidden "row" column, so a key of "3"
                // gives index 3 in Data.
                if (m_grid.RowKeySelected == "")
                    return -1;
                return Misc.ToInt32Safe(m_grid.RowKeySelected);
            }
        }

        internal override void LoadData()
        {
            // Columns with no header take the description of their field in the template.
            foreach (DataGridViewColumn c in m_grid.Grid.Columns)
            {
                // Once a header is filled it is no longer empty, so later reloads leave it as it
                // is.
                if (c.HeaderText == "" && Data.TemplateRow.ContainsKey(c.Name))
                    c.HeaderText = Data.TemplateRow[c.Name].Description;
            }
            m_grid.LoadData(GetTableViewData());
        }

        protected virtual List<Dictionary<string, string>> GetTableViewData()
        {
            return Data.GetTableViewData();
        }

        protected virtual int AddDataRow()
        {
            return Data.AddRow();
        }

        /// <summary>
        /// Shows the edit dialog for row idx; true when it was closed with OK.
        /// </summary>
        private bool EditRow(int idx, bool newrow)
        {
            // These three must be set before ShowDialog, because the dialog reads them in its Load
            // handler to build its caption and fill its controls.
            m_editform.Data = Data;
            m_editform.Row = idx;
            m_editform.NewRow = newrow;
            // Only OK counts; the dialog sets OK itself after the row passes validation and is
            // saved.
            return m_editform.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Reloads the grid, selects row idx and reports the change.
        /// </summary>
        private void RowChanged(int idx)
        {
            // The grid is reloaded before the selection is set, so the key for idx is already
            // among its lines.
            LoadData();
            m_grid.RowKeySelected = idx.ToString();
            OFBctrl_DataChanged(this, EventArgs.Empty);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The row is added to Data before the dialog opens, so the dialog edits it in place at
            // idx.
            int idx = AddDataRow();
            if (!EditRow(idx, true))
            {
                // A cancelled dialog leaves no new row behind.
                Data.DeleteRow(idx);
                return;
            }
            RowChanged(idx);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int idx = DataSelectedIndex;
            // With no selected row there is nothing to edit.
            if (idx == -1)
                return;
            if (EditRow(idx, false))
                RowChanged(idx);
        }

        private void m_grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header line, so double-clicking a column header does not
            // open the dialog.
            if (e.RowIndex >= 0)
                btnEdit_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (DataSelectedIndex == -1)
                return;
            if (MessageBox.Show(AlneNorRes.str_delete_question,
                    AlneNorRes.str_message_box_title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DeleteSelectedRow();
        }

        /// <summary>
        /// Removes the selected row once the user has agreed; the row that takes its place, or
        /// the last one, is selected then.
        /// </summary>
        internal void DeleteSelectedRow()
        {
            // idx is read before BeforeDelete is raised, so handlers still see the row that is
            // about to go through DataSelectedIndex.
            int idx = DataSelectedIndex;
            if (BeforeDelete != null)
                BeforeDelete(this, EventArgs.Empty);
            Data.DeleteRow(idx);
            // Example: with 5 rows, deleting index 2 selects index 2, which is now the row that
            // followed it. Deleting index 4 leaves Count at 4, so index 3 is selected. Deleting
            // the only row passes -1.
            RowChanged(idx < Data.Count ? idx : idx - 1);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            int idx = DataSelectedIndex;
            if (idx == -1)
                return;
            // RowCopy returns the index of the new copy, and that copy becomes the selected row.
            RowChanged(Data.RowCopy(idx));
        }

        /// <summary>
        /// Moves row idx one place up or down; its new index, or -1 when it can't move.
        /// </summary>
        protected virtual int MoveRow(int idx, bool up)
        {
            return up ? Data.RowMoveUp(idx) : Data.RowMoveDown(idx);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            int idx = MoveRow(DataSelectedIndex, true);
            // -1 means the row did not move, so the grid is not reloaded and no change is
            // reported.
            if (idx != -1)
                RowChanged(idx);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            int idx = MoveRow(DataSelectedIndex, false);
            if (idx != -1)
                RowChanged(idx);
        }

        private void m_grid_RowSelectionChanged(object sender, EventArgs e)
        {
            // The grid clears its selection when it is disposed; the page is gone by then.
            if (RowSelectionChanged != null && !Disposing)
                RowSelectionChanged(this, e);
        }
    }
}
