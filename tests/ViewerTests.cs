/*
 * Drives the viewer through Setup.InViewer against a fresh database for each test and checks what
 * its grids show. JobIds reads the jobs grid's JobId column in display order, which the tests
 * compare with the ids AddJob returned. The tests cover the start-up day window, the fields of the
 * selected job, the search dialog's filters and the choice it keeps, and the settings dialog's
 * values, which are stored in the registry and read back on a later start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PrintHistoryConsole;
using Xunit;

namespace Tests
{
    [Collection("console")]
    public class ViewerTests
    {
        static int[] JobIds(Form1 viewer)
        {
            return Ui.Field<DataGridView>(viewer, "dataGridViewJobs").Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["JobId"].Value).ToArray();
        }

        [Fact]
        public void TheViewerListsTheStartUpDaysJobsAndTheSelectedJobsLabelsAndFields()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            // Old lies 20 days back and is expected outside the start-up window; the formats are
            // null because nothing is reprinted here.
            int today = Setup.AddJob(cs, "Today.lab", "admin", "PC1", "PDF", DateTime.Now, null, "Lot", "L-1");
            int old = Setup.AddJob(cs, "Old.lab", "admin", "PC1", "PDF", DateTime.Now.AddDays(-20), null);
            int recent = Setup.AddJob(cs, "Recent.lab", "admin", "PC1", "PDF", DateTime.Now.AddDays(-3), null, "Lot", "L-2", "Weight", "12 kg");
            int[] jobs = null;
            string[][] fields = null;
            int fieldsAfterReload = -1;
            Setup.InViewer(ui => ui.On<Form1>(f =>
            {
                jobs = JobIds(f);
                DataGridView grid = Ui.Field<DataGridView>(f, "dataGridViewJobs");
                // Selecting row 0, which is Recent, fills the fields grid with its label's two
                // fields in insertion order.
                grid.CurrentCell = grid.Rows[0].Cells["Name"];
                fields = Ui.Field<DataGridView>(f, "dataGridViewFields").Rows.Cast<DataGridViewRow>()
                    .Select(r => new[] { (string)r.Cells["FieldName"].Value, (string)r.Cells["FieldValue"].Value }).ToArray();
                // a reload that puts a job without labels first shows no fields
                grid.CurrentCell = grid.Rows[1].Cells["Name"];
                // Blank is added last, so it takes the highest JobId, and its only label is
                // deleted at once.
                Setup.Execute(cs, "delete from JobLabels where JobId = @job", "@job", Setup.AddJob(cs, "Blank.lab", "admin", "PC1", "PDF", DateTime.Now, null));
                Ui.Menu(f, "refreshToolStripMenuItem");
            })
            .On<Form1>(f => fieldsAfterReload = Ui.Field<DataGridView>(f, "dataGridViewFields").Rows.Count));
            // Recent comes before Today although it was queued earlier, because it has the higher
            // JobId, and Old is left out.
            Assert.Equal(new[] { recent, today }, jobs);
            Assert.Equal(new[] { new[] { "Lot", "L-2" }, new[] { "Weight", "12 kg" } }, fields);
            Assert.Equal(0, fieldsAfterReload);
        }

        [Fact]
        public void SearchFiltersByUserComputerPrinterDatesTimeFrameAndFieldTextAndKeepsTheChoice()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            // MRSP is static state on Form1, and a fresh SearchParameters keeps choices from other
            // tests out of the first search.
            Form1.MRSP = new SearchParameters();
            int j1 = Setup.AddJob(cs, "One.lab", "admin", "PC1", "P1", new DateTime(2026, 11, 10, 8, 30, 0), null, "Lot", "A-100");
            int j2 = Setup.AddJob(cs, "Two.lab", "clerk", "PC2", "P2", new DateTime(2026, 11, 10, 14, 0, 0), null, "Lot", "B-200");
            int j3 = Setup.AddJob(cs, "Three.lab", "admin", "PC1", "P2", new DateTime(2026, 11, 12, 9, 15, 0), null, "Lot", "a-300");
            int j4 = Setup.AddJob(cs, "Four.lab", "clerk", "PC2", "P1", new DateTime(2026, 11, 20, 8, 0, 0), null, "Lot", "B-400");
            var found = new System.Collections.Generic.List<int[]>();
            string kept = null;
            Action<SearchDialogForm, string, string, string, DateTime, DateTime, string, string, string> search = (f, user, computer, printer, from, to, startHour, endHour, text) =>
            {
                f.comboBox1.SelectedItem = user;
                f.computerNameComboBox.SelectedItem = computer;
                f.printerNameComboBox.SelectedItem = printer;
                f.dateTimePicker3.Value = from;
                f.dateTimePicker4.Value = to;
                f.StartHourComboBox.SelectedItem = startHour;
                // Minutes 0 and 59 make the hour choices whole hours, so 8 to 9 means 8:00 to
                // 9:59.
                f.StartMinuteComboBox.SelectedItem = "0";
                f.EndHourComboBox.SelectedItem = endHour;
                f.EndMinuteComboBox.SelectedItem = "59";
                f.txtSearchText.Text = text;
                Ui.Click(f, "btnOK");
            };
            DateTime november = new DateTime(2026, 11, 1), december = new DateTime(2026, 11, 30);
            Setup.InViewer(ui => ui
                .On<Form1>(f => Ui.Menu(f, "searchToolStripMenuItem"))
                .On<SearchDialogForm>(f => search(f, "clerk", "All", "All", november, december, "0", "23", ""))
                .On<Form1>(f => { found.Add(JobIds(f)); Ui.Menu(f, "searchToolStripMenuItem"); })
                .On<SearchDialogForm>(f => { kept = (string)f.comboBox1.SelectedItem; search(f, "All", "All", "All", new DateTime(2026, 11, 10), new DateTime(2026, 11, 12), "8", "9", ""); })
                .On<Form1>(f => { found.Add(JobIds(f)); Ui.Menu(f, "searchToolStripMenuItem"); })
                .On<SearchDialogForm>(f => search(f, "All", "All", "All", november, december, "0", "23", "A-"))
                .On<Form1>(f => { found.Add(JobIds(f)); Ui.Menu(f, "searchToolStripMenuItem"); })
                .On<SearchDialogForm>(f => search(f, "All", "PC1", "P2", november, december, "0", "23", ""))
                .On<Form1>(f => { found.Add(JobIds(f)); Ui.Menu(f, "searchToolStripMenuItem"); })
                .On<SearchDialogForm>(f => search(f, "All", "All", "All", november, december, "0", "23", ""))
                .On<Form1>(f => found.Add(JobIds(f))));
            // The dialog reopens with the user chosen in the previous search.
            Assert.Equal("clerk", kept);
            Assert.Equal(new[] { j4, j2 }, found[0]);
            // From 10 to 12 November, 8:00 to 9:59, One at 8:30 on the 10th and Three at 9:15 on
            // the 12th match, so the end day counts in full; Two at 14:00 and Four on the 20th
            // fall out.
            Assert.Equal(new[] { j3, j1 }, found[1]);
            // "A-" matches A-100 and a-300, so the text match ignores case.
            Assert.Equal(new[] { j3, j1 }, found[2]);
            // PC1 with P2 leaves only Three; One is on PC1 but prints to P1.
            Assert.Equal(new[] { j3 }, found[3]);
            Assert.Equal(new[] { j4, j3, j2, j1 }, found[4]);
        }

        [Fact]
        public void SettingsAreStoredReadBackAndANewJobAppearsAfterTheSetSeconds()
        {
            string cs = Setup.NewDatabase();
            // Saved deletes the whole key first, so this test starts from default settings.
            Setup.Saved(cs);
            int old = Setup.AddJob(cs, "Old.lab", "admin", "PC1", "PDF", DateTime.Now.AddDays(-20), null);
            int added = 0;
            decimal[] shown = null;
            // The third step waits for a grid showing only Old, then adds New.lab. The fourth
            // matches only once the grid lists that job, with no refresh from the menu, so the
            // new-jobs interval has to bring it in before Ui's 60-second limit fails the run.
            Setup.InViewer(ui => ui
                .On<Form1>(f => Ui.Menu(f, "settingsToolStripMenuItem"))
                .On<SettingsDialogForm>(f => { f.udNewJobs.Value = 1; f.udDays.Value = 30; Ui.Click(f, "buttonOK"); })
                .On(f => f is Form1 && JobIds((Form1)f).SequenceEqual(new[] { old }), f => added = Setup.AddJob(cs, "New.lab", "admin", "PC1", "PDF", DateTime.Now, null))
                .On(f => f is Form1 && added > 0 && JobIds((Form1)f).Contains(added), f => { }));
            // Saved used the same key in different casing, which works because registry key names
            // ignore case; the two values come back as ints.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Briverix\\PrintHistoryConsole");
            Assert.Equal(new object[] { 1, 30 }, new[] { key.GetValue("NewJobsInterval"), key.GetValue("StartUpDays") });
            // The second start skips Saved, so the key survives and the dialog shows the stored
            // values; Cancel leaves them unchanged.
            Setup.InViewer(ui => ui
                .On<Form1>(f => Ui.Menu(f, "settingsToolStripMenuItem"))
                .On<SettingsDialogForm>(f => { shown = new[] { f.udNewJobs.Value, f.udDays.Value }; Ui.Click(f, "buttonCancel"); }));
            Assert.Equal(new decimal[] { 1, 30 }, shown);
        }
    }
}
