namespace MineNor.App
{
    partial class FrmAppMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAppMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeCompanyDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDomains = new System.Windows.Forms.ToolStripMenuItem();
            this.attributesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemExploreOrganiseit = new System.Windows.Forms.ToolStripMenuItem();
            this.organiseitGridViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLogin = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCompany = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusApplVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSolutionVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.comUsrCompanyUsersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.comCompanyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.comboBoxCompany = new System.Windows.Forms.ToolStripComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comUsrCompanyUsersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comCompanyBindingSource)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.menuItemConfiguration,
            this.toolStripMenuItemView,
            this.toolStripWindow,
            this.toolStripMenuItemHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(942, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeCompanyDatabaseToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // changeCompanyDatabaseToolStripMenuItem
            // 
            this.changeCompanyDatabaseToolStripMenuItem.Image = global::MineNor.Properties.Resources.Database_16_h_g;
            this.changeCompanyDatabaseToolStripMenuItem.Name = "changeCompanyDatabaseToolStripMenuItem";
            this.changeCompanyDatabaseToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.changeCompanyDatabaseToolStripMenuItem.Text = "Select Company Database";
            this.changeCompanyDatabaseToolStripMenuItem.Click += new System.EventHandler(this.changeCompanyDatabaseToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // menuItemConfiguration
            // 
            this.menuItemConfiguration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDomains,
            this.attributesToolStripMenuItem,
            this.documentTypesToolStripMenuItem});
            this.menuItemConfiguration.Name = "menuItemConfiguration";
            this.menuItemConfiguration.Size = new System.Drawing.Size(84, 20);
            this.menuItemConfiguration.Text = "&Configuration";
            // 
            // menuItemDomains
            // 
            this.menuItemDomains.Image = ((System.Drawing.Image)(resources.GetObject("menuItemDomains.Image")));
            this.menuItemDomains.Name = "menuItemDomains";
            this.menuItemDomains.Size = new System.Drawing.Size(161, 22);
            this.menuItemDomains.Text = "&Domain";
            this.menuItemDomains.Click += new System.EventHandler(this.menuItemDomains_Click);
            // 
            // attributesToolStripMenuItem
            // 
            this.attributesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("attributesToolStripMenuItem.Image")));
            this.attributesToolStripMenuItem.Name = "attributesToolStripMenuItem";
            this.attributesToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.attributesToolStripMenuItem.Text = "&Attribute";
            this.attributesToolStripMenuItem.Click += new System.EventHandler(this.attributesToolStripMenuItem_Click);
            // 
            // documentTypesToolStripMenuItem
            // 
            this.documentTypesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("documentTypesToolStripMenuItem.Image")));
            this.documentTypesToolStripMenuItem.Name = "documentTypesToolStripMenuItem";
            this.documentTypesToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.documentTypesToolStripMenuItem.Text = "D&ocument Class";
            this.documentTypesToolStripMenuItem.Click += new System.EventHandler(this.documentTypesToolStripMenuItem_Click);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemExploreOrganiseit,
            this.organiseitGridViewToolStripMenuItem});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(41, 20);
            this.toolStripMenuItemView.Text = "View";
            // 
            // menuitemExploreOrganiseit
            // 
            this.menuitemExploreOrganiseit.Image = ((System.Drawing.Image)(resources.GetObject("menuitemExploreOrganiseit.Image")));
            this.menuitemExploreOrganiseit.Name = "menuitemExploreOrganiseit";
            this.menuitemExploreOrganiseit.Size = new System.Drawing.Size(132, 22);
            this.menuitemExploreOrganiseit.Text = "&Tree View";
            this.menuitemExploreOrganiseit.Click += new System.EventHandler(this.menuitemExploreOrganiseit_Click);
            // 
            // organiseitGridViewToolStripMenuItem
            // 
            this.organiseitGridViewToolStripMenuItem.Name = "organiseitGridViewToolStripMenuItem";
            this.organiseitGridViewToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.organiseitGridViewToolStripMenuItem.Text = "&Grid View";
            this.organiseitGridViewToolStripMenuItem.Click += new System.EventHandler(this.organiseitGridViewToolStripMenuItem_Click);
            // 
            // toolStripWindow
            // 
            this.toolStripWindow.Name = "toolStripWindow";
            this.toolStripWindow.Size = new System.Drawing.Size(57, 20);
            this.toolStripWindow.Text = "&Window";
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(40, 20);
            this.toolStripMenuItemHelp.Text = "Help";
            this.toolStripMenuItemHelp.Click += new System.EventHandler(this.toolStripMenuItemHelp_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLogin,
            this.statusCompany,
            this.statusApplVer,
            this.statusSolutionVer});
            this.statusStrip1.Location = new System.Drawing.Point(0, 626);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(942, 24);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLogin
            // 
            this.statusLogin.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusLogin.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusLogin.Name = "statusLogin";
            this.statusLogin.Padding = new System.Windows.Forms.Padding(1);
            this.statusLogin.Size = new System.Drawing.Size(38, 19);
            this.statusLogin.Text = "Login";
            // 
            // statusCompany
            // 
            this.statusCompany.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusCompany.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusCompany.Name = "statusCompany";
            this.statusCompany.Padding = new System.Windows.Forms.Padding(1);
            this.statusCompany.Size = new System.Drawing.Size(58, 19);
            this.statusCompany.Text = "Company";
            // 
            // statusApplVer
            // 
            this.statusApplVer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusApplVer.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusApplVer.Name = "statusApplVer";
            this.statusApplVer.Padding = new System.Windows.Forms.Padding(1);
            this.statusApplVer.Size = new System.Drawing.Size(103, 19);
            this.statusApplVer.Text = "Application Version";
            // 
            // statusSolutionVer
            // 
            this.statusSolutionVer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusSolutionVer.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusSolutionVer.Name = "statusSolutionVer";
            this.statusSolutionVer.Padding = new System.Windows.Forms.Padding(1);
            this.statusSolutionVer.Size = new System.Drawing.Size(89, 19);
            this.statusSolutionVer.Text = "Solution Version";
            // 
            // comUsrCompanyUsersBindingSource
            // 
            this.comUsrCompanyUsersBindingSource.DataMember = "ComUsr_CompanyUsers";
            this.comUsrCompanyUsersBindingSource.DataSource = typeof(MineNor.VELTEVIKAdmProxy.nordetraMaster);
            // 
            // comCompanyBindingSource
            // 
            this.comCompanyBindingSource.DataMember = "Com_Company";
            this.comCompanyBindingSource.DataSource = typeof(MineNor.VELTEVIKAdmProxy.nordetraMaster);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelHeader.Controls.Add(this.menuStrip);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(942, 23);
            this.panelHeader.TabIndex = 4;
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(117, 21);
            this.comboBoxCompany.Sorted = true;
            this.comboBoxCompany.ToolTipText = "Select new Company";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 7000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 75;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // FrmAppMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(942, 650);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(800, 650);
            this.Name = "FrmAppMain";
            this.Text = "oitNew ";
            this.Load += new System.EventHandler(this.FrmAppMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAppMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAppMain_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comUsrCompanyUsersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comCompanyBindingSource)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemConfiguration;
      
        private System.Windows.Forms.ToolStripMenuItem menuItemDomains;
        private System.Windows.Forms.ToolStripMenuItem attributesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentTypesToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLogin;
        private System.Windows.Forms.BindingSource comUsrCompanyUsersBindingSource;
        private System.Windows.Forms.BindingSource comCompanyBindingSource;
        private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.ToolStripComboBox comboBoxCompany;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripStatusLabel statusCompany;
        private System.Windows.Forms.ToolStripMenuItem toolStripWindow;
        private System.Windows.Forms.ToolStripStatusLabel statusApplVer;
        private System.Windows.Forms.ToolStripStatusLabel statusSolutionVer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeCompanyDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuitemExploreOrganiseit;
        private System.Windows.Forms.ToolStripMenuItem organiseitGridViewToolStripMenuItem;

    }
}
