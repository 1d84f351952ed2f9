/*
 * Modal dialog that collects a printer choice, a batch size and a memo, and leaves those controls
 * in public fields for the code that shows it to read after it closes. The constructor builds the
 * layout, then swaps in translated captions. Either button closes the dialog with its preset
 * result.
 */
using Briverix.Easylabel.Language;

namespace PrintHistoryConsole
{
    public partial class PrintBatchDialogForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor for PrintBatchDialogForm class.
        /// </summary>
        public PrintBatchDialogForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // This must come after InitializeComponent, because the controls are null before it;
            // the translated text overwrites the designer's English defaults.
            this.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.PRINT_BATCH_DIALOG_TITLE);
            labelSelectPrinter.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.SELECT_PRINTER);
            labelMemo.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.FINDHISTORY_MEMO);
            labelBatchSize.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.EDITSQLFIELDS_BATCH_SIZE);
            printButton.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.PRINT);
            cancelButton.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.BUTTON_CANCEL);
        }
 

        private void printButton_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form ends its ShowDialog call with OK.
            DialogResult = printButton.DialogResult;
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = cancelButton.DialogResult;
        }
    }
}
