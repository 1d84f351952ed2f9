/*
 * Sets a translated title, then opens saveFileDialog1 modally inside the constructor, so
 * construction blocks until that dialog closes.
 */
using System.Windows.Forms;
using Briverix.Easylabel.Language;

namespace PrintHistoryConsole
{
    public partial class SaveFormatDialogForm : System.Windows.Forms.Form
    {
        public SaveFormatDialogForm()
        {
            InitializeComponent();
            this.Text = Form1.MSGStrings.GetTranslation(MessageStrings.MessageID.PRINTHISTORY_SAVE_FORMAT);
            saveFileDialog1.ShowDialog();
        }
    }
}
