using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Meldato.Grid
{
  /// <summary>
  /// A read-only grid of whole rows, described by MeldatoGridColumn objects. The cells keep the
  /// strings that LoadData gets and are shown by their column's type; the key column's value in
  /// the selected row is RowKeySelected.
  /// </summary>
  public class MeldatoGridCtrl : UserControl
  {
    private DataGridView m_grid;
    private MeldatoGridColumn[] m_columns = new MeldatoGridColumn[0];
    private bool m_bdisablecontrols;

    public event EventHandler RowSelectionChanged;

    public MeldatoGridCtrl()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.m_grid = new System.Windows.Forms.DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
      this.SuspendLayout();
      // 
      // m_grid
      // 
      this.m_grid.AllowUserToAddRows = false;
      this.m_grid.AllowUserToDeleteRows = false;
      this.m_grid.AllowUserToResizeRows = false;
      this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grid.MultiSelect = false;
      this.m_grid.Name = "m_grid";
      this.m_grid.ReadOnly = true;
      this.m_grid.RowHeadersVisible = false;
      this.m_grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.m_grid.TabIndex = 0;
      this.m_grid.SelectionChanged += new System.EventHandler(this.m_grid_SelectionChanged);
      this.m_grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.m_grid_CellMouseDown);
      this.m_grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.m_grid_CellFormatting);
      // 
      // MeldatoGridCtrl
      // 
      this.Controls.Add(this.m_grid);
      this.Name = "MeldatoGridCtrl";
      this.Size = new System.Drawing.Size(400, 200);
      ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
      this.ResumeLayout(false);
    }

    public DataGridView Grid
    {
      get { return m_grid; }
    }

    public bool DisableControls
    {
      get { return m_bdisablecontrols; }
      set
      {
        m_bdisablecontrols = value;
        m_grid.Enabled = !value;
      }
    }

    /// <summary>
    /// "" when no row is selected or no column is the key. Setting a value selects the row that
    /// holds it, or clears the selection when no row does.
    /// </summary>
    public string RowKeySelected
    {
      get
      {
        string key = KeyColumnName();
        if (key == "" || m_grid.SelectedRows.Count == 0)
          return "";
        object v = m_grid.SelectedRows[0].Cells[key].Value;
        return v == null ? "" : v.ToString();
      }
      set
      {
        string key = KeyColumnName();
        if (key == "")
          return;
        m_grid.ClearSelection();
        foreach (DataGridViewRow row in m_grid.Rows)
        {
          if (row.Cells[key].Value != null && row.Cells[key].Value.ToString() == value)
          {
            row.Selected = true;
            m_grid.CurrentCell = row.Cells[FirstVisibleColumn()];
            break;
          }
        }
      }
    }

    public void Initialize(MeldatoGridColumn[] columns, bool breadonly)
    {
      m_columns = columns;
      m_grid.Rows.Clear();
      m_grid.Columns.Clear();
      m_grid.ReadOnly = breadonly;
      foreach (MeldatoGridColumn c in columns)
      {
        DataGridViewColumn gc = new DataGridViewTextBoxColumn();
        if (c.Type == MeldatoGridColumn.MeldatoGridColumnType.egcBool)
          gc = new DataGridViewCheckBoxColumn() { CellTemplate = new MeldatoGridCheckBoxCell() };
        gc.Name = c.Name;
        gc.HeaderText = c.Header;
        gc.Width = c.Width;
        gc.Visible = c.Visible;
        gc.DefaultCellStyle.Format = c.Format;
        gc.DefaultCellStyle.Alignment = c.Alignment;
        gc.SortMode = DataGridViewColumnSortMode.NotSortable;
        m_grid.Columns.Add(gc);
      }
    }

    /// <summary>
    /// Replaces the rows; a column that a row does not hold stays empty. The row selected
    /// before is selected again when its key is still there.
    /// </summary>
    public void LoadData(List<Dictionary<string, string>> rows)
    {
      string selected = RowKeySelected;
      m_grid.Rows.Clear();
      foreach (Dictionary<string, string> r in rows)
      {
        DataGridViewRow row = new DataGridViewRow();
        row.CreateCells(m_grid);
        for (int i = 0; i < m_grid.Columns.Count; i++)
        {
          string v;
          row.Cells[i].Value = r.TryGetValue(m_grid.Columns[i].Name, out v) ? v : "";
        }
        m_grid.Rows.Add(row);
      }
      if (selected != "")
        RowKeySelected = selected;
    }

    private string KeyColumnName()
    {
      foreach (MeldatoGridColumn c in m_columns)
        if (c.KeyColumn)
          return c.Name;
      return "";
    }

    private int FirstVisibleColumn()
    {
      for (int i = 0; i < m_grid.Columns.Count; i++)
        if (m_grid.Columns[i].Visible)
          return i;
      return 0;
    }

    protected override void OnContextMenuStripChanged(EventArgs e)
    {
      // The grid fills the control and takes the mouse, so the menu is handed on to it.
      m_grid.ContextMenuStrip = ContextMenuStrip;
      base.OnContextMenuStripChanged(e);
    }

    private void m_grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      // A right click selects the row under the mouse, so the menu acts on that row.
      if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
      {
        m_grid.ClearSelection();
        m_grid.Rows[e.RowIndex].Selected = true;
        m_grid.CurrentCell = m_grid.Rows[e.RowIndex].Cells[FirstVisibleColumn()];
      }
    }

    /// <summary>
    /// Text that reads, in the current culture, as the column's value type is shown in the
    /// column's format, and other text or an empty cell as it is.
    /// </summary>
    private void m_grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      MeldatoGridColumn c = m_columns[e.ColumnIndex];
      string s = e.Value as string;
      DateTime d;
      double n;
      int i;
      IFormattable v = null;
      if (c.ValueType == typeof(DateTime) && DateTime.TryParse(s, out d))
        v = d;
      else if (c.ValueType == typeof(double) && double.TryParse(s, out n))
        v = n;
      else if (c.ValueType == typeof(int) && int.TryParse(s, out i))
        v = i;
      if (v == null)
        return;
      e.Value = v.ToString(c.Format, CultureInfo.CurrentCulture);
      e.FormattingApplied = true;
    }

    private void m_grid_SelectionChanged(object sender, EventArgs e)
    {
      if (RowSelectionChanged != null)
        RowSelectionChanged(this, e);
    }
  }

  /// <summary>
  /// The check box of a Boolean column, ticked for the cell's string "true". Mono ticks a check
  /// box only for a Boolean value, so the box is drawn here from the formatted value.
  /// </summary>
  class MeldatoGridCheckBoxCell : DataGridViewCheckBoxCell
  {
    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
      TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
    {
      return "true".Equals(value);
    }

    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
      DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
      DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
      base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle,
        advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
      Size box = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
      CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + (cellBounds.Width - box.Width) / 2,
        cellBounds.Y + (cellBounds.Height - box.Height) / 2),
        true.Equals(formattedValue) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
    }
  }
}
