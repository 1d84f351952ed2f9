/*
 * Builds label format bytes out of nested, size-prefixed records, then checks both the parser and
 * the console's reprint and save paths. Record, Text and Block put the bytes together from the
 * inside out. Format assembles one label block and two field blocks: the parser test reads them
 * back, and the reprint tests store them in a job's FormatFile. The reprint tests seed a fresh
 * database through Setup and drive the viewer with queued Ui steps. They then read what reached
 * the print engine from the jobs file named by PHC_LABEL_JOBS_FILE.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LabelInformation;
using PrintHistoryConsole;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing the console collection with the viewer tests makes xUnit run them one at a time,
    /// since they share the registry key, the jobs file and the one WinForms application loop.
    /// </summary>
    [Collection("console")]
    public class ReprintTests
    {
        // A record: its size word (the whole record), its number, then its contents.
        static byte[] Record(ushort number, byte[] contents)
        {
            // The size word counts its own two bytes and the number's two, so Text(111, "PDF") has
            // four content bytes, a size of 8 and eight bytes in all; BitConverter writes in the
            // machine's byte order.
            return BitConverter.GetBytes((ushort)(contents.Length + 4)).Concat(BitConverter.GetBytes(number)).Concat(contents).ToArray();
        }

        // A text record: the text and its terminating zero.
        static byte[] Text(ushort number, string text)
        {
            // The terminating zero is part of the contents, so it is counted in the size word.
            return Record(number, Encoding.ASCII.GetBytes(text + "\0"));
        }

        // A block: an 8-byte header (its size word, a number and the block's whole length), then its records.
        static byte[] Block(ushort number, params byte[][] records)
        {
            byte[] body = records.SelectMany(r => r).ToArray();
            // Unlike a record's, the block's length is a 4-byte int that covers header and body.
            // Two 8-byte records give 16 + 8 = 24, while the size word stays 8 for the header
            // alone.
            return BitConverter.GetBytes((ushort)8).Concat(BitConverter.GetBytes(number)).Concat(BitConverter.GetBytes(body.Length + 8)).Concat(body).ToArray();
        }

        /// <summary>
        /// Builds a field's common record, number 200, in 60 bytes. The prompt order is stored
        /// doubled: the parser test expects 7 back as 3 and 2 back as 1.
        /// </summary>
        static byte[] FieldCommon(char type, byte promptOrderTimesTwo, bool disabled, char source, byte lengthLow, byte lengthHigh)
        {
            byte[] contents = new byte[60];
            contents[0] = (byte)type;
            contents[42] = promptOrderTimesTwo;
            contents[46] = (byte)(disabled ? 1 : 0);
            contents[53] = (byte)source;
            // The length goes in low byte first, at 34 and 35 for source 'M' and at 22 and 23 for
            // any other: 0x10 and 0x01 make 0x0110, the 272 the parser test expects.
            contents[source == 'M' ? 34 : 22] = lengthLow;
            contents[source == 'M' ? 35 : 23] = lengthHigh;
            return Record(200, contents);
        }

        /// <summary>A label block with its printer records and two field blocks, sources M and W.</summary>
        public static byte[] Format()
        {
            // Bytes 35, 36 and 91 of the summary record come back as PrtFamilyCode, PrtModel and
            // PrtVenderCode; the rest stays zero.
            byte[] summary = new byte[96];
            summary[35] = (byte)'Z';
            summary[36] = (byte)'4';
            summary[91] = (byte)'V';
            // Going by the assertions, record 111 is the default printer, 110 the model and 101
            // the description. In the field blocks, 205 is the name, 210 and 211 the prompt lines,
            // 230 the search field and 206 the comment.
            return Block(2, Text(111, "PDF"), Text(110, "ZM400"), Text(101, "Pallet label"), Record(100, summary))
                .Concat(Block(1, FieldCommon('T', 7, false, 'M', 0x10, 0x01), Text(205, "Lot"), Text(210, "Lot number"), Text(230, "LOTNO"), Text(206, "from the order")))
                .Concat(Block(1, FieldCommon('B', 2, true, 'W', 20, 0), Text(205, "Product"), Text(211, "Product name"), Text(207, "skipped")))
                .ToArray();
        }

        [Fact]
        public void LabelInfo2ReadsTheLabelBlockAndTheFieldBlocks()
        {
            LabelInfo2 info = new LabelInfo2(Format());
            Assert.Equal(new[] { "PDF", "ZM400", "Pallet label", "Z", "4", "V" }, new[] { info.DefaultPrinter, info.PrinterModel, info.Description, info.PrtFamilyCode, info.PrtModel, info.PrtVenderCode });
            Assert.Equal(2, info.FieldCount);
            FieldInfo lot = info.Fields[0], product = info.Fields[1];
            Assert.Equal(new object[] { "Lot", "T", "M", (short)272, (short)3, false, "Lot number", "LOTNO", "from the order" },
                new object[] { lot.FieldName, lot.Type, lot.Source, lot.MaxFieldLength, lot.PromptOrder, lot.Disabled, lot.PromptLine1, lot.SearchFieldName1, lot.Comment });
            // The 'W' field has no 210 record, so PromptLine1 reads back empty while its 211 text
            // lands in PromptLine2.
            Assert.Equal(new object[] { "Product", "B", "W", (short)20, (short)1, true, "Product name", "" },
                new object[] { product.FieldName, product.Type, product.Source, product.MaxFieldLength, product.PromptOrder, product.Disabled, product.PromptLine2, product.PromptLine1 });
            Assert.NotEqual(IntPtr.Zero, info.LabelFilePtr);
        }

        [Fact]
        public void AnEmptyOrMalformedFormatThrowsTheWrappedException()
        {
            // Both failures surface as a plain Exception whose message is only the prefix, with
            // the cause kept in InnerException.
            Exception empty = Assert.Throws<Exception>(() => new LabelInfo2(new byte[0]));
            Assert.Equal("EASYLABEL format: ", empty.Message);
            Assert.Equal("Format File is empty!", empty.InnerException.Message);
            // Forty bytes end inside the label block's third text record (bytes 26 to 42), before
            // the summary record.
            Exception cut = Assert.Throws<Exception>(() => new LabelInfo2(Format().Take(40).ToArray()));
            Assert.Equal("EASYLABEL format: ", cut.Message);
            Assert.NotNull(cut.InnerException);
        }

        /// <summary>
        /// Deleting the jobs file first means a file present afterwards was written by this run, so
        /// null stands for nothing sent to print; reading as UTF-8 keeps non-ASCII field values
        /// intact.
        /// </summary>
        static string Reprinted(Func<Ui, Ui> steps, out Ui ui)
        {
            File.Delete(Setup.JobsFile);
            ui = Setup.InViewer(steps);
            return File.Exists(Setup.JobsFile) ? File.ReadAllText(Setup.JobsFile, Encoding.UTF8) : null;
        }

        [Fact]
        public void ReprintAJobHandsTheFormatPrinterCountsMemoAndFieldsToTheEngine()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            // Field names and values go in as pairs; the umlauts check that non-ASCII values reach
            // the engine unchanged.
            Setup.AddJob(cs, "Pallet.lab", "admin", "PC1", "PDF", DateTime.Now, Format(), "Lot", "A-100", "Product", "Käse Größe Ü");
            string chosen = null, caption = null;
            Ui ui;
            string record = Reprinted(u => u
                .On<Form1>(f => Ui.Menu(f, "reprintJobToolStripMenuItem"))
                .On<PrintJobDialogForm>(f =>
                {
                    // These are read before Print is clicked, showing that the dialog preselects
                    // the job's own printer.
                    chosen = (string)f.printerListBox.SelectedItem;
                    caption = Ui.Find<Button>(f, "printButton").Text;
                    f.batchesTextBox.Text = "2";
                    f.batchsizeTextBox.Text = "3";
                    f.memoTextBox.Text = "second run";
                    Ui.Click(f, "printButton");
                }), out ui);
            Assert.Equal("PDF", chosen);
            Assert.Equal("Print", caption);
            Assert.Empty(ui.Messages);
            // Batches becomes the count, the memo becomes the description, and the format's full
            // byte length follows its name.
            Assert.Contains("format: Pallet.lab (" + Format().Length + " bytes)\nprinter: PDF\ncount: 2\nbatch size: 3\ndescription: second run\n", record);
            Assert.Contains("field Lot: A-100\nfield Product: Käse Größe Ü\n", record);
        }

        [Fact]
        public void ReprintABatchOfTheSelectedLabel()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            int job = Setup.AddJob(cs, "Box.lab", "admin", "PC1", "PDF", DateTime.Now, Format(), "Lot", "first");
            // This adds a second label on the same job, with LabelNumber 2 and its own Lot value,
            // so the batch reprint has to take its fields from the selected label.
            int label = Convert.ToInt32(Setup.Execute(cs, "insert into JobLabels(JobId, JobNumber, LabelNumber, BatchTime) values (@job, 1, 2, @time); select max(LabelId) from JobLabels", "@job", job, "@time", DateTime.Now));
            Setup.Execute(cs, "insert into LabelFields(LabelId, FieldName, FieldType, FieldValue) values (@label, 'Lot', 'T', 'second')", "@label", label);
            Ui ui;
            string record = Reprinted(u => u
                .On<Form1>(f =>
                {
                    DataGridView labels = Ui.Field<DataGridView>(f, "dataGridViewLabels");
                    // Row 1 is the added label, as the expected "field Lot: second" shows; a batch
                    // prints with count 1 and the batch size typed here.
                    labels.CurrentCell = labels.Rows[1].Cells["LabelId"];
                    Ui.Menu(f, "reprintBatchToolStripMenuItem");
                })
                .On<PrintBatchDialogForm>(f => { f.batchsizeTextBox.Text = "5"; f.memoTextBox.Text = "one more"; Ui.Click(f, "printButton"); }), out ui);
            Assert.Contains("format: Box.lab (" + Format().Length + " bytes)\nprinter: PDF\ncount: 1\nbatch size: 5\ndescription: one more\nfield Lot: second\n\n", record);
        }

        [Fact]
        public void AFormatThatDoesNotParseTellsTheUserAndPrintsNothing()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            // Three bytes, a size word of 8 and then one lone byte, are too short to parse.
            Setup.AddJob(cs, "Broken.lab", "admin", "PC1", "PDF", DateTime.Now, new byte[] { 8, 0, 2 });
            Ui ui;
            string record = Reprinted(u => u
                .On<Form1>(f => Ui.Menu(f, "reprintJobToolStripMenuItem"))
                .On<PrintJobDialogForm>(f => Ui.Click(f, "printButton")), out ui);
            Assert.Null(record);
            // Single also checks that exactly one message box came up.
            Assert.StartsWith("The reprint failed.\nEASYLABEL format: ", ui.Messages.Single());
        }

        [Fact]
        public void SaveFormatWritesTheJobsFormatBytesAndCancelWritesNothing()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            Setup.AddJob(cs, "Pallet.lab", "admin", "PC1", "PDF", DateTime.Now, Format());
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string saved = Path.Combine(folder, "Pallet.lab");
            byte[] bytes = null;
            Ui ui;
            Reprinted(u => u
                .On<Form1>(f => Ui.Menu(f, "saveFormatToolStripMenuItem")).SaveFile(saved)
                .On<Form1>(f => { bytes = File.ReadAllBytes(saved); File.Delete(saved); Ui.Menu(f, "saveFormatToolStripMenuItem"); }).SaveFile(null), out ui);
            Assert.Equal(Format(), bytes);
            Assert.Empty(Directory.GetFiles(folder));
        }
    }
}
