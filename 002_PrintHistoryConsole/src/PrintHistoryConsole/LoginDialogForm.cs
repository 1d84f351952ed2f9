/*
 * Builds a fixed-size modal sign-in form whose captions all come from the shared translation table
 * Form1.MSGStrings, and exposes the typed user ID and masked password through two getters. OK and
 * Cancel close it with DialogResult.OK or Cancel, and Enter and Escape press them, so a caller
 * shows it with ShowDialog and reads the getters afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using Briverix.Easylabel.Language;

namespace PrintHistoryConsole
{
    /// <summary>
    /// Sign-in dialog: the user ID and password that LandingPage.Login checks with TValidateUser.
    /// </summary>
    public class LoginDialogForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelUserId;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxUserId;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public LoginDialogForm()
        {
            // InitializeComponent must run first, because the captions below are set on controls
            // it creates; it sets no Text itself.
            InitializeComponent();
            this.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.MID_4556_EL_AUDIT_LOG_SOFTWARE);
            labelUserId.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.USER_ID);
            labelPassword.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID._831_Password);
            buttonOK.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.ALERT_BUTTON_OK);
            buttonCancel.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.ALERT_BUTTON_CANCEL);
        }

        /// <summary>
        /// Both getters return the box text exactly as typed, untrimmed and empty when nothing was
        /// entered.
        /// </summary>
        public string getuserid()
        {
            return textBoxUserId.Text;
        }

        public string getpassword()
        {
            return textBoxPassword.Text;
        }

        private void InitializeComponent()
        {
            this.labelUserId = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelUserId.AutoSize = true;
            this.labelUserId.Location = new System.Drawing.Point(20, 20);
            this.labelUserId.Name = "labelUserId";
            this.textBoxUserId.Location = new System.Drawing.Point(110, 17);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(160, 20);
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(20, 55);
            this.labelPassword.Name = "labelPassword";
            this.textBoxPassword.Location = new System.Drawing.Point(110, 52);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(160, 20);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(110, 95);
            this.buttonOK.Name = "buttonOK";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 95);
            this.buttonCancel.Name = "buttonCancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 135);
            this.Controls.AddRange(new Control[] { labelUserId, textBoxUserId, labelPassword, textBoxPassword, buttonOK, buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialogForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
