/*
 * Shows the rows of the ReasonsForFormatChange table in a read-only grid, and lets the user
 * filter, refresh, export to CSV and print them. The constructor picks the SELECT text and adapter
 * for Access or SQL Server from LandingPage.useAccess, then loads rows through filterTable. Search
 * builds a where clause from a FormatChangeSearch dialog and passes it to filterTable, which adds
 * the ordering and refills the bound DataTable. The last applied clause is kept in
 * whereClauseRefresh so Refresh can run it again. Column widths and window bounds are written to
 * the current user's registry on Dispose and read back on Load.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PrintHistoryConsole
{
    public partial class Format_Change_Reasons : Form
    {
        /// <summary>
        /// Called from Dispose. CreateSubKey opens the key or creates it, so later Loads find it.
        /// Widths are stored as a string array, one entry per column in column index order, and
        /// LoadUserGUIPreferenceFromRegistry applies them back by the same index.
        /// </summary>
        private void SaveUserGUIPreferenceToRegistry()
        {
            RegistryKey key;
            key = Registry.CurrentUser.CreateSubKey(@"Software\Briverix\PrintHistoryConsole");

            if (key == null)
            { return; }
            int count = dataGridView1.Columns.Count;
            string[] widths = new string[count];
            for (int i = 0; i < count; i++)
            {
                widths[i] = dataGridView1.Columns[i].Width.ToString();
            }
            key.SetValue("CRdgv1ColumnWidths", widths);
            // Size and location are saved only when the form is not minimized, so the values from
            // the last save remain in that case.
            if (this.WindowState != FormWindowState.Minimized)
            {
                key.SetValue("CRFsizeHeight", this.Size.Height);
                key.SetValue("CRFsizeWidth", this.Size.Width);
                key.SetValue("CRFlocationX", this.Location.X);
                key.SetValue("CRFlocationY", this.Location.Y);
            }
            key.Close();
        }
        /// <summary>
        /// Runs from the Load event, after the constructor has bound the grid, so the generated
        /// columns exist when the widths are applied. OpenSubKey returns null when the key has
        /// never been written, and the designer's size and position then stay in effect.
        /// </summary>
        private void LoadUserGUIPreferenceFromRegistry()
        {
            int i;
            RegistryKey key;
            key = Registry.CurrentUser.OpenSubKey(@"Software\Briverix\PrintHistoryConsole");
            if (key == null)
            { return; }
            string[] widths = (string[])key.GetValue("CRdgv1ColumnWidths");
            if (widths != null)
            {
                int count = widths.Length;
                for (i = 0; i < count; i++)
                {
                    // Width i goes to column i, so this relies on the column order matching the
                    // order at the time of the last save.
                    dataGridView1.Columns[i].Width = Convert.ToInt32(widths[i]);
                }
            }
            Object h = key.GetValue("CRFsizeHeight");
            Object w = key.GetValue("CRFsizeWidth");
            // Height and width are applied only as a pair. If either value is absent, the designer
            // size is kept.
            if ((h != null) && (w != null))
            {
                // SetValue stored these values as integers, so they come back as boxed ints and
                // can be unboxed directly.
                Size = new Size((int)w, (int)h);
            }
            Object x = key.GetValue("CRFlocationX");
            Object y = key.GetValue("CRFlocationY");
            if ((x != null) && (y != null))
            {
                this.Location = new Point((int)x, (int)y);
            }
            key.Close();
        }

        /// <summary>
        /// filter is a where clause without the "where" keyword, and "1=1" means no filter. The two
        /// SELECT texts differ only in the time column, LogTime for Access and TimeStamp for SQL
        /// Server. Both adapters are held as DbDataAdapter, so the rest of the form does not depend
        /// on the backend.
        /// </summary>
        public Format_Change_Reasons(string filter)
        {
            InitializeComponent();
            // Build the query
            if (LandingPage.useAccess) { selectCommandText = "SELECT FormatName, BackupFormat, Reason, LogTime, ELuserId, WinUserName, ComputerName FROM ReasonsForFormatChange"; }
            else { selectCommandText = "SELECT FormatName, BackupFormat, Reason, TimeStamp, ELuserId, WinUserName, ComputerName FROM ReasonsForFormatChange"; }

            // Instanciate the adapter
            if (LandingPage.useAccess) { adapterFormatChanges = new OleDbDataAdapter(selectCommandText, LandingPage.connectionString); }
            else { adapterFormatChanges = new SqlDataAdapter(selectCommandText, LandingPage.connectionString); }
            // set or update the filter and fill the table
            filterTable(filter);
            // Seeding this lets Refresh run the constructor's filter again before any search has
            // been applied.
            whereClauseRefresh = filter;
            // Bind the grid to the table
            dataGridView1.DataSource = tableFormatChanges;
            // Multilingualize GUI
            this.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Format_Change_Reasons);
            // The grid columns are generated from the SELECT column names, so the header lookups
            // below must change whenever a column in the SELECT is renamed.
            fileToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.File);
            searchToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Search);
            refreshToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Refresh);
            saveReportAsCSVToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Save_Report_as_CSV);
            printToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Print);
            exitToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Exit);
            dataGridView1.Columns["FormatName"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Format);
            dataGridView1.Columns["BackupFormat"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Backup_Format);
            dataGridView1.Columns["Reason"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Reason);
            // Only the column that matches the backend exists, so the lookup uses the name from
            // the SELECT that was actually used.
            if (LandingPage.useAccess) { dataGridView1.Columns["LogTime"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Log_Time); }
            else { dataGridView1.Columns["TimeStamp"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Log_Time); }
            dataGridView1.Columns["ELuserId"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Label_ID);
            dataGridView1.Columns["WinUserName"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Windows_User);
            dataGridView1.Columns["ComputerName"].HeaderText = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Computer);
        }

        private void Format_Change_Reasons_Load(object sender, EventArgs e)
        {
            LoadUserGUIPreferenceFromRegistry();
        }

        /// <summary>
        /// Holds the base SELECT with no where or order by clause. filterTable appends to a copy of
        /// it, so this value itself never changes.
        /// </summary>
        private string selectCommandText;
        /// <summary>
        /// The where clause last passed to filterTable by the constructor or by Search. Refresh
        /// uses it.
        /// </summary>
        private string whereClauseRefresh;

        /// <summary>
        /// Holds either an OleDbDataAdapter or a SqlDataAdapter. Only its SelectCommand text is
        /// changed between fills.
        /// </summary>
        private DbDataAdapter adapterFormatChanges;
        /// <summary>
        /// Created for each print job in printToolStripMenuItem_Click and kept across the PrintPage
        /// events of that job.
        /// </summary>
        private DataGridViewPrinter dgvptr;

        /// <summary>
        /// The two queries fill the dialog's combo boxes with the distinct non-empty user IDs and
        /// format names. The clause starts as "1=1" so each condition can be appended with " and ".
        /// For example, user O'Neil with format A gives "1=1 and ELuserId='O''Neil' and
        /// FormatName='A'".
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string query1 = "select distinct ELuserId as UserID from ReasonsForFormatChange  where ELuserId <>'' order by ELuserId";
            string query2 = "select distinct FormatName from ReasonsForFormatChange where FormatName <>'' order by FormatName";
            FormatChangeSearch search = new FormatChangeSearch(query1, query2);
            search.ShowDialog(this);
            if (search.DialogResult == DialogResult.OK)
            {
                // Build the where clause for the filter
                string where = "1=1";
                // The translated "All" entry adds no condition.
                if ((search.comboBox1.SelectedItem != null) && (search.comboBox1.SelectedItem.ToString() != Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.All)))
                {
                    where = where + " and ELuserId='" + search.comboBox1.SelectedItem.ToString().Replace("'", "''") + "'";
                }
                if ((search.comboBox2.SelectedItem != null) && (search.comboBox2.SelectedItem.ToString() != Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.All)))
                {
                    where = where + " and FormatName='" + search.comboBox2.SelectedItem.ToString().Replace("'", "''") + "'";
                }

                // The date range is used only when the check box is ticked. The quote character
                // and format come from LandingPage so the literal matches the backend's date
                // syntax. TimeStamp is bracketed for SQL Server because it is a reserved word
                // there.
                if (search.checkBox1.Checked)
                {
                    DateTime date;
                    date = search.dateTimePicker1.Value;
                    if (date.ToShortDateString() != "")
                    {
                        if (LandingPage.useAccess) { where = where + " and LogTime >="; }
                        else { where = where + " and [TimeStamp] >="; }
                        where = where + LandingPage.dateQuote + search.dateTimePicker1.Value.ToString(LandingPage.dateFormat) + LandingPage.dateQuote;
                    }
                    date = search.dateTimePicker2.Value;
                    if (date.ToShortDateString() != "")
                    {
                        if (LandingPage.useAccess) { where = where + " and LogTime <"; }
                        else { where = where + " and [TimeStamp] <"; }
                        where = where + LandingPage.dateQuote + search.dateTimePicker2.Value.AddDays(1).ToString(LandingPage.dateFormat) + LandingPage.dateQuote;
                    }
                }
                // Filter the table
                filterTable(where);
                // Stored after the fill, so Refresh replays the last applied search.
                whereClauseRefresh = where;
            }
            // The dialog is disposed only after its combo boxes, check box and pickers have been
            // read.
            search.Dispose();
        }
        /// <summary>
        /// Adds the where clause unless it is exactly "1=1", then always appends order by LogId
        /// desc. Any database error is shown in a message box and leaves the table empty. The
        /// previous cursor is restored either way.
        /// </summary>
        private void filterTable(string whereClause)
        {
            string query = selectCommandText;
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            if (!whereClause.Equals("1=1"))
            {
                query = query + " where " + whereClause;
            }
            // set commandtext and order by descending stabile
            adapterFormatChanges.SelectCommand.CommandText = query + " order by LogId desc";
            // Fill adds rows to the existing table, so it is cleared first. Otherwise repeated
            // searches and refreshes would pile up old rows.
            tableFormatChanges.Clear();
            try
            {
                adapterFormatChanges.Fill(tableFormatChanges);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            this.Cursor = cursor;
        }

        /// <summary>
        /// The header row uses the column Name, which is the database column name, not the
        /// translated HeaderText. The designer turns off AllowUserToAddRows, so no blank new row is
        /// written.
        /// </summary>
        private void saveReportAsCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Comma Separated Value file (*.csv)|*.csv";
            // Cancel leaves FileName as the last save's path, so only OK writes the file.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(saveFileDialog1.FileName))
                {
                    int count = dataGridView1.Columns.Count;
                    for (int i = 0; i < count; i++) // write header first
                    {
                        writer.Write("\"" + dataGridView1.Columns[i].Name + "\"");
                        // A comma goes between fields, and CRLF follows the last field of each
                        // line.
                        if (i != (count - 1))
                        {
                            writer.Write(",");
                        }
                        else
                        {
                            writer.Write("\r\n");
                        }
                    }
                    DataGridViewRowCollection rows = dataGridView1.Rows;
                    foreach (DataGridViewRow row in rows)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Each value is wrapped in double quotes to allow commas inside reasons;
                            // embedded quotes are doubled.
                            writer.Write("\"" + row.Cells[i].Value.ToString().Replace("\"", "\"\"") + "\"");
                            if (i != (count - 1))
                            {
                                writer.Write(",");
                            }
                            else
                            {
                                writer.Write("\r\n");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Landscape and margins are set before the dialog opens. PrintDocument margins are in
        /// hundredths of an inch, so 10 is a tenth of an inch on each side.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
            printDialog1.Document = doc;
            doc.DefaultPageSettings.Landscape = true;
            doc.DefaultPageSettings.Margins.Left = 10;
            doc.DefaultPageSettings.Margins.Right = 10;
            doc.DefaultPageSettings.Margins.Top = 10;
            doc.DefaultPageSettings.Margins.Bottom = 10;
            if (printDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string reportTitle = Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.Format_Change_Reasons) + "\n\n";
                // The printer object is built only after the user confirms, and before Print,
                // because doc_PrintPage draws through it.
                dgvptr = new DataGridViewPrinter(dataGridView1, doc, true, true, reportTitle, new Font("Arial", 12), Color.Black, true);
                doc.Print();
            }

        }

        /// <summary>
        /// Raised once per page. When DrawDataGridView returns true, setting HasMorePages makes
        /// PrintDocument raise the event again for the next page.
        /// </summary>
        private void doc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            if (dgvptr.DrawDataGridView(ev.Graphics))
            {
                ev.HasMorePages = true;
            }
            else
            {
                dataGridView1.Columns[0].Visible = true;
            }
        }


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Format_Change_Reasons_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Refills using whereClauseRefresh, so the last applied search, or the constructor's
        /// filter, is run again against current data.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tableFormatChanges.Clear();
            dataGridView1.Refresh();
            filterTable(whereClauseRefresh);
        }

    }
}
