/*
 * Holds the settings for one grid column: name, header, width, a value kind, decimal precision,
 * visibility, a key flag and an optional alignment. The value kind drives three derived
 * properties: the value's .NET type, a display format string and a default alignment. These are
 * worked out on every read, so changing Type or NumericPrecision later changes what they return.
 * Each constructor sets the name and leaves any omitted header empty, width at 100 and kind at
 * egcText. Equals compares field values, not references.
 */
using System;
using System.Windows.Forms;

namespace Meldato.Grid
{
  public class MeldatoGridColumn
  {
    /// <summary>
    /// The chosen member is mapped by ValueType, Format and Alignment; egcText and any unlisted
    /// member fall to the string, empty-format and left-aligned cases.
    /// </summary>
    public enum MeldatoGridColumnType
    {
      egcText,
      egcInt,
      egcDouble,
      egcPercent,
      egcMoney,
      egcMoneyTh,
      egcBool,
      egcDate,
      egcDatetime
    }

    private string m_scolumnname = "";
    private string m_scolumnheader = "";

    private int m_icolumnwidth = 100;

    private MeldatoGridColumnType m_icolumntype;
    /// <summary>
    /// Read only by Format, and only for egcDouble; Percent and Money keep two decimals whatever
    /// this holds.
    /// </summary>
    private int m_inumprec = 2;

    private bool m_bvisible = true;

    private bool m_biskeycolumn;

    /// <summary>
    /// Starts at NotSet, which the Alignment getter treats as "derive from the kind".
    /// </summary>
    private DataGridViewContentAlignment m_align;


    /// <summary>
    /// Keeps the field initializers: empty name and header, width 100, kind egcText (the enum's
    /// first member).
    /// </summary>
    public MeldatoGridColumn()
    {
    }

    public MeldatoGridColumn(string cname, string cheader, int width, MeldatoGridColumnType ct)
    {
      m_scolumnname = cname;
      m_scolumnheader = cheader;
      m_icolumnwidth = width;
      m_icolumntype = ct;
    }

    public MeldatoGridColumn(string cname, string cheader, int width)
    {
      m_scolumnname = cname;
      m_scolumnheader = cheader;
      m_icolumnwidth = width;
      m_icolumntype = MeldatoGridColumnType.egcText;
    }

    public MeldatoGridColumn(string cname, string cheader)
    {
      m_scolumnname = cname;
      m_scolumnheader = cheader;
      m_icolumnwidth = 100;
      m_icolumntype = MeldatoGridColumnType.egcText;
    }

    public MeldatoGridColumn(string cname, int width)
    {
      m_scolumnname = cname;
      m_scolumnheader = "";
      m_icolumnwidth = width;
      m_icolumntype = MeldatoGridColumnType.egcText;
    }

    public MeldatoGridColumn(string cname)
    {
      m_scolumnname = cname;
      m_scolumnheader = "";
      m_icolumnwidth = 100;
      m_icolumntype = MeldatoGridColumnType.egcText;
    }

    public MeldatoGridColumn(string cname, MeldatoGridColumnType ct)
    {
      m_scolumnname = cname;
      m_scolumnheader = "";
      m_icolumnwidth = 100;
      m_icolumntype = ct;
    }

    public MeldatoGridColumn(string cname, int width, MeldatoGridColumnType ct)
    {
      m_scolumnname = cname;
      m_scolumnheader = "";
      m_icolumnwidth = width;
      m_icolumntype = ct;
    }


    //---- properties ---//

    public MeldatoGridColumnType Type
    {
      get { return m_icolumntype; }
      set { m_icolumntype = value; }
    }

    public Type ValueType
    {
      get
      {
        // Int maps to int; Double, Percent, Money and MoneyTh all map to double; Date and Datetime
        // both map to DateTime.
        if (m_icolumntype == MeldatoGridColumnType.egcInt) return typeof(int);
        else if (m_icolumntype == MeldatoGridColumnType.egcDouble || m_icolumntype == MeldatoGridColumnType.egcPercent
          || m_icolumntype == MeldatoGridColumnType.egcMoney || m_icolumntype == MeldatoGridColumnType.egcMoneyTh)
            return typeof(double);
        else if (m_icolumntype == MeldatoGridColumnType.egcBool) return typeof(bool);
        else if (m_icolumntype == MeldatoGridColumnType.egcDate || m_icolumntype
          == MeldatoGridColumnType.egcDatetime) return typeof(DateTime);
        else return typeof(string);
      }
    }

