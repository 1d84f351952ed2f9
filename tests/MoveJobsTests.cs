/*
 * Checks moving print jobs from a source database into another one through MovePrintJobsDialog,
 * opened from the viewer. Moved jobs get new ids in the destination, and their label fields,
 * details, pictures, user log and format-change reasons go with them. What was moved is removed
 * from the source. Move drives the menu, the source connection dialog, an optional destination,
 * and the Move button, records whether Move was enabled, then cancels the dialog. Results are read
 * back with plain SQL queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.ConnectionUI;
using PrintHistoryConsole;
using Xunit;

namespace Tests
{
    [Collection("console")]
    public class MoveJobsTests
    {
        static DataTable Table(string cs, string sql)
        {
            DataTable table = new DataTable();
            // SqlDataAdapter opens and closes the connection itself for the fill.
            new SqlDataAdapter(sql, cs).Fill(table);
            return table;
        }

        static object Scalar(string cs, string sql)
        {
            // Returns the first value of the query; the counts are compared as long values.
            return Setup.Execute(cs, sql);
        }

        /// <summary>From the viewer (its database the destination unless another is chosen): choose the source, then Move.</summary>
        static Ui Move(string source, List<bool> moveEnabled, string destination = null)
        {
            // With no destination given, the destination stays the database the viewer was opened
            // on.
            return Setup.InViewer(ui => Destination(ui
                .On<Form1>(f => Ui.Menu(f, "movePrintJobsToolStripMenuItem"))
                .On<MovePrintJobsDialog>(f => Ui.Click(f, "buttonSourceDB"))
                .On<DataConnectionDialog>(f => { f.ConnectionString = source; Ui.Click(f, "okButton"); }), destination)
                .On<MovePrintJobsDialog>(f => { moveEnabled.Add(Ui.Find<Button>(f, "buttonMove").Enabled); Ui.Click(f, "buttonMove"); })
                .On<MovePrintJobsDialog>(f => Ui.Click(f, "buttonCancel")));
        }

        static Ui Destination(Ui ui, string destination)
        {
            return destination == null ? ui : ui
                .On<MovePrintJobsDialog>(f => Ui.Click(f, "buttonDestinationDB"))
                .On<DataConnectionDialog>(f => { f.ConnectionString = destination; Ui.Click(f, "okButton"); });
        }

        [Fact]
        public void MovesEveryJobWithItsRowsAndTheLogsAndPointsReprintsAtTheirParentsNewId()
        {
            string source = Setup.NewDatabase(), destination = Setup.NewDatabase();
            Setup.Saved(destination);
            DateTime t = new DateTime(2026, 11, 10, 8, 0, 0);
            int kept = Setup.AddJob(destination, "Kept.lab", "admin", "PC1", "PDF", t.AddDays(-1), null, "Lot", "K");
            int parent = Setup.AddJob(source, "Parent.lab", "admin", "PC1", "PDF", t, new byte[] { 1, 2, 3 }, "Lot", "P-1", "Size", "XL");
            int other = Setup.AddJob(source, "Other.lab", "clerk", "PC2", "PDF", t.AddHours(1), null, "Lot", "O-1");
            int reprint = Setup.AddJob(source, "Parent.lab", "admin", "PC1", "PDF", t.AddHours(2), new byte[] { 1, 2, 3 }, "Lot", "P-1", "Size", "XL");
            // The reprint points at its parent both by JobId1 and by the parent's id written into
            // JobDesc after ">> ".
            Setup.Execute(source, "update Jobs set JobId1 = @parent, JobDesc = '>> ' + @text where JobId = @reprint", "@parent", parent, "@text", parent.ToString(), "@reprint", reprint);
            // a reprint whose parent is gone stays in the source
            int orphan = Setup.AddJob(source, "Orphan.lab", "clerk", "PC2", "PDF", t.AddHours(3), null, "Lot", "R-9");
            // orphan + 100 names a parent id that does not exist.
            Setup.Execute(source, "update Jobs set JobId1 = @parent where JobId = @reprint", "@parent", orphan + 100, "@reprint", orphan);
            foreach (int job in new[] { parent, other, reprint, orphan })
                Setup.Execute(source, "insert into JobDetails(JobId, BatchesDone, JobTime, Status) values (@job, 1, @time, 0)", "@job", job, "@time", t);
            Setup.Execute(source, "insert into Pictures(MD5, BinaryData, fieldvalue, MsgTime) values ('abc', @data, 'logo', @time)", "@data", new byte[] { 9, 8, 7 }, "@time", t);
            Setup.Execute(source, "insert into userlog(CompName, whodid, towhom, action, actiontime, PasswordChanged, prePermission, postPermission) values ('PC1', 'admin', 'clerk', 3, @time, @changed, 0, 1)", "@time", t, "@changed", true);
            Setup.Execute(source, "insert into ReasonsForFormatChange(FormatName, Reason, TimeStamp, ELuserId) values ('Parent.lab', 'moved logo', @time, 'admin')", "@time", t);

            List<bool> moveEnabled = new List<bool>();
            Ui ui = Move(source, moveEnabled);
            Assert.Equal(new[] { true }, moveEnabled);
            // The only message names the missing parent id.
            Assert.Equal(new[] { "The print job was not found:" + (orphan + 100) }, ui.Messages);

            // QTime order maps the rows: Kept (t - 1 day), Parent (t), Other (t + 1 h), reprint (t
            // + 2 h).
            DataTable jobs = Table(destination, "select JobId, Name, QTime, JobDesc, JobId1, FormatFile from Jobs order by QTime");
            Assert.Equal(new[] { "Kept.lab", "Parent.lab", "Other.lab", "Parent.lab" }, jobs.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
            int newParent = (int)jobs.Rows[1]["JobId"], newOther = (int)jobs.Rows[2]["JobId"], newReprint = (int)jobs.Rows[3]["JobId"];
            Assert.NotEqual(parent, newParent);
            // The reprint's links are rewritten to its parent's new id: if the parent moves from
            // id 2 to id 6, JobId1 becomes 6 and JobDesc ">> 2" becomes ">> 6".
            Assert.Equal(newParent, jobs.Rows[3]["JobId1"]);
            Assert.Equal(">> " + newParent, jobs.Rows[3]["JobDesc"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, jobs.Rows[1]["FormatFile"]);
            DataTable fields = Table(destination, "select l.JobId, f.FieldName, f.FieldValue from JobLabels l inner join LabelFields f on f.LabelId = l.LabelId order by l.JobId, f.FieldName");
            // Each job's fields must appear under its new id; both sides are sorted so row order
            // does not matter.
            Assert.Equal(new[] { kept + " Lot K", newParent + " Lot P-1", newParent + " Size XL", newOther + " Lot O-1", newReprint + " Lot P-1", newReprint + " Size XL" }.OrderBy(x => x),
                fields.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]).OrderBy(x => x));
            Assert.Equal(3L, Scalar(destination, "select count(*) from JobDetails"));
            // No label field in the destination is left without a CodePage.
            Assert.Equal(0L, Scalar(destination, "select count(*) from LabelFields where CodePage is null"));
            Assert.Equal("logo", Scalar(destination, "select fieldvalue from Pictures where MD5 = 'abc'"));
            Assert.Equal(true, Scalar(destination, "select PasswordChanged from userlog where whodid = 'admin'"));
            Assert.Equal("moved logo", Scalar(destination, "select Reason from ReasonsForFormatChange"));
            // Only the orphan is left in the source jobs, with its own label, field and detail
            // rows.
            Assert.Equal(orphan, Scalar(source, "select JobId from Jobs"));
            foreach (string table in new[] { "JobLabels", "LabelFields", "JobDetails" })
                Assert.Equal(1L, Scalar(source, "select count(*) from " + table));
            foreach (string table in new[] { "userlog", "ReasonsForFormatChange" })
                Assert.Equal(0L, Scalar(source, "select count(*) from " + table));
        }

        [Fact]
        public void TheSameDatabaseIsRefusedASourceWithoutJobsCannotBeMovedAndAWrongDestinationIsTold()
        {
            string destination = Setup.NewDatabase(), empty = Setup.NewDatabase();
            Setup.Saved(destination);
            int job = Setup.AddJob(destination, "Kept.lab", "admin", "PC1", "PDF", DateTime.Now, null);
            List<bool> moveEnabled = new List<bool>();
            Ui ui = Move(destination, moveEnabled);
            // Picking the destination as the source is refused, and no job is added or lost.
            Assert.Equal(new[] { "The source and the destination are the same database." }, ui.Messages);
            Assert.Equal(1L, Scalar(destination, "select count(*) from Jobs"));

            ui = Move(empty, moveEnabled);
            Assert.Equal(new[] { "The database has no print jobs." }, ui.Messages);
            // Index 1 belongs to the second Move call; with no jobs in the source, the button is
            // disabled.
            Assert.False(moveEnabled[1]);
            Assert.Equal(1L, Scalar(destination, "select count(*) from Jobs"));

            string source = Setup.NewDatabase();
            Setup.AddJob(source, "Left.lab", "admin", "PC1", "PDF", DateTime.Now, null);
            ui = Move(source, moveEnabled, Setup.ConnectionString("NoSuchDatabase"));
            // An unreachable destination gives this message twice, and the source job stays where
            // it was.
            Assert.Equal(new[] { "Could not connect to the database.", "Could not connect to the database." }, ui.Messages);
            Assert.Equal(1L, Scalar(source, "select count(*) from Jobs"));
        }
    }
}
