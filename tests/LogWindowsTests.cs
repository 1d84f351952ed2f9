/*
 * Checks the user-activity and format-change-history windows. Rows are inserted straight into the
 * userlog and ReasonsForFormatChange tables, then the UI is driven from the landing page through
 * FormatChangeSearch, which serves both windows, to a grid window. The tests check filtering by
 * user, format and date; newest-first order; the change details list; CSV export; and refresh
 * after the table is dropped, which must show one error and empty the grid. A separate test checks
 * that a long report prints to a PDF queue over more than one page. The "console" collection keeps
 * these tests from running alongside the other tests that share the stored connection string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrintHistoryConsole;
using Xunit;

namespace Tests
{
    [Collection("console")]
    public class LogWindowsTests
    {
        /// <summary>
        /// towhom is filled from postId, and the name and description columns are fixed, so only
        /// the arguments vary between rows.
        /// </summary>
        static void AddUserLog(string cs, string whodid, int action, DateTime time, string preId, string postId, bool passwordChanged, int prePermission, int postPermission)
        {
            Setup.Execute(cs, "insert into userlog(CompName, whodid, towhom, action, actiontime, preId, postId, preName, postName, PasswordChanged, preDesc, postDesc, prePermission, postPermission) " +
                "values ('PC1', @who, @to, @action, @time, @preId, @postId, 'Name', 'Name', @changed, 'Desc', 'Desc', @pre, @post)",
                "@who", whodid, "@to", postId, "@action", action, "@time", time, "@preId", preId, "@postId", postId, "@changed", passwordChanged, "@pre", prePermission, "@post", postPermission);
        }

        static void AddReason(string cs, string format, string reason, string user, DateTime time)
        {
            Setup.Execute(cs, "insert into ReasonsForFormatChange(FormatName, BackupFormat, Reason, TimeStamp, ELuserId, WinUserName, ComputerName) values (@format, @backup, @reason, @time, @user, 'win', 'PC1')",
                "@format", format, "@backup", format + ".bak", "@reason", reason, "@time", time, "@user", user);
        }

        /// <summary>
        /// Picks the named cells from every grid row in display order, so comparisons check both
        /// values and sort order.
        /// </summary>
        static object[][] Rows(DataGridView grid, params string[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => columns.Select(c => r.Cells[c].Value).ToArray()).ToArray();
        }

        [Fact]
        public void UserActivityListsTheChosenUsersRowsInTheDateRangeNewestFirstAndWhatChanged()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            // With the search range 10 to 11 November, the rows at 10 Nov 09:30 and 11 Nov 09:30
            // are inside it; 12 Nov 00:00 and 10 Dec are outside, and the clerk row belongs to
            // another user.
            DateTime day = new DateTime(2026, 11, 10, 9, 30, 0);
            AddUserLog(cs, "admin", 1, day, "admin", "admin", false, 255, 255);
            AddUserLog(cs, "clerk", 3, day.AddHours(1), "", "newbie", false, 0, 3);
            // 0x03 sets the two low bits, listed as Edit and Print; 0x01000083 adds 0x80, listed
            // as Reprint in the eighth slot of the new authority.
            AddUserLog(cs, "admin", 4, day.AddDays(1), "bob", "robert", true, 0x03, 0x01000083);
            AddUserLog(cs, "admin", 2, day.AddDays(30), "admin", "admin", false, 255, 255);
            AddUserLog(cs, "admin", 2, day.Date.AddDays(2), "admin", "admin", false, 255, 255);
            object[][] rows = null;
            int refreshed = -1;
            string header = null;
            string[] changes = null;
            bool formatListShown = true;
            Ui ui = Setup.Run(new Ui().SignIn("admin", "secret")
                .On<LandingPage>(f => Ui.Click(f, "buttonUA"))
                .On<FormatChangeSearch>(f =>
                {
                    // Opened for user activity, the search dialog hides the format list.
                    formatListShown = f.comboBox2.Visible;
                    f.comboBox1.SelectedItem = "admin";
                    f.checkBox1.Checked = true;
                    f.dateTimePicker1.Value = day.Date;
                    f.dateTimePicker2.Value = day.Date.AddDays(1);
                    Ui.Click(f, "buttonOK");
                })
                .On<UserActivityForm>(f =>
                {
                    DataGridView grid = Ui.Field<DataGridView>(f, "dataGridView1");
                    rows = Rows(grid, "whodid", "action");
                    header = grid.Columns["whodid"].HeaderText;
                    grid.Rows[0].Selected = true;
                    // Making row 0, the newest, current fills listBox1 with that row's changes.
                    grid.CurrentCell = grid.Rows[0].Cells["LogId"];
                    changes = Ui.Field<ListBox>(f, "listBox1").Items.Cast<string>().ToArray();
                    // Dropping the table makes the refresh fail, which must empty the grid and
                    // show one message naming userlog.
                    Setup.Execute(cs, "drop table userlog");
                    Ui.Menu(f, "refreshToolStripMenuItem");
                    refreshed = grid.Rows.Count;
                    f.Close();
                })
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.Null(ui.Failure);
            Assert.True(ui.Done);
            Assert.False(formatListShown);
            // Newest first: the 11 November update comes before the 10 November sign-in. Action
            // texts keep their {0} and {1} placeholders.
            Assert.Equal(new[] { new object[] { "admin", "User {0} updated {1}" }, new object[] { "admin", "User {0} signed in" } }, rows);
            Assert.Equal("Who Did It", header);
            // The list shows a Password line, the old and new IDs, the two authorities with "   "
            // for unset slots, and the change-password line.
            Assert.Equal(new[] { "Password", "Previous UserID\tbob", "New UserID\trobert",
                "Previous Authority\tEdit,\tPrint,\t   ,\t   ,\t   ,\t   ,\t   ,\t   ", "New Authority\tEdit,\tPrint,\t   ,\t   ,\t   ,\t   ,\t   ,\tReprint",
                "Change password in next logon" }, changes);
            Assert.Equal(0, refreshed);
            Assert.Contains("userlog", ui.Messages.Single());
        }

        [Fact]
        public void FormatChangeHistoryListsTheChosenFormatAndSavesItAsCsv()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            DateTime day = new DateTime(2026, 11, 10, 9, 30, 0);
            AddReason(cs, "Box.lab", "new logo", "admin", day);
            AddReason(cs, "Pallet.lab", "bigger, bolder text", "clerk", day.AddHours(1));
            AddReason(cs, "Pallet.lab", "barcode moved", "admin", day.AddHours(2));
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            string[] formats = null, lines = null;
            object[][] rows = null;
            Ui ui = Setup.Run(new Ui().SignIn("admin", "secret")
                .On<LandingPage>(f => Ui.Click(f, "buttonFCH"))
                .On<FormatChangeSearch>(f =>
                {
                    // The format list starts with All, then the format names from the table.
                    formats = f.comboBox2.Items.Cast<string>().ToArray();
                    f.comboBox2.SelectedItem = "Pallet.lab";
                    Ui.Click(f, "buttonOK");
                })
                .On<Format_Change_Reasons>(f =>
                {
                    rows = Rows(Ui.Field<DataGridView>(f, "dataGridView1"), "Reason", "ELuserId");
                    Ui.Menu(f, "saveReportAsCSVToolStripMenuItem");
                })
                .SaveFile(csv)
                .On<Format_Change_Reasons>(f => { lines = File.ReadAllLines(csv); File.Delete(csv); Ui.Menu(f, "saveReportAsCSVToolStripMenuItem"); })
                .SaveFile(null)
                .On<Format_Change_Reasons>(f =>
                {
                    Setup.Execute(cs, "drop table ReasonsForFormatChange");
                    Ui.Menu(f, "refreshToolStripMenuItem");
                    f.Close();
                })
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.Null(ui.Failure);
            Assert.Equal(new[] { "All", "Box.lab", "Pallet.lab" }, formats);
            Assert.Equal(new[] { new object[] { "barcode moved", "admin" }, new object[] { "bigger, bolder text", "clerk" } }, rows);
            Assert.False(File.Exists(csv));
            Assert.Contains("ReasonsForFormatChange", ui.Messages.Single(), StringComparison.OrdinalIgnoreCase);
            // Every header field is quoted.
            Assert.Equal("\"FormatName\",\"BackupFormat\",\"Reason\",\"TimeStamp\",\"ELuserId\",\"WinUserName\",\"ComputerName\"", lines[0]);
            // The comma inside the reason stays within quotes. lines[2] is the second data row, so
            // the CSV follows the grid's newest-first order.
            Assert.StartsWith("\"Pallet.lab\",\"Pallet.lab.bak\",\"bigger, bolder text\",", lines[2]);
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void BothLogWindowsOpenAgainAfterTheFormatChangeHistoryWindowSavedItsLayout()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            AddUserLog(cs, "admin", 1, DateTime.Now, "admin", "admin", false, 255, 255);
            AddReason(cs, "Box.lab", "new logo", "admin", DateTime.Now);
            int activities = 0, reasons = 0;
            Ui ui = Setup.Run(new Ui().SignIn("admin", "secret")
                .On<LandingPage>(f => Ui.Click(f, "buttonFCH"))
                .On<FormatChangeSearch>(f => Ui.Click(f, "buttonOK"))
                .On<Format_Change_Reasons>(f => f.Close())
                .On<LandingPage>(f => Ui.Click(f, "buttonUA"))
                .On<FormatChangeSearch>(f => Ui.Click(f, "buttonOK"))
                .On<UserActivityForm>(f => { activities = Ui.Field<DataGridView>(f, "dataGridView1").Rows.Count; f.Close(); })
                .On<LandingPage>(f => Ui.Click(f, "buttonFCH"))
                .On<FormatChangeSearch>(f => Ui.Click(f, "buttonOK"))
                .On<Format_Change_Reasons>(f => { reasons = Ui.Field<DataGridView>(f, "dataGridView1").Rows.Count; f.Close(); })
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.Null(ui.Failure);
            Assert.Equal(new[] { 1, 1 }, new[] { activities, reasons });
        }

        [Fact]
        public void AReportOfMoreRowsThanAPageHoldsPrintsOnSeveralPages()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            // 70 hourly reasons, R1 the oldest and R70 the newest, are more than one printed page
            // holds.
            for (int i = 1; i <= 70; i++) AddReason(cs, "Box.lab", "R" + i, "admin", new DateTime(2026, 11, 1).AddHours(i));
            // PDF_DIR names the folder the PDF print queue writes to; the files already there are
            // recorded so the new report can be told apart.
            string pdfFolder = Environment.GetEnvironmentVariable("PDF_DIR");
            string[] before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder) : new string[0];
            Ui ui = Setup.Run(new Ui().SignIn("admin", "secret")
                .On<LandingPage>(f => Ui.Click(f, "buttonFCH"))
                .On<FormatChangeSearch>(f => Ui.Click(f, "buttonOK"))
                .On<Format_Change_Reasons>(f => Ui.Menu(f, "printToolStripMenuItem"))
                .On(f => f.GetType().Name == "DialogForm" && f.Text == "Print", f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick())
                .On<Format_Change_Reasons>(f => f.Close())
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.Null(ui.Failure);
            // the PDF queue writes the report as a new file
            string pdf = null;
            // Polls up to 300 times at 100 ms, about 30 seconds, for a file that was not there
            // before.
            for (int i = 0; i < 300 && pdf == null; i++, Thread.Sleep(100))
                pdf = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder).Except(before).FirstOrDefault() : null;
            Assert.NotNull(pdf);
            // Gives the queue a moment to finish writing the file before it is read.
            Thread.Sleep(500);
            string text = Run("pdftotext", "\"" + pdf + "\" -");
            // pdftotext separates pages with form feeds; more than one page with text is required.
            Assert.True(text.Split('\f').Count(page => page.Trim().Length > 0) > 1);
            Assert.Matches(@"\bR70\b", text);
            // Newest-first order puts R1 on the last page; \b keeps R1 from matching R10 to R19.
            Assert.Matches(@"\bR1\b", text.Split('\f').Last(page => page.Trim().Length > 0));
        }

        static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // Returns once the program closes its output, with the whole text it printed.
                return process.StandardOutput.ReadToEnd();
            }
        }
    }
}
