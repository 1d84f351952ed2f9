/*
 * Shows a fixed-size settings dialog with two numeric fields that the caller reads after it
 * closes: the interval in seconds for checking for new print jobs and the number of days of labels
 * shown on start up. Enter and Esc trigger OK and Cancel, which close it with the matching
 * DialogResult.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace PrintHistoryConsole
{
	public class SettingsDialogForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelCheckNewJob;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelIntervalDays;
		/// <summary>
		/// Whole days from 0 to 10000, the limits set in InitializeComponent.
		/// </summary>
		public System.Windows.Forms.NumericUpDown udDays;
		/// <summary>
		/// Seconds from 0 to 60000; with no Minimum set, 0 can be chosen.
		/// </summary>
		public System.Windows.Forms.NumericUpDown udNewJobs;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.Label lblDays;
		public SettingsDialogForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Replaces the designer's English texts with translations, so it must follow
			// InitializeComponent.
			Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.CONTEXTMENU_SETTINGS);
			labelCheckNewJob.Text			= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.STR_SETTINGS_NEWJOBS);
			labelIntervalDays.Text			= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.STR_SETTINGS_INTERVALDAY);
			buttonOK.Text					= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.ALERT_BUTTON_OK);
			buttonCancel.Text				= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.ALERT_BUTTON_CANCEL);
			lblDays.Text					= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.STR_DAYS);
			lblSeconds.Text					= Form1.MSGStrings.GetTranslation(Briverix.Easylabel.Language.MessageStrings.MessageID.HISTORY_SETTINGS_NEW_JOBS_SECONDS);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the container's components; the finalizer
			// path skips them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			this.labelCheckNewJob = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelIntervalDays = new System.Windows.Forms.Label();
			this.udDays = new System.Windows.Forms.NumericUpDown();
			this.udNewJobs = new System.Windows.Forms.NumericUpDown();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.lblDays = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.udDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udNewJobs)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCheckNewJob
			// 
			this.labelCheckNewJob.AutoSize = true;
			this.labelCheckNewJob.Location = new System.Drawing.Point(41, 33);
			this.labelCheckNewJob.Name = "labelCheckNewJob";
			this.labelCheckNewJob.Size = new System.Drawing.Size(150, 13);
			this.labelCheckNewJob.TabIndex = 0;
			this.labelCheckNewJob.Text = "Check for new print jobs every";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(44, 200);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 34);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(185, 200);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 34);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelIntervalDays
			// 
			this.labelIntervalDays.AutoSize = true;
			this.labelIntervalDays.Location = new System.Drawing.Point(41, 99);
			this.labelIntervalDays.Name = "labelIntervalDays";
			this.labelIntervalDays.Size = new System.Drawing.Size(222, 13);
			this.labelIntervalDays.TabIndex = 5;
			this.labelIntervalDays.Text = "On start up, show labels printed within the last";
			// 
			// udDays
			// 
			this.udDays.Location = new System.Drawing.Point(44, 115);
			this.udDays.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.udDays.Name = "udDays";
			this.udDays.Size = new System.Drawing.Size(97, 20);
			this.udDays.TabIndex = 7;
			// 
			// udNewJobs
			// 
			this.udNewJobs.Location = new System.Drawing.Point(44, 49);
			this.udNewJobs.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
			this.udNewJobs.Name = "udNewJobs";
			this.udNewJobs.Size = new System.Drawing.Size(97, 20);
			this.udNewJobs.TabIndex = 8;
			// 
			// lblSeconds
			// 
			this.lblSeconds.AutoSize = true;
			this.lblSeconds.Location = new System.Drawing.Point(144, 51);
			this.lblSeconds.Name = "lblSeconds";
			this.lblSeconds.Size = new System.Drawing.Size(47, 13);
			this.lblSeconds.TabIndex = 9;
			this.lblSeconds.Text = "seconds";
			// 
			// lblDays
			// 
			this.lblDays.AutoSize = true;
			this.lblDays.Location = new System.Drawing.Point(144, 117);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(29, 13);
			this.lblDays.TabIndex = 10;
			this.lblDays.Text = "days";
			// 
			// SettingsDialogForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(372, 280);
			this.Controls.Add(this.lblDays);
			this.Controls.Add(this.lblSeconds);
			this.Controls.Add(this.udNewJobs);
			this.Controls.Add(this.udDays);
			this.Controls.Add(this.labelIntervalDays);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelCheckNewJob);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(380, 314);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(380, 314);
			this.Name = "SettingsDialogForm";
			this.ShowIcon = false;
			this.Text = "SettingsDialogForm";
			((System.ComponentModel.ISupportInitialize)(this.udDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udNewJobs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
