using System.ComponentModel;
using System.Windows.Forms;

namespace PrintHistoryConsole
{
    partial class PrintJobDialogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.batchesTextBox = new System.Windows.Forms.TextBox();
            this.batchsizeTextBox = new System.Windows.Forms.TextBox();
            this.printerListBox = new System.Windows.Forms.ListBox();
            this.printButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.labelSelectPrinter = new System.Windows.Forms.Label();
            this.labelBatches = new System.Windows.Forms.Label();
            this.labelBatchSize = new System.Windows.Forms.Label();
            this.memoTextBox = new System.Windows.Forms.TextBox();
            this.labelMemo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // batchesTextBox
            // 
            this.batchesTextBox.Location = new System.Drawing.Point(267, 202);
            this.batchesTextBox.Name = "batchesTextBox";
            this.batchesTextBox.Size = new System.Drawing.Size(40, 20);
            this.batchesTextBox.TabIndex = 0;
            this.batchesTextBox.Text = "1";
            // 
            // batchsizeTextBox
            // 
            this.batchsizeTextBox.Location = new System.Drawing.Point(267, 237);
            this.batchsizeTextBox.Name = "batchsizeTextBox";
            this.batchsizeTextBox.Size = new System.Drawing.Size(40, 20);
            this.batchsizeTextBox.TabIndex = 1;
            this.batchsizeTextBox.Text = "1";
            // 
            // printerListBox
            // 
            this.printerListBox.FormattingEnabled = true;
            this.printerListBox.Location = new System.Drawing.Point(61, 53);
            this.printerListBox.Name = "printerListBox";
            this.printerListBox.Size = new System.Drawing.Size(246, 134);
            this.printerListBox.TabIndex = 2;
            // 
            // printButton
            // 
            this.printButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.printButton.Location = new System.Drawing.Point(61, 353);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(115, 44);
            this.printButton.TabIndex = 3;
            this.printButton.Text = "Print";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(printButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(182, 353);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(125, 44);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // labelSelectPrinter
            // 
            this.labelSelectPrinter.AutoSize = true;
            this.labelSelectPrinter.Location = new System.Drawing.Point(98, 32);
            this.labelSelectPrinter.Name = "labelSelectPrinter";
            this.labelSelectPrinter.Size = new System.Drawing.Size(78, 13);
            this.labelSelectPrinter.TabIndex = 5;
            this.labelSelectPrinter.Text = "Select a printer";
            // 
            // labelBatches
            // 
            this.labelBatches.AutoSize = true;
            this.labelBatches.Location = new System.Drawing.Point(155, 205);
            this.labelBatches.Name = "labelBatches";
            this.labelBatches.Size = new System.Drawing.Size(98, 13);
            this.labelBatches.TabIndex = 6;
            this.labelBatches.Text = "Number of Batches";
            // 
            // labelBatchSize
            // 
            this.labelBatchSize.AutoSize = true;
            this.labelBatchSize.Location = new System.Drawing.Point(97, 240);
            this.labelBatchSize.Name = "labelBatchSize";
            this.labelBatchSize.Size = new System.Drawing.Size(164, 13);
            this.labelBatchSize.TabIndex = 7;
            this.labelBatchSize.Text = "Batch size (# of duplicate copies)";
            // 
            // memoTextBox
            // 
            this.memoTextBox.Location = new System.Drawing.Point(61, 297);
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.Size = new System.Drawing.Size(245, 20);
            this.memoTextBox.TabIndex = 8;
            // 
            // labelMemo
            // 
            this.labelMemo.AutoSize = true;
            this.labelMemo.Location = new System.Drawing.Point(58, 272);
            this.labelMemo.Name = "labelMemo";
            this.labelMemo.Size = new System.Drawing.Size(36, 13);
            this.labelMemo.TabIndex = 9;
            this.labelMemo.Text = "Memo";
            // 
            // PrintJobDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 427);
            this.Controls.Add(this.labelMemo);
            this.Controls.Add(this.memoTextBox);
            this.Controls.Add(this.labelBatchSize);
            this.Controls.Add(this.labelBatches);
            this.Controls.Add(this.labelSelectPrinter);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.printerListBox);
            this.Controls.Add(this.batchsizeTextBox);
            this.Controls.Add(this.batchesTextBox);
            this.Name = "PrintJobDialogForm";
            this.ShowIcon = false;
            this.Text = "Print Selected Job";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public TextBox batchesTextBox;
        public TextBox batchsizeTextBox;
        public ListBox printerListBox;
        private Button printButton;
        private Button cancelButton;
        private Label labelSelectPrinter;
        private Label labelBatches;
        private Label labelBatchSize;
        public TextBox memoTextBox;
        private Label labelMemo;
    }
}
