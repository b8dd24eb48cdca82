/*
 * Exercises licensing against a fresh copy of the licence database made for each test. The
 * constructor points the static database folder at that copy, and Dispose deletes it. Helpers
 * insert linked customer, order and licence rows, read single fields or row counts, write a
 * licence file, and build old-style codes. AnsweringMessageBoxes wraps calls that show message
 * boxes, so the tests neither block nor need a user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Meldato;
using Meldato.Grid;
using Xunit;

namespace AlneNor.Tests
{
    // The licence database settings are static: these tests run alone.
    [CollectionDefinition("Licensing", DisableParallelization = true)]
    public class LicensingCollection
    {
    }

    /// <summary>
    /// Each test works on its own temporary copy of the shipped licence database. No licence here
    /// is valid: every licence guid set up below does not match its checksum.
    /// </summary>
    [Collection("Licensing")]
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// The soft type the licence-manager, wizard and loading tests work with. Rows of a
        /// different soft type check that filtering by it holds.
        /// </summary>
        const string Soft = Licensing.ECSoftType_AlneNor;
        readonly string m_sfolder;

        /// <summary>
        /// xUnit builds a new instance for every test, so each one gets its own folder, named with
        /// a 32-digit "N" guid. Setting the static folder makes every SQLiteClient created after
        /// this open the copy.
        /// </summary>
        public LicensingTests()
        {
            m_sfolder = Path.Combine(Path.GetTempPath(), "lictest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sfolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licensing.db"), Path.Combine(m_sfolder, "licensing.db"));
            SQLiteClientSettings.DatabaseFolder = m_sfolder;
        }

        public void Dispose()
        {
            // Deletes the folder recursively, so the database copy and any licence file written
            // into it go too.
            Directory.Delete(m_sfolder, true);
        }

        static SQLiteClient Db()
        {
            // A new client each time reads the settings as they are now. That lets a test that
            // changes them see the change.
            return new SQLiteClient(SQLiteClientSettings.DatabasePath, SQLiteClientSettings.Password);
        }

        /// <summary>
        /// Inserts a customer, then an order pointing at the customer's new id, then a licence
        /// pointing at the order's id, and returns the licence id. Dates are passed as text in
        /// "yyyy-MM-dd HH:mm:ss" form.
        /// </summary>
        static int AddLicenseRow(string softtype, string edrpou, string deactivate, string valid)
        {
            SQLiteClient db = Db();
            int c_id = db.Insert("t_customer", new SQLiteFieldValues("c_edrpou", edrpou), "c_id");
            SQLiteFieldValues o = new SQLiteFieldValues("o_guid", Guid.NewGuid().ToString());
            o.AddValue("c_id", c_id);
            o.AddValue("o_soft_type", softtype);
            int o_id = db.Insert("t_order", o, "o_id");
            SQLiteFieldValues l = new SQLiteFieldValues("lic_edrpou", edrpou);
            l.AddValue("o_id", o_id);
            l.AddValue("lic_guid", "not-the-checksum");
            l.AddValue("lic_deactivate_datetime", deactivate);
            l.AddValue("lic_valid", valid);
            return db.Insert("t_license", l, "lic_id");
        }

        static string Field(string table, string field, string where)
        {
            return Db().GetOneFieldValue(table, field, where);
        }

        static int Count(string table)
        {
            // Reads count(*) under the alias n. If the table is missing, the query yields no row,
            // so [0] throws and the test fails there.
            return Misc.ToInt32Safe(Db().SelectQuery("select count(*) as n from " + table)[0]["n"]);
        }

        /// <summary>
        /// Runs the call while closing every message box it shows; returns how many were shown.
        /// </summary>
        static int AnsweringMessageBoxes(Action call)
        {
            // Counts the boxes closed across all ticks of the timer, through the closure below.
            int shown = 0;
            // A Windows Forms timer ticks only while a message loop runs. A modal message box runs
            // its own loop, so ticks keep arriving while a box is open and blocking the call.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                shown += PagesTests.CloseMessageBoxes().Count;
            };
            t.Start();
            try
            {
                call();
            }
            finally
            {
                // Runs even when the call throws, so no timer outlives the test to close later
                // boxes.
                t.Stop();
                t.Dispose();
            }
            return shown;
        }

        static string LicenseFile(string dir, string code, string guid)
        {
            // The code goes in both as the customer ID and as the licence Code. Activate is 0
            // ticks, and Deactivate is the tick count of 2099-01-01, far in the future.
            string fn = Path.Combine(dir, "lic.dat");
            File.WriteAllText(fn, "<?xml version=\"1.0\"?><MeldatoLicense Product=\"" + Soft + "\"><Customer ID=\"" + code
                + "\" Name=\"Тест\" /><License Code=\"" + code + "\" GUID=\"" + guid + "\" Activate=\"0\" Deactivate=\""
                + new DateTime(2099, 1, 1).Ticks + "\" /></MeldatoLicense>");
            return fn;
        }

        [Fact]
        public void ValidateEnvironmentUsesTheConfiguredFolderAndWarnsWithoutADatabase()
        {
            // With the folder cleared, ValidateEnvironment has to take it from this configuration
            // value for the next assert to hold.
            Configuration.SetConfigValue(true, "LicenseDatabaseFolder", m_sfolder);
            SQLiteClientSettings.DatabaseFolder = "";
            Assert.True(Licensing.ValidateEnvironment());
            Assert.Equal(m_sfolder, SQLiteClientSettings.DatabaseFolder);

            string name = SQLiteClientSettings.DatabaseFileName;
            // Points at a file that does not exist in the folder. One message box and a false
            // result are expected.
            SQLiteClientSettings.DatabaseFileName = "no-such-database.db";
            try
            {
                bool res = true;
                Assert.Equal(1, AnsweringMessageBoxes(() => res = Licensing.ValidateEnvironment()));
                Assert.False(res);
            }
            finally
            {
                // The setting is static, so it is restored even when an assert fails, keeping it
                // from leaking into later tests.
                SQLiteClientSettings.DatabaseFileName = name;
            }
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("2099-01-01 00:00:00", true)]
        public void NewLicensingKeepsTheProgramDateFromGoingBack(string stored, bool bkept)
        {
            // Stores the program date before Licensing is built: empty in one case, far in the
            // future in the other.
            Db().Update("t_options", new SQLiteFieldValues("opt_value", stored), new SQLiteWhereCondition("opt_name", "currentdatetime"));
            // One second of slack below, so a time stored without fractions of a second still
            // falls in the range.
            DateTime before = DateTime.Now.AddSeconds(-1);

            // Only the constructor's side effect on the stored program date is tested. The object
            // itself is discarded.
            new Licensing();

            DateTime now = Misc.ToDateTimeSafe(Field("t_options", "opt_value", "opt_name='currentdatetime'"));
            if (bkept)
                Assert.Equal(new DateTime(2099, 1, 1), now);
            else
                Assert.InRange(now, before, DateTime.Now);
        }

        [Fact]
        public void WizardLeavesAnUnpaidLicenceThatRefreshKeepsUnpaid()
        {
            LicenseAddForm laf = new LicenseAddForm(Soft);
            laf.m_lic.m_c_edrpou = "12345678";
            laf.m_lic.m_c_name = "ТОВ Тест";
            laf.m_lic.m_c_email = "test@example.com";
            Assert.True(laf.SaveLicense());

            Assert.Equal("ТОВ Тест", Field("t_customer", "c_name", "c_edrpou='12345678'"));
            // An empty where string adds no clause, so this reads the first row. The copied
            // database starts with no orders, so that row is the wizard's order.
            Assert.Equal(Soft, Field("t_order", "o_soft_type", ""));
            Assert.NotEqual("", Field("t_order", "o_guid", ""));
            // The licence is saved with a NULL guid and lic_valid '0'.
            Assert.Equal("12345678", Field("t_license", "lic_edrpou", "lic_guid is null and lic_valid='0'"));

            // "Оновити": the licence server refuses, so the licence stays unpaid and unavailable.
            Licensing lic = new Licensing();
            lic.ECSoftType = Soft;
            Assert.Empty(lic.GetAvailableLicences());
            Assert.Equal(0, lic.GetAvailableLicense("12345678").ID);
            // The guid is still NULL, which the client reads as "".
            Assert.Equal("", Field("t_license", "lic_guid", ""));
        }

        [Fact]
        public void WizardUndoesTheNewCustomerWhenTheOrderCannotBeSaved()
        {
            // SelectQuery runs any SQL, so it can drop the table. This makes saving the order fail
            // after the customer has been written.
            Db().SelectQuery("drop table t_order");
            LicenseAddForm laf = new LicenseAddForm(Soft);
            laf.m_lic.m_c_edrpou = "12345678";
            bool res = true;

            Assert.Equal(1, AnsweringMessageBoxes(() => res = laf.SaveLicense()));

            Assert.False(res);
            // The customer inserted before the failure is removed again, and the in-memory id is
            // reset below.
            Assert.Equal(0, Count("t_customer"));
            Assert.Equal(0, laf.m_lic.m_c_id);
        }

        [Theory]
        [InlineData("", "test@example.com")]
        [InlineData("ТОВ Тест", "not-an-email")]
        public void CustomerStageStopsOnAnEmptyNameOrABadEmail(string name, string email)
        {
            LicenseAddForm laf = new LicenseAddForm(Soft);
            // The stage is built on the wizard so that a successful OnBeforeNext would copy its
            // fields into laf.m_lic.
            LicenseStageCustomerEditForm stage = new LicenseStageCustomerEditForm(laf);
            stage.c_edrpou.Text = "12345678";
            stage.c_name.Text = name;
            stage.c_email.Text = email;
            bool res = true;

            Assert.Equal(1, AnsweringMessageBoxes(() => res = stage.OnBeforeNext()));

            Assert.False(res);
            // The EDRPOU text is not copied into the wizard's licence when the stage refuses.
            Assert.Equal("", laf.m_lic.m_c_edrpou);
        }

        [Fact]
        public void ManagerListsItsSoftTypeWithInvalidLicencesInRed()
        {
            // Rows: this soft type with a future date, this soft type with a past date, and the
            // other soft type. All three have lic_valid '0' and a guid that does not match.
            AddLicenseRow(Soft, "11111111", "2099-01-01 00:00:00", "0");
            AddLicenseRow(Soft, "22222222", "2000-01-01 00:00:00", "0");
            AddLicenseRow(Licensing.ECSoftType_MeldatoZvit, "33333333", "2099-01-01 00:00:00", "0");

            using (LicenseManagerForm lmf = new LicenseManagerForm(Soft))
            {
                // Showing the form creates its controls and raises Load. The checks below read the
                // grid after that.
                lmf.Show();
                // Find searches nested controls too, because of its second argument true.
                MeldatoGridCtrl grid = (MeldatoGridCtrl)lmf.Controls.Find("egcLicenses", true)[0];
                DataGridViewRow row = grid.Grid.Rows[0];
                Assert.Equal(1, grid.Grid.Rows.Count);
                Assert.Equal("11111111", row.Cells["lic_edrpou"].Value);
                Assert.Equal(System.Drawing.Color.Red, row.Cells["c_edrpou"].Style.ForeColor);

                // "Показати неактивні ліцензії" adds the expired one.
                grid.ContextMenuStrip.Items["gcmLicShowAll"].PerformClick();
                // Only the expired row of this soft type is added. The other soft type stays
                // hidden.
                Assert.Equal(2, grid.Grid.Rows.Count);
            }
        }

        [Fact]
        public void LoadLicenseTakesAFileOnceAndAsNotValid()
        {
            string fn = LicenseFile(m_sfolder, "44444444", "not-the-checksum");
            Licensing lic = new Licensing();

            // The file's guid does not match, so the licence is stored with lic_valid '0', as the
            // next assert shows.
            Assert.True(lic.LoadLicense(fn));
            Assert.Equal("0", Field("t_license", "lic_valid", "lic_edrpou='44444444'"));
            Assert.Equal("Тест", Field("t_customer", "c_name", "c_edrpou='44444444'"));

            // The same licence again is refused.
            Assert.False(lic.LoadLicense(fn));
            // The refused second load adds no row.
            Assert.Equal(1, Count("t_license"));
        }

        [Fact]
        public void LoadLicenseUndoesCustomerAndOrderWhenTheLicenceCannotBeSaved()
        {
            string fn = LicenseFile(m_sfolder, "44444444", "not-the-checksum");
            // Makes saving the licence fail after the customer and order have been written.
            Db().SelectQuery("drop table t_license");
            int lic_id = -1;

            // A failed load returns 0. The message boxes are answered, but their number is not
            // checked.
            AnsweringMessageBoxes(() => lic_id = new LocalLicenseMgr().LoadLicense(fn));

            Assert.Equal(0, lic_id);
            Assert.Equal(0, Count("t_customer"));
            Assert.Equal(0, Count("t_order"));
        }

        [Fact]
        public void ActivateLicenseRefusesAGuidThatDoesNotMatch()
        {
            int lic_id = AddLicenseRow(Soft, "55555555", "2099-01-01 00:00:00", "1");
            LocalLicenseItem lli = new LocalLicenseItem();
            lli.m_lic_id = lic_id;
            lli.m_code = "55555555";
            lli.m_licguid = "not-the-checksum";
            lli.m_deactivate_datetime = new DateTime(2099, 1, 1);

            // The stored guid does not match, so both the item in memory and the database row end
            // up invalid.
            new LocalLicenseMgr().ActivateLicense(lli, Soft);

            Assert.False(lli.m_valid);
            Assert.Equal("0", Field("t_license", "lic_valid", "lic_id=" + lic_id));
        }

        [Fact]
        public void UpdateInvalidLicensesDeactivatesExpiredOnesAndBadGuidsOfItsSoftType()
        {
            int mine = AddLicenseRow(Soft, "66666666", "2099-01-01 00:00:00", "1");
            int other = AddLicenseRow(Licensing.ECSoftType_MeldatoZvit, "77777777", "2099-01-01 00:00:00", "1");
            int expired = AddLicenseRow(Licensing.ECSoftType_MeldatoZvit, "88888888", "2000-01-01 00:00:00", "1");
            new Licensing();

            new LocalLicenseMgr().UpdateInvalidLicenses(Soft);

            // A licence of this soft type with a bad guid is deactivated even though its date lies
            // in the future. The other soft type's unexpired row keeps '1', while its expired row
            // is deactivated.
            Assert.Equal("0", Field("t_license", "lic_valid", "lic_id=" + mine));
            Assert.Equal("1", Field("t_license", "lic_valid", "lic_id=" + other));
            Assert.Equal("0", Field("t_license", "lic_valid", "lic_id=" + expired));
        }

        [Fact]
        public void GetAvailableLicenseRefusesAndDeactivatesALicenceWithABadGuid()
        {
            int lic_id = AddLicenseRow(Soft, "99999999", "2099-01-01 00:00:00", "1");
            Licensing lic = new Licensing();
            lic.ECSoftType = Soft;

            // No licence is returned, shown by ID 0, and the row is marked invalid as a result of
            // the lookup.
            Assert.Equal(0, lic.GetAvailableLicense("99999999").ID);
            Assert.Equal("0", Field("t_license", "lic_valid", "lic_id=" + lic_id));
        }

        [Fact]
        public void AddOldStyleLicenseIsOnlyForItsOwnSoftType()
        {
            Licensing lic = new Licensing();
            lic.ECSoftType = Soft;
            string edrpou;
            bool bisnew;

            // Refused for this soft type before anything is written, so no customer row appears.
            Assert.False(lic.AddOldStyleLicense(out edrpou, out bisnew));
            Assert.Equal(0, Count("t_customer"));
        }

        static string OldStyleCode(params string[] fields)
        {
            // Joins the fields with NUL characters, encodes them with Encoding.Default, and
            // reverses the base64 text. For example, ["ab"] gives bytes 61 62, base64 "YWI=", and
            // the code "=IWY".
            char[] code = Convert.ToBase64String(Encoding.Default.GetBytes(string.Join("\0", fields))).ToCharArray();
            Array.Reverse(code);
            return new string(code);
        }

        [Theory]
        [InlineData(null, "DecodeFail")]
        [InlineData(new[] { "12345678", "x", "20990101", "1", "ecs-emzvit", "1" }, "DecodeFree")]
        [InlineData(new[] { "12345678", "x", "20990101", "0", "other", "1" }, "DecodeNotECZ")]
        [InlineData(new[] { "12345678", "x", "20000101", "0", "ecs-emzvit", "1" }, "DecodeInvalidDate")]
        [InlineData(new[] { "12345678", "x", "20990101", "0", "ecs-emzvit", "1" }, "DecodeFail")]
        [InlineData(new[] { "12345678", "x", "20990101" }, "DecodeFail")]
        public void RegCodeOldStyleRejectsMalformedCodes(string[] fields, string expected)
        {
            // A null row stands for input that is not base64 at all.
            string code = fields == null ? "not base64!" : OldStyleCode(fields);
            RegCodeOldStyle rc = new RegCodeOldStyle();

            // The rows vary one field at a time from the fifth row, and each change gets its own
            // result. Even the fifth row and the code with only three fields give DecodeFail.
            Assert.Equal(expected, rc.Decode(code, DateTime.Now).ToString());
            // No row yields a guid, whatever the result.
            Assert.Equal("", rc.Guid);
        }
    }
}
