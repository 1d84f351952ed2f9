/*
 * Shows a modal search dialog for print history. On load it fills the user, computer and printer
 * lists with distinct values from the Jobs table, using OleDb or SqlClient as
 * LandingPage.useAccess selects, and fills fixed hour and minute lists. Each list starts with a
 * translated "all" entry, so index 0 means no filter. If Form1.MRSP carries an earlier search, its
 * values are put back into the controls; otherwise the controls are reset to the widest range. The
 * controls are public, and the search text is also copied into Message when OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;

namespace PrintHistoryConsole
{
	/// <summary>
	/// Holds one set of search criteria in the same form the dialog shows them: hours and minutes
	/// are kept as the strings the combo boxes list, such as "7" rather than "07", so they can be
	/// selected again by value.
	/// </summary>
	public class SearchParameters
	{
		public SearchParameters(){}
		public string userId;
		public string computerName;
		public string printerName;
		/// <summary>
		/// Left at its default this has Year 1, which SearchDialogForm_Load treats as meaning there
		/// was no earlier search.
		/// </summary>
		public DateTime qTimeStart;
		public DateTime qTimeEnd;
		public string startHour;
		public string startMinute;
		public string endHour;
		public string endMinute;
		public string searchText;
	}
	public class SearchDialogForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label labelSpecifySearchCriteria;
		public System.Windows.Forms.DateTimePicker dateTimePicker3;
		public System.Windows.Forms.DateTimePicker dateTimePicker4;
		public System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label labelUserId;
		private System.Windows.Forms.Label labelSearchText;
		private System.Windows.Forms.Label labelTimeFrame;
		private System.Windows.Forms.Label labelStartDate;
		private System.Windows.Forms.Label labelEndDate;
		public System.Windows.Forms.ComboBox computerNameComboBox;
		public System.Windows.Forms.ComboBox printerNameComboBox;
		private System.Windows.Forms.Label labelComputer;
		private System.Windows.Forms.Label labelPrinter;
		public System.Windows.Forms.ComboBox StartHourComboBox;
		public System.Windows.Forms.ComboBox EndHourComboBox;
		public System.Windows.Forms.ComboBox StartMinuteComboBox;
		public System.Windows.Forms.ComboBox EndMinuteComboBox;
		private System.Windows.Forms.Label labelTimeFrame2;
		private System.Windows.Forms.Label StartTimeLabel;
		private System.Windows.Forms.Label EndTimeLabel;
		private System.Windows.Forms.Label StartMinuteLabel;
		private System.Windows.Forms.Label EndMinuteLabel;
		private System.Windows.Forms.Label StartHourLabel;
		private System.Windows.Forms.Label EndHourLabel;
		public System.Windows.Forms.TextBox txtSearchText;
		/// <summary>
		/// Search text as last set through Message or copied from the text box when OK is clicked;
		/// Cancel leaves it unchanged.
		/// </summary>
		string strMessage;


		public SearchDialogForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, so these translated texts replace the English
			// designer texts; the two Hour labels share one message, and so do the two Minute
			// labels.
			Text			= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.MENUITEM_ADVANCED_SEARCH);
			labelSpecifySearchCriteria.Text	= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_SPECIFY_SEARCH_CRITERIA);
			labelUserId.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_USERID);
			labelComputer.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_COMPUTER);
			labelPrinter.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_PRINTER);
            labelTimeFrame.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_TIMEFRAME);
            labelStartDate.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_STARTDATE);
            labelEndDate.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABLE_ENDDATE);
            labelTimeFrame2.Text			= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_TIMEFRAME2);
            StartTimeLabel.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_STARTTIME);
            EndTimeLabel.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_ENDTIME);
            StartHourLabel.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_HOUR);
            EndHourLabel.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_HOUR);
            StartMinuteLabel.Text			= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_MINUTE);
            EndMinuteLabel.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_MINUTE);
            labelSearchText.Text			= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_LABEL_TEXT);
            btnOK.Text						= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.ALERT_BUTTON_OK);
			btnCancel.Text					= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.ALERT_BUTTON_CANCEL);
			StartPosition					= FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Setting this also writes the text box, so a caller can prefill the search text before
		/// showing the dialog.
		/// </summary>
		public string Message
		{
			get{return strMessage;}
			set{
				strMessage			= value;
				txtSearchText.Text	= strMessage;
			}
		}
		/// <summary>
		/// btnOK has DialogResult OK, so the form closes after this handler; this copy is what
		/// makes the typed text available through Message afterwards.
		/// </summary>
		protected void btnOK_Click(object sender, System.EventArgs e)
		{
			strMessage	= txtSearchText.Text;
		}

		/// <summary>
		/// Sets every list to its widest choice: index 0 is the "all" entry, and 23 and 59 are the
		/// last of the items "0".."23" and "0".."59". It must run only after SearchDialogForm_Load
		/// has filled the lists, or these indexes are out of range.
		/// </summary>
		private void ResetSearchFrom()
		{
			this.comboBox1.SelectedIndex		= 0;
			this.computerNameComboBox.SelectedIndex		= 0;
			this.printerNameComboBox.SelectedIndex		= 0;
			this.StartHourComboBox.SelectedIndex		= 0;
			this.EndHourComboBox.SelectedIndex	= 23;
			this.StartMinuteComboBox.SelectedIndex		= 0;
            this.EndMinuteComboBox.SelectedIndex = 59;
            this.txtSearchText.Text			= "";
		}

		private void SearchDialogForm_Load(object sender, System.EventArgs e)
		{
			// Starts as null so the catch block can tell whether a connection was created before
			// the failure.
			DbConnection pDbConnection=null;
			DbCommand pDbCommand;

			try 
			{
				// The same provider choice is repeated for each query so every command matches the
				// type of the one open connection.
				if (LandingPage.useAccess) 
				{
					pDbConnection = new System.Data.OleDb.OleDbConnection(LandingPage.connectionString);
					pDbConnection.Open();
					// Empty user ids are left out so the list holds only ids that can be chosen.
					pDbCommand = new System.Data.OleDb.OleDbCommand("select distinct ELUserId from Jobs  where ELUserId <>'' order by ELUserId", (System.Data.OleDb.OleDbConnection)pDbConnection);
				} 
				else 
				{
					pDbConnection = new System.Data.SqlClient.SqlConnection(LandingPage.connectionString);
					pDbConnection.Open();
					pDbCommand = new System.Data.SqlClient.SqlCommand("select distinct ELUserId from Jobs  where ELUserId <>'' order by ELUserId", (System.Data.SqlClient.SqlConnection)pDbConnection);
				}

				System.Data.Common.DbDataReader reader = pDbCommand.ExecuteReader();
				DataTable db = new DataTable("Temp");
				// Load reads the reader to its end before the next command runs on the same
				// connection.
				db.Load(reader);
				// The "all" entry is added before the data rows so it sits at index 0, the index
				// ResetSearchFrom selects.
				comboBox1.Items.Add(Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_COMBOBOX_ALL));

				foreach (DataRow rw in db.Rows){
					comboBox1.Items.Add(rw["ELuserId"].ToString());
				}

				if (LandingPage.useAccess) 
				{
					pDbCommand = new System.Data.OleDb.OleDbCommand("select distinct ComputerName from Jobs where ComputerName is not null order by ComputerName", (System.Data.OleDb.OleDbConnection)pDbConnection);
				} 
				else 
				{
					pDbCommand = new System.Data.SqlClient.SqlCommand("select distinct ComputerName from Jobs where ComputerName is not null order by ComputerName", (System.Data.SqlClient.SqlConnection)pDbConnection);
				}

				reader = pDbCommand.ExecuteReader();
				// Clear drops the user rows so the computer list gets only computer names.
				db.Clear();
				db.Load(reader);
				computerNameComboBox.Items.Add(Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_COMBOBOX_ALL));

				foreach (DataRow rw in db.Rows){
					computerNameComboBox.Items.Add(rw["ComputerName"].ToString());
				}

				if (LandingPage.useAccess) 
				{
					pDbCommand = new System.Data.OleDb.OleDbCommand("select distinct PrinterName from Jobs where PrinterName is not null order by PrinterName", (System.Data.OleDb.OleDbConnection)pDbConnection);
				} 
				else 
				{
					pDbCommand = new System.Data.SqlClient.SqlCommand("select distinct PrinterName from Jobs where PrinterName is not null order by PrinterName", (System.Data.SqlClient.SqlConnection)pDbConnection);
				}
				reader = pDbCommand.ExecuteReader();
				// Printer names go into a fresh table and are read by position, column 0 being the
				// only selected column.
				DataTable printer = new DataTable("PrinterNames");
				printer.Load(reader);
				printerNameComboBox.Items.Add(Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SEARCH_COMBOBOX_ALL));

				foreach (DataRow rw in printer.Rows){
					printerNameComboBox.Items.Add(rw[0].ToString());
				}

				// The connection is no longer needed; the hour and minute lists below are fixed
				// and need no database.
				pDbConnection.Close();
				// Items are plain numbers without padding, "0" through "23", and the same strings
				// must be stored in Form1.MRSP for SelectedItem to match them.
				for (int i=0;i<24;i++)
				{
					StartHourComboBox.Items.Add(i.ToString());
					EndHourComboBox.Items.Add(i.ToString());

				}
				for (int i=0;i<60;i++)
				{
					StartMinuteComboBox.Items.Add(i.ToString());
					EndMinuteComboBox.Items.Add(i.ToString());
				}

				// DateTime defaults to year 1, so any other year means Form1.MRSP holds criteria
				// from an earlier search; selection is by item value, which is why the stored
				// strings must match the list text.
				if (PrintHistoryConsole.Form1.MRSP.qTimeStart.Year!=1)
				{
					this.comboBox1.SelectedItem		    = PrintHistoryConsole.Form1.MRSP.userId;
					this.computerNameComboBox.SelectedItem	= PrintHistoryConsole.Form1.MRSP.computerName;
					this.printerNameComboBox.SelectedItem		= PrintHistoryConsole.Form1.MRSP.printerName;
                    dateTimePicker3.Value				        = PrintHistoryConsole.Form1.MRSP.qTimeStart;
                    dateTimePicker4.Value					= PrintHistoryConsole.Form1.MRSP.qTimeEnd;
                    this.StartHourComboBox.SelectedItem		= PrintHistoryConsole.Form1.MRSP.startHour;
                    this.StartMinuteComboBox.SelectedItem		= PrintHistoryConsole.Form1.MRSP.startMinute;
                    this.EndHourComboBox.SelectedItem		= PrintHistoryConsole.Form1.MRSP.endHour;
                    this.EndMinuteComboBox.SelectedItem		= PrintHistoryConsole.Form1.MRSP.endMinute;
                    this.txtSearchText.Text				        = PrintHistoryConsole.Form1.MRSP.searchText;
				}
				else
				{
					// No earlier search, so show the widest criteria.
					ResetSearchFrom();
				}
			} 
			catch 
			{
				// Any failure while querying or filling the lists shows a translated message,
				// closes the connection if one was created and closes the dialog.
				MessageBox.Show(Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.SEARCH_LOADFORM_FAILED));
				if (pDbConnection != null)
					pDbConnection.Close();
				Close();
			}       
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds and places the controls; it also sets the OK and Cancel dialog results and hooks
		/// SearchDialogForm_Load, which does the data filling.
		/// </summary>
		private void InitializeComponent()
        {
			this.labelSpecifySearchCriteria = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtSearchText = new System.Windows.Forms.TextBox();
			this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.labelUserId = new System.Windows.Forms.Label();
			this.labelSearchText = new System.Windows.Forms.Label();
			this.labelTimeFrame = new System.Windows.Forms.Label();
			this.labelStartDate = new System.Windows.Forms.Label();
			this.labelEndDate = new System.Windows.Forms.Label();
			this.computerNameComboBox = new System.Windows.Forms.ComboBox();
			this.printerNameComboBox = new System.Windows.Forms.ComboBox();
			this.labelComputer = new System.Windows.Forms.Label();
			this.labelPrinter = new System.Windows.Forms.Label();
			this.StartHourComboBox = new System.Windows.Forms.ComboBox();
			this.EndHourComboBox = new System.Windows.Forms.ComboBox();
			this.StartMinuteComboBox = new System.Windows.Forms.ComboBox();
			this.EndMinuteComboBox = new System.Windows.Forms.ComboBox();
			this.labelTimeFrame2 = new System.Windows.Forms.Label();
			this.StartTimeLabel = new System.Windows.Forms.Label();
			this.EndTimeLabel = new System.Windows.Forms.Label();
			this.StartMinuteLabel = new System.Windows.Forms.Label();
			this.EndMinuteLabel = new System.Windows.Forms.Label();
			this.StartHourLabel = new System.Windows.Forms.Label();
			this.EndHourLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelSpecifySearchCriteria
			// 
			this.labelSpecifySearchCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelSpecifySearchCriteria.Location = new System.Drawing.Point(67, 9);
			this.labelSpecifySearchCriteria.Name = "labelSpecifySearchCriteria";
			this.labelSpecifySearchCriteria.Size = new System.Drawing.Size(240, 38);
			this.labelSpecifySearchCriteria.TabIndex = 1;
			this.labelSpecifySearchCriteria.Text = "Specify search criteria";
			this.labelSpecifySearchCriteria.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(71, 402);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(96, 42);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(238, 402);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 42);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// txtSearchText
			// 
			this.txtSearchText.Location = new System.Drawing.Point(136, 352);
			this.txtSearchText.Name = "txtSearchText";
			this.txtSearchText.Size = new System.Drawing.Size(227, 20);
			this.txtSearchText.TabIndex = 0;
			// 
			// dateTimePicker3
			// 
			this.dateTimePicker3.Location = new System.Drawing.Point(136, 185);
			this.dateTimePicker3.Name = "dateTimePicker3";
			this.dateTimePicker3.Size = new System.Drawing.Size(227, 20);
			this.dateTimePicker3.TabIndex = 4;
			// 
			// dateTimePicker4
			// 
			this.dateTimePicker4.Location = new System.Drawing.Point(136, 215);
			this.dateTimePicker4.Name = "dateTimePicker4";
			this.dateTimePicker4.Size = new System.Drawing.Size(227, 20);
			this.dateTimePicker4.TabIndex = 5;
			// 
			// comboBox1
			// 
			this.comboBox1.DisplayMember = "ELUserId";
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(136, 59);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(227, 21);
			this.comboBox1.TabIndex = 23;
			// 
			// labelUserId
			// 
			this.labelUserId.AutoSize = true;
			this.labelUserId.Location = new System.Drawing.Point(17, 62);
			this.labelUserId.Name = "labelUserId";
			this.labelUserId.Size = new System.Drawing.Size(107, 13);
			this.labelUserId.TabIndex = 26;
			this.labelUserId.Text = "EASYLABEL User ID";
			// 
			// labelSearchText
			// 
			this.labelSearchText.AutoSize = true;
			this.labelSearchText.Location = new System.Drawing.Point(15, 355);
			this.labelSearchText.Name = "labelSearchText";
			this.labelSearchText.Size = new System.Drawing.Size(114, 13);
			this.labelSearchText.TabIndex = 27;
			this.labelSearchText.Text = "Search for text in fields";
			// 
			// labelTimeFrame
			// 
			this.labelTimeFrame.AutoSize = true;
			this.labelTimeFrame.Location = new System.Drawing.Point(17, 159);
			this.labelTimeFrame.Name = "labelTimeFrame";
			this.labelTimeFrame.Size = new System.Drawing.Size(178, 13);
			this.labelTimeFrame.TabIndex = 28;
			this.labelTimeFrame.Text = "Labels printed during this date range";
			// 
			// labelStartDate
			// 
			this.labelStartDate.AutoSize = true;
			this.labelStartDate.Location = new System.Drawing.Point(17, 189);
			this.labelStartDate.Name = "labelStartDate";
			this.labelStartDate.Size = new System.Drawing.Size(55, 13);
			this.labelStartDate.TabIndex = 29;
			this.labelStartDate.Text = "Start Date";
			// 
			// labelEndDate
			// 
			this.labelEndDate.AutoSize = true;
			this.labelEndDate.Location = new System.Drawing.Point(17, 215);
			this.labelEndDate.Name = "labelEndDate";
			this.labelEndDate.Size = new System.Drawing.Size(52, 13);
			this.labelEndDate.TabIndex = 30;
			this.labelEndDate.Text = "End Date";
			// 
			// computerNameComboBox
			// 
			this.computerNameComboBox.FormattingEnabled = true;
			this.computerNameComboBox.Location = new System.Drawing.Point(136, 89);
			this.computerNameComboBox.Name = "computerNameComboBox";
			this.computerNameComboBox.Size = new System.Drawing.Size(227, 21);
			this.computerNameComboBox.TabIndex = 31;
			// 
			// printerNameComboBox
			// 
			this.printerNameComboBox.FormattingEnabled = true;
			this.printerNameComboBox.Location = new System.Drawing.Point(136, 119);
			this.printerNameComboBox.Name = "printerNameComboBox";
			this.printerNameComboBox.Size = new System.Drawing.Size(227, 21);
			this.printerNameComboBox.TabIndex = 32;
			// 
			// labelComputer
			// 
			this.labelComputer.AutoSize = true;
			this.labelComputer.Location = new System.Drawing.Point(17, 92);
			this.labelComputer.Name = "labelComputer";
			this.labelComputer.Size = new System.Drawing.Size(83, 13);
			this.labelComputer.TabIndex = 33;
			this.labelComputer.Text = "Computer Name";
			// 
			// labelPrinter
			// 
			this.labelPrinter.AutoSize = true;
			this.labelPrinter.Location = new System.Drawing.Point(17, 122);
			this.labelPrinter.Name = "labelPrinter";
			this.labelPrinter.Size = new System.Drawing.Size(68, 13);
			this.labelPrinter.TabIndex = 34;
			this.labelPrinter.Text = "Printer Name";
			// 
			// StartHourComboBox
			// 
			this.StartHourComboBox.FormattingEnabled = true;
			this.StartHourComboBox.Location = new System.Drawing.Point(173, 274);
			this.StartHourComboBox.Name = "StartHourComboBox";
			this.StartHourComboBox.Size = new System.Drawing.Size(54, 21);
			this.StartHourComboBox.TabIndex = 35;
			// 
			// EndHourComboBox
			// 
			this.EndHourComboBox.FormattingEnabled = true;
			this.EndHourComboBox.Location = new System.Drawing.Point(173, 303);
			this.EndHourComboBox.Name = "EndHourComboBox";
			this.EndHourComboBox.Size = new System.Drawing.Size(54, 21);
			this.EndHourComboBox.TabIndex = 36;
			// 
			// StartMinuteComboBox
			// 
			this.StartMinuteComboBox.FormattingEnabled = true;
			this.StartMinuteComboBox.Location = new System.Drawing.Point(309, 274);
			this.StartMinuteComboBox.Name = "StartMinuteComboBox";
			this.StartMinuteComboBox.Size = new System.Drawing.Size(54, 21);
			this.StartMinuteComboBox.TabIndex = 37;
			// 
			// EndMinuteComboBox
			// 
			this.EndMinuteComboBox.FormattingEnabled = true;
			this.EndMinuteComboBox.Location = new System.Drawing.Point(309, 303);
			this.EndMinuteComboBox.Name = "EndMinuteComboBox";
			this.EndMinuteComboBox.Size = new System.Drawing.Size(54, 21);
			this.EndMinuteComboBox.TabIndex = 38;
			// 
			// labelTimeFrame2
			// 
			this.labelTimeFrame2.AutoSize = true;
			this.labelTimeFrame2.Location = new System.Drawing.Point(17, 248);
			this.labelTimeFrame2.Name = "labelTimeFrame2";
			this.labelTimeFrame2.Size = new System.Drawing.Size(117, 13);
			this.labelTimeFrame2.TabIndex = 39;
			this.labelTimeFrame2.Text = "Time frame in each day";
			// 
			// StartTimeLabel
			// 
			this.StartTimeLabel.AutoSize = true;
			this.StartTimeLabel.Location = new System.Drawing.Point(17, 277);
			this.StartTimeLabel.Name = "StartTimeLabel";
			this.StartTimeLabel.Size = new System.Drawing.Size(58, 13);
			this.StartTimeLabel.TabIndex = 40;
			this.StartTimeLabel.Text = "Start Time ";
			// 
			// EndTimeLabel
			// 
			this.EndTimeLabel.AutoSize = true;
			this.EndTimeLabel.Location = new System.Drawing.Point(17, 306);
			this.EndTimeLabel.Name = "EndTimeLabel";
			this.EndTimeLabel.Size = new System.Drawing.Size(55, 13);
			this.EndTimeLabel.TabIndex = 41;
			this.EndTimeLabel.Text = "End Time ";
			// 
			// StartMinuteLabel
			// 
			this.StartMinuteLabel.Location = new System.Drawing.Point(233, 277);
			this.StartMinuteLabel.Name = "StartMinuteLabel";
			this.StartMinuteLabel.Size = new System.Drawing.Size(70, 13);
			this.StartMinuteLabel.TabIndex = 42;
			this.StartMinuteLabel.Text = "Minute";
			this.StartMinuteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// EndMinuteLabel
			// 
			this.EndMinuteLabel.Location = new System.Drawing.Point(233, 306);
			this.EndMinuteLabel.Name = "EndMinuteLabel";
			this.EndMinuteLabel.Size = new System.Drawing.Size(70, 13);
			this.EndMinuteLabel.TabIndex = 43;
			this.EndMinuteLabel.Text = "Minute";
			this.EndMinuteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// StartHourLabel
			// 
			this.StartHourLabel.AutoEllipsis = true;
			this.StartHourLabel.Location = new System.Drawing.Point(97, 277);
			this.StartHourLabel.Name = "StartHourLabel";
			this.StartHourLabel.Size = new System.Drawing.Size(70, 13);
			this.StartHourLabel.TabIndex = 44;
			this.StartHourLabel.Text = "Hour";
			this.StartHourLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// EndHourLabel
			// 
			this.EndHourLabel.Location = new System.Drawing.Point(97, 306);
			this.EndHourLabel.Name = "EndHourLabel";
			this.EndHourLabel.Size = new System.Drawing.Size(70, 13);
			this.EndHourLabel.TabIndex = 45;
			this.EndHourLabel.Text = "Hour";
			this.EndHourLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SearchDialogForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 471);
			this.ControlBox = false;
			this.Controls.Add(this.EndHourLabel);
			this.Controls.Add(this.StartHourLabel);
			this.Controls.Add(this.EndMinuteLabel);
			this.Controls.Add(this.StartMinuteLabel);
			this.Controls.Add(this.EndTimeLabel);
			this.Controls.Add(this.StartTimeLabel);
			this.Controls.Add(this.labelTimeFrame2);
			this.Controls.Add(this.EndMinuteComboBox);
			this.Controls.Add(this.StartMinuteComboBox);
			this.Controls.Add(this.EndHourComboBox);
			this.Controls.Add(this.StartHourComboBox);
			this.Controls.Add(this.labelPrinter);
			this.Controls.Add(this.labelComputer);
			this.Controls.Add(this.printerNameComboBox);
			this.Controls.Add(this.computerNameComboBox);
			this.Controls.Add(this.labelEndDate);
			this.Controls.Add(this.labelStartDate);
			this.Controls.Add(this.labelTimeFrame);
			this.Controls.Add(this.labelSearchText);
			this.Controls.Add(this.labelUserId);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.dateTimePicker4);
			this.Controls.Add(this.dateTimePicker3);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.labelSpecifySearchCriteria);
			this.Controls.Add(this.txtSearchText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchDialogForm";
			this.ShowIcon = false;
			this.Text = "Search Dialog";
			this.Load += new System.EventHandler(this.SearchDialogForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
        }
}