    // untuk datgrid
    public string Format
    {
      get
      {
        // Format strings follow .NET numeric and date formatting: "N0" groups thousands with no
        // decimals, "N2" always shows two decimals, and "#,##0.###" shows up to three.
        if (m_icolumntype == MeldatoGridColumnType.egcInt) return "N0";
        else if (m_icolumntype == MeldatoGridColumnType.egcPercent) return "N2";
        else if (m_icolumntype == MeldatoGridColumnType.egcMoney) return "N2";
        else if (m_icolumntype == MeldatoGridColumnType.egcMoneyTh) return "#,##0.###";
        else if (m_icolumntype == MeldatoGridColumnType.egcDouble)
        {
          string ret = "#,##0";
          // The decimal point is added on the first pass only. With precision 2 this gives
          // "#,##0.##", so 1234.5 shows as "1,234.5". With precision 0 or below, the loop never
          // runs and the result is "#,##0".
          for (int j = m_inumprec; j > 0; j--)
          {
            if (j == m_inumprec) ret += ".";
            ret += "#";
          }
          return ret;
        }
        else if (m_icolumntype == MeldatoGridColumnType.egcBool) return "";
        else if (m_icolumntype == MeldatoGridColumnType.egcDate) return "d";
        else if (m_icolumntype == MeldatoGridColumnType.egcDatetime) return "G";
        else return "";
      }
    }

    public string Name
    {
      get { return m_scolumnname; }
      set { m_scolumnname = value; }
    }


    public string Header
    {
      get { return m_scolumnheader; }
      set { m_scolumnheader = value; }
    }

    public int Width
    {
      get { return m_icolumnwidth; }
      set { m_icolumnwidth = value; }
    }

    public int NumericPrecision
    {
      get { return m_inumprec; }
      set { m_inumprec = value; }
    }

    public bool Visible
    {
      get { return m_bvisible; }
      set { m_bvisible = value; }
    }

    public bool KeyColumn
    {
      get { return m_biskeycolumn; }
      set { m_biskeycolumn = value; }
    }

    public DataGridViewContentAlignment Alignment
    {
      get
      {
        // An explicitly set alignment wins; setting NotSet again restores the derived one.
        if (m_align != DataGridViewContentAlignment.NotSet)
          return m_align;
        else if (m_icolumntype == MeldatoGridColumnType.egcInt || m_icolumntype == MeldatoGridColumnType.egcPercent
          || m_icolumntype == MeldatoGridColumnType.egcMoney || m_icolumntype == MeldatoGridColumnType.egcMoneyTh 
          || m_icolumntype == MeldatoGridColumnType.egcDouble)
          return DataGridViewContentAlignment.MiddleRight;
        else if (m_icolumntype == MeldatoGridColumnType.egcDatetime
          || m_icolumntype == MeldatoGridColumnType.egcBool)
          return DataGridViewContentAlignment.MiddleCenter;
        else return DataGridViewContentAlignment.MiddleLeft;
      }
      set { m_align = value; }
    }
    // ---------------------------------

    public override bool Equals(object o)
    {
      // The exact type check means an instance of a derived class never equals this one.
      if (o == null || o.GetType() != typeof(MeldatoGridColumn)) return false;
      MeldatoGridColumn x = (MeldatoGridColumn)o;
      // m_align is not compared, so two columns that differ only in alignment count as equal.
      return (m_icolumntype == x.m_icolumntype && m_scolumnheader == x.m_scolumnheader
            && m_scolumnname == x.m_scolumnname && m_icolumnwidth == x.m_icolumnwidth
              && m_inumprec == x.m_inumprec && m_bvisible == x.m_bvisible
                && m_biskeycolumn == x.m_biskeycolumn);

    }

    public override int GetHashCode()
    {
      // Built from fields that Equals compares, so equal columns get equal hash codes.
      return (m_scolumnname == null ? 0 : m_scolumnname.GetHashCode()) ^ m_icolumnwidth;
    }
  }
}
