/*
 * Exercises the grid control, its column descriptors and the Misc conversion helpers with xUnit
 * tests. The grid test shows a form and loads string dictionaries into typed columns. It then
 * checks the stored cell values against the formatted ones, and checks selection by key across a
 * reload. Column tests check the format string and default alignment that each type yields. The
 * Misc tests check that bad or missing input converts to a default, and cover MD5 hex output,
 * email checks and RTF paragraph breaks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Meldato;
using Meldato.Grid;
using Xunit;

// WinForms and the GDI+ text layout under Mono are not safe across threads: test classes run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlneNor.Tests
{
    public class MeldatoGridTests
    {
        /// <summary>
        /// Only id "9" gets a share text that parses as a number ("1000000,5"). Every other id gets
        /// non-numeric text, so one load shows the formatting of both cases.
        /// </summary>
        static Dictionary<string, string> Row(string id, string name, string valid)
        {
            return new Dictionary<string, string> { { "lic_id", id }, { "c_name", name }, { "lic_valid", valid },
                { "o_date", "2026-12-13 14:50:19" }, { "share", id == "9" ? "1000000,5" : "не число" } };
        }

        [Fact]
        public void LoadsTypedRowsAndReadsBackTheSelectedKey()
        {
            using (Form f = new Form())
            {
                MeldatoGridCtrl grid = new MeldatoGridCtrl();
                f.Controls.Add(grid);
                // The "empty" column names a field that no row dictionary holds, so its cells get
                // no value.
                MeldatoGridColumn[] cols = {
                    new MeldatoGridColumn("c_name", "Назва", 200),
                    new MeldatoGridColumn("o_date", MeldatoGridColumn.MeldatoGridColumnType.egcDate),
                    new MeldatoGridColumn("lic_valid", MeldatoGridColumn.MeldatoGridColumnType.egcBool),
                    new MeldatoGridColumn("lic_id", MeldatoGridColumn.MeldatoGridColumnType.egcInt),
                    new MeldatoGridColumn("share", MeldatoGridColumn.MeldatoGridColumnType.egcDouble),
                    new MeldatoGridColumn("empty", MeldatoGridColumn.MeldatoGridColumnType.egcDate)
                };
                // lic_id is the key column, so RowKeySelected reads and writes through it. It is
                // hidden, so the key shows in no cell.
                cols[3].KeyColumn = true;
                cols[3].Visible = false;
                grid.Initialize(cols, true);
                f.Show();

                // Each dictionary key is matched to a column field name.
                grid.LoadData(new List<Dictionary<string, string>> { Row("7", "Альфа", "true"), Row("9", "Бета", "false") });
                // Setting the key "9" selects the second loaded row, the one named "Бета".
                grid.RowKeySelected = "9";

                Assert.Equal("9", grid.RowKeySelected);
                DataGridViewRow sel = grid.Grid.SelectedRows[0];
                Assert.Equal("Бета", sel.Cells["c_name"].Value);
                // The cells keep the strings they were given and show them by the column's type;
                // text that does not read as that type, and a column that the rows do not hold,
                // show as they are.
                Assert.Equal("false", sel.Cells["lic_valid"].Value);
                // The bool column turns the stored text into a bool for display: "false" gives
                // false, and row 0's "true" gives true.
                Assert.Equal(false, sel.Cells["lic_valid"].FormattedValue);
                Assert.Equal(true, grid.Grid.Rows[0].Cells["lic_valid"].FormattedValue);
                Assert.Equal("2026-12-13 14:50:19", sel.Cells["o_date"].Value);
                // With format "d", the stored text "2026-12-13 14:50:19" shows as "13.12.2026".
                // This relies on a current culture whose short date is day.month.year.
                Assert.Equal("13.12.2026", sel.Cells["o_date"].FormattedValue);
                // The expected text needs a culture with a no-break space as group separator and a
                // comma as decimal separator.
                Assert.Equal("1\u00a0000\u00a0000,5", sel.Cells["share"].FormattedValue);
                Assert.Equal("не число", grid.Grid.Rows[0].Cells["share"].FormattedValue);
                // A column with no value in the row formats as an empty string, not as a default
                // date.
                Assert.Equal("", sel.Cells["empty"].FormattedValue);

                // A reload keeps the selected key; an unknown key clears the selection.
                grid.LoadData(new List<Dictionary<string, string>> { Row("9", "Бета", "true"), Row("7", "Альфа", "true") });
                // The second load puts "9" first, and the key still reads "9". The selection
                // follows the key, not the row position.
                Assert.Equal("9", grid.RowKeySelected);
                grid.RowKeySelected = "42";
                // Key "42" matches no row, so the selection is cleared and the key reads back as
                // "".
                Assert.Equal("", grid.RowKeySelected);
            }
        }

        [Fact]
        public void ContextMenuIsHandedToTheGrid()
        {
            // The control is never put on a form here; the menu set on it must still reach its
            // inner Grid.
            MeldatoGridCtrl grid = new MeldatoGridCtrl();
            ContextMenuStrip menu = new ContextMenuStrip();
            grid.ContextMenuStrip = menu;
            Assert.Same(menu, grid.Grid.ContextMenuStrip);
        }
    }

    public class MeldatoGridColumnTests
    {
        [Theory]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcInt, "N0")]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcMoney, "N2")]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcMoneyTh, "#,##0.###")]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcDate, "d")]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcDatetime, "G")]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcText, "")]
        public void FormatFollowsTheType(MeldatoGridColumn.MeldatoGridColumnType t, string format)
        {
            // The format comes from the type alone. Text columns get an empty format, so values
            // show unchanged.
            Assert.Equal(format, new MeldatoGridColumn("c", t).Format);
        }

        [Theory]
        [InlineData(2, "#,##0.##")]
        [InlineData(10, "#,##0.##########")]
        [InlineData(0, "#,##0")]
        public void DoubleFormatTakesThePrecision(int prec, string format)
        {
            // The double format is "#,##0" plus a point and one '#' per digit of NumericPrecision.
            // For example, 2 gives "#,##0.##", and 0 drops the point.
            MeldatoGridColumn c = new MeldatoGridColumn("c", MeldatoGridColumn.MeldatoGridColumnType.egcDouble);
            c.NumericPrecision = prec;
            Assert.Equal(format, c.Format);
        }

        [Theory]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcDouble, DataGridViewContentAlignment.MiddleRight)]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcBool, DataGridViewContentAlignment.MiddleCenter)]
        [InlineData(MeldatoGridColumn.MeldatoGridColumnType.egcDate, DataGridViewContentAlignment.MiddleLeft)]
        public void AlignmentDefaultsByTypeUntilSet(MeldatoGridColumn.MeldatoGridColumnType t, DataGridViewContentAlignment def)
        {
            // Default alignment follows the type: double is right, bool is centre, date is left.
            // Setting NotSet goes back to that default instead of storing NotSet.
            MeldatoGridColumn c = new MeldatoGridColumn("c", t);
            Assert.Equal(def, c.Alignment);
            c.Alignment = DataGridViewContentAlignment.TopRight;
            Assert.Equal(DataGridViewContentAlignment.TopRight, c.Alignment);
            c.Alignment = DataGridViewContentAlignment.NotSet;
            Assert.Equal(def, c.Alignment);
        }
    }

    public class MiscTests
    {
        [Theory]
        [InlineData("3000000000")]
        [InlineData("abc")]
        [InlineData(null)]
        public void Int32GivesZeroOnBadText(string s)
        {
            // 3000000000 is above Int32.MaxValue (2147483647), so an overflow gives 0 just as
            // non-numeric text and null do.
            Assert.Equal(0, Misc.ToInt32Safe(s));
        }

        [Fact]
        public void OtherConversionsGiveZeroOnBadText()
        {
            // "-1" is below the UInt32 range, and the 20-digit text is beyond Int64.MaxValue; both
            // give 0.
            Assert.Equal(0u, Misc.ToUInt32Safe("-1"));
            Assert.Equal(0L, Misc.ToLongSafe("99999999999999999999"));
            Assert.Equal(0.0, Misc.ToDoubleSafe("x"));
        }

        [Fact]
        public void MissingOrBadAttributesGiveDefaults()
        {
            // The XmlAttribute overloads give the same defaults for a value that fails to parse
            // and for a null attribute.
            XmlDocument doc = new XmlDocument();
            XmlAttribute bad = doc.CreateAttribute("a");
            bad.Value = "не дата";
            Assert.Equal(DateTime.MinValue, Misc.ToDateTimeSafe(bad));
            Assert.Equal(DateTime.MinValue, Misc.ToDateTimeSafe((XmlAttribute)null));
            // 31 February is no calendar date, so well-formed text still gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, Misc.ToDateTimeSafe("31.02.2020"));
            Assert.Equal(0, Misc.ToInt32Safe(bad));
            Assert.Equal(0.0, Misc.ToDoubleSafe((XmlAttribute)null));
            Assert.Equal("", Misc.ToStringSafe((XmlAttribute)null));
        }

        [Fact]
        public void Md5IsLowerCaseHex()
        {
            // These are the known MD5 digests of "" and "abc", written as lowercase hex with no
            // separators.
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Misc.GetMD5(""));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Misc.GetMD5("abc"));
        }

        [Theory]
        [InlineData("user@example.com", true)]
        [InlineData("user@", false)]
        [InlineData("user example@mail.ua", false)]
        [InlineData("", false)]
        public void EmailCheck(string s, bool ok)
        {
            // An address fails when it is empty, has nothing after '@', or contains a space.
            Assert.Equal(ok, Misc.IsValidEmail(s));
        }

        [Fact]
        public void LineBreaksBecomeRtfParagraphs()
        {
            // "\r\n" counts as one break, and lone "\n" and "\r" each count as one. Each break
            // becomes "\par" followed by the space that ended the line.
            Assert.Equal("a\\par b\\par c\\par d", Misc.RtfReplaceEnterToPar("a\r\nb\nc\rd"));
        }
    }
}
