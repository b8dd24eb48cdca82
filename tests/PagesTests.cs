/*
 * Drives the main form's table pages through their buttons, row edit dialogs and grids, then
 * checks the page's Data table against the grid text. xUnit makes a new instance per test, so each
 * test gets a newly shown form with empty tables, disposed at the end. Page finds a Table_2_Form
 * by tab and panel name. ClickAndAnswer presses a button that opens a modal dialog while a Windows
 * Forms timer answers it step by step and closes any message boxes, collecting their texts. Tests
 * cover adds, edits, cancels, moves, copies, deletes, validation, owner and founder tables linked
 * through RUS_ZASN, and key filtering under the uk-UA culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Meldato.Grid;
using Xunit;

namespace AlneNor.Tests
{
    /// <summary>
    /// The table pages as AlneNorForm builds them, worked through their buttons; a row edit dialog
    /// is answered as a user answers it, by filling its controls and pressing OK or Відмінити.
    /// </summary>
    public class PagesTests : IDisposable
    {
        /// <summary>
        /// One form per test instance, shown in the constructor and disposed in Dispose.
        /// </summary>
        readonly AlneNorForm m_form = new AlneNorForm();

        public PagesTests()
        {
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.Dispose();
        }

        /// <summary>
        /// Brings the tab forward and returns the table page on it, or the one in the named panel.
        /// </summary>
        Table_2_Form Page(string tab, string panel = null)
        {
            // Find searches all descendants; [0] throws when no control has the name, so a
            // misspelled tab or panel fails the test at once.
            TabControl pages = (TabControl)m_form.Controls.Find("infoPages", true)[0];
            TabPage page = (TabPage)pages.Controls.Find(tab, false)[0];
            pages.SelectedTab = page;
            Control host = panel == null ? page : page.Controls.Find(panel, true)[0];
            // The table page must be the first child of the tab or panel.
            return (Table_2_Form)host.Controls[0];
        }

        static DataGridView Grid(Table_2_Form page)
        {
            // The grid is the MeldatoGridCtrl named "m_grid" inside the page; its inner
            // DataGridView holds the displayed rows.
            return ((MeldatoGridCtrl)page.Controls.Find("m_grid", true)[0]).Grid;
        }

        /// <summary>
        /// The grid key is given the row index as text, so this relies on the key column holding
        /// each row's index in Data. Select(owners, 0) picks the first owner.
        /// </summary>
        static void Select(Table_2_Form page, int idx)
        {
            ((MeldatoGridCtrl)page.Controls.Find("m_grid", true)[0]).RowKeySelected = idx.ToString();
        }

        static List<string> Column(Table_2_Form page, string field)
        {
            // Cells hold strings, so this is the displayed text of the grid's visible rows, not of
            // every row in Data.
            return Grid(page).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[field].Value).ToList();
        }

        static void Click(Table_2_Form page, string button)
        {
            ((Button)page.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Presses the button that opens the row edit dialog, and answers the dialog each time it
        /// shows with the next step; the message boxes shown meanwhile are closed and their texts
        /// returned.
        /// </summary>
        static List<string> ClickAndAnswer(Table_2_Form page, string button, params Action<RowEditFormBase>[] steps)
        {
            List<string> shown = new List<string>();
            int step = 0;
            bool busy = false;
            // A Windows Forms timer ticks on the UI thread, so its ticks also run inside the modal
            // dialog's message loop while Click below is still waiting.
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                // Message boxes are handled first. On a tick that closed one, no step runs, so a
                // step never acts on a dialog with a box still over it.
                List<string> boxes = CloseMessageBoxes();
                shown.AddRange(boxes);
                if (boxes.Count > 0)
                    return;
                // The first visible row edit dialog, if any; hidden ones are skipped.
                RowEditFormBase dlg = Application.OpenForms.OfType<RowEditFormBase>().FirstOrDefault(f => f.Visible);
                // busy stops a second step from being queued before the first has run. Once every
                // step is used, ticks only close message boxes.
                if (busy || dlg == null || step == steps.Length)
                    return;
                // The step runs after the tick: Mono fires no tick while its own tick runs, and
                // the step may show a message box.
                busy = true;
                // The step and the dialog are caught in locals, so the queued call sees them even
                // if later ticks change step.
                Action<RowEditFormBase> next = steps[step++];
                // BeginInvoke queues the step on the dialog's message loop. busy is cleared only
                // after the step returns, including any message box it raised.
                dlg.BeginInvoke((Action)(() => { next(dlg); busy = false; }));
            };
            t.Start();
            // The timer must already run, because the click does not return while the dialog it
            // opens waits for an answer.
            Click(page, button);
            // Stopped and disposed before returning, so no tick reaches the forms of a later call
            // or test.
            t.Stop();
            t.Dispose();
            return shown;
        }

        /// <summary>
        /// Closes the message boxes that are showing and returns their texts.
        /// </summary>
        internal static List<string> CloseMessageBoxes()
        {
            List<string> texts = new List<string>();
            // OpenForms is copied first because Close changes the collection during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    // The box text is read by reflection from the private field "msgbox_text" of
                    // the Mono message box form.
                    texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            return texts;
        }

        /// <summary>
        /// Answers the dialog once: with OK, every field left empty is filled with 1, as a user
        /// fills the fields the report asks for, then the named fields are typed.
        /// </summary>
        static void ClickAndAnswer(Table_2_Form page, string button, bool ok, params string[] fieldvalues)
        {
            List<string> shown = ClickAndAnswer(page, button, dlg =>
            {
                // Filling the empty TextBoxes happens only for OK, so the required-field checks
                // pass. Named fields are typed after it and override the "1". DateTimePickers and
                // combos are left alone.
                if (ok)
                    foreach (TextBox tb in Controls(dlg).OfType<TextBox>().Where(c => c.Text == ""))
                        tb.Text = "1";
                Fill(dlg, fieldvalues);
                Press(dlg, ok ? "OKBtn" : "CancelBtn");
            });
            // The one-step form expects no message box at all, so any validation error fails the
            // test here.
            Assert.Empty(shown);
        }

        static IEnumerable<Control> Controls(Control c)
        {
            // A depth-first walk: each control, then all its descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }

        static void Fill(RowEditFormBase dlg, params string[] fieldvalues)
        {
            // fieldvalues alternates control name and value; an odd count would read past the end.
            for (int i = 0; i < fieldvalues.Length; i += 2)
            {
                Control c = dlg.Controls.Find(fieldvalues[i], true)[0];
                if (c is DateTimePicker)
                    ((DateTimePicker)c).Value = DateTime.ParseExact(fieldvalues[i + 1], "dd.MM.yyyy", null);
                else
                    c.Text = fieldvalues[i + 1];
            }
        }

        static void Press(RowEditFormBase dlg, string button)
        {
            ((Button)dlg.Controls.Find(button, true)[0]).PerformClick();
        }

        [Theory]
        [InlineData("Page_VLA_CSHIP", null, "RUS_NAME", "VLA_CP")]
        [InlineData("Page_VLA_RES", null, "RUS_NAME", "VLA_CP")]
        [InlineData("Page_ORG_CSHIP", "panelCSHIP", "RUS_NAME", "VLA_CP")]
        [InlineData("Page_VLA_REGISTR", null, "RUS_NAME", "R_VIN")]
        [InlineData("Page_ORG_CONT", "panelCONT", "RUS_NAME", "OPYS_KONT")]
        [InlineData("Page_ORG_CONT", "panelCONT_F", "SUM_DOG", null)]
        [InlineData("Page_ORG_FILIA", null, "FIL_P", null)]
        [InlineData("Page_ORG_ZASN", "panelCSHIP", "RUS_NAME", "ST_CAP")]
        [InlineData("Page_CORP_REGISTR", null, "RUS_NAME", "VLA_CAP")]
        [InlineData("Page_CORP_CP", null, "RUS_NAME", "VLA_CP")]
        public void AddKeepsTheTypedRowWithItsDecimalCommaAndMarksTheReportChanged(string tab, string panel, string textfield, string numfield)
        {
            Table_2_Form page = Page(tab, panel);
            // Some tables have no numeric field to test, so only the text field is typed.
            if (numfield == null)
                ClickAndAnswer(page, "btnAdd", true, textfield, "Перший рядок");
            else
                ClickAndAnswer(page, "btnAdd", true, textfield, "Перший рядок", numfield, "12,5");

            Assert.Single(page.Data);
            Assert.Equal("Перший рядок", page.Data[0][textfield].AsString);
            Assert.Equal(new[] { "Перший рядок" }, Column(page, textfield));
            // The new row is selected after the add.
            Assert.Equal(0, page.DataSelectedIndex);
            if (numfield != null)
            {
                Assert.Equal(12.5, page.Data[0][numfield].AsDouble);
                Assert.Equal(new[] { "12,5" }, Column(page, numfield));
            }
            // A trailing "*" in the form title marks the report as changed.
            Assert.EndsWith("*", m_form.Text);
        }

        [Fact]
        public void TheNumberTypedInTheDialogComesBackInThePrint()
        {
            Table_2_Form page = Page("Page_VLA_CSHIP");
            ClickAndAnswer(page, "btnAdd", true, "RUS_NAME", "Іваненко", "VLA_CP", "0,125");

            // GeneratePrint writes the table text; the typed "0,125" must come back with its comma
            // and all its digits.
            string print = page.Data.GeneratePrint();

            Assert.Contains("0,125", print);
        }

        [Fact]
        public void ADatePickedInTheBlankPickerIsSavedAndABlankOneStaysEmpty()
        {
            Table_2_Form page = Page("Page_CORP_CP");
            // The fill step leaves date pickers as they are, so this row keeps a blank DAT_STOP.
            ClickAndAnswer(page, "btnAdd", true, "RUS_NAME", "Без дати");
            ClickAndAnswer(page, "btnAdd", true, "RUS_NAME", "З датою", "DAT_STOP", "05.03.2024");

            // A blank picker is saved as DateTime.MinValue and shows as an empty cell.
            Assert.Equal(DateTime.MinValue, page.Data[0]["DAT_STOP"].AsDateTime);
            // Only the date part is compared.
            Assert.Equal(new DateTime(2024, 3, 5), page.Data[1]["DAT_STOP"].AsDateTime.Date);
            Assert.Equal(new[] { "", "05.03.2024" }, Column(page, "DAT_STOP"));
        }

        [Fact]
        public void CancelOnANewRowLeavesNoRowAndNoChange()
        {
            Table_2_Form page = Page("Page_ORG_CSHIP", "panelCSHIP");

            // Cancel on a new row must remove the row the add made.
            ClickAndAnswer(page, "btnAdd", false, "RUS_NAME", "Скасоване");

            Assert.Empty(page.Data);
            Assert.Empty(Column(page, "RUS_NAME"));
            Assert.DoesNotContain("*", m_form.Text);
            // The cancelled row took no link number with it.
            ClickAndAnswer(page, "btnAdd", true, "RUS_NAME", "Власник");
            // The next owner still gets link number "1", so the cancelled row used none.
            Assert.Equal("1", page.Data[0]["RUS_ZASN"].AsString);
        }

        [Fact]
        public void EditSavesTheSelectedRowOnOkAndNothingOnCancel()
        {
            Table_2_Form page = Page("Page_VLA_REGISTR");
            ClickAndAnswer(page, "btnAdd", true, "RUS_NAME", "Перший", "R_VIN", "100");
            ClickAndAnswer(page, "btnAdd", true, "RUS_NAME", "Другий", "R_VIN", "200");
            // Each add selects its new row, so btnEdit below edits the second row.
            Assert.Equal(1, page.DataSelectedIndex);

            ClickAndAnswer(page, "btnEdit", true, "RUS_POSP", "Директор", "R_VIN", "250,75");
            // A cancelled edit leaves RUS_NAME as "Другий".
            ClickAndAnswer(page, "btnEdit", false, "RUS_NAME", "Скасоване");

            Assert.Equal(2, page.Data.Count);
            Assert.Equal("Другий", page.Data[1]["RUS_NAME"].AsString);
            Assert.Equal("Директор", page.Data[1]["RUS_POSP"].AsString);
            // The first row keeps "100"; the edited row shows "250,75".
            Assert.Equal(new[] { "100", "250,75" }, Column(page, "R_VIN"));
        }

        [Fact]
        public void OkRefusesARowThatBreaksItsFieldsRulesAndCancelThenLeavesTheRowAsItWas()
        {
            Table_2_Form page = Page("Page_VLA_CSHIP");
            // 256 characters is one more than the 255 the error message names as the limit.
            string longname = new string('Я', 256);
            string kept = null;

            // On the first OK the dialog refuses the row and shows a message box. The dialog stays
            // open with its text, so the second step can read it back and complete the row.
            List<string> shown = ClickAndAnswer(page, "btnAdd",
                dlg => { Fill(dlg, "RUS_NAME", longname); Press(dlg, "OKBtn"); },
                dlg =>
                {
                    kept = dlg.Controls.Find("RUS_NAME", true)[0].Text;
                    Fill(dlg, "RUS_NAME", "Іваненко", "RUS_CITIZEN", "Громадянство", "RUS_CITY", "Місто", "VLA_CP", "5");
                    Press(dlg, "OKBtn");
                });

            // All problems come in one box, joined by "\n": the length error first, then each
            // empty required field.
            Assert.Equal(new[] { string.Join("\n",
                string.Format(AlneNorRes.str_err_string_field_length, "Прізвище, ім'я, по батькові фізичної особи", 256, 255),
                string.Format(AlneNorRes.str_err_string_empty_field, "Громадянство"),
                string.Format(AlneNorRes.str_err_string_empty_field, "Місце проживання"),
                string.Format(AlneNorRes.str_err_string_empty_field, "Розмір частки в статутному капіталі емітента, %")) }, shown);
            Assert.Equal(longname, kept);
            Assert.Equal(new[] { "Іваненко" }, Column(page, "RUS_NAME"));

            // Editing with an empty name is refused with one box. Cancel then leaves the row with
            // its saved values, so VLA_CP stays 5, not the 7 typed.
            shown = ClickAndAnswer(page, "btnEdit",
                dlg => { Fill(dlg, "RUS_NAME", "", "VLA_CP", "7"); Press(dlg, "OKBtn"); },
                dlg => Press(dlg, "CancelBtn"));

            Assert.Single(shown);
            Assert.Equal("Іваненко", page.Data[0]["RUS_NAME"].AsString);
            Assert.Equal(5, page.Data[0]["VLA_CP"].AsDouble);
        }

        [Fact]
        public void CopyAndMovesKeepTheSelectionOnTheRow()
        {
            Table_2_Form page = Page("Page_ORG_FILIA");
            ClickAndAnswer(page, "btnAdd", true, "FIL_P", "А");
            ClickAndAnswer(page, "btnAdd", true, "FIL_P", "Б");
            // Up on the second row swaps it with the first, and the selection follows it to index
            // 0.
            Click(page, "btnUp");
            Assert.Equal(new[] { "Б", "А" }, Column(page, "FIL_P"));
            Assert.Equal(0, page.DataSelectedIndex);

            // Up on the first row changes nothing. Copy appends the copy at the end and selects
            // it, index 2.
            Click(page, "btnUp");
            Click(page, "btnCopy");
            Assert.Equal(new[] { "Б", "А", "Б" }, Column(page, "FIL_P"));
            Assert.Equal(2, page.DataSelectedIndex);

            // Down on the last row changes nothing. Up then swaps rows 2 and 1, giving Б, Б, А
            // with index 1 selected.
            Click(page, "btnDown");
            Click(page, "btnUp");
            Assert.Equal(new[] { "Б", "Б", "А" }, Column(page, "FIL_P"));
            Assert.Equal(1, page.DataSelectedIndex);
        }

        [Fact]
        public void TheLowerTableShowsAndAddsOnlyTheSelectedOwnersRows()
        {
            Table_2_Form owners = Page("Page_ORG_CSHIP", "panelCSHIP");
            // Both tables sit on the same tab. Founders link to an owner through RUS_ZASN and show
            // only the selected owner's rows.
            Table_2_Form founders = Page("Page_ORG_CSHIP", "panelCSHIP_UR");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 1");
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 1", "FND_CH", "10,5");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 2");
            // Adding owner 2 selects it, and it has no founders yet, so the lower grid is empty.
            Assert.Empty(Column(founders, "FND_NAME"));
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 2");
            // The copy keeps the owner link of the row it copies.
            Click(founders, "btnCopy");

            Assert.Equal(new[] { "Засновник 2", "Засновник 2" }, Column(founders, "FND_NAME"));
            Select(owners, 0);
            Assert.Equal(new[] { "Засновник 1" }, Column(founders, "FND_NAME"));
            // Data holds all founders, while the grid shows only the selected owner's. Their links
            // are 1, 2, 2 in Data order.
            Assert.Equal(new[] { "1", "2", "2" }, founders.Data.Select(r => r["RUS_ZASN"].AsString));
        }

        [Fact]
        public void MovesInTheLowerTablePassOverTheRowsOfOtherOwners()
        {
            Table_2_Form owners = Page("Page_ORG_CSHIP", "panelCSHIP");
            Table_2_Form founders = Page("Page_ORG_CSHIP", "panelCSHIP_UR");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 1");
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 1");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 2");
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 2");
            Select(owners, 0);
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 3");

            // In Data order the rows are founder 1, founder 2 and founder 3, and founder 2 belongs
            // to owner 2. Up swaps founder 3 with founder 1 and passes over founder 2.
            Click(founders, "btnUp");
            Assert.Equal(new[] { "Засновник 3", "Засновник 1" }, Column(founders, "FND_NAME"));
            Click(founders, "btnDown");
            Assert.Equal(new[] { "Засновник 1", "Засновник 3" }, Column(founders, "FND_NAME"));
            // The selection follows the moved row.
            Assert.Equal("Засновник 3", founders.Data[founders.DataSelectedIndex]["FND_NAME"].AsString);
        }

        [Fact]
        public void DeletingAnOwnerTakesItsLinkedRowsWithIt()
        {
            Table_2_Form owners = Page("Page_ORG_ZASN", "panelCSHIP");
            Table_2_Form founders = Page("Page_ORG_ZASN", "panelCSHIP_UR");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 1");
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 1");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 2");
            ClickAndAnswer(founders, "btnAdd", true, "FND_NAME", "Засновник 2");
            Select(owners, 0);

            // The page method is called directly, not through a button.
            owners.DeleteSelectedRow();

            Assert.Equal(new[] { "Власник 2" }, Column(owners, "RUS_NAME"));
            // Founder 1 is removed from Data itself, not just hidden from the grid.
            Assert.Equal(new[] { "Засновник 2" }, founders.Data.Select(r => r["FND_NAME"].AsString));
            Assert.Equal(new[] { "Засновник 2" }, Column(founders, "FND_NAME"));
            // After the delete, index 0 points to the remaining owner.
            Assert.Equal(0, owners.DataSelectedIndex);
        }

        [Fact]
        public void ANewOrCopiedOwnerTakesTheNumberAfterTheHighest()
        {
            Table_2_Form owners = Page("Page_ORG_ZASN", "panelCSHIP");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 1");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 2");
            Select(owners, 0);
            owners.DeleteSelectedRow();
            Click(owners, "btnCopy");
            ClickAndAnswer(owners, "btnAdd", true, "RUS_NAME", "Власник 4");

            // After owner 1 is deleted, the highest number is 2, so the copy gets 3 and the next
            // add gets 4. Freed numbers are not reused.
            Assert.Equal(new[] { "2", "3", "4" }, owners.Data.Select(r => r["RUS_ZASN"].AsString));
        }

        [Fact]
        public void ANumberInAComboWithAHelperIsSavedFromTheHelpersKey()
        {
            CDataTable t = Page("Page_VLA_CSHIP").Data;
            // The row is made in code with AddRow, with no dialog, and given 12.5.
            t[t.AddRow()]["VLA_CP"].AsDouble = 12.5;
            using (OsoblFormBase f = new OsoblFormBase())
            {
                ComboBox cb = new ComboBox();
                cb.Name = "VLA_CP";
                f.Controls.Add(cb);
                ComboBoxHelpers h = new ComboBoxHelpers();
                h.Add("VLA_CP", new ComboBoxHelper(cb));
                // The helper maps the stored text of 12.5 to a label. SaveData must write back
                // that key, not the label, for the value to stay 12.5.
                h["VLA_CP"].LoadData(new Dictionary<string, string> { { t[0]["VLA_CP"].AsString, "Дванадцять з половиною" } });
                f.Data = t;
                f.LoadData(0, h);

                f.SaveData(0);

                Assert.Equal(12.5, t[0]["VLA_CP"].AsDouble);
            }
        }

        /// <summary>
        /// For example: a comma after "12" is allowed, a second comma is refused, and '.', letters,
        /// '-' and a leading comma are refused. Typing over a selection is checked on the text that
        /// results, so ",5" selected and replaced by ',' gives "12,"; backspace always passes.
        /// </summary>
        [Theory]
        [InlineData("12", 2, 0, ',', false)]
        [InlineData("12", 0, 0, '7', false)]
        [InlineData("", 0, 0, ',', true)]
        [InlineData("12,5", 4, 0, ',', true)]
        [InlineData("12", 2, 0, '.', true)]
        [InlineData("12", 2, 0, 'a', true)]
        [InlineData("12", 2, 0, '-', true)]
        [InlineData("12,5", 0, 4, '3', false)]
        [InlineData("12,5", 2, 2, ',', false)]
        [InlineData("12,5", 4, 0, '\b', false)]
        public void NumberFieldsLetThroughOnlyWhatStillReadsAsAUkrainianNumber(string text, int selstart, int sellength, char key, bool rejected)
        {
            CultureInfo was = CultureInfo.CurrentCulture;
            // The check depends on the current culture, so it is set to uk-UA and restored in
            // finally for the other tests.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("uk-UA");
            try
            {
                using (VLA_CSHIP_edit_Form dlg = new VLA_CSHIP_edit_Form())
                {
                    TextBox tb = (TextBox)dlg.Controls.Find("VLA_CP", true)[0];
                    tb.Text = text;
                    tb.Select(selstart, sellength);
                    KeyPressEventArgs e = new KeyPressEventArgs(key);

                    // The handler is called directly; Handled set to true means the key was
                    // refused.
                    dlg.DoubleEdit_KeyPress(tb, e);

                    Assert.Equal(rejected, e.Handled);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = was;
            }
        }
    }
}
