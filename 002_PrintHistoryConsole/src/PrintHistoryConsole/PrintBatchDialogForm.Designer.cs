using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrintHistoryConsole
{
    partial class PrintBatchDialogForm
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
            this.labelMemo = new System.Windows.Forms.Label();
            this.memoTextBox = new System.Windows.Forms.TextBox();
            this.labelBatchSize = new System.Windows.Forms.Label();
            this.labelSelectPrinter = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.printerListBox = new System.Windows.Forms.ListBox();
            this.batchsizeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelMemo
            // 
            this.labelMemo.AutoSize = true;
            this.labelMemo.Location = new System.Drawing.Point(76, 268);
            this.labelMemo.Name = "labelMemo";
            this.labelMemo.Size = new System.Drawing.Size(36, 13);
            this.labelMemo.TabIndex = 19;
            this.labelMemo.Text = "Memo";
            // 
            // memoTextBox
            // 
            this.memoTextBox.Location = new System.Drawing.Point(79, 293);
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.Size = new System.Drawing.Size(245, 20);
            this.memoTextBox.TabIndex = 18;
            // 
            // labelBatchSize
            // 
            this.labelBatchSize.AutoSize = true;
            this.labelBatchSize.Location = new System.Drawing.Point(115, 236);
            this.labelBatchSize.Name = "labelBatchSize";
            this.labelBatchSize.Size = new System.Drawing.Size(164, 13);
            this.labelBatchSize.TabIndex = 17;
            this.labelBatchSize.Text = "Batch size (# of duplicate copies)";
            // 
            // labelSelectPrinter
            // 
            this.labelSelectPrinter.AutoSize = true;
            this.labelSelectPrinter.Location = new System.Drawing.Point(116, 28);
            this.labelSelectPrinter.Name = "labelSelectPrinter";
            this.labelSelectPrinter.Size = new System.Drawing.Size(78, 13);
            this.labelSelectPrinter.TabIndex = 15;
            this.labelSelectPrinter.Text = "Select a printer";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(200, 349);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(125, 44);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // printButton
            // 
            this.printButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.printButton.Location = new System.Drawing.Point(79, 349);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(115, 44);
            this.printButton.TabIndex = 13;
            this.printButton.Text = "Print";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(printButton_Click);
            // 
            // printerListBox
            // 
            this.printerListBox.FormattingEnabled = true;
            this.printerListBox.Location = new System.Drawing.Point(79, 49);
            this.printerListBox.Name = "printerListBox";
            this.printerListBox.Size = new System.Drawing.Size(246, 134);
            this.printerListBox.TabIndex = 12;
            // 
            // batchsizeTextBox
            // 
            this.batchsizeTextBox.Location = new System.Drawing.Point(285, 233);
            this.batchsizeTextBox.Name = "batchsizeTextBox";
            this.batchsizeTextBox.Size = new System.Drawing.Size(40, 20);
            this.batchsizeTextBox.TabIndex = 11;
            this.batchsizeTextBox.Text = "1";
            // 
            // PrintBatchDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 421);
            this.Controls.Add(this.labelMemo);
            this.Controls.Add(this.memoTextBox);
            this.Controls.Add(this.labelBatchSize);
            this.Controls.Add(this.labelSelectPrinter);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.printerListBox);
            this.Controls.Add(this.batchsizeTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PrintBatchDialogForm";
            this.ShowIcon = false;
            this.Text = "Print Selected Batches";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label labelMemo;
        public TextBox memoTextBox;
        private Label labelBatchSize;
        private Label labelSelectPrinter;
        private Button cancelButton;
        private Button printButton;
        public ListBox printerListBox;
        public TextBox batchsizeTextBox;
    }
}
