using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;
using Microsoft.Win32;
using Microsoft.Data.ConnectionUI;
using Briverix.Easylabel.Language;
using System.Data.SqlClient;
namespace PrintHistoryConsole
{
    partial class LandingPage
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LandingPage));
            this.buttonPHC = new System.Windows.Forms.Button();
            this.buttonUA = new System.Windows.Forms.Button();
            this.buttonFCH = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonPHC
            // 
            this.buttonPHC.Location = new System.Drawing.Point(52, 35);
            this.buttonPHC.Name = "buttonPHC";
            this.buttonPHC.Size = new System.Drawing.Size(204, 44);
            this.buttonPHC.TabIndex = 0;
            this.buttonPHC.Text = "Print History Console";
            this.buttonPHC.UseVisualStyleBackColor = true;
            this.buttonPHC.Click += new System.EventHandler(this.buttonPHC_Click);
            // 
            // buttonUA
            // 
            this.buttonUA.Location = new System.Drawing.Point(52, 115);
            this.buttonUA.Name = "buttonUA";
            this.buttonUA.Size = new System.Drawing.Size(204, 44);
            this.buttonUA.TabIndex = 1;
            this.buttonUA.Text = "User Activities";
            this.buttonUA.UseVisualStyleBackColor = true;
            this.buttonUA.Click += new System.EventHandler(this.buttonUA_Click);
            // 
            // buttonFCH
            // 
            this.buttonFCH.Location = new System.Drawing.Point(52, 191);
            this.buttonFCH.Name = "buttonFCH";
            this.buttonFCH.Size = new System.Drawing.Size(204, 44);
            this.buttonFCH.TabIndex = 2;
            this.buttonFCH.Text = "Format Change History";
            this.buttonFCH.UseVisualStyleBackColor = true;
            this.buttonFCH.Click += new System.EventHandler(this.buttonFCH_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(106, 292);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(91, 44);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close All";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // LandingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 402);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonFCH);
            this.Controls.Add(this.buttonUA);
            this.Controls.Add(this.buttonPHC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LandingPage";
            this.Text = "EASYLABEL Logs";
            this.Load += new System.EventHandler(this.LandingPage_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button buttonPHC;
        private System.Windows.Forms.Button buttonUA;
        private System.Windows.Forms.Button buttonFCH;
        private System.Windows.Forms.Button buttonClose;
    }
}
