/*
 * Shows the user activity log from the userlog table in a read-only grid, with a detail list below
 * it that describes what changed in the selected entry. The constructor builds a SELECT for either
 * Access or SQL Server that turns each numeric action code into translated text. filterTable runs
 * that query again with a WHERE clause, from the constructor, from the Search dialog or from
 * Refresh, and refills one shared DataTable that the grid is bound to. Column widths, splitter
 * position, window size and location are read from the current user's registry on Load and written
 * back in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Briverix.Easylabel.Language;

namespace PrintHistoryConsole
{
	/// <summary>
	/// Shows the user activity log.
	/// </summary>
	public class UserActivityForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		// reference of db connection
		private System.Data.Common.DbDataAdapter adapterUA1;

		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Base query with no WHERE or ORDER BY; filterTable adds those each time it runs, so this
		/// text is never changed.
		/// </summary>
		private string selectCommandText1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private string whereClauseRefresh;	///< remember last set filter
		/// <summary>
		/// The one table the grid is bound to; every filter or refresh clears and refills it in
		/// place rather than replacing it.
		/// </summary>
		private System.Data.DataTable tableUA1;
		private System.Windows.Forms.ListBox listBox1;
		private ToolStripMenuItem refreshToolStripMenuItem;

		// authority and permission bits
		const int AUTH_EDITFORMAT = 0x00000001;

		const int AUTH_PRINTFORMAT = 0x00000002;

		const int AUTH_PRINTREPORT = 0x00000004;

		const int AUTH_DATABASE = 0x00000008;

		const int AUTH_MANAGER = 0x00000010;

		const int AUTH_DELETEFILES = 0x00000020;

		const int AUTH_EDITINPRINTFMTMODE = 0x00000040;

		const int AUTH_REPRINTFORMAT = 0x00000080;

		const int AUTH_FORLOGGING_MASK = 0x0000FFFF; // 16 bits

		const int AUTH_FORLOGGING_CNT = 8;

		/// <summary>
		/// Bits from here up are account flags, not authorities: the detail list reports their new
		/// state, while getPermissionAbbrs reads only the eight low authority bits.
		/// </summary>
		const int AUTH_PASSWORDCHANGE = 0x01000000;

		const int AUTH_ACCOUNTLOCKED = 0x02000000;

		const int AUTH_PASSNEVEREXPIRE = 0x04000000;

		/// <summary>
		/// filter is a WHERE condition, or "1=1" for no filter; it must not be null, because
		/// filterTable calls Equals on it.
		/// </summary>
		public UserActivityForm(string filter)
		{
			InitializeComponent();
			dataGridView1.SelectionChanged += new System.EventHandler(DataGridView1_SelectionChanged);
			// Access has no CASE expression, so switch() maps each action code 0 to 6 to its
			// translated text; a code outside that range gives null in this branch and in the CASE
			// branch.
			if (LandingPage.useAccess)
			{
				this.selectCommandText1 = "SELECT LogId,  CompName, whodid, towhom, " +
					"switch( action = 0, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2772_User__0__deleted__1)) + "', action = 1, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2773_User__0__signed__in)) + "', action = 2, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2774_User__0__signed__off)) + "', action = 3, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2775_User__0__added__1)) + "', action = 4, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2776_User__0__updated__1)) + "', action = 5, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2777_Failed__to__sign__in__as__0__)) + "', action = 6, '" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2784_User__0__signed__in__with__no__access__token__)) + "') as [action], actiontime, preId, postId, preName, postName, PasswordChanged , preDesc, postDesc, prePermission, postPermission FROM userlog ";

				//create OleDb adapter
				adapterUA1 = new OleDbDataAdapter(this.selectCommandText1, LandingPage.connectionString);
			}
			else
			{
				// The N prefix makes the translated texts Unicode literals on SQL Server, so
				// non-Latin translations keep their characters.
				this.selectCommandText1 = "SELECT LogId,  CompName, whodid, towhom, " +
					" case " +
					" when action=0 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2772_User__0__deleted__1)) + "'" +
					" when action=1 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2773_User__0__signed__in)) + "'" +
					" when action=2 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2774_User__0__signed__off)) + "'" +
					" when action=3 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2775_User__0__added__1)) + "'" +
					" when action=4 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2776_User__0__updated__1)) + "'" +
					" when action=5 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2777_Failed__to__sign__in__as__0__)) + "'" +
					" when action=6 then N'" + EscapeSqlLiteral(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2784_User__0__signed__in__with__no__access__token__)) + "'" +
					" end as action," +
					" actiontime, preId, postId, preName, postName, PasswordChanged, preDesc, postDesc, prePermission, postPermission FROM dbo.userlog ";
				//create MS-sql adapter
				adapterUA1 = new SqlDataAdapter(this.selectCommandText1, LandingPage.connectionString);
			}

			// set table's source data
			dataGridView1.DataSource = tableUA1;

			// fill dataGridView1 based on filter condition
			this.filterTable(adapterUA1, tableUA1, selectCommandText1, filter);
			// Kept so that Refresh reruns the same filter that is shown now.
			this.whereClauseRefresh = filter;
		}

		// double single quotes so a value can sit inside a SQL string literal
		private static string EscapeSqlLiteral(string value)
		{
			// For example, "it's" becomes "it''s"; a null translation is returned unchanged.
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// The grid builds its columns from the table filled in the constructor, so the names used
		/// here must match the column names and aliases in the SELECT.
		/// </summary>
		private void UserActivityForm_Load(object sender, System.EventArgs e)
		{
			//hide unused columns
			dataGridView1.Columns["prePermission"].Visible = false;
			dataGridView1.Columns["postPermission"].Visible = false;
			dataGridView1.Columns["preDesc"].Visible = false;
			dataGridView1.Columns["postDesc"].Visible = false;
			dataGridView1.Columns["preId"].Visible = false;
			dataGridView1.Columns["postId"].Visible = false;
			dataGridView1.Columns["preName"].Visible = false;
			dataGridView1.Columns["postName"].Visible = false;
			dataGridView1.Columns["PasswordChanged"].Visible = false;

			// load saved user gui preference from registry
			LoadUserGUIPreferenceFromRegistry();

			//reload UI captions
			this.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4544_User__Activity__Log);
			fileToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._940_File);
			searchToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._647_Search);
			refreshToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4546_Refresh);
			exitToolStripMenuItem.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._943_Exit);
			// Header captions are looked up by column name, so renaming a column in the query also
			// means changing it here.
			dataGridView1.Columns["LogId"].HeaderText = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4580_Log__ID);
			dataGridView1.Columns["CompName"].HeaderText = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4570_Computer);
			dataGridView1.Columns["whodid"].HeaderText = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4581_Who__Did__It);
			dataGridView1.Columns["towhom"].HeaderText = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4582_To__Whom);
			dataGridView1.Columns["action"].HeaderText = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4583_Action);
			dataGridView1.Columns["actiontime"].HeaderText = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4552_Time);
		}

		// filter conditions using where clause
		private void filterTable(System.Data.Common.DbDataAdapter adapter, DataTable table, string selectCommandText, string whereClause)
		{
            // rebuid selectCommandText
            string temp = selectCommandText;
			// The current cursor is saved so it can be put back after the fill, whether or not the
			// fill fails.
			Cursor current = Cursor;
			Cursor = Cursors.WaitCursor; // start waitcursor

			// check which way we should use
			if (!whereClause.Equals("1=1"))
			{
				// "1=1" is the marker for no filter; anything else is appended whole, for example
				// "1=1 and whodid='admin'" becomes "where 1=1 and whodid='admin'".
				temp += " where " + whereClause;
			}

			//add order by clause
			adapter.SelectCommand.CommandText = temp + " order by LogId desc";

			//clear table values first
			table.Clear();

			// fill table based on filter condition 
			try
			{
				// The table was cleared just before this, so the rows are not added to the old
				// ones; the bound grid shows the new rows.
				adapter.Fill(table);
			}
			catch (Exception e)
			{
				// Connection and SQL errors from the provider are shown too, and the table stays
				// empty.
				MessageBox.Show(e.Message);
			}
			// Reached after the catch as well, because the catch does not rethrow.
			Cursor = current; // end waitcursor
        }

		// save GUI preference to registry
		private void SaveUserGUIPreferenceToRegistry()
		{
			// Called from Dispose, so the values saved are the last size and layout before the
			// form goes away.
			string[] strValues;
			int columnIndex;
			Microsoft.Win32.RegistryKey yourKey;
			// The key is only opened, not created; if it does not exist yet, nothing is saved.
			if ((yourKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Briverix\\PrintHistoryConsole", true)) == null) // open subkey for writing
			{
				return; // no subkey to write
			}

			int nCount = dataGridView1.Columns.Count;
			strValues = new string[nCount];
			for (columnIndex = 0; columnIndex < nCount; columnIndex++)
			{
				// Widths are saved by column position as strings, as a string array value, so
				// LoadUserGUIPreferenceFromRegistry must see the columns in the same order.
				strValues[columnIndex] = dataGridView1.Columns[columnIndex].Width.ToString();
			}
			yourKey.SetValue("UAdgv1ColumnWidths", strValues);
			yourKey.SetValue("UAsplitter1Distance", this.splitContainer1.SplitterDistance);

			// A minimized window reports a size and location that would be useless to restore, so
			// those values keep their earlier setting; the widths and splitter are saved anyway.
			if (WindowState != FormWindowState.Minimized)
			{
				yourKey.SetValue("UAFsizeHeight", Size.Height);
				yourKey.SetValue("UAFsizeWidth", Size.Width);
				yourKey.SetValue("UAFlocationX", Location.X);
				yourKey.SetValue("UAFlocationY", Location.Y);
			}
			yourKey.Close();
		}

		// load GUI preference from registry
		private void LoadUserGUIPreferenceFromRegistry()
		{
			int height, width, x, y;
			int columnIndex;

			// Opened read-only; a missing key means nothing was saved yet, and the designer
			// defaults stay.
			Microsoft.Win32.RegistryKey yourKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Briverix\\PrintHistoryConsole");
			if (yourKey == null)
			{ // no subkey to read
				return;
			}

			try
			{
				// get width array and set size info as saved in registry
				string[] strArr = (string[])yourKey.GetValue("UAdgv1ColumnWidths");
				if (strArr == null)
				{ // there's no saved data on registry, noting to do.
					return;
				}
				int nCount = strArr.Length;
				// If more widths were saved than the grid now has columns, only the first ones are
				// used; for example 15 saved widths and 12 columns apply the first 12.
				if (nCount > dataGridView1.Columns.Count)  // ARRAY OVER BOUND GUARD
				{
					nCount = dataGridView1.Columns.Count;
				}
				for (columnIndex = 0; columnIndex < nCount; columnIndex++)
				{
					dataGridView1.Columns[columnIndex].Width = Convert.ToInt32(strArr[columnIndex]);
				}

				// UA form size saving
				if (yourKey.GetValue("UAFsizeHeight") == null) return;
				// Each missing value ends the loading at that point, so the window is resized only
				// when all four size and location values exist, and the splitter is restored only
				// after that.
				height = (int)yourKey.GetValue("UAFsizeHeight");
				if (yourKey.GetValue("UAFsizeWidth") == null) return;
				width = (int)yourKey.GetValue("UAFsizeWidth");
				if (yourKey.GetValue("UAFlocationX") == null) return;
				x = (int)yourKey.GetValue("UAFlocationX");
				if (yourKey.GetValue("UAFlocationY") == null) return;
				y = (int)yourKey.GetValue("UAFlocationY");

				this.Size = new System.Drawing.Size(width, height);
				this.Location = new System.Drawing.Point(x, y);

				if (yourKey.GetValue("UAsplitter1Distance") == null) return;
				// The saved integer is cast straight to int, so the value must have been written
				// as a number, as SaveUserGUIPreferenceToRegistry does.
				this.splitContainer1.SplitterDistance = (int)yourKey.GetValue("UAsplitter1Distance");
			}
			finally
			{
				// Runs on each early return too, so the key is always closed once opened.
				yourKey.Close();
			}
		}

		/// <summary>
		/// Builds a text list of the eight authorities from a comma-separated translated string,
		/// blanking each one whose bit is clear; the translation must have at least eight parts,
		/// otherwise SetValue throws for a missing index.
		/// </summary>
		private string getPermissionAbbrs(int permission)
		{
			string[] authStrs = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2298_Edit__Print__Delete__Reprint_Format_Print_Report_Manager_Database).Split(',');
			// Bit position maps to part index: bit 0x01 to part 0 up to bit 0x80 to part 7. For
			// permission 0x03, parts 0 and 1 keep their text and parts 2 to 7 become three spaces.
			if ((permission & AUTH_EDITFORMAT) == 0
				) authStrs.SetValue("   ", 0);
			if ((permission & AUTH_PRINTFORMAT) == 0
				) authStrs.SetValue("   ", 1);
			if ((permission & AUTH_PRINTREPORT) == 0
				) authStrs.SetValue("   ", 2);
			if ((permission & AUTH_DATABASE) == 0
				) authStrs.SetValue("   ", 3);
			if ((permission & AUTH_MANAGER) == 0
				) authStrs.SetValue("   ", 4);
			if ((permission & AUTH_DELETEFILES) == 0
				) authStrs.SetValue("   ", 5);
			if ((permission & AUTH_EDITINPRINTFMTMODE) == 0
				) authStrs.SetValue("   ", 6);
			if ((permission & AUTH_REPRINTFORMAT) == 0
				) authStrs.SetValue("   ", 7);

			string strRet = "";
			foreach (string s in authStrs)
				strRet += s + ",\t";
			// Each part is followed by ",\t", so the last two characters are removed; for parts
			// "A" and "B" the text "A,\tB,\t" becomes "A,\tB".
			return strRet.Remove(strRet.Length - 2, 2);//remove last ",\t"
		}


		/// <summary>
		/// Rebuilds the detail list for the selected log entry, listing only the fields whose
		/// previous and new values differ.
		/// </summary>
		private void DataGridView1_SelectionChanged(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			if (dataGridView1.SelectedCells.Count > 0)
			{
				// With full-row selection, the first selected cell gives the row; all values below
				// are read from that row's hidden columns.
				if ((bool)dataGridView1["PasswordChanged", dataGridView1.SelectedCells[0].RowIndex].Value == true)
				{
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._831_Password));
				}
				string preId = dataGridView1["preId", dataGridView1.SelectedCells[0].RowIndex].Value.ToString();
				string postId = dataGridView1["postId", dataGridView1.SelectedCells[0].RowIndex].Value.ToString();
				// Values are compared as text, so an unchanged id adds nothing, and a change adds
				// a previous line and a new line.
				if (!preId.Equals(postId))
				{
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2788_Previous_UserID) + "\t" + preId);
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2783_New_UserID) + "\t" + postId);
				}
				string preName = dataGridView1["preName", dataGridView1.SelectedCells[0].RowIndex].Value.ToString();
				string postName = dataGridView1["postName", dataGridView1.SelectedCells[0].RowIndex].Value.ToString();
				if (!preName.Equals(postName))
				{
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2790_Previous_name) + "\t" + preName);
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2785_New_name) + "\t" + postName);
				}
				string preDesc = dataGridView1["preDesc", dataGridView1.SelectedCells[0].RowIndex].Value.ToString();
				string postDesc = dataGridView1["postDesc", dataGridView1.SelectedCells[0].RowIndex].Value.ToString();
				if (!preDesc.Equals(postDesc))
				{
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2791_Previous_description) + "\t" + preDesc);
					listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2786_New_description) + "\t" + postDesc);
				}
				int prePermission = (int)dataGridView1["prePermission", dataGridView1.SelectedCells[0].RowIndex].Value;
				int postPermission = (int)dataGridView1["postPermission", dataGridView1.SelectedCells[0].RowIndex].Value;
				// Covers the eight authority bits 0x01 to 0x80, the same ones getPermissionAbbrs
				// shows.
				int mask = 0xFF;
				string preStrAuths = getPermissionAbbrs(prePermission);
				// XOR keeps only the bits that changed. For example pre 0x01000003 and post
				// 0x00000001 give 0x01000002: bit 0x02 shows the previous and new authority lists,
				// and bit 0x01000000 reports the password change flag as now cleared.
				int xor = prePermission ^ postPermission;
				if (xor != 0)
				{
					if ((xor & mask) > 0)
					{
						listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2792_Previous_Authority) + "\t" + getPermissionAbbrs(prePermission));
						listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2787_New_Authority) + "\t" + getPermissionAbbrs(postPermission));
					}
					// For each account flag that changed, the message states the flag's new state,
					// taken from postPermission.
					if ((xor & AUTH_PASSWORDCHANGE) > 0)
					{
						if ((postPermission & AUTH_PASSWORDCHANGE) > 0)
						{
							listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._3020_Change_password_in_next_logon));
						}
						else
						{
							listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._3021_Doesn_t_check_Change_password_in_next_logon));
						}
					}

					if ((xor & AUTH_PASSNEVEREXPIRE) > 0)
					{
						if ((postPermission & AUTH_PASSNEVEREXPIRE) > 0)
						{
							listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._2321_Password_never_expire));
						}
						else
						{
							listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._3024_Doesn_t_check_Password_never_expire));
						}
					}

					if ((xor & AUTH_ACCOUNTLOCKED) > 0)
					{
						if ((postPermission & AUTH_ACCOUNTLOCKED) > 0)
						{
							listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._3022_Account_is_locked_out));
						}
						else
						{
							listBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._3023_Doesn_t_check_Account_is_locked_out));
						}
					}
				}
			}
		}

		/// <summary>
		/// The dialog's user list comes from the distinct non-empty whodid values; each choice adds
		/// one "and" condition to a clause that starts as "1=1".
		/// </summary>
		private void searchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//create a new dialog and show
			FormatChangeSearch searchDlg = new FormatChangeSearch(
				"select distinct whodid as UserID from userlog " +
				" where whodid <>'' order by whodid", null
			);
			// ShowDialog blocks until the dialog closes, so its controls can be read right after.
			searchDlg.ShowDialog(this);//show modally rather than modeless

			// if Ok button was pressed in the dialog
			if (searchDlg.DialogResult == DialogResult.OK)
			{
				// create MS-sql where conditions
				String whereClause = "1=1";

				//for User filter
				if ((searchDlg.comboBox1.SelectedItem != null) && !(searchDlg.comboBox1.SelectedItem.ToString() == Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._4626_All_Users)))
				{
					// The user name is escaped because it goes inside a quoted SQL literal;
					// choosing the translated All Users entry adds no user condition.
					whereClause += " and whodid='" + EscapeSqlLiteral(searchDlg.comboBox1.SelectedItem.ToString()) + "'";
				}

				//for print date filter (searchDlg.combobox1.selecteditem is null when there's no job)
				if (searchDlg.checkBox1.Checked)
				{ //only use date range filter when user set date range
					DateTime uiDate;

					//date range filter
					uiDate = searchDlg.dateTimePicker1.Value;
					if (uiDate.ToShortDateString() != "")
					{
						// The date text and quote come from LandingPage so they match the syntax
						// of the database in use.
						whereClause += " and actionTime >= " + LandingPage.dateQuote + searchDlg.dateTimePicker1.Value.ToString(LandingPage.dateFormat) + LandingPage.dateQuote;
					}

					uiDate = searchDlg.dateTimePicker2.Value;
					if (uiDate.ToShortDateString() != "")
					{
						// One day is added so that entries later on the end date still fall inside
						// the range. For example, choosing May 3 compares against May 4, which is
						// left out. The date text and its quote character come from LandingPage so
						// they match the Access or SQL Server syntax.
						whereClause += " and actionTime < " + LandingPage.dateQuote + searchDlg.dateTimePicker2.Value.AddDays(1).ToString(LandingPage.dateFormat) + LandingPage.dateQuote;
					}
				}	//end of if (searchDlg.checkBox1.Checked)

				// refilter table based on new conditions
				filterTable(adapterUA1, tableUA1, selectCommandText1, whereClause);
				// Stored only when OK was pressed, so a cancelled search leaves Refresh on the
				// earlier filter.
				this.whereClauseRefresh = whereClause;
			}
			// The dialog was shown modally, so it is disposed here once its values have been read.
			searchDlg.Dispose();
		}


		/// <summary>
		/// Closing leads to Dispose, which saves the layout to the registry.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//just close meaning that save datasets using prefence
			this.Close();
		}

		private void UserActivityForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Runs the remembered filter again, so new log entries appear without changing the search.
		/// </summary>
		private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tableUA1.Clear();
			dataGridView1.Refresh();
			filterTable(adapterUA1, tableUA1, selectCommandText1, whereClauseRefresh);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Saved before the base class disposes the controls, while the grid columns and
			// splitter still hold their current sizes.
			SaveUserGUIPreferenceToRegistry();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserActivityForm));
			dataGridView1 = new DataGridView();
			openFileDialog1 = new OpenFileDialog();
			menuStrip1 = new MenuStrip();
			fileToolStripMenuItem = new ToolStripMenuItem();
			exitToolStripMenuItem = new ToolStripMenuItem();
			searchToolStripMenuItem = new ToolStripMenuItem();
			panel1 = new Panel();
			panel2 = new Panel();
			listBox1 = new ListBox();
			splitContainer1 = new SplitContainer();
			tableUA1 = new DataTable();
			refreshToolStripMenuItem = new ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
			menuStrip1.SuspendLayout();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tableUA1).BeginInit();
			SuspendLayout();
			// 
			// dataGridView1
			// 
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = Color.Lavender;
			dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Dock = DockStyle.Fill;
			dataGridView1.Location = new Point(5, 5);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.ReadOnly = true;
			dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView1.Size = new Size(1229, 280);
			dataGridView1.TabIndex = 0;
			// 
			// openFileDialog1
			// 
			openFileDialog1.FileName = "openFileDialog1";
			// 
			// menuStrip1
			// 
			menuStrip1.BackColor = SystemColors.Control;
			menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, searchToolStripMenuItem, refreshToolStripMenuItem });
			menuStrip1.Location = new Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new Size(1239, 24);
			menuStrip1.TabIndex = 5;
			menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { exitToolStripMenuItem });
			fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			fileToolStripMenuItem.Size = new Size(35, 20);
			fileToolStripMenuItem.Text = "File";
			// 
			// exitToolStripMenuItem
			// 
			exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			exitToolStripMenuItem.Size = new Size(92, 22);
			exitToolStripMenuItem.Text = "Exit";
			exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
			// 
			// searchToolStripMenuItem
			// 
			searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			searchToolStripMenuItem.Size = new Size(52, 20);
			searchToolStripMenuItem.Text = "Search";
			searchToolStripMenuItem.Click += searchToolStripMenuItem_Click;
			// 
			// panel1
			// 
			panel1.Controls.Add(dataGridView1);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Padding = new Padding(5);
			panel1.Size = new Size(1239, 290);
			panel1.TabIndex = 7;
			// 
			// panel2
			// 
			panel2.Controls.Add(listBox1);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(0, 0);
			panel2.Name = "panel2";
			panel2.Padding = new Padding(5);
			panel2.Size = new Size(1239, 319);
			panel2.TabIndex = 8;
			// 
			// listBox1
			// 
			listBox1.Dock = DockStyle.Fill;
			listBox1.FormattingEnabled = true;
			listBox1.Location = new Point(5, 5);
			listBox1.Name = "listBox1";
			listBox1.Size = new Size(1229, 303);
			listBox1.TabIndex = 0;
			// 
			// splitContainer1
			// 
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Location = new Point(0, 24);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			splitContainer1.Panel1.Controls.Add(panel1);
			// 
			// splitContainer1.Panel2
			// 
			splitContainer1.Panel2.Controls.Add(panel2);
			splitContainer1.Size = new Size(1239, 613);
			splitContainer1.SplitterDistance = 290;
			splitContainer1.TabIndex = 9;
			// 
			// refreshToolStripMenuItem
			// 
			refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			refreshToolStripMenuItem.Size = new Size(57, 20);
			refreshToolStripMenuItem.Text = "Refresh";
			refreshToolStripMenuItem.Click += refreshToolStripMenuItem_Click;
			// 
			// UserActivityForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1239, 637);
			Controls.Add(splitContainer1);
			Controls.Add(menuStrip1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MainMenuStrip = menuStrip1;
			Name = "UserActivityForm";
			Text = "User Activity Log";
			Load += UserActivityForm_Load;
			FormClosing += UserActivityForm_FormClosing;
			((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)tableUA1).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
