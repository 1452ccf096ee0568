namespace JalriTec
{
    partial class ExprBldr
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxChoice = new System.Windows.Forms.ListBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBoxExpression = new JalriTec.CustomRichTextBox();
            this.textBoxHint = new JalriTec.CustomRichTextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxChoice
            // 
            this.listBoxChoice.FormattingEnabled = true;
            this.listBoxChoice.Location = new System.Drawing.Point(218, -7);
            this.listBoxChoice.Name = "listBoxChoice";
            this.listBoxChoice.Size = new System.Drawing.Size(120, 95);
            this.listBoxChoice.Sorted = true;
            this.listBoxChoice.TabIndex = 7;
            this.listBoxChoice.TabStop = false;
            this.listBoxChoice.Visible = false;
            this.listBoxChoice.VisibleChanged += new System.EventHandler(this.listBoxChoice_VisibleChanged);
            this.listBoxChoice.Leave += new System.EventHandler(this.listBoxChoice_Leave);
            this.listBoxChoice.DoubleClick += new System.EventHandler(this.listBoxChoice_DoubleClick);
            this.listBoxChoice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBoxChoice_KeyPress);
            this.listBoxChoice.SelectedValueChanged += new System.EventHandler(this.listBoxChoice_SelectedValueChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.textBoxExpression);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.textBoxHint);
            this.splitContainer1.Size = new System.Drawing.Size(390, 371);
            this.splitContainer1.SplitterDistance = 54;
            this.splitContainer1.TabIndex = 8;
            this.splitContainer1.TabStop = false;
            // 
            // textBoxExpression
            // 
            this.textBoxExpression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxExpression.DoPainting = true;
            this.textBoxExpression.Location = new System.Drawing.Point(0, 0);
            this.textBoxExpression.Multiline = false;
            this.textBoxExpression.Name = "textBoxExpression";
            this.textBoxExpression.Size = new System.Drawing.Size(390, 54);
            this.textBoxExpression.TabIndex = 6;
            this.textBoxExpression.Text = "";
            this.textBoxExpression.SelectionChanged += new System.EventHandler(this.textBoxExpression_SelectionChanged);
            this.textBoxExpression.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxExpression_KeyPress);
            this.textBoxExpression.TextChanged += new System.EventHandler(this.textBoxExpression_TextChanged);
            // 
            // textBoxHint
            // 
            this.textBoxHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHint.DoPainting = true;
            this.textBoxHint.Location = new System.Drawing.Point(0, 0);
            this.textBoxHint.Name = "textBoxHint";
            this.textBoxHint.ReadOnly = true;
            this.textBoxHint.Size = new System.Drawing.Size(390, 313);
            this.textBoxHint.TabIndex = 0;
            this.textBoxHint.TabStop = false;
            this.textBoxHint.Text = "";
            // 
            // ExprBldr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxChoice);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ExprBldr";
            this.Size = new System.Drawing.Size(390, 371);
            this.Load += new System.EventHandler(this.ExprBldr_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxChoice;
        private CustomRichTextBox textBoxExpression;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CustomRichTextBox textBoxHint;
    }
}
