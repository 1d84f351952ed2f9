/*
 * Shows print history in three linked grids: choosing a job loads its labels, and choosing a label
 * loads its field values, each through a parameterised query on the database LandingPage names.
 * LoadJobs builds the job query from the start-up days until the first search, and from the search
 * kept in MRSP after it. It runs again on refresh, on each timer tick, after the settings change
 * and when the move window closes. The connection kind, the connection string and the texts are
 * static state shared with LandingPage. LandingPage must set reprint_enabled before Load, which
 * copies it onto both reprint menu items.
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
using Briverix.Easylabel.Language;
using LabelInformation;
using Microsoft.Win32;

namespace PrintHistoryConsole
{
	/// <summary>
	/// The print history viewer: the print jobs, the selected job's labels and the selected label's
	/// field values, with search, settings, reprint, save format and move.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes the reference LandingPage holds when Form1's static fields are first initialised;
		/// every menu text and the "All" test in IsFilter go through it.
		/// </summary>
		public static MessageStrings MSGStrings = LandingPage.MSGStrings;
		/// <summary>The last search; SearchDialogForm opens with it again.</summary>
		public static SearchParameters MRSP = new SearchParameters();
		public string userId;
		public bool reprint_enabled;

		/// <summary>
		/// Owns the new-jobs timer, so disposing the form stops the timer as well.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveFormatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem movePrintJobsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reprintJobToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reprintBatchToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.DataGridView dataGridViewJobs;
		private System.Windows.Forms.DataGridView dataGridViewLabels;
		private System.Windows.Forms.DataGridView dataGridViewFields;
		private System.Windows.Forms.Timer timerNewJobs;

		// settings: seconds between checks for new jobs, days of jobs shown at start-up
		private int newJobsInterval = 60;
		private int startUpDays = 7;
		// false until the first search: the list then shows the start-up days
		private bool searched;

		/// <summary>
		/// InitializeComponent must run first, because the handlers and texts below go onto the
		/// controls it creates.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
			// Chains the grids: a job choice reloads labels, and a label choice reloads fields.
			dataGridViewJobs.SelectionChanged += new System.EventHandler(dataGridViewJobs_SelectionChanged);
			dataGridViewLabels.SelectionChanged += new System.EventHandler(dataGridViewLabels_SelectionChanged);

			// Replaces the fixed title and menu texts set in InitializeComponent with the
			// translated ones.
			this.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4553_PHC_PHC);
			fileToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID._940_File);
			saveFormatToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.PRINTHISTORY_SAVE_FORMAT);
			movePrintJobsToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_MENU_TEXT);
			settingsToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.CONTEXTMENU_SETTINGS);
			exitToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID._943_Exit);
			searchToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MENUITEM_ADVANCED_SEARCH);
			refreshToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID._4546_Refresh);
			reprintJobToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.PRINT_JOB_DIALOG_PRINT_JOB);
			reprintBatchToolStripMenuItem.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.PRINT_BATCH_DIALOG_TITLE);

			// OpenSubKey gives null when the settings were never saved, and the defaults above
			// then stay.
			RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Briverix\\PrintHistoryConsole");
			if (key != null)
			{
				// A missing value falls back to the field's current default. A value that is not a
				// number makes Convert.ToInt32 throw, and construction fails.
				newJobsInterval = Convert.ToInt32(key.GetValue("NewJobsInterval", newJobsInterval));
				startUpDays = Convert.ToInt32(key.GetValue("StartUpDays", startUpDays));
				key.Close();
			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// LandingPage sets the reprint right after construction, before the window is shown.
			reprintJobToolStripMenuItem.Enabled = reprint_enabled;
			reprintBatchToolStripMenuItem.Enabled = reprint_enabled;
			// Loads the list before the timer starts, so the first tick comes one full interval
			// after the first load.
			LoadJobs();
			ApplyTimer();
		}

		/// <summary>
		/// The connection is returned unopened: Fill lets the adapter open and close it, and
		/// ReadFormatFile opens it itself.
		/// </summary>
		private DbConnection CreateConnection()
		{
			if (LandingPage.useAccess)
			{
				return new OleDbConnection(LandingPage.connectionString);
			}
			return new SqlConnection(LandingPage.connectionString);
		}

		// Adds a parameter and returns its place holder; Access takes them by position.
		private static string AddParameter(DbCommand command, string name, object value)
		{
			// The name is set for both providers, but OleDb binds ? markers by position. The order
			// of AddParameter calls must therefore match the order of the markers in the SQL text.
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = "@" + name;
			parameter.Value = value;
			command.Parameters.Add(parameter);
			return LandingPage.useAccess ? "?" : "@" + name;
		}

		// A new table each time: the grid takes the columns of the table it is given.
		private static DataTable Fill(DbCommand command)
		{
			DataTable table = new DataTable();
			DbDataAdapter adapter;
			if (LandingPage.useAccess)
			{
				// The casts hold only while useAccess matches the provider CreateConnection used
				// for this command.
				adapter = new OleDbDataAdapter((OleDbCommand)command);
			}
			else
			{
				adapter = new SqlDataAdapter((SqlCommand)command);
			}
			adapter.Fill(table);
			return table;
		}

		// "All" in a search list, or nothing chosen, means no filter on that column.
		private static bool IsFilter(string value)
		{
			return !string.IsNullOrEmpty(value) && value != MSGStrings.GetTranslation(MessageStrings.MessageID.HISTORY_SEARCH_COMBOBOX_ALL);
		}

		/// <summary>
		/// Lists the jobs, newest first: those queued within the start-up days, or after a search
		/// those that match the choice kept in MRSP.
		/// </summary>
		private void LoadJobs()
		{
			// Each condition is appended together with its parameter in one step, which keeps the
			// positional ? markers of Access in order.
			DbCommand command = CreateConnection().CreateCommand();
			// "1=1" lets every later condition start with " and" whether or not an earlier one was
			// added.
			string where = "1=1";
			if (!searched)
			{
				where += " and QTime >= " + AddParameter(command, "since", DateTime.Today.AddDays(-startUpDays));
			}
			else
			{
				// Exact matches only; a list left at "All" or empty adds no condition.
				if (IsFilter(MRSP.userId)) where += " and ELUserId = " + AddParameter(command, "user", MRSP.userId);
				if (IsFilter(MRSP.computerName)) where += " and ComputerName = " + AddParameter(command, "computer", MRSP.computerName);
				if (IsFilter(MRSP.printerName)) where += " and PrinterName = " + AddParameter(command, "printer", MRSP.printerName);
				// the whole of the end day is included
				where += " and QTime >= " + AddParameter(command, "start", MRSP.qTimeStart.Date);
				where += " and QTime < " + AddParameter(command, "end", MRSP.qTimeEnd.Date.AddDays(1));
				// the time frame in each day, as hh:mm:ss text, up to the end of the end minute
				string timeFrom = string.Format("{0:00}:{1:00}:00", ToInt(MRSP.startHour, 0), ToInt(MRSP.startMinute, 0));
				// Blank or unparseable boxes fall back to the full day. For example, hours "08" to
				// "17" with minutes blank and "30" give "08:00:00" to "17:30:59.999".
				string timeTo = string.Format("{0:00}:{1:00}:59.999", ToInt(MRSP.endHour, 23), ToInt(MRSP.endMinute, 59));
				// When the whole day is chosen, the time clause is left out.
				if (timeFrom != "00:00:00" || timeTo != "23:59:59.999")
				{
					where += (LandingPage.useAccess ? " and Format(QTime, 'hh:nn:ss') between " : " and cast(QTime as time) between ")
						+ AddParameter(command, "timeFrom", timeFrom) + " and " + AddParameter(command, "timeTo", timeTo);
				}
				// The text is wrapped in % so that it matches anywhere in a field value; any % or
				// _ the user types also acts as a LIKE wildcard.
				if (!string.IsNullOrEmpty(MRSP.searchText))
				{
					where += " and JobId in (select JobLabels.JobId from JobLabels inner join LabelFields on JobLabels.LabelId = LabelFields.LabelId where LabelFields.FieldValue like "
						+ AddParameter(command, "text", "%" + MRSP.searchText + "%") + ")";
				}
			}
			command.CommandText = "select JobId, Name, Batches, BatchSize, PrinterName, QTime, Status, ELUserId, WinUserName, ComputerName, JobDesc from Jobs where "
				+ where + " order by JobId desc";
			Cursor current = Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				// A new table replaces the old one, and rebinding raises SelectionChanged, which
				// reloads the labels and fields below.
				dataGridViewJobs.DataSource = Fill(command);
			}
			catch (DbException ex)
			{
				// On a database error the message is shown and the grid keeps the table it had.
				MessageBox.Show(ex.Message);
			}
			Cursor = current;
		}

		private static int ToInt(string text, int otherwise)
		{
			int value;
			return int.TryParse(text, out value) ? value : otherwise;
		}

		/// <summary>
		/// sql must end just before the value, as in "... where JobId = ", because the placeholder
		/// is appended to it. Returns null after showing the error, which clears a grid bound to
		/// it.
		/// </summary>
		private DataTable LoadDetail(string sql, string name, object id)
		{
			DbCommand command = CreateConnection().CreateCommand();
			command.CommandText = sql + AddParameter(command, name, id);
			try
			{
				return Fill(command);
			}
			catch (DbException ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Falls back to the first row when nothing is current, and returns null for an empty grid.
		/// The cast holds because every grid is bound to a DataTable from Fill.
		/// </summary>
		private static DataRow SelectedRow(DataGridView grid)
		{
			if (grid.CurrentRow == null || grid.CurrentRow.Index < 0)
			{
				return grid.Rows.Count > 0 ? ((DataRowView)grid.Rows[0].DataBoundItem).Row : null;
			}
			return ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
		}

		private void dataGridViewJobs_SelectionChanged(object sender, System.EventArgs e)
		{
			DataRow job = SelectedRow(dataGridViewJobs);
			dataGridViewLabels.DataSource = job == null ? null
				: LoadDetail("select LabelId, JobNumber, LabelNumber, BatchTime from JobLabels where JobId = ", "job", job["JobId"]);
			// Binding raises SelectionChanged while the grid still holds the rows it replaces, so the
			// fields follow the newly bound labels here.
			dataGridViewLabels_SelectionChanged(dataGridViewLabels, EventArgs.Empty);
		}

		private void dataGridViewLabels_SelectionChanged(object sender, System.EventArgs e)
		{
			DataRow label = SelectedRow(dataGridViewLabels);
			dataGridViewFields.DataSource = label == null ? null
				: LoadDetail("select FieldName, FieldType, FieldValue from LabelFields where LabelId = ", "label", label["LabelId"]);
		}

		/// <summary>
		/// The dialog's choices are copied into MRSP, which the dialog reads again next time. From
		/// then on, refresh, the timer and settings changes rerun this search instead of the
		/// start-up days.
		/// </summary>
		private void searchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SearchDialogForm searchDlg = new SearchDialogForm();
			if (searchDlg.ShowDialog(this) == DialogResult.OK)
			{
				MRSP.userId = searchDlg.comboBox1.Text;
				MRSP.computerName = searchDlg.computerNameComboBox.Text;
				MRSP.printerName = searchDlg.printerNameComboBox.Text;
				MRSP.qTimeStart = searchDlg.dateTimePicker3.Value;
				MRSP.qTimeEnd = searchDlg.dateTimePicker4.Value;
				MRSP.startHour = searchDlg.StartHourComboBox.Text;
				MRSP.startMinute = searchDlg.StartMinuteComboBox.Text;
				MRSP.endHour = searchDlg.EndHourComboBox.Text;
				MRSP.endMinute = searchDlg.EndMinuteComboBox.Text;
				MRSP.searchText = searchDlg.Message;
				searched = true;
				LoadJobs();
			}
		}

		private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			LoadJobs();
		}

		private void timerNewJobs_Tick(object sender, System.EventArgs e)
		{
			LoadJobs();
		}

		/// <summary>
		/// Disabling first makes a changed interval restart cleanly. An interval of 0 leaves
		/// checking off; 60 seconds gives 60000 ms.
		/// </summary>
		private void ApplyTimer()
		{
			timerNewJobs.Enabled = false;
			if (newJobsInterval > 0)
			{
				timerNewJobs.Interval = newJobsInterval * 1000;
				timerNewJobs.Enabled = true;
			}
		}

		private void settingsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SettingsDialogForm settingsDlg = new SettingsDialogForm();
			// NumericUpDown throws when a value from the registry lies outside the control's
			// Minimum and Maximum.
			settingsDlg.udNewJobs.Value = newJobsInterval;
			settingsDlg.udDays.Value = startUpDays;
			if (settingsDlg.ShowDialog(this) == DialogResult.OK)
			{
				newJobsInterval = (int)settingsDlg.udNewJobs.Value;
				startUpDays = (int)settingsDlg.udDays.Value;
				// Written to the registry so the constructor reads the same values at the next
				// start.
				RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Briverix\\PrintHistoryConsole");
				key.SetValue("NewJobsInterval", newJobsInterval);
				key.SetValue("StartUpDays", startUpDays);
				key.Close();
				ApplyTimer();
				LoadJobs();
			}
		}

		/// <summary>
		/// Preselects the job's own printer when it is installed, otherwise the first printer. With
		/// no printers installed nothing is selected, and the reprint receives a null printer.
		/// </summary>
		private static void FillPrinters(ListBox printerListBox, string jobPrinter)
		{
			foreach (string printer in PrinterSettings.InstalledPrinters)
			{
				printerListBox.Items.Add(printer);
			}
			if (printerListBox.Items.Contains(jobPrinter))
			{
				printerListBox.SelectedItem = jobPrinter;
			}
			else if (printerListBox.Items.Count > 0)
			{
				printerListBox.SelectedIndex = 0;
			}
		}

		private void reprintJobToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DataRow job = SelectedRow(dataGridViewJobs);
			if (job == null) return;
			PrintJobDialogForm printDlg = new PrintJobDialogForm();
			FillPrinters(printDlg.printerListBox, job["PrinterName"].ToString());
			if (printDlg.ShowDialog(this) == DialogResult.OK)
			{
				Reprint(job, printDlg.memoTextBox.Text, printDlg.printerListBox.SelectedItem as string, printDlg.batchesTextBox.Text, printDlg.batchsizeTextBox.Text);
			}
		}

		private void reprintBatchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DataRow job = SelectedRow(dataGridViewJobs);
			if (job == null) return;
			PrintBatchDialogForm printDlg = new PrintBatchDialogForm();
			FillPrinters(printDlg.printerListBox, job["PrinterName"].ToString());
			if (printDlg.ShowDialog(this) == DialogResult.OK)
			{
				// A batch reprint is always one batch; only the batch size comes from the dialog.
				Reprint(job, printDlg.memoTextBox.Text, printDlg.printerListBox.SelectedItem as string, "1", printDlg.batchsizeTextBox.Text);
			}
		}

		/// <summary>
		/// Returns null when the job has no row or its FormatFile is NULL, since DBNull is not a
		/// byte[].
		/// </summary>
		private byte[] ReadFormatFile(object jobId)
		{
			DbCommand command = CreateConnection().CreateCommand();
			command.CommandText = "select FormatFile from Jobs where JobId = " + AddParameter(command, "job", jobId);
			// ExecuteScalar needs an open connection, unlike Fill. The finally block closes it
			// even when the query throws.
			command.Connection.Open();
			try
			{
				return command.ExecuteScalar() as byte[];
			}
			finally
			{
				command.Connection.Close();
			}
		}

		/// <summary>
		/// Hands the job's format and the field values of the selected label (the job's first label
		/// when none is selected) to the label engine as a new job.
		/// </summary>
		private void Reprint(DataRow job, string memo, string printer, string batches, string batchSize)
		{
			try
			{
				LabelInfo2 labelInfo = new LabelInfo2(ReadFormatFile(job["JobId"]));
				DataRow label = SelectedRow(dataGridViewLabels);
				if (label != null)
				{
					DataTable fields = LoadDetail("select FieldName, FieldValue from LabelFields where LabelId = ", "label", label["LabelId"]);
					// If LoadDetail returned null after an error, this loop throws, and the catch
					// below reports the reprint as failed.
					foreach (DataRow field in fields.Rows)
					{
						labelInfo.setFieldValue(field["FieldName"].ToString(), field["FieldValue"].ToString());
					}
				}
				// The job keeps its original name. A return of 0 from CreateJob is reported as a
				// failed reprint, and Convert.ToInt32 on non-numeric batch text throws into the
				// catch.
				if (labelInfo.CreateJob(memo, printer, Convert.ToInt32(batches), Convert.ToInt32(batchSize), job["Name"].ToString()) == 0)
				{
					MessageBox.Show(MSGStrings.GetTranslation(MessageStrings.MessageID.PRINTHISTORY_REPRINT_FAILED));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(MSGStrings.GetTranslation(MessageStrings.MessageID.PRINTHISTORY_REPRINT_FAILED) + "\n" + ex.Message + (ex.InnerException == null ? "" : " " + ex.InnerException.Message));
			}
		}

		private void saveFormatToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DataRow job = SelectedRow(dataGridViewJobs);
			if (job == null) return;
			// The dialog asks for the file as it is built; an empty name means Cancel.
			SaveFormatDialogForm saveDlg = new SaveFormatDialogForm();
			if (saveDlg.saveFileDialog1.FileName != "")
			{
				// A job without a stored format is saved as an empty file.
				File.WriteAllBytes(saveDlg.saveFileDialog1.FileName, ReadFormatFile(job["JobId"]) ?? new byte[0]);
			}
			saveDlg.Dispose();
		}

		private void movePrintJobsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Shown modeless: its Close button disposes it, which ends no modal loop under Mono.
			MovePrintJobsDialog moveDlg = new MovePrintJobsDialog(LandingPage.connectionString);
			// Reloading once the window is gone shows the jobs the move changed.
			moveDlg.Disposed += delegate { LoadJobs(); };
			moveDlg.Show(this);
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The grids are read-only, with single full-row selection, so CurrentRow is the one chosen
		/// job or label that SelectedRow reads.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
			this.menuStrip1 = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.saveFormatToolStripMenuItem = new ToolStripMenuItem();
			this.movePrintJobsToolStripMenuItem = new ToolStripMenuItem();
			this.settingsToolStripMenuItem = new ToolStripMenuItem();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.searchToolStripMenuItem = new ToolStripMenuItem();
			this.refreshToolStripMenuItem = new ToolStripMenuItem();
			this.reprintJobToolStripMenuItem = new ToolStripMenuItem();
			this.reprintBatchToolStripMenuItem = new ToolStripMenuItem();
			this.splitContainer1 = new SplitContainer();
			this.splitContainer2 = new SplitContainer();
			this.dataGridViewJobs = new DataGridView();
			this.dataGridViewLabels = new DataGridView();
			this.dataGridViewFields = new DataGridView();
			this.timerNewJobs = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, searchToolStripMenuItem, refreshToolStripMenuItem, reprintJobToolStripMenuItem, reprintBatchToolStripMenuItem });
			this.menuStrip1.Name = "menuStrip1";
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveFormatToolStripMenuItem, movePrintJobsToolStripMenuItem, settingsToolStripMenuItem, exitToolStripMenuItem });
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.saveFormatToolStripMenuItem.Name = "saveFormatToolStripMenuItem";
			this.saveFormatToolStripMenuItem.Click += new System.EventHandler(this.saveFormatToolStripMenuItem_Click);
			this.movePrintJobsToolStripMenuItem.Name = "movePrintJobsToolStripMenuItem";
			this.movePrintJobsToolStripMenuItem.Click += new System.EventHandler(this.movePrintJobsToolStripMenuItem_Click);
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			this.reprintJobToolStripMenuItem.Name = "reprintJobToolStripMenuItem";
			this.reprintJobToolStripMenuItem.Click += new System.EventHandler(this.reprintJobToolStripMenuItem_Click);
			this.reprintBatchToolStripMenuItem.Name = "reprintBatchToolStripMenuItem";
			this.reprintBatchToolStripMenuItem.Click += new System.EventHandler(this.reprintBatchToolStripMenuItem_Click);
			// 
			// the three grids, read-only, bound to their tables
			// 
			alternatingStyle.BackColor = Color.Lavender;
			foreach (DataGridView grid in new DataGridView[] { dataGridViewJobs, dataGridViewLabels, dataGridViewFields })
			{
				grid.AllowUserToAddRows = false;
				grid.AllowUserToDeleteRows = false;
				grid.AlternatingRowsDefaultCellStyle = alternatingStyle;
				grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				grid.Dock = DockStyle.Fill;
				grid.ReadOnly = true;
				grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				grid.MultiSelect = false;
			}
			this.dataGridViewJobs.Name = "dataGridViewJobs";
			this.dataGridViewLabels.Name = "dataGridViewLabels";
			this.dataGridViewFields.Name = "dataGridViewFields";
			// 
			// splitContainer1: the jobs above, labels and fields below
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(dataGridViewJobs);
			this.splitContainer1.Panel2.Controls.Add(splitContainer2);
			this.splitContainer1.Size = new Size(1000, 600);
			this.splitContainer1.SplitterDistance = 300;
			this.splitContainer2.Dock = DockStyle.Fill;
			this.splitContainer2.Panel1.Controls.Add(dataGridViewLabels);
			this.splitContainer2.Panel2.Controls.Add(dataGridViewFields);
			this.splitContainer2.Size = new Size(1000, 296);
			this.splitContainer2.SplitterDistance = 450;
			// 
			// timerNewJobs
			// 
			this.timerNewJobs.Tick += new System.EventHandler(this.timerNewJobs_Tick);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1000, 624);
			this.Controls.Add(splitContainer1);
			this.Controls.Add(menuStrip1);
			this.MainMenuStrip = menuStrip1;
			this.Name = "Form1";
			this.Text = "Print History Console";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
