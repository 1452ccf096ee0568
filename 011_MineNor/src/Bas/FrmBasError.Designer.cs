namespace MineNor.Bas
{
    partial class FrmBasError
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBasError));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.richTextBoxStack = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(504, 230);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // buttonDetails
            // 
            this.buttonDetails.Location = new System.Drawing.Point(333, 3);
            this.buttonDetails.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(76, 28);
            this.buttonDetails.TabIndex = 1;
            this.buttonDetails.Text = "&Details >>";
            this.buttonDetails.UseVisualStyleBackColor = true;
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(421, 3);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(76, 28);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // richTextBoxStack
            // 
            this.richTextBoxStack.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxStack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxStack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.richTextBoxStack.Location = new System.Drawing.Point(0, 230);
            this.richTextBoxStack.Name = "richTextBoxStack";
            this.richTextBoxStack.ReadOnly = true;
            this.richTextBoxStack.Size = new System.Drawing.Size(504, 149);
            this.richTextBoxStack.TabIndex = 2;
            this.richTextBoxStack.TabStop = false;
            this.richTextBoxStack.Text = "";
            this.richTextBoxStack.Visible = false;
            // 
            // flowLayoutPanelFooter
            // 
            this.flowLayoutPanelFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanelFooter.Controls.Add(this.buttonOk);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonDetails);
            this.flowLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelFooter.Location = new System.Drawing.Point(0, 379);
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            this.flowLayoutPanelFooter.Size = new System.Drawing.Size(504, 36);
            this.flowLayoutPanelFooter.TabIndex = 3;
            // 
            // FrmBasError
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(504, 440);
            this.Controls.Add(this.richTextBoxStack);
            this.Controls.Add(this.flowLayoutPanelFooter);
            this.Controls.Add(this.richTextBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBasError";
            this.Text = "solleDor Error";
            this.Load += new System.EventHandler(this.FrmBasError_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBasError_FormClosed);
            this.Controls.SetChildIndex(this.richTextBox1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanelFooter, 0);
            this.Controls.SetChildIndex(this.richTextBoxStack, 0);
            this.flowLayoutPanelFooter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.RichTextBox richTextBoxStack;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
    }
}
