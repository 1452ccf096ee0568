namespace MineNor.Dms
{
    partial class FrmDmsSearch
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDmsSearch));
            this.dataGridViewResults = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KeyWorded = new System.Windows.Forms.DataGridViewImageColumn();
            this.FldrIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.folderNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.recIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderCreationDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFolderNameKeywordDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Folder_Rec_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.velteVikFolderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxBasicCriteria = new System.Windows.Forms.GroupBox();
            this.groupBoxHaving = new System.Windows.Forms.GroupBox();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.radioButtonKeyword = new System.Windows.Forms.RadioButton();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.comboBoxMatchTypeName = new System.Windows.Forms.ComboBox();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.comboBoxMatchTypeKey = new System.Windows.Forms.ComboBox();
            this.radioButtonDates = new System.Windows.Forms.RadioButton();
            this.radioButtonName = new System.Windows.Forms.RadioButton();
            this.textBoxKeyword = new System.Windows.Forms.TextBox();
            this.groupBoxSearchFor = new System.Windows.Forms.GroupBox();
            this.radioButtonBoth = new System.Windows.Forms.RadioButton();
            this.radioButtonFolders = new System.Windows.Forms.RadioButton();
            this.radioButtonFiles = new System.Windows.Forms.RadioButton();
            this.buttonLookIn = new System.Windows.Forms.Button();
            this.labelLookIn = new System.Windows.Forms.Label();
            this.comboBoxDocumentClass = new System.Windows.Forms.ComboBox();
            this.tDmsDoctypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxSearchCriteria = new System.Windows.Forms.GroupBox();
            this.labelLookInText = new System.Windows.Forms.Label();
            this.checkBoxEmpty = new System.Windows.Forms.CheckBox();
            this.groupBoxDocumentClass = new System.Windows.Forms.GroupBox();
            this.checkBoxDocType = new System.Windows.Forms.CheckBox();
            this.comboBoxDocumentClassCriteria = new System.Windows.Forms.ComboBox();
            this.groupBoxSearchResult = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSearchNow = new System.Windows.Forms.Button();
            this.buttonActions = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.checkBoxSearchWithin = new System.Windows.Forms.CheckBox();
            this.toolTipSearch = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageListFldrs = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.velteVikFolderBindingSource)).BeginInit();
            this.groupBoxBasicCriteria.SuspendLayout();
            this.groupBoxHaving.SuspendLayout();
            this.groupBoxSearchFor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeBindingSource)).BeginInit();
            this.groupBoxSearchCriteria.SuspendLayout();
            this.groupBoxDocumentClass.SuspendLayout();
            this.groupBoxSearchResult.SuspendLayout();
            this.flowLayoutPanelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewResults
            // 
            this.dataGridViewResults.AllowUserToAddRows = false;
            this.dataGridViewResults.AllowUserToDeleteRows = false;
            this.dataGridViewResults.AllowUserToResizeRows = false;
            this.dataGridViewResults.AutoGenerateColumns = false;
            this.dataGridViewResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewResults.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.KeyWorded,
            this.FldrIcon,
            this.folderNameDataGridViewTextBoxColumn,
            this.recIDDataGridViewTextBoxColumn,
            this.folderCreationDateDataGridViewTextBoxColumn,
            this.isFolderNameKeywordDataGridViewCheckBoxColumn,
            this.Folder_Rec_ID});
            this.dataGridViewResults.DataSource = this.velteVikFolderBindingSource;
            this.dataGridViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewResults.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewResults.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewResults.Name = "dataGridViewResults";
            this.dataGridViewResults.RowHeadersVisible = false;
            this.dataGridViewResults.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewResults.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dataGridViewResults.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridViewResults.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.dataGridViewResults.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewResults.RowTemplate.Height = 18;
            this.dataGridViewResults.ShowCellToolTips = false;
            this.dataGridViewResults.Size = new System.Drawing.Size(939, 312);
            this.dataGridViewResults.TabIndex = 2;
            this.dataGridViewResults.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewResults_CellFormatting);
            this.dataGridViewResults.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewResults_CellPainting);
            this.dataGridViewResults.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewResults_Scroll);
            this.dataGridViewResults.DoubleClick += new System.EventHandler(this.dataGridViewResults_DoubleClick);
            // 
            // Selected
            // 
            this.Selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Selected.FalseValue = "false";
            this.Selected.FillWeight = 10F;
            this.Selected.HeaderText = "     Select";
            this.Selected.MinimumWidth = 60;
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selected.ToolTipText = "Select folder for search action";
            this.Selected.TrueValue = "true";
            this.Selected.Width = 60;
            // 
            // KeyWorded
            // 
            this.KeyWorded.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.KeyWorded.FillWeight = 8F;
            this.KeyWorded.HeaderText = "";
            this.KeyWorded.Name = "KeyWorded";
            this.KeyWorded.ReadOnly = true;
            this.KeyWorded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.KeyWorded.Width = 5;
            // 
            // FldrIcon
            // 
            this.FldrIcon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.FldrIcon.FillWeight = 8F;
            this.FldrIcon.HeaderText = "";
            this.FldrIcon.Name = "FldrIcon";
            this.FldrIcon.ReadOnly = true;
            this.FldrIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.FldrIcon.Width = 5;
            // 
            // folderNameDataGridViewTextBoxColumn
            // 
            this.folderNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.folderNameDataGridViewTextBoxColumn.DataPropertyName = "Folder_Name";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.folderNameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.folderNameDataGridViewTextBoxColumn.FillWeight = 60F;
            this.folderNameDataGridViewTextBoxColumn.HeaderText = "Folder Description";
            this.folderNameDataGridViewTextBoxColumn.MinimumWidth = 365;
            this.folderNameDataGridViewTextBoxColumn.Name = "folderNameDataGridViewTextBoxColumn";
            this.folderNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // recIDDataGridViewTextBoxColumn
            // 
            this.recIDDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.recIDDataGridViewTextBoxColumn.DataPropertyName = "Rec_ID";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.recIDDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.recIDDataGridViewTextBoxColumn.FillWeight = 60F;
            this.recIDDataGridViewTextBoxColumn.HeaderText = "Path";
            this.recIDDataGridViewTextBoxColumn.MinimumWidth = 400;
            this.recIDDataGridViewTextBoxColumn.Name = "recIDDataGridViewTextBoxColumn";
            this.recIDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // folderCreationDateDataGridViewTextBoxColumn
            // 
            this.folderCreationDateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.folderCreationDateDataGridViewTextBoxColumn.DataPropertyName = "Folder_CreationDate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.folderCreationDateDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.folderCreationDateDataGridViewTextBoxColumn.FillWeight = 30F;
            this.folderCreationDateDataGridViewTextBoxColumn.HeaderText = "Date Created";
            this.folderCreationDateDataGridViewTextBoxColumn.MinimumWidth = 125;
            this.folderCreationDateDataGridViewTextBoxColumn.Name = "folderCreationDateDataGridViewTextBoxColumn";
            this.folderCreationDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // isFolderNameKeywordDataGridViewCheckBoxColumn
            // 
            this.isFolderNameKeywordDataGridViewCheckBoxColumn.DataPropertyName = "IsFolderName_Keyword";
            this.isFolderNameKeywordDataGridViewCheckBoxColumn.HeaderText = "IsFolderName_Keyword";
            this.isFolderNameKeywordDataGridViewCheckBoxColumn.Name = "isFolderNameKeywordDataGridViewCheckBoxColumn";
            this.isFolderNameKeywordDataGridViewCheckBoxColumn.Visible = false;
            // 
            // Folder_Rec_ID
            // 
            this.Folder_Rec_ID.DataPropertyName = "Rec_ID";
            this.Folder_Rec_ID.HeaderText = "Rec_ID";
            this.Folder_Rec_ID.Name = "Folder_Rec_ID";
            this.Folder_Rec_ID.ReadOnly = true;
            this.Folder_Rec_ID.Visible = false;
            // 
            // velteVikFolderBindingSource
            // 
            this.velteVikFolderBindingSource.DataMember = "OIT_Folder";
            this.velteVikFolderBindingSource.DataSource = typeof(MineNor.VELTEVIKDmsProxy.nordetraCompany);
            // 
            // groupBoxBasicCriteria
            // 
            this.groupBoxBasicCriteria.Controls.Add(this.groupBoxHaving);
            this.groupBoxBasicCriteria.ForeColor = System.Drawing.SystemColors.Control;
            this.groupBoxBasicCriteria.Location = new System.Drawing.Point(3, 10);
            this.groupBoxBasicCriteria.Name = "groupBoxBasicCriteria";
            this.groupBoxBasicCriteria.Size = new System.Drawing.Size(394, 195);
            this.groupBoxBasicCriteria.TabIndex = 6;
            this.groupBoxBasicCriteria.TabStop = false;
            // 
            // groupBoxHaving
            // 
            this.groupBoxHaving.Controls.Add(this.labelTo);
            this.groupBoxHaving.Controls.Add(this.labelFrom);
            this.groupBoxHaving.Controls.Add(this.radioButtonKeyword);
            this.groupBoxHaving.Controls.Add(this.dateTimePickerFrom);
            this.groupBoxHaving.Controls.Add(this.comboBoxMatchTypeName);
            this.groupBoxHaving.Controls.Add(this.dateTimePickerTo);
            this.groupBoxHaving.Controls.Add(this.textBoxName);
            this.groupBoxHaving.Controls.Add(this.comboBoxMatchTypeKey);
            this.groupBoxHaving.Controls.Add(this.radioButtonDates);
            this.groupBoxHaving.Controls.Add(this.radioButtonName);
            this.groupBoxHaving.Controls.Add(this.textBoxKeyword);
            this.groupBoxHaving.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBoxHaving.Location = new System.Drawing.Point(3, 51);
            this.groupBoxHaving.Name = "groupBoxHaving";
            this.groupBoxHaving.Size = new System.Drawing.Size(385, 134);
            this.groupBoxHaving.TabIndex = 17;
            this.groupBoxHaving.TabStop = false;
            this.groupBoxHaving.Text = "Having";
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTo.Location = new System.Drawing.Point(229, 92);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(23, 13);
            this.labelTo.TabIndex = 15;
            this.labelTo.Text = "To:";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFrom.Location = new System.Drawing.Point(74, 92);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(33, 13);
            this.labelFrom.TabIndex = 14;
            this.labelFrom.Text = "From:";
            // 
            // radioButtonKeyword
            // 
            this.radioButtonKeyword.AutoSize = true;
            this.radioButtonKeyword.Checked = true;
            this.radioButtonKeyword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonKeyword.Location = new System.Drawing.Point(8, 19);
            this.radioButtonKeyword.Name = "radioButtonKeyword";
            this.radioButtonKeyword.Size = new System.Drawing.Size(66, 17);
            this.radioButtonKeyword.TabIndex = 0;
            this.radioButtonKeyword.TabStop = true;
            this.radioButtonKeyword.Text = "Keyword";
            this.radioButtonKeyword.UseVisualStyleBackColor = true;
            this.radioButtonKeyword.CheckedChanged += new System.EventHandler(this.radioButtonKeyword_CheckedChanged);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "MM/dd/yyyy";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(76, 108);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(141, 20);
            this.dateTimePickerFrom.TabIndex = 12;
            // 
            // comboBoxMatchTypeName
            // 
            this.comboBoxMatchTypeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMatchTypeName.Items.AddRange(new object[] {
            "Exactly as",
            "Containing",
            "Starting With"});
            this.comboBoxMatchTypeName.Location = new System.Drawing.Point(76, 62);
            this.comboBoxMatchTypeName.Name = "comboBoxMatchTypeName";
            this.comboBoxMatchTypeName.Size = new System.Drawing.Size(141, 21);
            this.comboBoxMatchTypeName.TabIndex = 7;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "MM/dd/yyyy";
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(232, 108);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(141, 20);
            this.dateTimePickerTo.TabIndex = 13;
            // 
            // textBoxName
            // 
            this.textBoxName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxName.Location = new System.Drawing.Point(232, 63);
            this.textBoxName.MaxLength = 255;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(141, 20);
            this.textBoxName.TabIndex = 8;
            // 
            // comboBoxMatchTypeKey
            // 
            this.comboBoxMatchTypeKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMatchTypeKey.Items.AddRange(new object[] {
            "Exactly as",
            "Containing"});
            this.comboBoxMatchTypeKey.Location = new System.Drawing.Point(76, 17);
            this.comboBoxMatchTypeKey.Name = "comboBoxMatchTypeKey";
            this.comboBoxMatchTypeKey.Size = new System.Drawing.Size(141, 21);
            this.comboBoxMatchTypeKey.TabIndex = 5;
            // 
            // radioButtonDates
            // 
            this.radioButtonDates.AutoSize = true;
            this.radioButtonDates.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonDates.Location = new System.Drawing.Point(8, 111);
            this.radioButtonDates.Name = "radioButtonDates";
            this.radioButtonDates.Size = new System.Drawing.Size(48, 17);
            this.radioButtonDates.TabIndex = 2;
            this.radioButtonDates.Text = "Date";
            this.radioButtonDates.UseVisualStyleBackColor = true;
            this.radioButtonDates.CheckedChanged += new System.EventHandler(this.radioButtonDates_CheckedChanged);
            // 
            // radioButtonName
            // 
            this.radioButtonName.AutoSize = true;
            this.radioButtonName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonName.Location = new System.Drawing.Point(8, 66);
            this.radioButtonName.Name = "radioButtonName";
            this.radioButtonName.Size = new System.Drawing.Size(53, 17);
            this.radioButtonName.TabIndex = 1;
            this.radioButtonName.Text = "Name";
            this.radioButtonName.UseVisualStyleBackColor = true;
            this.radioButtonName.CheckedChanged += new System.EventHandler(this.radioButtonName_CheckedChanged);
            // 
            // textBoxKeyword
            // 
            this.textBoxKeyword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxKeyword.Location = new System.Drawing.Point(231, 18);
            this.textBoxKeyword.MaxLength = 255;
            this.textBoxKeyword.Name = "textBoxKeyword";
            this.textBoxKeyword.Size = new System.Drawing.Size(141, 20);
            this.textBoxKeyword.TabIndex = 6;
            // 
            // groupBoxSearchFor
            // 
            this.groupBoxSearchFor.Controls.Add(this.radioButtonBoth);
            this.groupBoxSearchFor.Controls.Add(this.radioButtonFolders);
            this.groupBoxSearchFor.Controls.Add(this.radioButtonFiles);
            this.groupBoxSearchFor.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBoxSearchFor.Location = new System.Drawing.Point(3, 18);
            this.groupBoxSearchFor.Name = "groupBoxSearchFor";
            this.groupBoxSearchFor.Size = new System.Drawing.Size(388, 39);
            this.groupBoxSearchFor.TabIndex = 4;
            this.groupBoxSearchFor.TabStop = false;
            this.groupBoxSearchFor.Text = "Search For:";
            // 
            // radioButtonBoth
            // 
            this.radioButtonBoth.AutoSize = true;
            this.radioButtonBoth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonBoth.Location = new System.Drawing.Point(258, 16);
            this.radioButtonBoth.Name = "radioButtonBoth";
            this.radioButtonBoth.Size = new System.Drawing.Size(47, 17);
            this.radioButtonBoth.TabIndex = 2;
            this.radioButtonBoth.Text = "Both";
            this.radioButtonBoth.UseVisualStyleBackColor = true;
            this.radioButtonBoth.CheckedChanged += new System.EventHandler(this.radioButtonBoth_CheckedChanged);
            // 
            // radioButtonFolders
            // 
            this.radioButtonFolders.AutoSize = true;
            this.radioButtonFolders.Checked = true;
            this.radioButtonFolders.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonFolders.Location = new System.Drawing.Point(128, 16);
            this.radioButtonFolders.Name = "radioButtonFolders";
            this.radioButtonFolders.Size = new System.Drawing.Size(59, 17);
            this.radioButtonFolders.TabIndex = 1;
            this.radioButtonFolders.TabStop = true;
            this.radioButtonFolders.Text = "Folders";
            this.radioButtonFolders.UseVisualStyleBackColor = true;
            this.radioButtonFolders.CheckedChanged += new System.EventHandler(this.radioButtonFolders_CheckedChanged);
            // 
            // radioButtonFiles
            // 
            this.radioButtonFiles.AutoSize = true;
            this.radioButtonFiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonFiles.Location = new System.Drawing.Point(11, 16);
            this.radioButtonFiles.Name = "radioButtonFiles";
            this.radioButtonFiles.Size = new System.Drawing.Size(46, 17);
            this.radioButtonFiles.TabIndex = 0;
            this.radioButtonFiles.Text = "Files";
            this.radioButtonFiles.UseVisualStyleBackColor = true;
            // 
            // buttonLookIn
            // 
            this.buttonLookIn.Location = new System.Drawing.Point(901, 26);
            this.buttonLookIn.Name = "buttonLookIn";
            this.buttonLookIn.Size = new System.Drawing.Size(30, 20);
            this.buttonLookIn.TabIndex = 10;
            this.buttonLookIn.Text = " ...";
            this.buttonLookIn.UseVisualStyleBackColor = true;
            this.buttonLookIn.Click += new System.EventHandler(this.buttonLookIn_Click);
            // 
            // labelLookIn
            // 
            this.labelLookIn.AutoSize = true;
            this.labelLookIn.Location = new System.Drawing.Point(403, 28);
            this.labelLookIn.Name = "labelLookIn";
            this.labelLookIn.Size = new System.Drawing.Size(45, 13);
            this.labelLookIn.TabIndex = 3;
            this.labelLookIn.Text = "Look in:";
            // 
            // comboBoxDocumentClass
            // 
            this.comboBoxDocumentClass.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.tDmsDoctypeBindingSource, "Doctype_name", true));
            this.comboBoxDocumentClass.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.tDmsDoctypeBindingSource, "Doctype_id", true));
            this.comboBoxDocumentClass.DataSource = this.tDmsDoctypeBindingSource;
            this.comboBoxDocumentClass.DisplayMember = "Doctype_name";
            this.comboBoxDocumentClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDocumentClass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxDocumentClass.FormattingEnabled = true;
            this.comboBoxDocumentClass.Location = new System.Drawing.Point(255, 35);
            this.comboBoxDocumentClass.Name = "comboBoxDocumentClass";
            this.comboBoxDocumentClass.Size = new System.Drawing.Size(258, 21);
            this.comboBoxDocumentClass.TabIndex = 11;
            this.comboBoxDocumentClass.ValueMember = "Doctype_id";
            // 
            // tDmsDoctypeBindingSource
            // 
            this.tDmsDoctypeBindingSource.AllowNew = false;
            this.tDmsDoctypeBindingSource.DataMember = "TDmsDoctype";
            this.tDmsDoctypeBindingSource.DataSource = typeof(MineNor.VELTEVIKDmsProxy.nordetraCompany);
            this.tDmsDoctypeBindingSource.Sort = "";
            // 
            // groupBoxSearchCriteria
            // 
            this.groupBoxSearchCriteria.Controls.Add(this.labelLookInText);
            this.groupBoxSearchCriteria.Controls.Add(this.checkBoxEmpty);
            this.groupBoxSearchCriteria.Controls.Add(this.labelLookIn);
            this.groupBoxSearchCriteria.Controls.Add(this.buttonLookIn);
            this.groupBoxSearchCriteria.Controls.Add(this.groupBoxSearchFor);
            this.groupBoxSearchCriteria.Controls.Add(this.groupBoxBasicCriteria);
            this.groupBoxSearchCriteria.Controls.Add(this.groupBoxDocumentClass);
            this.groupBoxSearchCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSearchCriteria.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSearchCriteria.Name = "groupBoxSearchCriteria";
            this.groupBoxSearchCriteria.Size = new System.Drawing.Size(945, 216);
            this.groupBoxSearchCriteria.TabIndex = 1;
            this.groupBoxSearchCriteria.TabStop = false;
            // 
            // labelLookInText
            // 
            this.labelLookInText.BackColor = System.Drawing.SystemColors.Window;
            this.labelLookInText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelLookInText.Location = new System.Drawing.Point(451, 26);
            this.labelLookInText.Name = "labelLookInText";
            this.labelLookInText.Size = new System.Drawing.Size(444, 20);
            this.labelLookInText.TabIndex = 15;
            this.labelLookInText.Text = "Complete Database";
            // 
            // checkBoxEmpty
            // 
            this.checkBoxEmpty.AutoSize = true;
            this.checkBoxEmpty.Location = new System.Drawing.Point(419, 173);
            this.checkBoxEmpty.Name = "checkBoxEmpty";
            this.checkBoxEmpty.Size = new System.Drawing.Size(95, 17);
            this.checkBoxEmpty.TabIndex = 14;
            this.checkBoxEmpty.Text = "Empty folder(s)";
            this.toolTipSearch.SetToolTip(this.checkBoxEmpty, "Search for Empty folders");
            this.checkBoxEmpty.UseVisualStyleBackColor = true;
            this.checkBoxEmpty.CheckedChanged += new System.EventHandler(this.checkBoxEmpty_CheckedChanged);
            // 
            // groupBoxDocumentClass
            // 
            this.groupBoxDocumentClass.Controls.Add(this.checkBoxDocType);
            this.groupBoxDocumentClass.Controls.Add(this.comboBoxDocumentClass);
            this.groupBoxDocumentClass.Controls.Add(this.comboBoxDocumentClassCriteria);
            this.groupBoxDocumentClass.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBoxDocumentClass.Location = new System.Drawing.Point(407, 62);
            this.groupBoxDocumentClass.Name = "groupBoxDocumentClass";
            this.groupBoxDocumentClass.Size = new System.Drawing.Size(524, 92);
            this.groupBoxDocumentClass.TabIndex = 13;
            this.groupBoxDocumentClass.TabStop = false;
            this.groupBoxDocumentClass.Text = "[And] Document Class";
            // 
            // checkBoxDocType
            // 
            this.checkBoxDocType.AutoSize = true;
            this.checkBoxDocType.Location = new System.Drawing.Point(12, 38);
            this.checkBoxDocType.Name = "checkBoxDocType";
            this.checkBoxDocType.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDocType.TabIndex = 13;
            this.checkBoxDocType.UseVisualStyleBackColor = true;
            this.checkBoxDocType.CheckedChanged += new System.EventHandler(this.checkBoxDocType_CheckedChanged);
            // 
            // comboBoxDocumentClassCriteria
            // 
            this.comboBoxDocumentClassCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDocumentClassCriteria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxDocumentClassCriteria.Items.AddRange(new object[] {
            "is associated(mapped) with document class",
            "is not associated with document class"});
            this.comboBoxDocumentClassCriteria.Location = new System.Drawing.Point(33, 35);
            this.comboBoxDocumentClassCriteria.Name = "comboBoxDocumentClassCriteria";
            this.comboBoxDocumentClassCriteria.Size = new System.Drawing.Size(213, 21);
            this.comboBoxDocumentClassCriteria.TabIndex = 12;
            this.comboBoxDocumentClassCriteria.SelectionChangeCommitted += new System.EventHandler(this.comboBoxDocumentClassCriteria_SelectionChangeCommitted);
            // 
            // groupBoxSearchResult
            // 
            this.groupBoxSearchResult.Controls.Add(this.dataGridViewResults);
            this.groupBoxSearchResult.Controls.Add(this.flowLayoutPanelFooter);
            this.groupBoxSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSearchResult.Location = new System.Drawing.Point(0, 216);
            this.groupBoxSearchResult.Name = "groupBoxSearchResult";
            this.groupBoxSearchResult.Size = new System.Drawing.Size(945, 364);
            this.groupBoxSearchResult.TabIndex = 10;
            this.groupBoxSearchResult.TabStop = false;
            this.groupBoxSearchResult.Text = "Search Result";
            // 
            // flowLayoutPanelFooter
            // 
            this.flowLayoutPanelFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanelFooter.Controls.Add(this.buttonClose);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonSearchNow);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonActions);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonReset);
            this.flowLayoutPanelFooter.Controls.Add(this.checkBoxSearchWithin);
            this.flowLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelFooter.Location = new System.Drawing.Point(3, 328);
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            this.flowLayoutPanelFooter.Size = new System.Drawing.Size(939, 33);
            this.flowLayoutPanelFooter.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.AutoSize = true;
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.Location = new System.Drawing.Point(853, 1);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonClose.Size = new System.Drawing.Size(76, 28);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "&Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipSearch.SetToolTip(this.buttonClose, "Close");
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSearchNow
            // 
            this.buttonSearchNow.AutoSize = true;
            this.buttonSearchNow.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSearchNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSearchNow.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchNow.Image")));
            this.buttonSearchNow.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSearchNow.Location = new System.Drawing.Point(765, 1);
            this.buttonSearchNow.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonSearchNow.Name = "buttonSearchNow";
            this.buttonSearchNow.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonSearchNow.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonSearchNow.Size = new System.Drawing.Size(76, 28);
            this.buttonSearchNow.TabIndex = 1;
            this.buttonSearchNow.Text = "&Search";
            this.buttonSearchNow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipSearch.SetToolTip(this.buttonSearchNow, "Search Now");
            this.buttonSearchNow.UseVisualStyleBackColor = false;
            this.buttonSearchNow.Click += new System.EventHandler(this.buttonSearchNow_Click);
            // 
            // buttonActions
            // 
            this.buttonActions.AutoSize = true;
            this.buttonActions.BackColor = System.Drawing.SystemColors.Control;
            this.buttonActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonActions.Image = ((System.Drawing.Image)(resources.GetObject("buttonActions.Image")));
            this.buttonActions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonActions.Location = new System.Drawing.Point(677, 1);
            this.buttonActions.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonActions.Name = "buttonActions";
            this.buttonActions.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonActions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonActions.Size = new System.Drawing.Size(76, 28);
            this.buttonActions.TabIndex = 4;
            this.buttonActions.Text = "&Actions";
            this.buttonActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipSearch.SetToolTip(this.buttonActions, "Search Actions");
            this.buttonActions.UseVisualStyleBackColor = false;
            this.buttonActions.Click += new System.EventHandler(this.buttonActions_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.BackColor = System.Drawing.SystemColors.Control;
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonReset.Image")));
            this.buttonReset.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonReset.Location = new System.Drawing.Point(589, 1);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(6, 1, 6, 1);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.buttonReset.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonReset.Size = new System.Drawing.Size(76, 28);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.Text = "&Reset";
            this.buttonReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipSearch.SetToolTip(this.buttonReset, "Reset Search Options");
            this.buttonReset.UseVisualStyleBackColor = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // checkBoxSearchWithin
            // 
            this.checkBoxSearchWithin.AutoSize = true;
            this.checkBoxSearchWithin.Location = new System.Drawing.Point(455, 3);
            this.checkBoxSearchWithin.Name = "checkBoxSearchWithin";
            this.checkBoxSearchWithin.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.checkBoxSearchWithin.Size = new System.Drawing.Size(125, 21);
            this.checkBoxSearchWithin.TabIndex = 7;
            this.checkBoxSearchWithin.Text = "Search within search";
            this.toolTipSearch.SetToolTip(this.checkBoxSearchWithin, "Search within the search result");
            this.checkBoxSearchWithin.UseVisualStyleBackColor = true;
            this.checkBoxSearchWithin.CheckedChanged += new System.EventHandler(this.checkBoxSearchWithin_CheckedChanged);
            // 
            // toolTipSearch
            // 
            this.toolTipSearch.AutoPopDelay = 7000;
            this.toolTipSearch.InitialDelay = 100;
            this.toolTipSearch.IsBalloon = true;
            this.toolTipSearch.ReshowDelay = 75;
            this.toolTipSearch.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // imageList1
            // 
            // The image art is not in the project: blank placeholders stand for the named images.
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Key 32 h g.gif");
            // 
            // imageListFldrs
            // 
            for (int i = 0; i < 25; i++) this.imageListFldrs.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListFldrs.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFldrs.Images.SetKeyName(0, "00-paperclip.ICO");
            this.imageListFldrs.Images.SetKeyName(1, "01-site.ICO");
            this.imageListFldrs.Images.SetKeyName(2, "02-CabinetIcon.gif");
            this.imageListFldrs.Images.SetKeyName(3, "03-yellow Close.gif");
            this.imageListFldrs.Images.SetKeyName(4, "03-yellow Open.gif");
            this.imageListFldrs.Images.SetKeyName(5, "04-red Close.gif");
            this.imageListFldrs.Images.SetKeyName(6, "04-red Open.gif");
            this.imageListFldrs.Images.SetKeyName(7, "05-pink Close.gif");
            this.imageListFldrs.Images.SetKeyName(8, "05-pink Open.gif");
            this.imageListFldrs.Images.SetKeyName(9, "06-green Close.gif");
            this.imageListFldrs.Images.SetKeyName(10, "06-green Open.gif");
            this.imageListFldrs.Images.SetKeyName(11, "07-grey Close.gif");
            this.imageListFldrs.Images.SetKeyName(12, "07-grey Open.gif");
            this.imageListFldrs.Images.SetKeyName(13, "08-blue Close.gif");
            this.imageListFldrs.Images.SetKeyName(14, "08-blue Open.gif");
            this.imageListFldrs.Images.SetKeyName(15, "09-black Close.gif");
            this.imageListFldrs.Images.SetKeyName(16, "09-black Open.gif");
            this.imageListFldrs.Images.SetKeyName(17, "10-aqua Close.gif");
            this.imageListFldrs.Images.SetKeyName(18, "10-aqua Open.gif");
            this.imageListFldrs.Images.SetKeyName(19, "11-orange Close.gif");
            this.imageListFldrs.Images.SetKeyName(20, "11-orange Open.gif");
            this.imageListFldrs.Images.SetKeyName(21, "12-purple Close.gif");
            this.imageListFldrs.Images.SetKeyName(22, "12-purple Open.gif");
            this.imageListFldrs.Images.SetKeyName(23, "13-brown Close.gif");
            this.imageListFldrs.Images.SetKeyName(24, "13-brown Open.gif");
            // 
            // FrmDmsSearch
            // 
            this.AcceptButton = this.buttonSearchNow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(945, 605);
            this.Controls.Add(this.groupBoxSearchResult);
            this.Controls.Add(this.groupBoxSearchCriteria);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(850, 550);
            this.Name = "FrmDmsSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search";
            this.Activated += new System.EventHandler(this.FrmDmsSearch_Activated);
            this.Load += new System.EventHandler(this.FrmDmsSearch_Load);
            this.Controls.SetChildIndex(this.groupBoxSearchCriteria, 0);
            this.Controls.SetChildIndex(this.groupBoxSearchResult, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.velteVikFolderBindingSource)).EndInit();
            this.groupBoxBasicCriteria.ResumeLayout(false);
            this.groupBoxHaving.ResumeLayout(false);
            this.groupBoxHaving.PerformLayout();
            this.groupBoxSearchFor.ResumeLayout(false);
            this.groupBoxSearchFor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tDmsDoctypeBindingSource)).EndInit();
            this.groupBoxSearchCriteria.ResumeLayout(false);
            this.groupBoxSearchCriteria.PerformLayout();
            this.groupBoxDocumentClass.ResumeLayout(false);
            this.groupBoxDocumentClass.PerformLayout();
            this.groupBoxSearchResult.ResumeLayout(false);
            this.flowLayoutPanelFooter.ResumeLayout(false);
            this.flowLayoutPanelFooter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewResults;
        private System.Windows.Forms.BindingSource velteVikFolderBindingSource;
        private System.Windows.Forms.BindingSource tDmsDoctypeBindingSource;
        private System.Windows.Forms.GroupBox groupBoxBasicCriteria;
        private System.Windows.Forms.GroupBox groupBoxHaving;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.ComboBox comboBoxMatchTypeName;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ComboBox comboBoxMatchTypeKey;
        private System.Windows.Forms.RadioButton radioButtonDates;
        private System.Windows.Forms.RadioButton radioButtonName;
        private System.Windows.Forms.TextBox textBoxKeyword;
        private System.Windows.Forms.GroupBox groupBoxSearchFor;
        private System.Windows.Forms.RadioButton radioButtonBoth;
        private System.Windows.Forms.RadioButton radioButtonFolders;
        private System.Windows.Forms.RadioButton radioButtonFiles;
        private System.Windows.Forms.Button buttonLookIn;
        private System.Windows.Forms.Label labelLookIn;
        private System.Windows.Forms.ComboBox comboBoxDocumentClass;
        private System.Windows.Forms.GroupBox groupBoxSearchCriteria;
        private System.Windows.Forms.ComboBox comboBoxDocumentClassCriteria;
        private System.Windows.Forms.GroupBox groupBoxDocumentClass;
        private System.Windows.Forms.CheckBox checkBoxEmpty;
        private System.Windows.Forms.RadioButton radioButtonKeyword;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.GroupBox groupBoxSearchResult;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSearchNow;
        private System.Windows.Forms.Button buttonActions;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.ToolTip toolTipSearch;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox checkBoxSearchWithin;
        private System.Windows.Forms.CheckBox checkBoxDocType;
        private System.Windows.Forms.ImageList imageListFldrs;
        private System.Windows.Forms.Label labelLookInText;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewImageColumn KeyWorded;
        private System.Windows.Forms.DataGridViewImageColumn FldrIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn folderNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn recIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn folderCreationDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isFolderNameKeywordDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Folder_Rec_ID;
    }
}
