namespace MineNor.Dms
{
    partial class FrmDmsDocTypeArchExpr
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDmsDocTypeArchExpr));
            this.textBoxArchExpr = new JalriTec.ExprBldr();
            this.labelVal = new System.Windows.Forms.Label();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.tDmsDoctypeAtrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTipDocTypeArchExpr = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeAtrBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxArchExpr
            // 
            this.textBoxArchExpr.EnumDescription = "Enum";
            this.textBoxArchExpr.EnumList = null;
            this.textBoxArchExpr.Expr = "";
            this.textBoxArchExpr.ExprBoxHeight = 25;
            this.textBoxArchExpr.FunctionList = new string[] {
        "String SubString(String String1, Numeric Position, Numeric Length)",
        "DateTime GetDate()",
        "DateTime AddDays(DateTime Date, Numeric Days)",
        "DateTime AddMonths(DateTime Date, Numeric Months)",
        "DateTime AddYears(DateTime Date, Numeric Years)",
        "DateTime SubtractDays(DateTime Date, Numeric Days)",
        "DateTime SubtractMonths(DateTime Date, Numeric Months)",
        "DateTime SubtractYears(DateTime Date, Numeric Years)",
        "String GetDD(DateTime Date)",
        "String GetMM(DateTime Date)",
        "String GetYYYY(DateTime Date)"};
            this.textBoxArchExpr.Location = new System.Drawing.Point(109, 27);
            this.textBoxArchExpr.Name = "textBoxArchExpr";
            this.textBoxArchExpr.SelectionStart = 0;
            this.textBoxArchExpr.Size = new System.Drawing.Size(294, 126);
            this.textBoxArchExpr.TabIndex = 30;
            this.toolTipDocTypeArchExpr.SetToolTip(this.textBoxArchExpr, "Select a Function or Specify a Value for the expression");
            this.textBoxArchExpr.VarType1Enabled = true;
            this.textBoxArchExpr.VarType1List = new string[0];
            this.textBoxArchExpr.VarType1Name = "VarType1";
            this.textBoxArchExpr.VarType2Enabled = true;
            this.textBoxArchExpr.VarType2List = null;
            this.textBoxArchExpr.VarType2Name = "VarType2";
            this.textBoxArchExpr.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxArchExpr_Validating);
            // 
            // labelVal
            // 
            this.labelVal.AutoSize = true;
            this.labelVal.Location = new System.Drawing.Point(17, 27);
            this.labelVal.Name = "labelVal";
            this.labelVal.Size = new System.Drawing.Size(86, 13);
            this.labelVal.TabIndex = 31;
            this.labelVal.Text = "Function/Value :";
            // 
            // flowLayoutPanelFooter
            // 
            this.flowLayoutPanelFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanelFooter.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonOk);
            this.flowLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelFooter.Location = new System.Drawing.Point(0, 180);
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            this.flowLayoutPanelFooter.Size = new System.Drawing.Size(421, 34);
            this.flowLayoutPanelFooter.TabIndex = 32;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.Location = new System.Drawing.Point(335, 1);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Size = new System.Drawing.Size(76, 28);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "C&ancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDocTypeArchExpr.SetToolTip(this.buttonCancel, "Close without saving");
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonOk.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
            this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOk.Location = new System.Drawing.Point(247, 1);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonOk.Size = new System.Drawing.Size(76, 28);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipDocTypeArchExpr.SetToolTip(this.buttonOk, "Save and Close");
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // tDmsDoctypeAtrBindingSource
            // 
            this.tDmsDoctypeAtrBindingSource.DataMember = "TDmsDoctypeAtr";
            this.tDmsDoctypeAtrBindingSource.DataSource = typeof(MineNor.VELTEVIKDmsProxy.nordetraCompany);
            // 
            // toolTipDocTypeArchExpr
            // 
            this.toolTipDocTypeArchExpr.AutoPopDelay = 7000;
            this.toolTipDocTypeArchExpr.InitialDelay = 100;
            this.toolTipDocTypeArchExpr.IsBalloon = true;
            this.toolTipDocTypeArchExpr.ReshowDelay = 75;
            this.toolTipDocTypeArchExpr.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // FrmDmsDocTypeArchExpr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(421, 239);
            this.Controls.Add(this.flowLayoutPanelFooter);
            this.Controls.Add(this.labelVal);
            this.Controls.Add(this.textBoxArchExpr);
            this.Name = "FrmDmsDocTypeArchExpr";
            this.Text = "Document Class Archiving Expression Value";
            this.Load += new System.EventHandler(this.FrmDmsDocTypeArchExpr_Load);
            this.Controls.SetChildIndex(this.textBoxArchExpr, 0);
            this.Controls.SetChildIndex(this.labelVal, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanelFooter, 0);
            this.flowLayoutPanelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeAtrBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private JalriTec.ExprBldr textBoxArchExpr;
        private System.Windows.Forms.Label labelVal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.BindingSource tDmsDoctypeAtrBindingSource;
        private System.Windows.Forms.ToolTip toolTipDocTypeArchExpr;
    }
}
