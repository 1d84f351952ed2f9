/*
 * Modal dialog that collects a printer, a number of batches, a batch size and a memo, and leaves
 * those controls in public fields for the caller to read after it closes. The constructor builds
 * the layout, then replaces the default captions with translations. Each button closes the dialog
 * with its own preset result.
 */
using Briverix.Easylabel.Language;

namespace PrintHistoryConsole
{
    public partial class PrintJobDialogForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor for PrintJobDialogForm class.
        /// </summary>
        public PrintJobDialogForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The labels and buttons exist only after InitializeComponent, so this relabelling
            // must follow it; the designer's English text is overwritten.
            this.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.PRINT_JOB_DIALOG_PRINT_JOB);
            labelSelectPrinter.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.SELECT_PRINTER);
            labelBatches.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.NUMBER_OF_BATCH_PRINTS);
            labelBatchSize.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.EDITSQLFIELDS_BATCH_SIZE);
            labelMemo.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.FINDHISTORY_MEMO);
            printButton.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.PRINT);
            cancelButton.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.BUTTON_CANCEL);
        }
 

        private void printButton_Click(object sender, System.EventArgs e)
        {
            // Assigning DialogResult closes the modal form, and ShowDialog returns OK to the
            // caller.
            DialogResult = printButton.DialogResult;
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = cancelButton.DialogResult;
        }
    }
}
