// Stand-in for Microsoft's Data Connection Dialog (Microsoft.Data.ConnectionUI): only the members the console calls.
// A small form where the user types or edits the connection string, with OK and Cancel.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    public class DataSource
    {
        public static readonly DataSource SqlDataSource = new DataSource("Microsoft SQL Server");
        public static readonly DataSource AccessDataSource = new DataSource("Microsoft Access Database File");

        public string DisplayName { get; private set; }

        DataSource(string displayName)
        {
            DisplayName = displayName;
        }
    }

    public class DataProvider
    {
        public static readonly DataProvider SqlDataProvider = new DataProvider();
    }

    public class DataConnectionDialog : Form
    {
        readonly TextBox connectionStringTextBox = new TextBox();

        public DataConnectionDialog()
        {
            DataSources = new List<DataSource>();
            Text = "Connection Properties";
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var label = new Label { Text = "Connection string:", Location = new Point(10, 12), AutoSize = true };
            connectionStringTextBox.Name = "connectionStringTextBox";
            connectionStringTextBox.SetBounds(10, 32, 400, 20);
            connectionStringTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // anchored, so that they follow the size the caller gives the dialog
            var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 75), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 75), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { label, connectionStringTextBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string ConnectionString
        {
            get { return connectionStringTextBox.Text; }
            set { connectionStringTextBox.Text = value; }
        }

        public ICollection<DataSource> DataSources { get; private set; }
        /// <summary>
        /// Unlike the library's dialog, where the selected data source decides which
        /// connection-properties page appears, this stub ignores SelectedDataSource and
        /// SelectedDataProvider and always shows one plain text box.
        /// </summary>
        public DataSource SelectedDataSource { get; set; }
        public DataProvider SelectedDataProvider { get; set; }
        /// <summary>
        /// These texts are only stored, never shown, whereas the library's dialog uses them as
        /// captions, for example AcceptButtonText on its accept button.
        /// </summary>
        public string AcceptButtonText { get; set; }
        public string ChangeDataSourceHeaderLabel { get; set; }
        public string ChangeDataSourceTitle { get; set; }
        public string ChooseDataSourceAcceptText { get; set; }
        public string ChooseDataSourceHeaderLabel { get; set; }
        public string ChooseDataSourceTitle { get; set; }
        public string HeaderLabel { get; set; }
        public bool SaveSelection { get; set; }
        public bool TranslateHelpButton { get; set; }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public static DialogResult Show(DataConnectionDialog dialog)
        {
            return dialog.ShowDialog();
        }
    }
}
