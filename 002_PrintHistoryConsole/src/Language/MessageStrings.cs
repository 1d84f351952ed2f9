/*
 * Maps each message ID to the English text the console shows. A fixed table answers first. Any ID
 * missing from it gets its text built from the ID's own name by GetTranslation's regular
 * expressions. Nothing is loaded from outside, so every instance gives the same texts.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Briverix.Easylabel.Language
{
    /// <summary>
    /// The console's texts. GetTranslation reads the English text from the ID's own name
    /// (_2772_User__0__deleted__1 gives "User {0} deleted {1}"); IDs whose names are keys rather
    /// than words have their text below.
    /// </summary>
    public class MessageStrings
    {
        /// <summary>
        /// Each ID does two jobs: its value is the key into texts, and its name, through ToString,
        /// is the fallback text. Renaming an ID that has no table entry therefore changes what the
        /// console shows. A name must keep the shapes GetTranslation expects: an optional
        /// MID_number_, MID_number_PHC_ or _number_ prefix, words joined by underscores, n_t for
        /// n't, and a lone digit for a placeholder.
        /// </summary>
        public enum MessageID
        {
            /// <summary>
            /// Every all-capital ID here has its text in texts. The mixed-case ones without an
            /// entry read as their own words, for example Backup_Format as "Backup Format" and
            /// Format_Change_Reasons as "Format Change Reasons".
            /// </summary>
            ALERT_BUTTON_CANCEL, ALERT_BUTTON_OK, ALL, All, BUTTON_CANCEL, Backup_Format, CONTEXTMENU_SETTINGS, Computer,
            EDITSQLFIELDS_BATCH_SIZE, EDITSQLFIELDS_DEFAULT, Exit, FINDHISTORY_MEMO, FORMAT, FORMAT_CHANGES, FROM, File, Format,
            Format_Change_Reasons, HISTORY_SEARCH_COMBOBOX_ALL, HISTORY_SEARCH_LABEL_COMPUTER, HISTORY_SEARCH_LABEL_ENDTIME,
            HISTORY_SEARCH_LABEL_HOUR, HISTORY_SEARCH_LABEL_MINUTE, HISTORY_SEARCH_LABEL_PRINTER, HISTORY_SEARCH_LABEL_STARTDATE,
            HISTORY_SEARCH_LABEL_STARTTIME, HISTORY_SEARCH_LABEL_TEXT, HISTORY_SEARCH_LABEL_TIMEFRAME, HISTORY_SEARCH_LABEL_TIMEFRAME2,
            HISTORY_SEARCH_LABEL_USERID, HISTORY_SEARCH_LABLE_ENDDATE, HISTORY_SEARCH_SPECIFY_SEARCH_CRITERIA,
            HISTORY_SETTINGS_NEW_JOBS_SECONDS, INVALID_CONNECTION, LANGUAGE_CANCEL, LANGUAGE_OK, Label_ID, Log_Time,
            MENUITEM_ADVANCED_SEARCH, MID_4553_PHC_PHC, MID_4554_PHC_UA, MID_4555_PHC_FCH, MID_4556_EL_AUDIT_LOG_SOFTWARE,
            MID_4594_PHC_Close_All, MID_4596_PHC_Bad_SQL_Connection_String_commas_Please_manually_construct_a_connection_string_and_continue,
            MID_4597_PHC_Unable_to_connect_to_the_database, MID_4598_PHC_No_SQL_connection_string_exists_always,
            MID_4599_PHC_You_dont_have_access_to_view_Print_History_Console_Please_contact_the_administrator, MID_4626_PHC_Any,
            MID_4653_PHC_Wrong_UserID_or_Password_please_re_enter_the_userid_and_the_password, MOVEJOB_CLOSE_BUTTON_TEXT,
            MOVEJOB_DESTINATION_BUTTON_TEXT, MOVEJOB_ERROR, MOVEJOB_ERROR_CONNECTING_TO_DB_MSG, MOVEJOB_JOBS_IN_LABEL_MSG,
            MOVEJOB_MENU_TEXT, MOVEJOB_MOVE_BUTTON_TEXT, MOVEJOB_NO_JOBS_MSG, MOVEJOB_NO_JOB_MSG, MOVEJOB_QUERY_FAILED, MOVEJOB_SAME_DB_MSG,
            MOVEJOB_SOURCE_BUTTON_TEXT, NUMBER_OF_BATCH_PRINTS, PRINT, PRINTHISTORY_REPRINT_FAILED, PRINTHISTORY_SAVE_FORMAT,
            PRINT_BATCH_DIALOG_TITLE, PRINT_JOB_DIALOG_PRINT_JOB, Print, REPORT_FAILED_FOR, ROW_COL_DATABASE, Reason, Refresh,
            SEARCH_LOADFORM_FAILED, SELECT_PRINTER, SPECIFY_DATE_RANGE_FORMAT, STR_DAYS, STR_SETTINGS_INTERVALDAY, STR_SETTINGS_NEWJOBS,
            Save_Report_as_CSV, Search, TO, USER_ID, Windows_User,
            /// <summary>
            /// After a number prefix the remaining words are the text: _4581_Who__Did__It reads
            /// "Who Did It", and _2321_Password_never_expire reads "Password never expire".
            /// </summary>
            _2298_Edit__Print__Delete__Reprint_Format_Print_Report_Manager_Database, _2321_Password_never_expire,
            _2772_User__0__deleted__1, _2773_User__0__signed__in, _2774_User__0__signed__off, _2775_User__0__added__1,
            _2776_User__0__updated__1, _2777_Failed__to__sign__in__as__0__, _2783_New_UserID,
            _2784_User__0__signed__in__with__no__access__token__, _2785_New_name, _2786_New_description, _2787_New_Authority,
            _2788_Previous_UserID, _2790_Previous_name, _2791_Previous_description, _2792_Previous_Authority,
            _3020_Change_password_in_next_logon, _3021_Doesn_t_check_Change_password_in_next_logon, _3022_Account_is_locked_out,
            _3023_Doesn_t_check_Account_is_locked_out, _3024_Doesn_t_check_Password_never_expire, _4544_User__Activity__Log,
            _4546_Refresh, _4552_Time, _4570_Computer, _4580_Log__ID, _4581_Who__Did__It, _4582_To__Whom, _4583_Action,
            _4626_All_Users, _647_Search, _831_Password, _940_File, _943_Exit
        }

        /// <summary>
        /// Looked up before any name is read, so an entry here wins over the name. For example,
        /// _4626_All_Users would otherwise read "All Users" and MID_4626_PHC_Any would read "Any",
        /// and neither would then match the "All" that IsFilter in the history window compares a
        /// search list's text with.
        /// </summary>
        static readonly Dictionary<MessageID, string> texts = new Dictionary<MessageID, string>
        {
            { MessageID.ALERT_BUTTON_CANCEL, "Cancel" }, { MessageID.ALERT_BUTTON_OK, "OK" }, { MessageID.BUTTON_CANCEL, "Cancel" },
            { MessageID.LANGUAGE_CANCEL, "Cancel" }, { MessageID.LANGUAGE_OK, "OK" }, { MessageID.EDITSQLFIELDS_DEFAULT, "Default" },
            { MessageID.PRINT, "Print" }, { MessageID.FORMAT, "Format Name" }, { MessageID.FROM, "From" }, { MessageID.TO, "To" },
            // The one "All" entry of the search lists, whichever ID a window compares it by.
            { MessageID.ALL, "All" }, { MessageID.MID_4626_PHC_Any, "All" }, { MessageID._4626_All_Users, "All" },
            { MessageID.HISTORY_SEARCH_COMBOBOX_ALL, "All" },
            { MessageID.CONTEXTMENU_SETTINGS, "Settings" }, { MessageID.EDITSQLFIELDS_BATCH_SIZE, "Batch size" },
            { MessageID.FINDHISTORY_MEMO, "Memo" }, { MessageID.FORMAT_CHANGES, "Track Format Changes" }, { MessageID.USER_ID, "User ID" },
            { MessageID.SPECIFY_DATE_RANGE_FORMAT, "Specify Date Range" }, { MessageID.Label_ID, "User ID" },
            { MessageID.HISTORY_SEARCH_LABEL_COMPUTER, "Computer Name" }, { MessageID.HISTORY_SEARCH_LABEL_ENDTIME, "End Time" },
            { MessageID.HISTORY_SEARCH_LABEL_HOUR, "Hour" }, { MessageID.HISTORY_SEARCH_LABEL_MINUTE, "Minute" },
            { MessageID.HISTORY_SEARCH_LABEL_PRINTER, "Printer Name" }, { MessageID.HISTORY_SEARCH_LABEL_STARTDATE, "Start Date" },
            { MessageID.HISTORY_SEARCH_LABEL_STARTTIME, "Start Time" }, { MessageID.HISTORY_SEARCH_LABEL_TEXT, "Search for text in fields" },
            { MessageID.HISTORY_SEARCH_LABEL_TIMEFRAME, "Labels printed during this date range" },
            { MessageID.HISTORY_SEARCH_LABEL_TIMEFRAME2, "Time frame in each day" },
            { MessageID.HISTORY_SEARCH_LABEL_USERID, "EASYLABEL User ID" }, { MessageID.HISTORY_SEARCH_LABLE_ENDDATE, "End Date" },
            { MessageID.HISTORY_SEARCH_SPECIFY_SEARCH_CRITERIA, "Specify search criteria" },
            { MessageID.HISTORY_SETTINGS_NEW_JOBS_SECONDS, "seconds" }, { MessageID.STR_DAYS, "days" },
            { MessageID.STR_SETTINGS_INTERVALDAY, "On start up, show labels printed within the last" },
            { MessageID.STR_SETTINGS_NEWJOBS, "Check for new print jobs every" },
            { MessageID.INVALID_CONNECTION, "The database connection is not valid." },
            { MessageID.MENUITEM_ADVANCED_SEARCH, "Search" }, { MessageID.SEARCH_LOADFORM_FAILED, "The search lists could not be loaded." },
            { MessageID.MID_4553_PHC_PHC, "Print History Console" }, { MessageID.MID_4554_PHC_UA, "User Activities" },
            { MessageID.MID_4555_PHC_FCH, "Format Change History" }, { MessageID.MID_4556_EL_AUDIT_LOG_SOFTWARE, "EASYLABEL Logs" },
            { MessageID.MID_4596_PHC_Bad_SQL_Connection_String_commas_Please_manually_construct_a_connection_string_and_continue,
                "Bad SQL Connection String, Please manually construct a connection string and continue" },
            { MessageID.MID_4598_PHC_No_SQL_connection_string_exists_always, "No SQL connection string exists." },
            { MessageID.MID_4599_PHC_You_dont_have_access_to_view_Print_History_Console_Please_contact_the_administrator,
                "You don't have access to view Print History Console. Please contact the administrator." },
            { MessageID.MID_4653_PHC_Wrong_UserID_or_Password_please_re_enter_the_userid_and_the_password,
                "Wrong UserID or Password, please re-enter the userid and the password" },
            { MessageID.MOVEJOB_CLOSE_BUTTON_TEXT, "Close" }, { MessageID.MOVEJOB_DESTINATION_BUTTON_TEXT, "Select a destination database" },
            { MessageID.MOVEJOB_SOURCE_BUTTON_TEXT, "Select a source database" }, { MessageID.MOVEJOB_MOVE_BUTTON_TEXT, "Move jobs" },
            { MessageID.MOVEJOB_MENU_TEXT, "Move Print Jobs" }, { MessageID.MOVEJOB_ERROR, "Moving the print jobs failed." },
            { MessageID.MOVEJOB_ERROR_CONNECTING_TO_DB_MSG, "Could not connect to the database." },
            { MessageID.MOVEJOB_JOBS_IN_LABEL_MSG, "jobs" }, { MessageID.MOVEJOB_NO_JOBS_MSG, "The database has no print jobs." },
            { MessageID.MOVEJOB_NO_JOB_MSG, "The print job was not found" }, { MessageID.MOVEJOB_QUERY_FAILED, "The query failed." },
            { MessageID.MOVEJOB_SAME_DB_MSG, "The source and the destination are the same database." },
            { MessageID.NUMBER_OF_BATCH_PRINTS, "Number of batches" }, { MessageID.PRINTHISTORY_SAVE_FORMAT, "Save Format" },
            { MessageID.PRINTHISTORY_REPRINT_FAILED, "The reprint failed." },
            { MessageID.PRINT_BATCH_DIALOG_TITLE, "Reprint Batch" }, { MessageID.PRINT_JOB_DIALOG_PRINT_JOB, "Reprint Job" },
            { MessageID.REPORT_FAILED_FOR, "The report failed." }, { MessageID.ROW_COL_DATABASE, "Database" },
            { MessageID.SELECT_PRINTER, "Select printer" },
            // Eight names in the order of the permission bits that UserActivityForm reads.
            { MessageID._2298_Edit__Print__Delete__Reprint_Format_Print_Report_Manager_Database,
                "Edit,Print,Report,Database,Manager,Delete,Edit in print mode,Reprint" }
        };

        /// <summary>
        /// Reads only the static table and the ID's name, so the result does not depend on the
        /// instance. A defined ID always yields a string, either from the table or built from the
        /// name.
        /// </summary>
        public string GetTranslation(MessageID id)
        {
            string text;
            // A table hit is returned as it stands; no placeholder or underscore rewriting is
            // applied to it.
            if (texts.TryGetValue(id, out text)) return text;
            // drop the number prefix, then each run of underscores is one space, a lone number a placeholder
            text = Regex.Replace(id.ToString(), @"^(MID_\d+_(PHC_)?|_\d+_)", "");
            // "n_t_" becomes "n't_" before the underscores go, so
            // _3021_Doesn_t_check_Change_password_in_next_logon reads "Doesn't check Change
            // password in next logon". Trim drops the space left by trailing underscores:
            // _2777_Failed__to__sign__in__as__0__ becomes "Failed to sign in as 0 " and then
            // "Failed to sign in as 0".
            text = Regex.Replace(text.Replace("n_t_", "n't_"), "_+", " ").Trim();
            // Only a single digit standing alone becomes a format placeholder, so "Failed to sign
            // in as 0" ends as "Failed to sign in as {0}", ready for string.Format. A number of
            // two or more digits stays plain text.
            return Regex.Replace(text, @"\b(\d)\b", "{$1}");
        }
    }
}
