/*
 * A search dialog that fills a user ID list and, optionally, a format name list from a database,
 * and lets the user switch on a from/to date range. The constructor keeps the two query strings
 * and sets translated captions. Loading runs the queries over an OleDb or SQL Server connection,
 * chosen by LandingPage.useAccess. The public combo boxes, check box and date pickers are left for
 * the code that shows the dialog to read, and the OK and Cancel buttons set its DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using Briverix.Easylabel.Language;

namespace PrintHistoryConsole
{
    public partial class FormatChangeSearch : Form
    {
        /// <summary>
        /// Both queries run as given during Load; a null formatnameQuery hides the format name
        /// controls instead of running a second query.
        /// </summary>
        string useridQuery;
        string formatnameQuery;

        public FormatChangeSearch(string userIdQuery, string formatNameQuery)
        {
            formatnameQuery = formatNameQuery;
            useridQuery = userIdQuery;
            InitializeComponent();
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            this.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.FORMAT_CHANGES); // FORMAT_CHANGES Track Format Changes
            labelFormatName.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.FORMAT); // FORMAT Format
            labelUserId.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.USER_ID); // USER_ID User ID
            checkBox1.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.SPECIFY_DATE_RANGE_FORMAT); // SPECIFY_DATE_RANGE_FORMAT Specify Date Range
            labelFrom.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.FROM); // FROM From
            labelTo.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.TO); // TO To
            buttonOK.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.LANGUAGE_OK); // LANGUAGE_OK OK
            buttonCancel.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.LANGUAGE_CANCEL); // LANGUAGE_CANCEL Cancel
        }

        private void FormatChangeSearch_Load(object sender, EventArgs e)
        {
            System.Data.Common.DbConnection conn;
            System.Data.Common.DbCommand cmdSelect;
            // Both branches are held as DbConnection and DbCommand, so the rest of the method
            // works the same for either provider.
            if (LandingPage.useAccess)
            {
                conn = new OleDbConnection(LandingPage.connectionString);
                cmdSelect = new OleDbCommand(useridQuery, (OleDbConnection)conn);
            }
            else
            {
                conn = new SqlConnection(LandingPage.connectionString);
                cmdSelect = new SqlCommand(useridQuery, (SqlConnection)conn);
            }

            try
            {
                conn.Open();
                DataTable dt1 = new DataTable("Temp");
                System.Data.Common.DbDataReader dataReader = cmdSelect.ExecuteReader();
                dt1.Load(dataReader);

                // Index 0 is always the translated ALL entry and is selected up front; user IDs
                // follow in query row order, read from a column named UserID.
                comboBox1.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.ALL)); //ALL ALL
                comboBox1.SelectedIndex = 0;

                foreach (DataRow dr in dt1.Rows)
                {
                    comboBox1.Items.Add(dr["UserID"].ToString());
                }

                if (formatnameQuery != null)
                {
                    // The same command and table are reused: dt1 still holds the user rows, and
                    // Load appends the new rows to them. Rows with a missing or blank FormatName,
                    // such as those user rows when their query has no such column, are skipped by
                    // the emptiness check below.
                    cmdSelect.CommandText = formatnameQuery;
                    dataReader = cmdSelect.ExecuteReader();
                    dt1.Load(dataReader);

                    comboBox2.Items.Add(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.ALL)); //ALL ALL
                    comboBox2.SelectedIndex = 0;

                    foreach (DataRow dr in dt1.Rows)
                    {
                        if (!String.IsNullOrEmpty(dr["FormatName"].ToString().Trim()))
                            comboBox2.Items.Add(dr["FormatName"].ToString());
                    }
                }
                else
                {
                    labelFormatName.Visible = false;
                    comboBox2.Visible = false;
                }
                conn.Close();
            }
            catch (Exception expt)
            {
                // On any failure the dialog shows the translated connection message and then the
                // raw exception text, closes the connection and closes itself while still loading.
                System.Windows.Forms.MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.INVALID_CONNECTION));
                System.Windows.Forms.MessageBox.Show(expt.Message);
                conn.Close();
                Close();
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers start disabled and can be used only while the range box is checked.
            if (checkBox1.Checked == true)
            {
                dateTimePicker1.Enabled = true;
                dateTimePicker2.Enabled = true;
            }
            else
            {
                dateTimePicker1.Enabled = false;
                dateTimePicker2.Enabled = false;
            }
        }
    }
}
