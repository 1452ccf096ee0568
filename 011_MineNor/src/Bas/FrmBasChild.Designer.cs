using System;

using System.Collections.Generic;


namespace MineNor.Bas
{
    public partial class FrmBasChild
    {
        private const int SC_CLOSE = 0xF060;
        private const int WM_SYSCOMMAND = 0x0112;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripStatusLabel statusPurpose;
        private System.Windows.Forms.ToolStripStatusLabel statusMode;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager statusBarHelper = new System.ComponentModel.ComponentResourceManager(typeof(FrmBasChild));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProcess = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusPurpose = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMode,
            this.statusProcess,
            this.progressBar1,
            this.toolStripStatusLabel1,
            this.statusPurpose});
            this.statusStrip.Location = new System.Drawing.Point(0, 441);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(692, 25);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip";
            // 
            // statusMode
            // 
            this.statusMode.BackColor = System.Drawing.SystemColors.Control;
            this.statusMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusMode.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusMode.ForeColor = System.Drawing.Color.Red;
            this.statusMode.Margin = new System.Windows.Forms.Padding(0, 2, 5, 2);
            this.statusMode.Name = "statusMode";
            this.statusMode.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.statusMode.Size = new System.Drawing.Size(39, 21);
            this.statusMode.Text = "Mode";
            // 
            // statusProcess
            // 
            this.statusProcess.AutoSize = false;
            this.statusProcess.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusProcess.ForeColor = System.Drawing.Color.Red;
            this.statusProcess.Margin = new System.Windows.Forms.Padding(5, 2, 3, 1);
            this.statusProcess.Name = "statusProcess";
            this.statusProcess.Size = new System.Drawing.Size(275, 22);
            this.statusProcess.Text = "Exporting Document Classes... Please wait...";
            this.statusProcess.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.AutoSize = false;
            this.progressBar1.ForeColor = System.Drawing.Color.LimeGreen;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 19);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(581, 20);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // statusPurpose
            // 
            this.statusPurpose.BackColor = System.Drawing.SystemColors.Control;
            this.statusPurpose.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusPurpose.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusPurpose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusPurpose.Name = "statusPurpose";
            this.statusPurpose.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.statusPurpose.Size = new System.Drawing.Size(52, 20);
            this.statusPurpose.Text = "Purpose";
            // 
            // FrmBasChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(692, 466);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(statusBarHelper.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Name = "FrmBasChild";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmBasChild";
            this.Load += new System.EventHandler(this.FrmBasChild_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBasChild_KeyDown);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        protected System.Windows.Forms.StatusStrip statusStrip;
        protected System.Windows.Forms.ToolStripStatusLabel statusProcess;
        protected System.Windows.Forms.ToolStripProgressBar progressBar1;
    }
}
