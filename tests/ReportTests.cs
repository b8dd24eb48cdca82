/*
 * Tests the EmRUS report model, its table views and prints, and the form that shows it, under the
 * uk-UA culture. The constructor switches the thread culture and Dispose restores it, so each test
 * runs with comma decimals and its culture change doesn't leak to later tests. NewReport builds an
 * empty report from the template XML. AddRow and FilledReport put data into all twelve tables,
 * with owner rows linked to their _UR rows. Reparse mimics writing and reading the file, and Print
 * sends the report's RTF through a temporary file. The tests cover clearing, saving and loading,
 * printing and refilling the form, then the value-level rules these rely on: number and date
 * parsing, filtering, cutting, linking and validation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Meldato.Grid;
using Xunit;

namespace AlneNor.Tests
{
    /// <summary>
    /// The report as AlneNorForm holds it: an EmRUS whose tables take their fields from the
    /// AlneNorRes.osobl template, saved, loaded and printed through EmRUS. Runs under uk-UA, as the
    /// program's users run it.
    /// </summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Read at construction, before the constructor replaces it, so Dispose can put back
        /// whatever culture the thread had before this test.
        /// </summary>
        readonly CultureInfo m_oldculture = Thread.CurrentThread.CurrentCulture;

        public ReportTests()
        {
            // The expected view and print strings such as "12,5" and "30,75" rely on this
            // culture's comma decimal separator.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("uk-UA");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = m_oldculture;
        }

        /// <summary>
        /// Every test that loops over this list expects each name to be a table of a freshly
        /// initialized report.
        /// </summary>
        static readonly string[] Tables = { "VLA_CSHIP", "VLA_RES", "VLA_REGISTR", "ORG_CSHIP", "ORG_CSHIP_UR", "ORG_CONT",
            "ORG_CONT_F", "ORG_FILIA", "ORG_ZASN", "ORG_ZASN_UR", "CORP_REGISTR", "CORP_CP" };

        /// <summary>
        /// A new report, initialized from the template as AlneNorForm_Load does it.
        /// </summary>
        static EmRUS NewReport()
        {
            EmRUS r = new EmRUS();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(AlneNorRes.osobl);
            // The template document supplies each table's fields, their descriptions and their
            // value types, which the first test checks.
            r.InitializeNewTable(doc);
            return r;
        }

        /// <summary>
        /// Adds a row to the table and sets its fields, given as name, value pairs (numbers and
        /// dates as they stand in the report XML).
        /// </summary>
        static CDataRow AddRow(EmRUS r, string table, params string[] fv)
        {
            CDataTable t = r[table];
            // AddRow returns the new row's index, which is then used to fetch the row itself.
            CDataRow row = t[t.AddRow()];
            // fv must have an even length: with an odd count, fv[i + 1] throws for the last name.
            for (int i = 0; i < fv.Length; i += 2)
                row[fv[i]].SetFromXMLString(fv[i + 1]);
            return row;
        }

        /// <summary>
        /// A report with rows in every table; the second ORG_CSHIP / ORG_ZASN owner has its own
        /// _UR row.
        /// </summary>
        static EmRUS FilledReport()
        {
            EmRUS r = NewReport();
            r.m_name = "ПрАТ \"Емітент\"";
            r.m_edrpou = "12345678";
            r.m_regnum = "№ 15/2";
            r.m_regdate = new DateTime(2026, 3, 14);
            // The newline in OPYS lets the print test check that a line break becomes an RTF
            // "\par".
            AddRow(r, "VLA_CSHIP", "RUS_NAME", "Петренко Петро", "RUS_CITIZEN", "Громадянство-1", "RUS_CITY", "Місто-1", "VLA_CP", "12.5", "OPYS", "Опис\nдругий рядок");
            // A value this small checks that loading gives back exactly the saved double.
            AddRow(r, "VLA_RES", "RUS_NAME", "Сидоренко Іван", "RUS_CITIZEN", "Громадянство-2", "RUS_CITY", "Місто-2", "VLA_CP", "0.0000000001", "OPYS", "Опис-2");
            AddRow(r, "VLA_REGISTR", "RUS_NAME", "Коваль Олена", "RUS_CITIZEN", "Громадянство-3", "RUS_CITY", "Місто-3", "RUS_CITY_T", "Misto-3",
                "RUS_POSP", "Директор", "RISH_POSP", "Наказ 7", "R_VIN", "1500", "OSN_FUNC", "Управління");
            CDataRow o1 = AddRow(r, "ORG_CSHIP", "RUS_NAME", "Власник-1", "RUS_CITY", "Місто-4", "RUS_NUM", "N-4", "RUS_LEI", "LEI4", "VLA_CP", "25", "OPYS", "Опис-4");
            CDataRow o2 = AddRow(r, "ORG_CSHIP", "RUS_NAME", "Власник-2", "RUS_CITY", "Місто-5", "RUS_NUM", "N-5", "RUS_LEI", "LEI5", "VLA_CP", "30.75", "OPYS", "Опис-5");
            // RUS_ZASN isn't set on the owner rows, so the value each new owner row already holds
            // is copied into its _UR row as a string, and that shared value is the link.
            AddRow(r, "ORG_CSHIP_UR", "FND_NAME", "Засновник-1", "FND_ADDR", "Адреса-1", "FND_EDRPOU", "11111111", "FND_CH", "10.5", "RUS_ZASN", o1["RUS_ZASN"]);
            AddRow(r, "ORG_CSHIP_UR", "FND_NAME", "Засновник-2", "FND_ADDR", "Адреса-2", "FND_EDRPOU", "22222222", "FND_CH", "20", "RUS_ZASN", o2["RUS_ZASN"]);
            AddRow(r, "ORG_CONT", "RUS_NAME", "Контрагент", "RUS_CITY", "Місто-6", "RUS_NUM", "N-6", "RUS_LEI", "LEI6", "OPYS_KONT", "1234567.89", "OPYS", "Поставка");
            AddRow(r, "ORG_CONT_F", "SUM_DOG", "Загальна сума договорів");
            AddRow(r, "ORG_FILIA", "FIL_P", "Філія", "FIL_K", "K-7", "FIL_CITY", "Місто-7", "FIL_POSP", "Керівник", "FIL_URL", "example.org");
            CDataRow z1 = AddRow(r, "ORG_ZASN", "RUS_NAME", "Спільне-1", "RUS_CITY", "Місто-8", "RUS_NUM", "N-8", "RUS_LEI", "LEI8", "ST_CAP", "100000", "RUS_DIYA", "Торгівля");
            CDataRow z2 = AddRow(r, "ORG_ZASN", "RUS_NAME", "Спільне-2", "RUS_CITY", "Місто-9", "RUS_NUM", "N-9", "RUS_LEI", "LEI9", "ST_CAP", "2000", "RUS_DIYA", "Послуги");
            AddRow(r, "ORG_ZASN_UR", "FND_NAME", "Учасник-1", "FND_ADDR", "Адреса-3", "FND_EDRPOU", "33333333", "FND_CH", "33.3", "RUS_ZASN", z1["RUS_ZASN"]);
            AddRow(r, "ORG_ZASN_UR", "FND_NAME", "Учасник-2", "FND_ADDR", "Адреса-4", "FND_EDRPOU", "44444444", "FND_CH", "44", "RUS_ZASN", z2["RUS_ZASN"]);
            AddRow(r, "CORP_REGISTR", "RUS_NAME", "Дочірня", "RUS_CITY", "Місто-10", "RUS_NUM", "N-10", "RUS_LEI", "LEI10", "ST_CAP", "5000", "VLA_CAP", "51");
            AddRow(r, "CORP_CP", "RUS_NAME", "Облігації", "RUS_CITY", "Місто-11", "RUS_NUM", "N-11", "RUS_LEI", "LEI11", "VD_CP", "Облігації",
                "VLA_CP", "300", "DAT_STOP", "2025-12-31T00:00:00", "P_STOP", "Погашення");
            return r;
        }

        static XmlDocument Reparse(XmlDocument doc)
        {
            // Saved and read back as AlneNorForm writes and reads the file.
            using (MemoryStream ms = new MemoryStream())
            {
                // Saving to a stream and parsing it again gives a new document, so a load can't
                // depend on sharing node objects with the report that produced them.
                doc.Save(ms);
                ms.Position = 0;
                XmlDocument res = new XmlDocument();
                res.Load(ms);
                return res;
            }
        }

        static string Print(EmRUS r)
        {
            // A GUID name keeps parallel or repeated runs from writing to the same temporary file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
            try
            {
                // The stream is closed before the file is read back, so all printed bytes are
                // flushed.
                using (FileStream f = new FileStream(path, FileMode.Create))
                    r.GeneratePrint(f, r.m_name, r.m_edrpou, r.m_regdate, r.m_regnum);
                // The RTF declares code page 1251, as the print test asserts, so decoding with
                // that code page turns its bytes back into Cyrillic text that can be compared with
                // the strings in the test.
                return Encoding.GetEncoding(1251).GetString(File.ReadAllBytes(path));
            }
            finally
            {
                // Runs even when printing or reading throws, so no temporary file is left behind.
                File.Delete(path);
            }
        }

        // ---- the jobs ----

        [Fact]
        public void StartGivesEveryTableItsFieldsFromTheTemplate()
        {
            EmRUS r = NewReport();

            foreach (string t in Tables)
            {
                // A description that differs from the table name shows it was taken from the
                // template.
                Assert.NotEqual(t, r[t].Description);
                Assert.NotEmpty(r[t].TemplateRow);
                Assert.All(r[t].TemplateRow.Values, v => Assert.NotEqual("", v.Description));
            }
            Assert.Equal(CDataValue.dvType.dvtNumber, r["ORG_CSHIP_UR"].TemplateRow["FND_CH"].ValueType);
            Assert.Equal(CDataValue.dvType.dvtDateTime, r["CORP_CP"].TemplateRow["DAT_STOP"].ValueType);
            // RUS_ZASN is a string field even though it holds link numbers, which is why the
            // filter tests compare it with "1".
            Assert.Equal(CDataValue.dvType.dvtString, r["ORG_ZASN"].TemplateRow["RUS_ZASN"].ValueType);
        }

        [Fact]
        public void ChoosingACodeClearsTheReport()
        {
            EmRUS r = FilledReport();

            // Clear empties both the header strings and every table, as the asserts that follow
            // check.
            r.Clear();

            Assert.Equal("", r.m_name);
            Assert.Equal("", r.m_edrpou);
            Assert.All(Tables, t => Assert.Empty(r[t]));
        }

        [Fact]
        public void SaveWritesTheHeaderAndEveryTable()
        {
            XmlDocument doc = FilledReport().GetReportXml();

            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // XPath needs a prefix to match elements in the report namespace, so "z" is mapped to
            // it.
            ns.AddNamespace("z", "http://nssmc.gov.ua/Schem/EmRUS");
            XmlNode root = doc.SelectSingleNode("z:root", ns);
            Assert.Equal("12345678", root.Attributes["D_EDRPOU"].Value);
            Assert.Equal("2026-03-14T00:00:00", root.Attributes["REGDATE"].Value);
            foreach (string t in Tables)
                Assert.NotEmpty(root.SelectNodes("z:" + t + "/z:row", ns).Cast<XmlNode>());
            // Numbers go out with a dot whatever the culture.
            Assert.Equal("1234567.89", root.SelectSingleNode("z:ORG_CONT/z:row", ns).Attributes["OPYS_KONT"].Value);
        }

        [Fact]
        public void ASavedReportLoadsBackEqualNumbersIncluded()
        {
            EmRUS saved = FilledReport();
            XmlDocument doc = Reparse(saved.GetReportXml());

            // The target is cleared before loading, just as the form does, so that only the file's
            // data remains.
            EmRUS loaded = NewReport();
            loaded.Clear();
            loaded.LoadReportXml(doc);

            // Comparing the whole XML catches any field that is lost or formatted differently
            // after one save-and-load round trip.
            Assert.Equal(saved.GetReportXml().OuterXml, loaded.GetReportXml().OuterXml);
            Assert.Equal(1234567.89, loaded["ORG_CONT"][0]["OPYS_KONT"].AsDouble);
            Assert.Equal(0.0000000001, loaded["VLA_RES"][0]["VLA_CP"].AsDouble);
            Assert.Equal(new DateTime(2025, 12, 31), loaded["CORP_CP"][0]["DAT_STOP"].AsDateTime);
            Assert.Equal("ПрАТ \"Емітент\"", loaded.m_name);
        }

        [Fact]
        public void PrintHoldsTheHeaderAndTheValuesOfEveryTable()
        {
            string rtf = Print(FilledReport());
            // The group separator is read from the culture instead of being hard-coded, so the
            // expected strings match whatever uk-UA gives on this machine.
            string g = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

            Assert.StartsWith("{\\rtf1\\ansi\\ansicpg1251", rtf);
            Assert.EndsWith("}", rtf);
            Assert.DoesNotContain("[", rtf);
            // Worked cases: R_VIN "1500" prints as 1, group separator, "500,00". OPYS_KONT
            // 1234567.89 prints with two separators as 1 234 567,89. ST_CAP "100000" prints
            // grouped with no decimals. Dates print day first with dots.
            foreach (string v in new[] { "12345678", "№ 15/2", "14.03.2026", "Петренко Петро", "Опис\\par другий рядок", "Сидоренко Іван",
                "Коваль Олена", "1" + g + "500,00", "Власник-2", "30,75", "Засновник-2", "1" + g + "234" + g + "567,89", "Загальна сума договорів", "example.org",
                "Учасник-2", "100" + g + "000", "Дочірня", "31.12.2025", "Погашення" })
                Assert.Contains(v, rtf);
        }

        [Fact]
        public void LoadingAReportRefillsEveryTabIncludingTab7()
        {
            using (AlneNorForm form = new AlneNorForm())
            {
                // Show raises the form's Load event, so the form's own data is set up before the
                // test replaces it.
                form.Show();
                // The private field is reached by reflection. If it is renamed, GetField returns
                // null and the test fails with a NullReferenceException, not an assert.
                EmRUS data = (EmRUS)typeof(AlneNorForm).GetField("m_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // As LoadReport goes on once the licence check has passed.
                data.Clear();
                data.LoadReportXml(FilledReport().GetReportXml());
                // LoadData is the step that pushes the report data into the grids on every tab.
                typeof(AlneNorForm).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

                TabControl pages = (TabControl)form.Controls.Find("infoPages", true)[0];
                foreach (TabPage page in pages.TabPages)
                {
                    // Every unfiltered table of every tab shows all rows of its table.
                    foreach (MeldatoGridCtrl grid in page.Controls.Find("m_grid", true).OfType<MeldatoGridCtrl>()
                        .Where(g => !(Host(g) is Table_2d_Form)))
                    {
                        Assert.NotEmpty(Host(grid).Data);
                        // Each remaining grid must show exactly one row per data item, and the
                        // NotEmpty check before it rules out passing with zero on both sides.
                        Assert.Equal(Host(grid).Data.Count, grid.Grid.Rows.Count);
                    }
                }
            }
        }

        static Table_2_Form Host(Control c)
        {
            // Walks up the parent chain. A control with no Table_2_Form above it reaches null and
            // throws on c.Parent.
            while (!(c is Table_2_Form))
                c = c.Parent;
            return (Table_2_Form)c;
        }

        // ---- the rules those jobs rest on ----

        [Fact]
        public void LoadingOverAClearedReportLeavesOnlyTheFilesRowsAndHeader()
        {
            EmRUS other = NewReport();
            other.m_edrpou = "87654321";
            AddRow(other, "VLA_CSHIP", "RUS_NAME", "Інший");
            XmlDocument doc = Reparse(other.GetReportXml());

            EmRUS r = FilledReport();
            r.Clear();
            r.LoadReportXml(doc);

            Assert.Equal("87654321", r.m_edrpou);
            Assert.Equal("Інший", (string)Assert.Single(r["VLA_CSHIP"])["RUS_NAME"]);
            Assert.All(Tables.Where(t => t != "VLA_CSHIP"), t => Assert.Empty(r[t]));
            // A field the file leaves out keeps the template's empty value.
            Assert.Equal(double.MinValue, r["VLA_CSHIP"][0]["VLA_CP"].AsDouble);
        }

        [Theory]
        [InlineData("12.5", 12.5)]
        [InlineData("1234567.125", 1234567.125)]
        [InlineData("0.00012345", 0.00012345)]
        [InlineData("-3", -3.0)]
        [InlineData("", double.MinValue)]
        public void NumbersFromXmlReadTheSameUnderTheUkrainianAndADotCulture(string xml, double expected)
        {
            CDataValue v = NewReport()["ORG_CSHIP"].GetTemplateRow()["VLA_CP"];
            // Setting 7 first shows that an empty string replaces the value with double.MinValue
            // instead of keeping the old number, unlike the date case below.
            v.AsDouble = 7;

            v.SetFromXMLString(xml);

            Assert.Equal(expected, v.AsDouble);
            // Writing gives back the same text that was read, for example "12.5" stays "12.5" and
            // "" stays "".
            Assert.Equal(xml, v.GetXMLString());

            // A machine whose culture takes the dot as its decimal separator reads the same file.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            v.SetFromXMLString(xml);
            Assert.Equal(expected, v.AsDouble);
        }

        [Fact]
        public void AnEmptyXmlDateKeepsTheDateAndOnlyOneIsTrue()
        {
            CDataValue d = NewReport()["CORP_CP"].GetTemplateRow()["DAT_STOP"];
            d.SetFromXMLString("2025-12-31T00:00:00");
            // An empty string leaves the earlier date in place.
            d.SetFromXMLString("");
            Assert.Equal(new DateTime(2025, 12, 31), d.AsDateTime);

            CDataValue b = new CDataValue("B", false, "", false);
            // Only "1" reads as true: "true" sets the value to false.
            b.SetFromXMLString("1");
            Assert.True(b.AsBool);
            b.SetFromXMLString("true");
            Assert.False(b.AsBool);
        }

        [Fact]
        public void TableViewShowsAllRowsOrOnlyTheFilteredOnesWithTheirListIndex()
        {
            EmRUS r = NewReport();
            AddRow(r, "ORG_CSHIP_UR", "FND_NAME", "А", "FND_CH", "12.5", "RUS_ZASN", "1");
            AddRow(r, "ORG_CSHIP_UR", "FND_NAME", "Б", "RUS_ZASN", "2");
            AddRow(r, "ORG_CSHIP_UR", "FND_NAME", "В", "RUS_ZASN", "1");
            CDataTable t = r["ORG_CSHIP_UR"];

            List<Dictionary<string, string>> all = t.GetTableViewData();
            // The "row" key holds each row's index in the full table, so filtered rows keep their
            // real positions, here 0 and 2.
            List<Dictionary<string, string>> one = t.GetTableViewData("RUS_ZASN", "1");
            // An empty filter value applies no filter and returns all three rows.
            List<Dictionary<string, string>> nofilter = t.GetTableViewData("RUS_ZASN", "");

            Assert.Equal(new[] { "0", "1", "2" }, all.Select(d => d["row"]));
            Assert.Equal("12,5", all[0]["FND_CH"]);
            // A number that was never set shows as an empty cell, not as double.MinValue.
            Assert.Equal("", all[1]["FND_CH"]);
            Assert.Equal(new[] { "А", "В" }, one.Select(d => d["FND_NAME"]));
            Assert.Equal(new[] { "0", "2" }, one.Select(d => d["row"]));
            Assert.Equal(3, nofilter.Count);

            // The owner table shows a short Q006_1 whole and cuts a long one to 50 characters.
            Os_DataTable os = new Os_DataTable();
            Assert.Equal("Опис", os.GetTableViewCellData(new CDataValue("Q006_1", "Опис", true, false, 0, "")));
            // A 51-character value is cut to its first 50 characters followed by "...".
            Assert.Equal(new string('а', 50) + "...", os.GetTableViewCellData(new CDataValue("Q006_1", new string('а', 51), true, false, 0, "")));
        }

        [Theory]
        [InlineData("ORG_CSHIP", "ORG_CSHIP_UR", "Власник-1", "Засновник-1", "Власник-2", "Засновник-2")]
        [InlineData("ORG_ZASN", "ORG_ZASN_UR", "Спільне-1", "Учасник-1", "Спільне-2", "Учасник-2")]
        public void AnOwnerPrintsWithOnlyItsOwnUrRows(string table, string urtable, string owner1, string ur1, string owner2, string ur2)
        {
            EmRUS r = FilledReport();
            CDataTable t = r[table];
            string print = table == "ORG_CSHIP"
                ? ((ORG_CSHIP_DataTable)t).GeneratePrint(r[urtable])
                : ((ORG_ZASN_DataTable)t).GeneratePrint(r[urtable]);

            Assert.Contains(t.Description, print);
            int o1 = print.IndexOf(owner1), u1 = print.IndexOf(ur1), o2 = print.IndexOf(owner2), u2 = print.IndexOf(ur2);
            // The order check requires each owner to be printed first, then its own _UR row,
            // before the next owner begins.
            Assert.True(o1 >= 0 && o1 < u1 && u1 < o2 && o2 < u2, print);
            // An owner whose number no _UR row carries prints none of them.
            t[1]["RUS_ZASN"].AsString = "99";
            string again = table == "ORG_CSHIP"
                ? ((ORG_CSHIP_DataTable)t).GeneratePrint(r[urtable])
                : ((ORG_ZASN_DataTable)t).GeneratePrint(r[urtable]);
            Assert.Contains(owner2, again);
            Assert.DoesNotContain(ur2, again);
        }

        [Fact]
        public void CorpCpTakesPZasnIntoPStop()
        {
            EmRUS saved = FilledReport();
            AddRow(saved, "CORP_CP", "RUS_NAME", "Другий", "P_STOP", "Лишається");
            XmlDocument doc = saved.GetReportXml();
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("z", "http://nssmc.gov.ua/Schem/EmRUS");
            XmlElement first = (XmlElement)doc.SelectSingleNode("z:root/z:CORP_CP/z:row", ns);
            // Only the first row gets a P_ZASN attribute. Loading must move that value into
            // P_STOP, while the second row keeps its own P_STOP.
            first.SetAttribute("P_ZASN", "Зі старого поля");

            EmRUS r = NewReport();
            // No Clear is needed here, because a new report starts with empty tables.
            r.LoadReportXml(doc);

            Assert.Equal("Зі старого поля", (string)r["CORP_CP"][0]["P_STOP"]);
            Assert.Equal("Лишається", (string)r["CORP_CP"][1]["P_STOP"]);
        }

        [Theory]
        [InlineData("ORG_CSHIP", "RUS_NAME", "", "Не заповнене поле \"Рядок 1: Найменування юридичної особи\"")]
        [InlineData("ORG_CSHIP", "RUS_LEI", "", null)]
        [InlineData("ORG_CSHIP", "RUS_LEI", "123456789012345678901", "Довжина поля \"Рядок 1: Код LEI\" (21) перевищує допустиму (20)")]
        [InlineData("ORG_CSHIP", "VLA_CP", "", "Не заповнене поле \"Рядок 1: Розмір частки в статутному капіталі емітента, %\"")]
        [InlineData("CORP_CP", "DAT_STOP", "", null)]
        public void ValidateReportsEmptyAndTooLongFields(string table, string field, string xml, string message)
        {
            CDataValue v = NewReport()[table].GetTemplateRow()[field];
            v.SetFromXMLString(xml);
            Errors errs = new Errors();

            // str_err_row formatted with 1 produces the "Рядок 1: " prefix that appears in the
            // expected messages.
            bool ok = v.Validate(ref errs, string.Format(AlneNorRes.str_err_row, 1));

            // A null message means the field is allowed to be empty, so Validate must return true.
            // For example, an empty RUS_LEI passes, while 21 characters exceed the limit of 20.
            Assert.Equal(message == null, ok);
            if (message != null)
                Assert.Equal(message, errs.ToMessageBoxString());
        }
    }
}
