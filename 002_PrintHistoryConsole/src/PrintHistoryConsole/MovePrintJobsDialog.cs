/*
 * Moves print-history jobs from one SQL Server database into another through a Windows Forms
 * dialog. The user picks a source and a destination with the data connection dialog, and each pick
 * counts the rows in Jobs and shows the count with the database name. The Move button is enabled
 * only by picking a source that holds at least one job. Moving opens both connections and
 * registers the source server as a linked server on the destination. Rows are then copied with
 * INSERT ... SELECT statements run on the destination, which read the source through four-part
 * names, and the copied rows are deleted from the source. New destination ids are found by reading
 * the highest JobId and LabelId before a copy and then joining only rows above them, so those two
 * fields are state shared by every copy step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Data.ConnectionUI;
using Briverix.Easylabel.Language;
namespace PrintHistoryConsole
{
    /// <summary>
    /// Dialog form holding the chosen source and destination connection strings, and the id maxima
    /// that the copy statements use to tell new destination rows from old ones.
    /// </summary>
    public class MovePrintJobsDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSourceDB;
        private System.Windows.Forms.Button buttonDestinationDB;
        private System.Windows.Forms.Button buttonMove;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Set only when the user confirms the source connection dialog; it stays null until then,
        /// and the Move button stays disabled in that case.
        /// </summary>
        private string srcConnectionString;
        /// <summary>
        /// Starts as the string passed to the constructor and is replaced when the destination
        /// dialog is confirmed; the maxima queries read this string, not the open destination
        /// connection.
        /// </summary>
        private string destConnectionString;
        System.Windows.Forms.Label labelSourceDB;
        System.Windows.Forms.Label labelDestinationDB;
        /// <summary>
        /// Highest destination JobId read before a copy; destination jobs above it count as just
        /// inserted. Example: with 40 here, a job inserted as 41 is matched while jobs 1 to 40 are
        /// not.
        /// </summary>
        private int currentMaxJobId;
        /// <summary>
        /// Highest destination LabelId read before a copy; label fields are attached only to
        /// destination labels above it.
        /// </summary>
        private int currentMaxLabelId;

        /// <summary>
        /// Takes cs as the initial destination, fills all button and label texts from the
        /// translation table, and, when cs is given, shows how many jobs the destination already
        /// holds.
        /// </summary>
        public MovePrintJobsDialog(string cs)
        {
            destConnectionString = cs;
            InitializeComponent();
            // The move needs a source, and only buttonSourceDB_Click enables this button.
            buttonMove.Enabled = false;
            buttonSourceDB.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_SOURCE_BUTTON_TEXT);
            labelSourceDB.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_SOURCE_BUTTON_TEXT);
            buttonDestinationDB.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_DESTINATION_BUTTON_TEXT);
            labelDestinationDB.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_DESTINATION_BUTTON_TEXT);

            buttonMove.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_MOVE_BUTTON_TEXT);
            buttonCancel.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_CLOSE_BUTTON_TEXT);

            // With a null or empty cs nothing is queried, and the destination label keeps the
            // translated button text set above.
            if (!string.IsNullOrEmpty(destConnectionString))
            {
                SqlConnection destConnection = new SqlConnection(destConnectionString);
                try
                {
                    destConnection.Open();
                    string cmdText = "select count(*) from Jobs";
                    SqlCommand jobCountCommand = new SqlCommand(cmdText, destConnection);
                    // count(*) returns a single integer; its text serves both the zero test and
                    // the label.
                    string s = jobCountCommand.ExecuteScalar().ToString();
                    // An empty destination only produces a message; it stays selected and can
                    // still receive jobs.
                    if (Convert.ToInt32(s) == 0)
                    {
                        MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_NO_JOBS_MSG));
                    }
                    labelDestinationDB.Text = s + " " + Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_JOBS_IN_LABEL_MSG);
                    // With 12 jobs the label reads "12", the translated jobs text, a comma, the
                    // translated database caption and the database name taken from the open
                    // connection.
                    labelDestinationDB.Text = labelDestinationDB.Text + ", " + Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.ROW_COL_DATABASE) + ": " + destConnection.Database;
                    destConnection.Close();
                }
                catch (Exception)
                {
                    // A failed open or query shows one message, but destConnectionString still
                    // holds cs, so a later move would use it.
                    MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_ERROR_CONNECTING_TO_DB_MSG));

                    if (destConnection.State == ConnectionState.Open) destConnection.Close();
                }
            }


        }
        /// <summary>
        /// Returns the largest JobId in Jobs for the database named by cs, or 0 when the table is
        /// empty or the query returns no row. The data adapter opens and closes its own connection
        /// from the string. An empty table gives a single row whose value is DBNull, whose text is
        /// empty, so the empty-string test maps it to 0.
        /// </summary>
        private int GetCurrentMaxJobId(string cs)
        {
            string maxJobIdStr = null;
            string query = "SELECT max(JobId) as MaxJobId from Jobs";

            SqlDataAdapter maxJobIdAdapter = new SqlDataAdapter(query, cs);
            DataTable maxJobTable = new DataTable();
            // Invariant culture keeps the table's culture-dependent handling, such as sorting and
            // comparing, independent of the user's locale.
            maxJobTable.Locale = CultureInfo.InvariantCulture;
            try
            {
                // When Fill throws, a message is shown and execution continues; the table then has
                // no rows and the method returns 0.
                maxJobIdAdapter.Fill(maxJobTable);
            }
            catch
            {
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.REPORT_FAILED_FOR));

            }

            if (maxJobTable.Rows.Count > 0)
            {
                if (maxJobTable.Rows[0].ItemArray != null)
                {
                    maxJobIdStr = maxJobTable.Rows[0][0].ToString();
                    if (string.IsNullOrEmpty(maxJobIdStr))
                    {
                        return 0;
                    }
                    else
                    {
                        // Example: JobIds 1 to 40 give "40", which converts to 40.
                        return Convert.ToInt32(maxJobIdStr);
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }



        }
        /// <summary>
        /// Same approach as GetCurrentMaxJobId for JobLabels.LabelId, but a failed Fill returns 0
        /// at once, and a NULL maximum is detected as DBNull rather than as empty text.
        /// </summary>
        private int GetCurrentMaxLabelId(string cs)
        {

            string query = "SELECT max(LabelId) as MaxLabelId from JobLabels";

            SqlDataAdapter maxLabelIdAdapter = new SqlDataAdapter(query, cs);
            DataTable maxLabelTable = new DataTable();
            maxLabelTable.Locale = CultureInfo.InvariantCulture;
            try
            {
                maxLabelIdAdapter.Fill(maxLabelTable);
            }
            catch
            {
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_QUERY_FAILED));
                return 0;
            }

            if (maxLabelTable.Rows.Count > 0)
            {
                if (maxLabelTable.Rows[0].ItemArray != null)
                {
                    // max() over an empty JobLabels yields one row holding DBNull, which would
                    // make Convert.ToInt32 throw, so it is mapped to 0 here.
                    if (maxLabelTable.Rows[0][0] is System.DBNull)
                        return 0;
                    return (Convert.ToInt32(maxLabelTable.Rows[0][0]));
                }
                else
                {
                    return 0;
                }

            }
            else
            {

                return 0;
            }


        }

        /// <summary>
        /// Lets the user pick the source database, counts its jobs and shows them, and enables Move
        /// only when that count is above zero.
        /// </summary>
        private void buttonSourceDB_Click(object sender, EventArgs e)
        {
            DataConnectionDialog dcd = new DataConnectionDialog();

            dcd.DataSources.Add(DataSource.SqlDataSource);
            dcd.SelectedDataProvider = DataProvider.SqlDataProvider;
            // The dialog starts blank each time, unlike the destination picker, which is
            // pre-filled with the current string.
            dcd.ConnectionString = "";
            DataConnectionDialog.Show(dcd);
            if (dcd.DialogResult == DialogResult.OK)
            {

                // The string is stored before the connection is tried, so it is kept even when the
                // open below fails; in that case buttonMove.Enabled keeps whatever value it had.
                srcConnectionString = dcd.ConnectionString;
                SqlConnection sourceConnection = new SqlConnection(srcConnectionString); 

                try
                {
                    sourceConnection.Open();
                    string countCmdText = "select count(*) from Jobs";
                    SqlCommand jobCountCommand = new SqlCommand(countCmdText, sourceConnection);
                    string s = jobCountCommand.ExecuteScalar().ToString();
                    int ji;

                    ji = Convert.ToInt32(s);

                    labelSourceDB.Text = s + " " + Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_JOBS_IN_LABEL_MSG);
                    labelSourceDB.Text = labelSourceDB.Text + ", " + Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.ROW_COL_DATABASE) + ": " + sourceConnection.Database;
                    // Example: a count of 0 disables Move and shows the no-jobs message; a count
                    // of 5 enables it.
                    buttonMove.Enabled = (ji > 0);

                    if (ji == 0)
                        MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_NO_JOBS_MSG));


                    sourceConnection.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_ERROR_CONNECTING_TO_DB_MSG));

                    if (sourceConnection.State == ConnectionState.Open) 
                        sourceConnection.Close();
                }
            }
        }

        /// <summary>
        /// Lets the user change the destination, starting from the current string, and shows its
        /// job count together with the database and server names.
        /// </summary>
        private void buttonDestinationDB_Click(object sender, EventArgs e)
        {
            DataConnectionDialog dcd2 = new DataConnectionDialog();

            dcd2.DataSources.Add(DataSource.SqlDataSource);
            dcd2.SelectedDataProvider = DataProvider.SqlDataProvider;
            // Pre-filling means confirming without changes reuses the current destination.
            dcd2.ConnectionString = destConnectionString;
            DataConnectionDialog.Show(dcd2);
            if (dcd2.DialogResult == DialogResult.OK)
            {
                // Replaced only on OK; a cancelled dialog leaves the earlier destination in place.
                destConnectionString = dcd2.ConnectionString;
                SqlConnection destConnection = new SqlConnection(destConnectionString);
                try
                {
                    destConnection.Open();
                    string cmdText = "select count(*) from Jobs";
                    SqlCommand jobCountCommand = new SqlCommand(cmdText, destConnection);
                    string s = jobCountCommand.ExecuteScalar().ToString();
                    if (Convert.ToInt32(s) == 0)
                    {
                        MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_NO_JOBS_MSG));
                    }
                    // Unlike the constructor, this label text is built with a fixed English phrase
                    // and also shows the server name from DataSource.
                    labelDestinationDB.Text = s + " jobs in " + destConnection.Database + " on " + destConnection.DataSource;

                    destConnection.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_ERROR_CONNECTING_TO_DB_MSG));
                    if (destConnection.State == ConnectionState.Open) destConnection.Close();
                }

            }
        }
        /// <summary>
        /// Copies one job and its labels, label fields, pictures and details from the source to the
        /// destination, then deletes the job's rows from the source. Every read of the source goes
        /// through linkedServerName on the destination connection, so the linked server must
        /// already exist. Returns the new destination JobId as a string, or null when the job does
        /// not exist or an error occurs before that id is read.
        /// </summary>
        private string  MoveOneJob(string JobIdToMove, SqlConnection sourceConnection, SqlConnection destinationConnection, string linkedServerName)
        {
            string newJobId = null;

            // Database names are spliced into four-part and three-part names: sClient names the
            // source database and sServer the destination database.
            string sClient  = sourceConnection.Database;
            string sServer  = destinationConnection.Database;


            // The maxima are read through new connections from destConnectionString before
            // anything is inserted, so the joins below can single out the rows this call adds.
            currentMaxJobId = GetCurrentMaxJobId(destConnectionString); // tietokannan maksimi JobId
            currentMaxLabelId = GetCurrentMaxLabelId(destConnectionString); // tietokannan maksimi LabelId
            try
            {
                DateTime dt1 = System.DateTime.Now;
                string strSelectCommand = " select Name,Batches,BatchSize,PrinterName,prtr,prdriver,prvendor,portname,QTime,Status,FormatFile,TimeStamp,ELUserId,WinUserName,ComputerName,JobDesc ";
                // The query reads the source table as [linked server].database.dbo.Jobs but runs
                // on the destination connection.
                strSelectCommand = strSelectCommand + " from [" + linkedServerName + "]." + sourceConnection.Database + ".dbo.Jobs ";
                strSelectCommand = strSelectCommand + " where JobId = @JobIdToMove";
                SqlCommand sqlCommand = new SqlCommand(strSelectCommand, destinationConnection);
                // The id is passed as a string, and SQL Server compares it with JobId after
                // conversion.
                sqlCommand.Parameters.AddWithValue("@JobIdToMove", JobIdToMove);

                SqlDataReader readTestresult = sqlCommand.ExecuteReader();
                // A missing job gives a message and a null return before any row is written.
                if (readTestresult.HasRows == false)
                {
                    MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_NO_JOB_MSG) + ":" + JobIdToMove);
                    readTestresult.Close();
                    return null;
                }
                readTestresult.Close();

                // The same select text becomes the source of the insert, so the command needs its
                // own copy of the @JobIdToMove parameter.
                SqlCommand com2 = new SqlCommand("insert into Jobs (Name,Batches,BatchSize,PrinterName,prtr,prdriver,prvendor,portname,QTime,Status,FormatFile,TimeStamp,ELUserId,WinUserName,ComputerName,JobDesc ) " + strSelectCommand, destinationConnection);
                com2.Parameters.AddWithValue("@JobIdToMove", JobIdToMove);
                com2.ExecuteNonQuery();

                // The new destination job is found by joining destination Jobs to the source job
                // on equal QTime and Name, because its new id is not known here.
                string slaveSelect = " select t1.JobId,t3.JobNumber,t3.LabelNumber,t3.BatchTime from  ";
                slaveSelect = slaveSelect + sServer + ".dbo.Jobs t1 inner join ";
                slaveSelect = slaveSelect + "[" + linkedServerName + "]." + sClient + ".dbo.Jobs t2 on t1.QTime=t2.QTime and t1.Name=t2.Name inner join ";
                slaveSelect = slaveSelect + "[" + linkedServerName + "]." + sClient + ".dbo.JobLabels t3 on t2.JobId=t3.JobId ";
                // Only destination jobs above the maximum read at the start qualify, which keeps
                // older jobs with the same QTime and Name out of the match.
                slaveSelect = slaveSelect + " where t1.JobId >" + currentMaxJobId.ToString() + " and t2.JobId = @JobIdToMove";
                slaveSelect = slaveSelect + " order by t3.BatchTime";

                // Labels are inserted in BatchTime order, so any ids the destination assigns to
                // them follow that order.
                SqlCommand com3 = new SqlCommand("insert into " + sServer + ".dbo.JobLabels(JobId,JobNumber,LabelNumber,BatchTime)" + slaveSelect, destinationConnection);
                com3.Parameters.AddWithValue("@JobIdToMove", JobIdToMove);
                com3.ExecuteNonQuery();

                string strInsertIntoSlave;

                strInsertIntoSlave = "insert into " + sServer + ".dbo.Pictures";

                // Copies every source picture whose MD5 is absent from the destination, not only
                // pictures of this job. Because it uses select *, the column order of the two
                // Pictures tables must match.
                strSelectCommand = " select * from [" + linkedServerName + "]." + sClient + ".dbo.Pictures where MD5 not in (select distinct MD5 from " + sServer + ".dbo.Pictures) ";
                strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;

                SqlCommand com8 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                com8.ExecuteNonQuery();

                // Maps each source label field to the new destination label by matching jobs on
                // QTime and labels on LabelNumber, keeping only destination LabelIds above the
                // maximum read at the start.
                strSelectCommand = " select t4.LabelId,t3.FieldName,t3.FieldType,t3.FieldValue,t3.MD5,t3.MsgTime,t3.CodePage from  ";
                strSelectCommand = strSelectCommand + sServer + ".dbo.Jobs t0 inner join " + sServer + ".dbo.JobLabels t4 on t0.JobId=t4.JobId ";
                strSelectCommand = strSelectCommand + "inner join [" + linkedServerName + "]." + sClient + ".dbo.Jobs t1 on t0.QTime=t1.QTime ";
                strSelectCommand = strSelectCommand + "inner join [" + linkedServerName + "]." + sClient + ".dbo.JobLabels t2 on t1.JobId=t2.JobId and t2.LabelNumber=t4.LabelNumber ";
                strSelectCommand = strSelectCommand + "inner join [" + linkedServerName + "]." + sClient + ".dbo.LabelFields t3 on t2.LabelId=t3.LabelId ";
                strSelectCommand = strSelectCommand + " where t4.LabelId > " + currentMaxLabelId.ToString() + " and t1.JobId = @JobIdToMove";

                strInsertIntoSlave = "insert into " + sServer + ".dbo.LabelFields(LabelId,FieldName,FieldType,FieldValue,MD5,MsgTime,CodePage) ";
                strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;


                SqlCommand com9 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                com9.Parameters.AddWithValue("@JobIdToMove", JobIdToMove);
                com9.ExecuteNonQuery();

                // Job details are matched on QTime alone, plus the JobId bound and the source job
                // id.
                strSelectCommand = " select t1.JobId,t3.BatchesDone,t3.JobTime,t3.Status from ";
                strSelectCommand = strSelectCommand + sServer + ".dbo.Jobs t1 inner join [" + linkedServerName + "]." + sClient + ".dbo.Jobs t2 on t1.QTime=t2.QTime ";
                strSelectCommand = strSelectCommand + " inner join [" + linkedServerName + "]." + sClient + ".dbo.JobDetails t3 on t2.JobId=t3.JobId ";
                strSelectCommand = strSelectCommand + " where t1.JobId >" + currentMaxJobId.ToString() + " and t2.JobId = @JobIdToMove";

                strInsertIntoSlave = "insert into " + sServer + ".dbo.JobDetails(JobId,BatchesDone,JobTime,Status)";
                strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;

                SqlCommand com4 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                com4.Parameters.AddWithValue("@JobIdToMove", JobIdToMove);
                com4.ExecuteNonQuery();
                
                // The new id is taken to be the largest destination JobId after the insert.
                string getmaxIdSql = "SELECT max(JobId) as NewJobId from Jobs";

                SqlCommand getmaxId = new SqlCommand(getmaxIdSql, destinationConnection);
                newJobId = getmaxId.ExecuteScalar().ToString();



                DateTime dt2 = System.DateTime.Now;
                TimeSpan ts = dt2.Subtract(dt1);

                // Deletes in child-first order: JobDetails, then LabelFields through the job's
                // labels, then JobLabels, and Jobs last. The parameter stays on the command while
                // CommandText changes.
                SqlCommand cmd2 = new SqlCommand();
                cmd2.CommandText = "delete from JobDetails where JobId=@JobIdToMove";
                cmd2.Connection = sourceConnection;
                cmd2.Parameters.AddWithValue("@JobIdToMove", JobIdToMove);
                cmd2.ExecuteNonQuery();
                cmd2.CommandText = "delete from  LabelFields where LabelId in (select LabelId from  JobLabels where JobId =@JobIdToMove)";
                cmd2.ExecuteNonQuery();
                cmd2.CommandText = "delete from JobLabels where JobId=@JobIdToMove";
                cmd2.ExecuteNonQuery();
                cmd2.CommandText = "delete from  Jobs where JobId=@JobIdToMove";
                cmd2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // An exception shows three message boxes. The return value is null when the
                // failure came before the new id was read, and the new id when a later source
                // delete failed.
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_ERROR));
                MessageBox.Show(ex.Message,"MoveOneJob"); 
                MessageBox.Show(ex.StackTrace, "MoveOneJob"); 
            }

            return (newJobId); 
        }
        /// <summary>
        /// Performs the whole move. It creates the linked server, moves each parent job and its
        /// child jobs one at a time, then bulk-copies all remaining jobs with null JobId1, and
        /// finally copies and clears the source user log and format-change reasons. Each step runs
        /// only after the previous one succeeds; the first exception stops the rest.
        /// </summary>
        private void MoveJobsFromLinkedServer(SqlConnection sourceConnection, SqlConnection destinationConnection)
        {
            string sClient  = sourceConnection.Database;
            string sServer  = destinationConnection.Database;


            // Fixed name that all four-part names in this class refer to.
            string linkedServerName = "TSlinkedServer";
            string sqlGetLinkedServer = "select * from sys.servers where name='" + linkedServerName + "'";
            string sqlDropLinkedServer = "sp_dropserver '" + linkedServerName + "'";
            // Apostrophes in the server name are doubled so the quoted literal stays intact; the
            // linked server points at the source connection's DataSource using the SQLNCLI
            // provider.
            string sqlAddLinkedServer = "sp_addlinkedserver  @server='" + linkedServerName + "', @srvproduct='',@provider='SQLNCLI', @datasrc='"
                + sourceConnection.DataSource.Replace("'", "''") + "'";

            SqlCommand com1 = null;
            DataTable testTable = new DataTable("CheckTable");
            try
            {

                DateTime dt0 = System.DateTime.Now;
                com1 = new SqlCommand(sqlGetLinkedServer, destinationConnection);
                SqlDataReader testResult = com1.ExecuteReader();
                testTable.Load(testResult);
                testResult.Close();


                // An existing entry with this name is dropped first, so a second move from another
                // source server registers the new server rather than failing on a duplicate name.
                if (testTable.Rows.Count > 0)
                {
                    com1.CommandText = sqlDropLinkedServer;
                    com1.ExecuteNonQuery();         // drop linked server                
                }

                com1.CommandText = sqlAddLinkedServer;
                com1.ExecuteNonQuery();             // create linked server

                //------------------------- create job map to connect jobs of parent-child-relationship:

                SqlCommand jobSelectCommand = new SqlCommand("select distinct JobId1 from Jobs where JobId1 is not null", sourceConnection);
                // Collects every distinct parent id, meaning each JobId that some other job
                // references through JobId1.
                SqlDataReader jobTestResult = jobSelectCommand.ExecuteReader();
                DataTable jobMapTable = new DataTable("ParentJobs");
                jobMapTable.Load(jobTestResult);

                // nyt tiedossa kaikki JobId1:t:

                if (jobMapTable.Rows.Count > 0)
                {

                    // Each parent moves as a separate unit, so earlier parents stay moved when a
                    // later one fails.
                    foreach (DataRow dr in jobMapTable.Rows)
                    {

                        // siirrä suurempi job sellaisenaan 
                        var parentJobIndString = dr["JobId1"].ToString();
                        // The parent is moved first so that its new destination id is known before
                        // its children are relinked.
                        var parentJobId = MoveOneJob(parentJobIndString, sourceConnection, destinationConnection, linkedServerName); // move job by job, not all success or none success
                        // When the parent did not move, its children are skipped. Their JobId1 is
                        // not null, so the bulk copy below does not take them either, and they
                        // stay in the source.
                        if (!string.IsNullOrEmpty(parentJobId))
                        {
                            // etsi siirrettä isompaan jobiin linkittyvät pienet jobit:
                            SqlCommand childJobSelectCommand = new SqlCommand("select JobId from Jobs where JobId1=@ParentJobId", sourceConnection);
                            // Children are looked up in the source by the parent's old id.
                            childJobSelectCommand.Parameters.AddWithValue("@ParentJobId", parentJobIndString);
                            SqlDataReader childJobTestResult = childJobSelectCommand.ExecuteReader();
                            DataTable childJobMapTable = new DataTable("ReprintJobs");
                            childJobMapTable.Load(childJobTestResult);   // pienet jobit

                            if (childJobMapTable.Rows.Count > 0)
                            {

                                foreach (DataRow childdr in childJobMapTable.Rows)       
                                {


                                    // Each child goes through MoveOneJob, which refreshes the
                                    // maxima, so children are matched like any single job.
                                    var childJobId = childdr["JobId"].ToString();
                                    
                                    // siirrä isomman töön linkittyvä pieni job
                                    var newChildJobid = MoveOneJob(childJobId, sourceConnection, destinationConnection, linkedServerName);                                 
                                    // A child that did not move stays in the source, still pointing at its
                                    // parent's old id.
                                    if (string.IsNullOrEmpty(newChildJobid))
                                        continue;
                                    // hae kohdetietokannan JobId1 sen uuden isomman jobin mukaan JobId1:en
                                    SqlCommand childJobUpdateCommand = new SqlCommand("", destinationConnection);
                                    // Points the moved child at its parent's new id and sets its
                                    // description to '>> ' plus that id. Example: parent moved to
                                    // 57 gives JobId1 57 and JobDesc '>> 57'.
                                    childJobUpdateCommand.CommandText = "update Jobs set JobDesc='>> ' + @NewParentJobId,JobId1=@NewParentJobId where JobId=@NewChildJobId";
                                    childJobUpdateCommand.Parameters.AddWithValue("@NewParentJobId", parentJobId);
                                    childJobUpdateCommand.Parameters.AddWithValue("@NewChildJobId", newChildJobid);
                                    childJobUpdateCommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }

               
                // hae loput
                string strSelectCommand;

                // Selects every source job without a parent link. Parents moved above have already
                // been deleted from the source, so they are not copied twice.
                strSelectCommand = " select Name,Batches,BatchSize,PrinterName,prtr,prdriver,prvendor,portname,QTime,Status,FormatFile,TimeStamp,ELUserId,WinUserName,ComputerName,JobDesc ";
                strSelectCommand = strSelectCommand + " from [" + linkedServerName + "]." + sourceConnection.Database + ".dbo.Jobs ";
                strSelectCommand = strSelectCommand + " where JobId1 is null";

                SqlCommand com1a = new SqlCommand(strSelectCommand, destinationConnection);

                // This read only tells whether any such jobs exist; the copy itself is done by the
                // insert below.
                SqlDataReader testResulta = com1a.ExecuteReader();

                DataTable testTablea = new DataTable("TestTable");
                testTablea.Load(testResulta);

                if (testTablea.Rows.Count > 0)
                {
                    // The maxima are read again because the per-job moves above raised them.
                    currentMaxJobId = GetCurrentMaxJobId(destConnectionString); // tietokannan maksimi JobId
                    currentMaxLabelId = GetCurrentMaxLabelId(destConnectionString); // tietokannan maksimi LabelId




                    SqlCommand com2 = new SqlCommand();

                    // One statement copies all selected jobs; the dependent tables are then
                    // matched to them through QTime and Name.
                    com2.CommandText = "insert into Jobs (Name,Batches,BatchSize,PrinterName,prtr,prdriver,prvendor,portname,QTime,Status,FormatFile,TimeStamp,ELUserId,WinUserName,ComputerName,JobDesc ) " + strSelectCommand;
                    com2.Connection = destinationConnection;
                    com2.ExecuteNonQuery();

                    string slaveSelect = " select t1.JobId,t3.JobNumber,t3.LabelNumber,BatchTime from  ";
                    slaveSelect = slaveSelect + sServer + ".dbo.Jobs t1 inner join ";
                    slaveSelect = slaveSelect + "[" + linkedServerName + "]." + sClient + ".dbo.Jobs t2 on t1.QTime=t2.QTime and t1.Name=t2.Name inner join ";
                    slaveSelect = slaveSelect + "[" + linkedServerName + "]." + sClient + ".dbo.JobLabels t3 on t2.JobId=t3.JobId ";
                    // Without a job id filter, every destination job above the maximum is matched
                    // to the source jobs with the same QTime and Name.
                    slaveSelect = slaveSelect + " where t1.JobId >" + currentMaxJobId.ToString();
                    slaveSelect = slaveSelect + " order by t3.BatchTime";

                    SqlCommand com3 = new SqlCommand();
                    com3.CommandText = "insert into " + sServer + ".dbo.JobLabels(JobId,JobNumber,LabelNumber,BatchTime)" + slaveSelect;
                    com3.Connection = destinationConnection;

                    com3.ExecuteNonQuery();


                    string strInsertIntoSlave;

                    // Unlike MoveOneJob, the columns are listed explicitly here, so the two
                    // Pictures tables only need these four columns.
                    strInsertIntoSlave = "insert into " + sServer + ".dbo.Pictures (MD5,BinaryData,fieldvalue,MsgTime)";

                    strSelectCommand = " select MD5,BinaryData,fieldvalue,MsgTime from [" + linkedServerName + "]." + sClient + ".dbo.Pictures where MD5 not in (select distinct MD5 from " + sServer + ".dbo.Pictures) ";
                    strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;

                    SqlCommand com8 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                    com8.ExecuteNonQuery();



                    strSelectCommand = " select t4.LabelId,t3.FieldName,t3.FieldType,t3.FieldValue,t3.MD5,t3.MsgTime,t3.CodePage from  ";
                    strSelectCommand = strSelectCommand + sServer + ".dbo.Jobs t0 inner join " + sServer + ".dbo.JobLabels t4 on t0.JobId=t4.JobId ";
                    strSelectCommand = strSelectCommand + "inner join [" + linkedServerName + "]." + sClient + ".dbo.Jobs t1 on t0.QTime=t1.QTime ";
                    strSelectCommand = strSelectCommand + "inner join [" + linkedServerName + "]." + sClient + ".dbo.JobLabels t2 on t1.JobId=t2.JobId and t2.LabelNumber=t4.LabelNumber ";
                    strSelectCommand = strSelectCommand + "inner join [" + linkedServerName + "]." + sClient + ".dbo.LabelFields t3 on t2.LabelId=t3.LabelId ";
                    // Only labels created by the bulk insert above qualify for label fields.
                    strSelectCommand = strSelectCommand + " where t4.LabelId > " + currentMaxLabelId.ToString();

                    strInsertIntoSlave = "insert into " + sServer + ".dbo.LabelFields(LabelId,FieldName,FieldType,FieldValue,MD5,MsgTime,CodePage) ";
                    strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;


                    SqlCommand com9 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                    com9.ExecuteNonQuery();


                    strSelectCommand = " select t1.JobId,t3.BatchesDone,t3.JobTime,t3.Status from ";
                    strSelectCommand = strSelectCommand + sServer + ".dbo.Jobs t1 inner join [" + linkedServerName + "]." + sClient + ".dbo.Jobs t2 on t1.QTime=t2.QTime ";
                    strSelectCommand = strSelectCommand + " inner join [" + linkedServerName + "]." + sClient + ".dbo.JobDetails t3 on t2.JobId=t3.JobId ";
                    // Details are matched on QTime for every destination job above the maximum.
                    strSelectCommand = strSelectCommand + " where t1.JobId >" + currentMaxJobId.ToString();

                    strInsertIntoSlave = "insert into " + sServer + ".dbo.JobDetails(JobId,BatchesDone,JobTime,Status)";
                    strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;

                    SqlCommand com4 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                    com4.ExecuteNonQuery();




                    // user log:
                    strSelectCommand = " SELECT [CompName]      ,[whodid]      ,[towhom]      ,[action]      ,[actiontime]         ,[preId]      ,[postId]      ,[preName]      ,[postName]      ,[PasswordChanged]      ,[preDesc]      ,[postDesc]      ,[prePermission]      ,[postPermission]";
                    // The whole source user log is copied without any filter.
                    strSelectCommand = strSelectCommand + "  FROM ";
                    strSelectCommand = strSelectCommand + "[" + linkedServerName + "]." + sClient + ".dbo.[userlog]";

                    // Column lists on both sides fix the pairing, so the tables' column order does
                    // not matter.
                    strInsertIntoSlave = "insert into " + sServer + ".dbo.userlog([CompName]      ,[whodid]      ,[towhom]      ,[action]      ,[actiontime]            ,[preId]      ,[postId]      ,[preName]      ,[postName]      ,[PasswordChanged]      ,[preDesc]      ,[postDesc]      ,[prePermission]      ,[postPermission] ) ";
                    strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;

                    SqlCommand com5 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                    com5.ExecuteNonQuery();


                    // reason log:

                    strSelectCommand = " SELECT [FormatName]      ,[BackupFormat]      ,[Reason]      ,[TimeStamp]      ,[ELuserId]      ,[WinUserName]      ,[ComputerName]";
                    // Every format-change reason row is copied, again without a filter.
                    strSelectCommand = strSelectCommand + " FROM ";
                    strSelectCommand = strSelectCommand + "[" + linkedServerName + "]." + sClient + ".dbo.[ReasonsForFormatChange]";

                    strInsertIntoSlave = "insert into " + sServer + ".dbo.[ReasonsForFormatChange]([FormatName]      ,[BackupFormat]      ,[Reason]      ,[TimeStamp]      ,[ELuserId]      ,[WinUserName]      ,[ComputerName]) ";
                    strInsertIntoSlave = strInsertIntoSlave + strSelectCommand;

                    SqlCommand com6 = new SqlCommand(strInsertIntoSlave, destinationConnection);
                    com6.ExecuteNonQuery();

                    // Poistetaan asiakastietokannasta kaikki merkinnät:
                    SqlCommand comdel = new SqlCommand("delete from userlog", sourceConnection);
                    // The copied log tables are emptied in the source only after both copies have
                    // succeeded.
                    comdel.ExecuteNonQuery();

                    comdel.CommandText = "delete from ReasonsForFormatChange";
                    comdel.ExecuteNonQuery();

                    SqlCommand comdel2 = new SqlCommand();
                    // Deletes the jobs copied in bulk, in child-first order, after everything has
                    // been copied. Reprints that were not moved above stay in the source.
                    comdel2.CommandText = "delete from JobDetails where JobId in (select JobId from Jobs where JobId1 is null)";
                    comdel2.Connection = sourceConnection;
                    comdel2.ExecuteNonQuery();
                    comdel2.CommandText = "delete from  LabelFields where LabelId in (select LabelId from  JobLabels where JobId in (select JobId from Jobs where JobId1 is null))";
                    comdel2.ExecuteNonQuery();
                    comdel2.CommandText = "delete from JobLabels where JobId in (select JobId from Jobs where JobId1 is null)";
                    comdel2.ExecuteNonQuery();
                    // The Jobs rows go last, so the subqueries above can still find the JobIds
                    // they depend on.
                    comdel2.CommandText = "delete from  Jobs where JobId1 is null";
                    comdel2.ExecuteNonQuery();
                }

                DateTime dt1 = System.DateTime.Now;
                TimeSpan ts = dt1.Subtract(dt0);
            }
            catch (Exception ex)
            {
                // Nothing runs in a transaction, so statements that completed before the exception
                // stay in effect in both databases.
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_ERROR));
                MessageBox.Show(ex.Message, "MoveJobs");
                MessageBox.Show(ex.StackTrace, "MoveJobs");
            }

        }
        /// <summary>
        /// Refuses to move a database onto itself, opens both connections and runs the whole move.
        /// The same-database test compares the DataSource and Database parsed from the two strings
        /// as text. Example: "." and the machine's own name count as different servers.
        /// </summary>
        private void buttonMove_Click(object sender, EventArgs e)
        {
            SqlConnection sourceConnection = new SqlConnection(srcConnectionString);
            SqlConnection destinationConnection = new SqlConnection(destConnectionString);

            if (sourceConnection.DataSource == destinationConnection.DataSource && sourceConnection.Database == destinationConnection.Database)
            {
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_SAME_DB_MSG));
                return;
            }
            try
            {
                // The destination is opened first, so when the source fails to open, only the
                // destination needs closing.
                destinationConnection.Open();
                sourceConnection.Open();
            }
            catch (Exception)
            {
                MessageBox.Show(Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MOVEJOB_ERROR_CONNECTING_TO_DB_MSG));
                destinationConnection.Close();
                return;
            }
                                // kaikki kerrallaan
            MoveJobsFromLinkedServer(sourceConnection, destinationConnection);
            // These lines are reached even after a move error, because MoveJobsFromLinkedServer
            // catches its exceptions and shows them itself.
            sourceConnection.Close();
            destinationConnection.Close();
        }

        /// <summary>
        /// Disposing the form closes the dialog.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }


        /// <summary>
        /// Releases designer components, if any, before the base form frees its own resources.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSourceDB = new System.Windows.Forms.Button();
            this.buttonDestinationDB = new System.Windows.Forms.Button();
            this.buttonMove = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelSourceDB = new System.Windows.Forms.Label();
            this.labelDestinationDB = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSourceDB
            // 
            this.buttonSourceDB.Location = new System.Drawing.Point(116, 52);
            this.buttonSourceDB.Name = "buttonSourceDB";
            this.buttonSourceDB.Size = new System.Drawing.Size(157, 41);
            this.buttonSourceDB.TabIndex = 0;
            this.buttonSourceDB.Text = "Select a source database ";
            this.buttonSourceDB.UseVisualStyleBackColor = true;
            this.buttonSourceDB.Click += new System.EventHandler(this.buttonSourceDB_Click);
            // 
            // buttonDestinationDB
            // 
            this.buttonDestinationDB.Location = new System.Drawing.Point(116, 147);
            this.buttonDestinationDB.Name = "buttonDestinationDB";
            this.buttonDestinationDB.Size = new System.Drawing.Size(157, 41);
            this.buttonDestinationDB.TabIndex = 1;
            this.buttonDestinationDB.Text = "Select a destination database";
            this.buttonDestinationDB.UseVisualStyleBackColor = true;
            this.buttonDestinationDB.Click += new System.EventHandler(this.buttonDestinationDB_Click);
            // 
            // buttonMove
            // 
            this.buttonMove.Location = new System.Drawing.Point(116, 234);
            this.buttonMove.Name = "buttonMove";
            this.buttonMove.Size = new System.Drawing.Size(157, 40);
            this.buttonMove.TabIndex = 2;
            this.buttonMove.Text = "Move jobs";
            this.buttonMove.UseVisualStyleBackColor = true;
            this.buttonMove.Click += new System.EventHandler(this.buttonMove_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(116, 321);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(157, 38);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelSourceDB
            // 
            this.labelSourceDB.AutoSize = true;
            this.labelSourceDB.Location = new System.Drawing.Point(113, 36);
            this.labelSourceDB.Name = "labelSourceDB";
            this.labelSourceDB.Size = new System.Drawing.Size(0, 13);
            this.labelSourceDB.TabIndex = 4;
            // 
            // labelDestinationDB
            // 
            this.labelDestinationDB.AutoSize = true;
            this.labelDestinationDB.Location = new System.Drawing.Point(113, 131);
            this.labelDestinationDB.Name = "labelDestinationDB";
            this.labelDestinationDB.Size = new System.Drawing.Size(0, 13);
            this.labelDestinationDB.TabIndex = 5;
            // 
            // MovePrintJobsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 454);
            this.Controls.Add(this.labelDestinationDB);
            this.Controls.Add(this.labelSourceDB);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonMove);
            this.Controls.Add(this.buttonDestinationDB);
            this.Controls.Add(this.buttonSourceDB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MovePrintJobsDialog";
            this.ShowIcon = false;
            this.Text = "Move Print Jobs";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
