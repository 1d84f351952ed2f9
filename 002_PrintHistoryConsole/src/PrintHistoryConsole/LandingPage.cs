/*
 * Starts the program, connects it to a log database and requires a login before offering three log
 * viewers. Main runs this form. On Load it reads a connection string from the current user's
 * registry key. If none is stored, it lets the user build one in a connection dialog, test-opens
 * it and stores it. The provider named in that string selects Access or SQL Server date syntax,
 * which is kept in static fields along with the string, and Login then validates the user through
 * a native call and reads access rights from the returned bits. Each button opens one instance of
 * its child form; for the two history views, a WHERE filter is first built from a search dialog.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Data.ConnectionUI;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.Common;
using Briverix.Easylabel.Language;


namespace PrintHistoryConsole
{
    public partial class LandingPage : Form
    {

        /// <summary>
        /// Static so it can be read without an instance of this form; set in Load and reread from
        /// the registry before the two search views open.
        /// </summary>
        public static string connectionString;
        public static MessageStrings MSGStrings = new MessageStrings();
        /// <summary>
        /// One instance per child form, null until first opened; a new one is built only once the
        /// previous one has been closed and disposed.
        /// </summary>
        private Form1 phc;
        private UserActivityForm uaf;
        private Format_Change_Reasons fcr;
        /// <summary>
        /// Set by Login from the accepted user id and handed to the print history form.
        /// </summary>
        string userId;
        /// <summary>
        /// True only when the validation result has the reprint bit (128) set.
        /// </summary>
        bool reprint_enabled;
        /// <summary>
        /// Writable handle opened in Load and kept for the life of the form.
        /// </summary>
        RegistryKey regKeyPrintHistoryConsoleSettings;
        private DataConnectionDialog sqlConnDlg;
        /// <summary>
        /// Chosen in Load from the provider named in the connection string; the search buttons
        /// embed dates in their filters with these.
        /// </summary>
        public static bool useAccess;
        public static string dateFormat;
        public static string dateQuote;

        /// <summary>
        /// Native validator taking two NUL-terminated byte strings; Login treats 0 as rejection and
        /// any other result as a bit mask of rights.
        /// </summary>
        [DllImport("config.dll", EntryPoint = "TValidateUser", CallingConvention = CallingConvention.Cdecl)]
        public static extern int TValidateUser(byte[] username, byte[] password);

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for its dialogs and
        /// COM-based controls.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Must run before any form is created so the controls pick up visual styles.
            Application.EnableVisualStyles();
           
            // Closing this form ends the message loop, and with it the program.
            Application.Run(new LandingPage());
        }

      

        public LandingPage()
        {
            // Creates the buttons first; their designer captions are then replaced with translated
            // text.
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4556_EL_AUDIT_LOG_SOFTWARE);

            this.buttonPHC.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4553_PHC_PHC);
            this.buttonUA.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4554_PHC_UA);
            this.buttonFCH.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4555_PHC_FCH);
            this.buttonClose.Text = MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4594_PHC_Close_All);
        }

        private void LandingPage_Load(object sender, EventArgs e)
        {

            // open the registry
            regKeyPrintHistoryConsoleSettings = Registry.CurrentUser.OpenSubKey("software\\briverix\\PrintHistoryConsole", true) ?? Registry.CurrentUser.CreateSubKey("software\\briverix\\PrintHistoryConsole");

            // no connection string exists; let the user build one
            if (regKeyPrintHistoryConsoleSettings.GetValue("ConnectionString") == null || string.IsNullOrEmpty(regKeyPrintHistoryConsoleSettings.GetValue("ConnectionString").ToString()))
            {
                // Reached when the value is missing or empty; the dialog is rebuilt before it is
                // shown.
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4596_PHC_Bad_SQL_Connection_String_commas_Please_manually_construct_a_connection_string_and_continue));
                InitializeSqlConnectionDialog();
                // Cancelling here leaves connectionString unset, so the check after this block
                // closes the form.
                if (DataConnectionDialog.Show(sqlConnDlg) == DialogResult.OK)
                {
                    // Evaluate the connection 
                    DbConnection connection;

                    // Access connections go through OLE DB; any other string is taken to be SQL
                    // Server.
                    if (sqlConnDlg.ConnectionString.Contains("Microsoft.ACE.OLEDB") || sqlConnDlg.ConnectionString.Contains("Microsoft.Jet.OLEDB"))
                    {
                        if (!sqlConnDlg.ConnectionString.Contains("OLE DB Services"))
                        {
                           // Prepended only when absent, so a string that already sets it is kept
                           // as built; the stored string includes this addition.
                           sqlConnDlg.ConnectionString = "OLE DB Services=-1;" + sqlConnDlg.ConnectionString;
                        }
                        connection = new System.Data.OleDb.OleDbConnection(sqlConnDlg.ConnectionString);
                    }
                    else
                    {
                        connection = new System.Data.SqlClient.SqlConnection(sqlConnDlg.ConnectionString);
                    }
                    
                    try
                    {
                        // A test open: the string is kept in memory and in the registry only if
                        // this succeeds.
                        connection.Open();
                        // then save it and set it
                        connectionString = sqlConnDlg.ConnectionString;
                        regKeyPrintHistoryConsoleSettings.SetValue("ConnectionString", sqlConnDlg.ConnectionString);
                        if (connection.State.Equals(System.Data.ConnectionState.Open))
                        {
                            connection.Close();
                        }
                    }
                    catch (DbException)
                    {
                        // Only database errors are caught here; connectionString stays unset, so
                        // the form closes below.
                        MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4597_PHC_Unable_to_connect_to_the_database) + ": " + connection.Database);
                        this.Text = "EASYLABEL Print History Console - disconnected";
                        if (connection.State.Equals(System.Data.ConnectionState.Open))
                        {
                            connection.Close();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4598_PHC_No_SQL_connection_string_exists_always));
                }
            }
            else
            {
                // A stored string is used as is, without a test open.
                connectionString = regKeyPrintHistoryConsoleSettings.GetValue("ConnectionString").ToString();
            }

            if (string.IsNullOrEmpty(connectionString))
            {
                // Closing the main form during Load ends the program before the page is shown.
                this.Close();
                return;
            }

            // Example: an Access string gives filters like actionTime >=#YYYY-MM-DD#, while a SQL
            // Server string gives actionTime >='YYYYMMDD'.
            if (connectionString.Contains("Microsoft.ACE.OLEDB") || connectionString.Contains("Microsoft.Jet.OLEDB"))
            {
                useAccess = true;
                dateFormat = "yyyy'-'MM'-'dd";
                dateQuote = "#";
            }
            else
            {
                useAccess = false;
                dateFormat = "yyyyMMdd";
                dateQuote = "'";
            }


            // Runs only with a usable connection string, and before the landing page first
            // appears.
            Login();
        }

        /// <summary>
        /// Configures the dialog Load shows; the connection string starts empty, so the user builds
        /// one from scratch.
        /// </summary>
        private void InitializeSqlConnectionDialog()
        {
            sqlConnDlg = new DataConnectionDialog();

            sqlConnDlg.AcceptButtonText = "OK";
            sqlConnDlg.ChangeDataSourceHeaderLabel = "";
            sqlConnDlg.ChangeDataSourceTitle = "Change Data Source";
            sqlConnDlg.ChooseDataSourceAcceptText = "OK";
            sqlConnDlg.ChooseDataSourceHeaderLabel = "";
            sqlConnDlg.ChooseDataSourceTitle = "Choose Data Source";
            sqlConnDlg.ClientSize = new System.Drawing.Size(324, 129);
            // Only SQL Server and Access are offered, matching the two branches that Load tests
            // for.
            sqlConnDlg.DataSources.Add(DataSource.SqlDataSource);
            sqlConnDlg.DataSources.Add(DataSource.AccessDataSource);
            sqlConnDlg.SelectedDataSource = DataSource.SqlDataSource;
            sqlConnDlg.SelectedDataProvider = Microsoft.Data.ConnectionUI.DataProvider.SqlDataProvider;
            sqlConnDlg.ConnectionString = "";
            sqlConnDlg.HeaderLabel = "";
            sqlConnDlg.HelpButton = true;
            sqlConnDlg.Location = new System.Drawing.Point(22, 29);
            sqlConnDlg.MaximizeBox = false;
            sqlConnDlg.MinimizeBox = false;
            sqlConnDlg.MinimumSize = new System.Drawing.Size(332, 156);
            sqlConnDlg.Name = "sqlConnDlg";
            sqlConnDlg.Padding = new Padding(9);
            sqlConnDlg.SaveSelection = true;
            sqlConnDlg.ShowIcon = false;
            sqlConnDlg.ShowInTaskbar = false;
            sqlConnDlg.StartPosition = FormStartPosition.CenterParent;
            sqlConnDlg.Text = "Connection Properties";
            sqlConnDlg.Title = "Connection Properties";
            sqlConnDlg.TranslateHelpButton = true;
            sqlConnDlg.Visible = false;
        }


        /// <summary>
        /// Allows up to three attempts with one reused login dialog. Cancelling ends the process,
        /// and so does a third rejection. A dialog result other than OK or Cancel still uses up an
        /// attempt.
        /// </summary>
        private void Login()
        {
            ASCIIEncoding encoder = new ASCIIEncoding();
            int m = 0;
            int l_masterAccess = 4;
            int l_printhAccess = 128;
            int counts = 3;
            int ExitStatus = 0;
            bool IsExit = false;
            LoginDialogForm l_frm_login = new LoginDialogForm();
            for (int counter = 0; counter < counts; counter++)
            {              

                l_frm_login.ShowDialog(this);

                if (l_frm_login.DialogResult == DialogResult.OK)
                {
                    // Both values are ASCII-encoded with a trailing NUL so the native side
                    // receives C strings; ASCIIEncoding turns characters outside ASCII into '?'.
                    m = TValidateUser(encoder.GetBytes(l_frm_login.getuserid() + "\0"), encoder.GetBytes(l_frm_login.getpassword() + "\0"));
                    if (m == 0)
                    {
                        MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4653_PHC_Wrong_UserID_or_Password_please_re_enter_the_userid_and_the_password), Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4556_EL_AUDIT_LOG_SOFTWARE));
                        // After the third rejection the form is closed; the loop then ends with
                        // IsExit false, so the process exits below.
                        if (counter == counts - 1)
                        {
                            this.Close();
                        }
                    }
                    else
                    {
                        
                        IsExit = true;
                        userId = l_frm_login.getuserid();
                        break;
                    }
                }
                else if (l_frm_login.DialogResult == DialogResult.Cancel)
                {
                    
                    break;                    
                }

            }


            ///if Wrong user and password exit.
            if (!IsExit)
            {
                // Ends the process at once with exit code 0, before the landing page is ever
                // shown.
                System.Environment.Exit(ExitStatus);
            }

            /// verify the user has the right to access the tool, if not exit.
            if ((m & l_masterAccess) == 0)
            {
                // Example: m = 132 has both 4 and 128 set, so access is granted with reprint; m =
                // 128 lacks 4 and reaches this message.
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4599_PHC_You_dont_have_access_to_view_Print_History_Console_Please_contact_the_administrator));
                // Closes all forms and stops the message loop.
                Application.Exit();
            }

            /// verify user can rePrint.
            if ((m & l_printhAccess) != 0)
            {
                reprint_enabled = true;
            }
        }

        /// <summary>
        /// Keeps at most one print history form. A new one gets the user id and reprint right from
        /// Login. An open one is restored if minimized or brought forward if normal; a maximized
        /// one is left as it is.
        /// </summary>
        private void buttonPHC_Click(object sender, EventArgs e)
        {
            if (phc == null || phc.IsDisposed)
            {
                phc = new Form1();
                phc.userId = userId;
                phc.reprint_enabled = reprint_enabled;
                phc.Show();
            }
            else     // If branch form was launched and not closed, just bring it back to front
            {
                if (phc.WindowState == FormWindowState.Minimized)
                {
                    phc.WindowState = FormWindowState.Normal;
                }
                else if (phc.WindowState == FormWindowState.Normal)
                {
                    phc.BringToFront();
                }
            }
        }

        /// <summary>
        /// Shows the search dialog with the query for the user list and null for the second query;
        /// nothing opens unless the dialog returns OK.
        /// </summary>
        private void buttonUA_Click(object sender, EventArgs e)
        {
            if (uaf == null || uaf.IsDisposed)  // If branch form has not been opened yet
            {
                string sSQL = "select distinct whodid as UserID from userlog  where whodid <>'' order by whodid";
                string sSQL2 = null;
                FormatChangeSearch uaSearch = new FormatChangeSearch(sSQL, sSQL2);
                uaSearch.ShowDialog(this);
                if (DialogResult.OK == uaSearch.DialogResult)
                {
                    // Starts with an always-true condition so each filter can be appended with a
                    // leading and.
                    string wherePhc = "1=1";
                    // Choosing the translated Any entry, or nothing, leaves the user unfiltered.
                    if (uaSearch.comboBox1.SelectedItem != null && uaSearch.comboBox1.SelectedItem.ToString() != Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4626_PHC_Any))
                    {
                        // Quotes in the value are doubled so it stays one SQL string literal.
                        wherePhc = wherePhc + " and whodid='" + uaSearch.comboBox1.SelectedItem.ToString().Replace("'", "''") + "'";
                    }
                    // Dates filter only when the check box is ticked; the start bound is inclusive
                    // and the end bound exclusive.
                    if (uaSearch.checkBox1.Checked)
                    {
                        DateTime myDate = uaSearch.dateTimePicker1.Value;

                        if (myDate.ToShortDateString() != "")
                        {
                            wherePhc = wherePhc + " and actionTime >=" + dateQuote + uaSearch.dateTimePicker1.Value.ToString(dateFormat) + dateQuote + "";
                        }
                        myDate = uaSearch.dateTimePicker2.Value;
                        if (myDate.ToShortDateString() != "")
                        {
                            
                            // The upper bound is the day after the chosen end date, at midnight,
                            // so entries from any time on the end date itself are included and
                            // none of the next day.
                            wherePhc = wherePhc + " and actionTime <" + dateQuote + uaSearch.dateTimePicker2.Value.AddDays(1).ToString(dateFormat) + dateQuote;
                        }
                    }
                    // Reread from the registry just before the view opens; see
                    // StoredConnectionString.
                    connectionString = StoredConnectionString();
                    uaf = new UserActivityForm(wherePhc);
                    uaf.Show();
                }
            }
            else     // If branch form was launched and not closed, just bring it back to front
            {
                if (uaf.WindowState == FormWindowState.Minimized)
                {
                    uaf.WindowState = FormWindowState.Normal;
                }
                else if (uaf.WindowState == FormWindowState.Normal)
                {
                    uaf.BringToFront();
                }
            }
        }

        // Read through a handle of its own: under Mono, once another writable handle to this key is
        // closed, the one kept since the load reads nothing.
        private static string StoredConnectionString()
        {
            // Opened read-only and disposed on return; expects the value Load found or stored,
            // which exists whenever the form stays open past Load.
            using (RegistryKey settings = Registry.CurrentUser.OpenSubKey("software\\briverix\\PrintHistoryConsole"))
            {
                return settings.GetValue("ConnectionString").ToString();
            }
        }

        /// <summary>
        /// Follows the same pattern as the user activity button against the format change table,
        /// adding a format name list and an optional filter on it.
        /// </summary>
        private void buttonFCH_Click(object sender, EventArgs e)
        {

            if (fcr == null || fcr.IsDisposed)  // If branch form has not been opened yet
            {
                string sSQL = "select distinct ELuserId as UserID from ReasonsForFormatChange  where ELuserId <>'' order by ELuserId";
                string sSQL2 = "select distinct FormatName from ReasonsForFormatChange where FormatName <>'' order by FormatName";
                // Refreshed before the search dialog here, whereas the user activity path
                // refreshes it afterwards.
                connectionString = StoredConnectionString();
                FormatChangeSearch formSearch = new FormatChangeSearch(sSQL, sSQL2);
                formSearch.ShowDialog(this);
                if (DialogResult.OK == formSearch.DialogResult)
                {
                    string wherePhc = "1=1";
                    if (formSearch.comboBox1.SelectedItem != null && formSearch.comboBox1.SelectedItem.ToString() != Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4626_PHC_Any))
                    {
                        wherePhc = wherePhc + " and ELuserId='" + formSearch.comboBox1.SelectedItem.ToString().Replace("'", "''") + "'";
                    }

                    if (formSearch.comboBox2.SelectedItem != null && formSearch.comboBox2.SelectedItem.ToString() != Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4626_PHC_Any))
                    {
                        wherePhc = wherePhc + " and FormatName='" + formSearch.comboBox2.SelectedItem.ToString().Replace("'", "''") + "'";
                    }

                    if (formSearch.checkBox1.Checked)
                    {
                        DateTime myDate = formSearch.dateTimePicker1.Value;
                        if (myDate.ToShortDateString() != "")
                        {

                            // The time column differs between back ends: LogTime under Access,
                            // bracketed [TimeStamp] under SQL Server.
                            if (useAccess)
                            {
                                wherePhc += " and LogTime >=";
                            }
                            else
                            {
                                wherePhc += " and [TimeStamp] >=";
                            }

                            wherePhc = wherePhc + dateQuote + formSearch.dateTimePicker1.Value.ToString(dateFormat) + dateQuote + "";
                        }
                        
                        myDate = formSearch.dateTimePicker2.Value;
                        if (myDate.ToShortDateString() != "")
                        {
                            if (useAccess)
                            {
                                wherePhc += " and LogTime <";
                            }
                            else
                            {
                                wherePhc += " and [TimeStamp] <";
                            }
                            // As in the user activity search, the end date is widened by one day,
                            // not included, so the whole chosen day matches.
                            wherePhc = wherePhc + dateQuote + formSearch.dateTimePicker2.Value.AddDays(1).ToString(dateFormat) + dateQuote + "";
                        }
                        
                    }
                    // The filter is passed as text; only the date syntax and the time column
                    // differ between back ends.
                    fcr = new Format_Change_Reasons(wherePhc);
                    fcr.Show();
                }                
            }
            else     // If branch form was launched and not closed, just bring it back to front
            {
                if (fcr.WindowState == FormWindowState.Minimized)
                {
                    fcr.WindowState = FormWindowState.Normal;
                }
                else if (fcr.WindowState == FormWindowState.Normal)
                {
                    fcr.BringToFront();
                }
            }
        }

        /// <summary>
        /// Closing the main form ends the message loop, which also closes any child forms still
        /// open.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
