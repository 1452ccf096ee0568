/*
 * Shows the Windows folders set up for one application row and, below them, the push-detail rows
 * of the selected folder, reading both from the SQL database named by the connection string passed
 * in. Load fills the folder grid, and edgWinFld_CurrentCellChanged then loads the push details for
 * the current folder, filling each row's folder path from a company database whose connection
 * string comes from the security proxy. The toolbar buttons open the CfWinFldXmlM and
 * CfPshDtlsXmlM dialogs, passing the shared tables and rows by ref, and on OK they move the grid
 * selection so the data reloads. The fields mdrWinFld and mdrPshDtls hold the current selections.
 * Each selection-change handler returns early when its grid's current row is already that field,
 * so code sets the field to null to force a reload. Closing the form shows the owner form again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TrdInfConfigurator
{
	public class CfWinFldXml : System.Windows.Forms.Form
	{
		/// <summary>
		/// Application row given by the caller; this form reads TrdApp_nm, TrdApp_id and
		/// TrdApp_xslt from it and passes it by ref to both edit dialogs.
		/// </summary>
		private System.Data.DataRow mdrTrdApp;
		/// <summary>
		/// Selected folder row, or null when no row is selected; edgWinFld_CurrentCellChanged
		/// compares it with the grid's current row to skip needless reloads, so nulling it forces
		/// the next call to requery push details.
		/// </summary>
		private System.Data.DataRow mdrWinFld;
		/// <summary>
		/// Folder table filled by the last query; each reload replaces the object, so a dialog gets
		/// whichever table is current when it is created.
		/// </summary>
		private System.Data.DataTable mdtWinFld;
		/// <summary>
		/// Selected push-detail row, or null; the Modify button does nothing while it is null.
		/// </summary>
		private System.Data.DataRow mdrPshDtls;
		/// <summary>
		/// Push-detail table of the selected folder, replaced on every folder change and detached
		/// from its filling DataSet before binding.
		/// </summary>
		private System.Data.DataTable mdtPshDtls;
		/// <summary>
		/// Form shown again when this one closes.
		/// </summary>
		private Form mOwner;
		/// <summary>
		/// Session id handed to the security proxy calls and to the push-detail dialog.
		/// </summary>
		private string mstrAppSessId;
		/// <summary>
		/// Connection string for the configuration database; every handler opens and closes its own
		/// connection with it.
		/// </summary>
		private string mstrCon;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel epanWizard;
		private System.Windows.Forms.ToolBarButton etbbtnWinFldAdd;
		private System.Windows.Forms.ToolBarButton etbbtnWinFldModify;
		private System.Windows.Forms.Panel epanWA;
		private System.Windows.Forms.Panel epanPshDtls;
		private System.Windows.Forms.DataGrid edgPshDtls;
		private System.Windows.Forms.Panel epanPshDtlsTB;
		private System.Windows.Forms.ToolBar etbPshDtls;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel epanWinFld;
		private System.Windows.Forms.Panel epanWinFldTV;
		private System.Windows.Forms.Panel epanWinFldTB;
		private System.Windows.Forms.ToolBar etbWinFld;
		private System.Windows.Forms.ToolBarButton etbbtnPshDtlsAdd;
		private System.Windows.Forms.ToolBarButton etbbtnPshDtlsModify;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Button ebtnFinish;
		private System.Windows.Forms.DataGrid edgWinFld;
		private System.Windows.Forms.Label elabAppNm;
		private System.Data.DataSet dataSet1;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Data.DataSet dataSet2;
		private System.Data.DataTable dataTable2;
		private System.Data.DataColumn dataColumn11;
		private System.Data.DataColumn dataColumn12;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.Label elabAppNmValue;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Data.DataColumn dataColumn3;
        private System.Windows.Forms.ImageList imageList2;
		private System.Data.DataColumn dataColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Data.DataColumn dataColumn5;
        private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
        private System.Windows.Forms.ToolBarButton etbbtnWinFldIsActive;
        private System.Data.DataColumn dataColumn6;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.Label label1;
        private System.Data.DataColumn dataColumn7;
        private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only stores its arguments; no database work happens until the Load event.
		/// </summary>
		public CfWinFldXml(Form lOwner, System.Data.DataRow drTrdApp, 
			string strCon, string strAppSessId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mOwner = lOwner;
			mdrTrdApp = drTrdApp;
			mstrCon = strCon;
			mstrAppSessId = strAppSessId;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CfWinFldXml));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.epanWizard = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ebtnFinish = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.etbbtnWinFldAdd = new System.Windows.Forms.ToolBarButton();
            this.etbbtnWinFldModify = new System.Windows.Forms.ToolBarButton();
            this.epanWA = new System.Windows.Forms.Panel();
            this.epanPshDtls = new System.Windows.Forms.Panel();
            this.edgPshDtls = new System.Windows.Forms.DataGrid();
            this.dataSet2 = new System.Data.DataSet();
            this.dataTable2 = new System.Data.DataTable();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.epanPshDtlsTB = new System.Windows.Forms.Panel();
            this.etbPshDtls = new System.Windows.Forms.ToolBar();
            this.etbbtnPshDtlsAdd = new System.Windows.Forms.ToolBarButton();
            this.etbbtnPshDtlsModify = new System.Windows.Forms.ToolBarButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.epanWinFld = new System.Windows.Forms.Panel();
            this.epanWinFldTV = new System.Windows.Forms.Panel();
            this.edgWinFld = new System.Windows.Forms.DataGrid();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
            this.epanWinFldTB = new System.Windows.Forms.Panel();
            this.elabAppNmValue = new System.Windows.Forms.Label();
            this.elabAppNm = new System.Windows.Forms.Label();
            this.etbWinFld = new System.Windows.Forms.ToolBar();
            this.etbbtnWinFldIsActive = new System.Windows.Forms.ToolBarButton();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataGridBoolColumn3 = new System.Windows.Forms.DataGridBoolColumn();
            this.epanWizard.SuspendLayout();
            this.epanWA.SuspendLayout();
            this.epanPshDtls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edgPshDtls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).BeginInit();
            this.epanPshDtlsTB.SuspendLayout();
            this.epanWinFld.SuspendLayout();
            this.epanWinFldTV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edgWinFld)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.epanWinFldTB.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // epanWizard
            // 
            this.epanWizard.Controls.Add(this.label1);
            this.epanWizard.Controls.Add(this.ebtnFinish);
            this.epanWizard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.epanWizard.Location = new System.Drawing.Point(0, 482);
            this.epanWizard.Name = "epanWizard";
            this.epanWizard.Size = new System.Drawing.Size(794, 56);
            this.epanWizard.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(736, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "&Finish";
            // 
            // ebtnFinish
            // 
            this.ebtnFinish.Font = new System.Drawing.Font("Arial", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ebtnFinish.Image = ((System.Drawing.Image)(resources.GetObject("ebtnFinish.Image")));
            this.ebtnFinish.Location = new System.Drawing.Point(712, 8);
            this.ebtnFinish.Name = "ebtnFinish";
            this.ebtnFinish.TabIndex = 5;
            this.ebtnFinish.Click += new System.EventHandler(this.ebtnFinish_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // etbbtnWinFldAdd
            // 
            this.etbbtnWinFldAdd.ImageIndex = 0;
            this.etbbtnWinFldAdd.ToolTipText = "Add Windows Folder to be Monitored";
            // 
            // etbbtnWinFldModify
            // 
            this.etbbtnWinFldModify.ImageIndex = 6;
            this.etbbtnWinFldModify.ToolTipText = "Modify  Windows Folder to be Monitored";
            // 
            // epanWA
            // 
            this.epanWA.Controls.Add(this.epanPshDtls);
            this.epanWA.Controls.Add(this.splitter1);
            this.epanWA.Controls.Add(this.epanWinFld);
            this.epanWA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epanWA.Location = new System.Drawing.Point(3, 0);
            this.epanWA.Name = "epanWA";
            this.epanWA.Size = new System.Drawing.Size(791, 482);
            this.epanWA.TabIndex = 9;
            // 
            // epanPshDtls
            // 
            this.epanPshDtls.Controls.Add(this.edgPshDtls);
            this.epanPshDtls.Controls.Add(this.epanPshDtlsTB);
            this.epanPshDtls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epanPshDtls.Location = new System.Drawing.Point(0, 251);
            this.epanPshDtls.Name = "epanPshDtls";
            this.epanPshDtls.Size = new System.Drawing.Size(791, 231);
            this.epanPshDtls.TabIndex = 9;
            // 
            // edgPshDtls
            // 
            this.edgPshDtls.CaptionBackColor = System.Drawing.Color.Blue;
            this.edgPshDtls.CaptionForeColor = System.Drawing.Color.White;
            this.edgPshDtls.CaptionText = "Push Details";
            this.edgPshDtls.DataMember = "PshDtls_PushDetails";
            this.edgPshDtls.DataSource = this.dataSet2;
            this.edgPshDtls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edgPshDtls.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.edgPshDtls.Location = new System.Drawing.Point(0, 32);
            this.edgPshDtls.Name = "edgPshDtls";
            this.edgPshDtls.ReadOnly = true;
            this.edgPshDtls.Size = new System.Drawing.Size(791, 199);
            this.edgPshDtls.TabIndex = 2;
            this.edgPshDtls.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle2});
            this.edgPshDtls.CurrentCellChanged += new System.EventHandler(this.edgPshDtls_CurrentCellChanged);
            // 
            // dataSet2
            // 
            this.dataSet2.DataSetName = "NewDataSet";
            this.dataSet2.Locale = new System.Globalization.CultureInfo("en-US");
            this.dataSet2.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable2});
            // 
            // dataTable2
            // 
            this.dataTable2.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn11,
            this.dataColumn12,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn6,
            this.dataColumn7});
            this.dataTable2.TableName = "PshDtls_PushDetails";
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "trdety_nm";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "com_nm";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "WinFld_oitfldnmpath";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "trdprtydb_nm";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "imp_rec_id";
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.DataGrid = this.edgPshDtls;
            this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn8,
            this.dataGridTextBoxColumn6,
            this.dataGridTextBoxColumn7,
            this.dataGridTextBoxColumn3,
            this.dataGridBoolColumn3});
            this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle2.MappingName = "PshDtls_PushDetails";
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Third Party Database";
            this.dataGridTextBoxColumn2.MappingName = "trdprtydb_nm";
            this.dataGridTextBoxColumn2.Width = 140;
            // 
            // dataGridTextBoxColumn8
            // 
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.FormatInfo = null;
            this.dataGridTextBoxColumn8.HeaderText = "Pushed Entity Name";
            this.dataGridTextBoxColumn8.MappingName = "trdEty_nm";
            this.dataGridTextBoxColumn8.Width = 140;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "nordetra Company";
            this.dataGridTextBoxColumn6.MappingName = "com_nm";
            this.dataGridTextBoxColumn6.Width = 140;
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.FormatInfo = null;
            this.dataGridTextBoxColumn7.HeaderText = "nordetra Folder";
            this.dataGridTextBoxColumn7.MappingName = "WinFld_oitfldnmpath";
            this.dataGridTextBoxColumn7.Width = 157;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "Push ID";
            this.dataGridTextBoxColumn3.MappingName = "imp_rec_id";
            this.dataGridTextBoxColumn3.Width = 75;
            // 
            // epanPshDtlsTB
            // 
            this.epanPshDtlsTB.Controls.Add(this.etbPshDtls);
            this.epanPshDtlsTB.Dock = System.Windows.Forms.DockStyle.Top;
            this.epanPshDtlsTB.Location = new System.Drawing.Point(0, 0);
            this.epanPshDtlsTB.Name = "epanPshDtlsTB";
            this.epanPshDtlsTB.Size = new System.Drawing.Size(791, 32);
            this.epanPshDtlsTB.TabIndex = 0;
            // 
            // etbPshDtls
            // 
            this.etbPshDtls.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.etbPshDtls.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.etbbtnPshDtlsAdd,
            this.etbbtnPshDtlsModify});
            // Top: see ThirdPartyDbConfigForm (Mono resizes a toolbar docked Fill against its panel over and over).
            this.etbPshDtls.Dock = System.Windows.Forms.DockStyle.Top;
            this.etbPshDtls.DropDownArrows = true;
            this.etbPshDtls.ImageList = this.imageList1;
            this.etbPshDtls.Location = new System.Drawing.Point(0, 0);
            this.etbPshDtls.Name = "etbPshDtls";
            this.etbPshDtls.ShowToolTips = true;
            this.etbPshDtls.Size = new System.Drawing.Size(791, 28);
            this.etbPshDtls.TabIndex = 3;
            this.etbPshDtls.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.etbPshDtls_ButtonClick);
            // 
            // etbbtnPshDtlsAdd
            // 
            this.etbbtnPshDtlsAdd.ImageIndex = 0;
            this.etbbtnPshDtlsAdd.ToolTipText = "Add Entity-Type\'s Push Details";
            // 
            // etbbtnPshDtlsModify
            // 
            this.etbbtnPshDtlsModify.ImageIndex = 6;
            this.etbbtnPshDtlsModify.ToolTipText = "Modify Entity-Type\'s Push Details";
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 248);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(791, 3);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // epanWinFld
            // 
            this.epanWinFld.Controls.Add(this.epanWinFldTV);
            this.epanWinFld.Controls.Add(this.epanWinFldTB);
            this.epanWinFld.Dock = System.Windows.Forms.DockStyle.Top;
            this.epanWinFld.Location = new System.Drawing.Point(0, 0);
            this.epanWinFld.Name = "epanWinFld";
            this.epanWinFld.Size = new System.Drawing.Size(791, 248);
            this.epanWinFld.TabIndex = 5;
            // 
            // epanWinFldTV
            // 
            this.epanWinFldTV.Controls.Add(this.edgWinFld);
            this.epanWinFldTV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epanWinFldTV.Location = new System.Drawing.Point(0, 32);
            this.epanWinFldTV.Name = "epanWinFldTV";
            this.epanWinFldTV.Size = new System.Drawing.Size(791, 216);
            this.epanWinFldTV.TabIndex = 2;
            // 
            // edgWinFld
            // 
            this.edgWinFld.CaptionBackColor = System.Drawing.Color.Blue;
            this.edgWinFld.CaptionForeColor = System.Drawing.Color.White;
            this.edgWinFld.CaptionText = "Windows Folders";
            this.edgWinFld.DataMember = "WinFld_WindowsFolders";
            this.edgWinFld.DataSource = this.dataSet1;
            this.edgWinFld.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edgWinFld.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.edgWinFld.Location = new System.Drawing.Point(0, 0);
            this.edgWinFld.Name = "edgWinFld";
            this.edgWinFld.ReadOnly = true;
            this.edgWinFld.Size = new System.Drawing.Size(791, 216);
            this.edgWinFld.TabIndex = 0;
            this.edgWinFld.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.edgWinFld.CurrentCellChanged += new System.EventHandler(this.edgWinFld_CurrentCellChanged);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Locale = new System.Globalization.CultureInfo("en-US");
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn5});
            this.dataTable1.TableName = "WinFld_WindowsFolders";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "WinFld_nmpath";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "WinFld_comnm";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "WinFld_isactive";
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.edgWinFld;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn4,
            this.dataGridBoolColumn1});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "WinFld_WindowsFolders";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "WinFolder NamePath";
            this.dataGridTextBoxColumn1.MappingName = "WinFld_nmpath";
            this.dataGridTextBoxColumn1.Width = 320;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "nordetra Company";
            this.dataGridTextBoxColumn4.MappingName = "WinFld_comnm";
            this.dataGridTextBoxColumn4.Width = 186;
            // 
            // dataGridBoolColumn1
            // 
            this.dataGridBoolColumn1.FalseValue = false;
            this.dataGridBoolColumn1.HeaderText = "Is Active";
            this.dataGridBoolColumn1.MappingName = "WinFld_isactive";
            this.dataGridBoolColumn1.NullValue = resources.GetObject("dataGridBoolColumn1.NullValue");
            this.dataGridBoolColumn1.TrueValue = true;
            this.dataGridBoolColumn1.Width = 75;
            // 
            // epanWinFldTB
            // 
            this.epanWinFldTB.Controls.Add(this.elabAppNmValue);
            this.epanWinFldTB.Controls.Add(this.elabAppNm);
            this.epanWinFldTB.Controls.Add(this.etbWinFld);
            this.epanWinFldTB.Dock = System.Windows.Forms.DockStyle.Top;
            this.epanWinFldTB.Location = new System.Drawing.Point(0, 0);
            this.epanWinFldTB.Name = "epanWinFldTB";
            this.epanWinFldTB.Size = new System.Drawing.Size(791, 32);
            this.epanWinFldTB.TabIndex = 0;
            // 
            // elabAppNmValue
            // 
            this.elabAppNmValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elabAppNmValue.Location = new System.Drawing.Point(240, 5);
            this.elabAppNmValue.Name = "elabAppNmValue";
            this.elabAppNmValue.Size = new System.Drawing.Size(240, 23);
            this.elabAppNmValue.TabIndex = 7;
            this.elabAppNmValue.Text = "elabAppNmValue";
            // 
            // elabAppNm
            // 
            this.elabAppNm.Location = new System.Drawing.Point(176, 5);
            this.elabAppNm.Name = "elabAppNm";
            this.elabAppNm.Size = new System.Drawing.Size(64, 23);
            this.elabAppNm.TabIndex = 6;
            this.elabAppNm.Text = "Application:";
            // 
            // etbWinFld
            // 
            this.etbWinFld.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.etbWinFld.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.etbbtnWinFldAdd,
            this.etbbtnWinFldModify,
            this.etbbtnWinFldIsActive});
            // Top: see ThirdPartyDbConfigForm (Mono resizes a toolbar docked Fill against its panel over and over).
            this.etbWinFld.Dock = System.Windows.Forms.DockStyle.Top;
            this.etbWinFld.DropDownArrows = true;
            this.etbWinFld.ImageList = this.imageList1;
            this.etbWinFld.Location = new System.Drawing.Point(0, 0);
            this.etbWinFld.Name = "etbWinFld";
            this.etbWinFld.ShowToolTips = true;
            this.etbWinFld.Size = new System.Drawing.Size(791, 28);
            this.etbWinFld.TabIndex = 2;
            this.etbWinFld.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.etbWinFld_ButtonClick);
            // 
            // etbbtnWinFldIsActive
            // 
            this.etbbtnWinFldIsActive.ImageIndex = 7;
            this.etbbtnWinFldIsActive.Pushed = true;
            this.etbbtnWinFldIsActive.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.etbbtnWinFldIsActive.ToolTipText = "Toggle Active/All Folders";
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter2.Location = new System.Drawing.Point(0, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 482);
            this.splitter2.TabIndex = 10;
            this.splitter2.TabStop = false;
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "PshDtls_isactive";
            // 
            // dataGridBoolColumn3
            // 
            this.dataGridBoolColumn3.FalseValue = false;
            this.dataGridBoolColumn3.HeaderText = "Is Active";
            this.dataGridBoolColumn3.MappingName = "PshDtls_isactive";
            this.dataGridBoolColumn3.NullValue = resources.GetObject("dataGridBoolColumn3.NullValue");
            this.dataGridBoolColumn3.TrueValue = true;
            this.dataGridBoolColumn3.Width = 75;
            // 
            // CfWinFldXml
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(794, 538);
            this.Controls.Add(this.epanWA);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.epanWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CfWinFldXml";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Windows Folders for XML Files";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CfWinFldXml_KeyDown);
            this.Load += new System.EventHandler(this.CfWinFld_Load);
            this.Closed += new System.EventHandler(this.CfWinFld_Closed);
            this.epanWizard.ResumeLayout(false);
            this.epanWA.ResumeLayout(false);
            this.epanPshDtls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edgPshDtls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).EndInit();
            this.epanPshDtlsTB.ResumeLayout(false);
            this.epanWinFld.ResumeLayout(false);
            this.epanWinFldTV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edgWinFld)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.epanWinFldTB.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Closing raises Closed, and that handler shows the owner form again.
		/// </summary>
		private void ebtnFinish_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Loads the active folders of the application and binds them to edgWinFld; any failure is
		/// shown in a message box and leaves the form open with the designer's empty grid.
		/// </summary>
		private void CfWinFld_Load(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlConnection Con = null;

			try
			{
				elabAppNmValue.Text = mdrTrdApp["TrdApp_nm"].ToString();
				// Ampersands are doubled so the label shows them literally instead of as a
				// mnemonic underline, e.g. "R&D" is shown as "R&D" and not as "RD" with D
				// underlined.
				elabAppNmValue.Text = elabAppNmValue.Text.Replace("&", "&&");

				Con = new System.Data.SqlClient.SqlConnection(mstrCon);
				Con.Open();

				// The design-time placeholder table is dropped; from here on the grid is bound
				// straight to the loaded table.
				dataSet1.Tables[0].Dispose();
				dataSet1.Tables.Clear();

				string strSQLComm; 
				System.Data.SqlClient.SqlCommand SQLComm;
				System.Data.SqlClient.SqlDataAdapter SQLDAdap;
				System.Data.DataSet SQLDSet = new DataSet();

				// Reads only active folders, which matches the toggle button starting pushed; the
				// left join keeps folders with no company, giving com_id 0 and the name '(Company
				// From XML)'.
				strSQLComm = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, " + 
					"IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, " + 
					"WinFld_WindowsFolders.trdapp_id, " + 
					"WinFld_WindowsFolders.WinFld_dbfromxml, " + 
					"WinFld_WindowsFolders.rec_id, WinFld_WindowsFolders.winfld_xslt, " + 
					"IsNull(com_nm, '(Company From XML)') as WinFld_comnm, " + 
					"WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.winfld_isactive " + 
					"from WinFld_WindowsFolders left join Com_Company on " + 
					"WinFld_WindowsFolders.com_id = Com_Company.com_id where " + 
					"(TrdApp_id = @TrdAppId) and (WinFld_isactive = 1)";
				SQLComm = new System.Data.SqlClient.SqlCommand(strSQLComm, Con, null);
				SQLComm.Parameters.AddWithValue("@TrdAppId", mdrTrdApp["TrdApp_id"]);
				
				SQLDAdap = new System.Data.SqlClient.SqlDataAdapter(SQLComm);
				SQLDAdap.Fill(SQLDSet);
				// Fill names the result "Table"; renaming it to match
				// dataGridTableStyle1.MappingName lets the designed columns apply to it.
				SQLDSet.Tables[0].TableName = "WinFld_WindowsFolders";
				mdtWinFld = SQLDSet.Tables["WinFld_WindowsFolders"];

				// Mono opens an editor in a read-only grid of an empty table (and fails) unless the view refuses new rows.
				mdtWinFld.DefaultView.AllowNew = false;
				edgWinFld.SetDataBinding(mdtWinFld, null);
				// Called directly so the push details load for whatever row the new binding made
				// current, or the empty placeholder query runs when the table has no rows.
				edgWinFld_CurrentCellChanged(this, null);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Monitoring Configurator", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (Con != null)
				{
					Con.Close();
					Con.Dispose();
				}
			}
		}

		/// <summary>
		/// Handles all three folder buttons; the one shared connection variable is only used by the
		/// toggle branch and is closed in finally if still open.
		/// </summary>
		private void etbWinFld_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			System.Data.SqlClient.SqlConnection Con = null;

			try
			{
				if (e.Button == etbbtnWinFldAdd)
				{
					// Mono's grid never selects rows added to a table that was empty when it was bound, so an
					// empty table is unbound while the dialog adds to it and bound again after.
					if (mdtWinFld.DefaultView.Count == 0) { edgWinFld.SetDataBinding(null, null); }
					// Creates a detached row with defaults from the application row; this method
					// never adds it to mdtWinFld itself.
					mdrWinFld = mdtWinFld.NewRow();
					mdrWinFld["TrdApp_id"] = mdrTrdApp["TrdApp_id"];
					mdrWinFld["WinFld_xslt"] = mdrTrdApp["TrdApp_xslt"];
					mdrWinFld["WinFld_isactive"] = true;
			
					CfWinFldXmlM cfWinFldXmlM = 
						new CfWinFldXmlM(ref mdrTrdApp, ref mdtWinFld, ref mdrWinFld, mstrCon);
					System.Windows.Forms.DialogResult drResult = cfWinFldXmlM.ShowDialog(this);
					cfWinFldXmlM.Dispose();
					if (edgWinFld.DataSource == null) { edgWinFld.SetDataBinding(mdtWinFld, null); }
					// On cancel, mdrWinFld still points at the unused new row, so it is reset to
					// the grid's current row (or null) before returning.
					if (drResult == DialogResult.Cancel || drResult == DialogResult.Abort)
					{
						if ((edgWinFld.CurrentRowIndex == -1 || edgWinFld.CurrentRowIndex >= mdtWinFld.DefaultView.Count))
						{
							mdrWinFld = null;
						}
						else
						{
							mdrWinFld = mdtWinFld.DefaultView[edgWinFld.CurrentRowIndex].Row;
						}
						return;
					}
					// Nulling the selection and moving to the last view row makes the change
					// handler reload; e.g. with 3 rows after the dialog, the current row is set to
					// 2.
					mdrWinFld = null;
					edgWinFld.CurrentRowIndex = mdtWinFld.DefaultView.Count - 1;
					// When the last row is index 0 the grid may already have been on row 0 and
					// report no change, so the handler is called directly.
					if (edgWinFld.CurrentRowIndex == 0)
					{
						edgWinFld_CurrentCellChanged(this, null);
					}
				}
				if (e.Button == etbbtnWinFldModify)
				{
					//Check if a Row is selected
					if (mdrWinFld == null)
						return;

					// The dialog gets the selected row by ref and edits it in place.
					CfWinFldXmlM cfWinFldM = 
						new CfWinFldXmlM(ref mdrTrdApp, ref mdtWinFld, ref mdrWinFld, mstrCon);
					System.Windows.Forms.DialogResult drResult = cfWinFldM.ShowDialog(this);
					cfWinFldM.Dispose();
					if (drResult == DialogResult.Cancel || drResult == DialogResult.Abort)
						return;
					// Moving to the last row and back forces a current-cell change even when the
					// same row stays selected; e.g. intPos 1 with 4 rows goes to 3 then back to 1,
					// and the explicit call after reloads details because mdrWinFld is null.
					mdrWinFld = null;
					int intPos = edgWinFld.CurrentRowIndex;
					edgWinFld.CurrentRowIndex = mdtWinFld.DefaultView.Count - 1;
					edgWinFld.CurrentRowIndex = intPos;
					edgWinFld_CurrentCellChanged(this, null);
				}
				if (e.Button == etbbtnWinFldIsActive)
				{
					// Pushed already holds the state after the click: pushed reruns Load's
					// active-only query, not pushed drops the WinFld_isactive filter and lists all
					// folders.
					if(etbbtnWinFldIsActive.Pushed)
					{
						Con = new System.Data.SqlClient.SqlConnection(mstrCon);
						Con.Open();

						string strSQLComm; 
						System.Data.SqlClient.SqlCommand SQLComm;
						System.Data.SqlClient.SqlDataAdapter SQLDAdap;
						System.Data.DataSet SQLDSet = new DataSet();

						strSQLComm = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, " + 
							"IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, " + 
							"WinFld_WindowsFolders.trdapp_id, " + 
							"WinFld_WindowsFolders.WinFld_dbfromxml, " + 
							"WinFld_WindowsFolders.rec_id, WinFld_WindowsFolders.winfld_xslt, " + 
							"IsNull(com_nm, '(Company From XML)') as WinFld_comnm, " + 
							"WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.winfld_isactive " + 
							"from WinFld_WindowsFolders left join Com_Company on " + 
							"WinFld_WindowsFolders.com_id = Com_Company.com_id where " + 
							"(TrdApp_id = @TrdAppId) and (WinFld_isactive = 1)";
						SQLComm = new System.Data.SqlClient.SqlCommand(strSQLComm, Con, null);
						SQLComm.Parameters.AddWithValue("@TrdAppId", mdrTrdApp["TrdApp_id"]);
				
						SQLDAdap = new System.Data.SqlClient.SqlDataAdapter(SQLComm);
						SQLDAdap.Fill(SQLDSet);
						SQLDSet.Tables[0].TableName = "WinFld_WindowsFolders";
						mdtWinFld = SQLDSet.Tables["WinFld_WindowsFolders"];

						// Closed here and set to null so the finally block does not close it a
						// second time.
						Con.Close();
						Con.Dispose();
						Con = null;

						mdtWinFld.DefaultView.AllowNew = false;
						edgWinFld.SetDataBinding(mdtWinFld, null);
						// mdrWinFld still refers to a row of the replaced table, so the guard
						// fails and details reload for the new table's current row.
						edgWinFld_CurrentCellChanged(this, null);
					}
					else
					{
						Con = new System.Data.SqlClient.SqlConnection(mstrCon);
						Con.Open();

						string strSQLComm; 
						System.Data.SqlClient.SqlCommand SQLComm;
						System.Data.SqlClient.SqlDataAdapter SQLDAdap;
						System.Data.DataSet SQLDSet = new DataSet();

						strSQLComm = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, " + 
							"IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, " + 
							"WinFld_WindowsFolders.trdapp_id, " + 
							"WinFld_WindowsFolders.WinFld_dbfromxml, " + 
							"WinFld_WindowsFolders.rec_id, WinFld_WindowsFolders.winfld_xslt, " + 
							"IsNull(com_nm, '(Company From XML)') as WinFld_comnm, " + 
							"WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.winfld_isactive " + 
							"from WinFld_WindowsFolders left join Com_Company on " + 
							"WinFld_WindowsFolders.com_id = Com_Company.com_id where " + 
							"(TrdApp_id = @TrdAppId)";
						SQLComm = new System.Data.SqlClient.SqlCommand(strSQLComm, Con, null);
						SQLComm.Parameters.AddWithValue("@TrdAppId", mdrTrdApp["TrdApp_id"]);
				
						SQLDAdap = new System.Data.SqlClient.SqlDataAdapter(SQLComm);
						SQLDAdap.Fill(SQLDSet);
						SQLDSet.Tables[0].TableName = "WinFld_WindowsFolders";
						mdtWinFld = SQLDSet.Tables["WinFld_WindowsFolders"];

						Con.Close();
						Con.Dispose();
						Con = null;

						mdtWinFld.DefaultView.AllowNew = false;
						edgWinFld.SetDataBinding(mdtWinFld, null);
						edgWinFld_CurrentCellChanged(this, null);
					}

					// After switching lists, the selection returns to the first row and the
					// details are forced to reload. Mono's grid throws when a row is made current in an
					// empty list, so an empty list is left without one.
					mdrWinFld = null;
					if (mdtWinFld.DefaultView.Count > 0)
						edgWinFld.CurrentRowIndex = 0;
					edgWinFld_CurrentCellChanged(this, null);
				}					
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Monitoring Configurator", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (Con != null)
				{
					Con.Close();
					Con.Dispose();
				}
			}
		}

		/// <summary>
		/// Handles the push-detail buttons; both need a selected folder or push-detail row and
		/// return quietly otherwise.
		/// </summary>
		private void etbPshDtls_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == etbbtnPshDtlsAdd)
			{
				//Check if a Row is selected
				if (mdrWinFld == null)
					return;

				// Same unbind-while-empty step as the folder grid, rebound after the dialog
				// closes.
				if (mdtPshDtls.DefaultView.Count == 0) { edgPshDtls.SetDataBinding(null, null); }
				// New push details default to active with PshDtls_fldclr 1 and take the
				// application and folder ids from the current selections.
				mdrPshDtls = mdtPshDtls.NewRow();
				mdrPshDtls["TrdApp_id"] = mdrTrdApp["TrdApp_id"];
				mdrPshDtls["WinFld_id"] = mdrWinFld["WinFld_id"];
				mdrPshDtls["PshDtls_isactive"] = true;
				mdrPshDtls["PshDtls_fldclr"] = 1;
				// The folder's company is copied only when WinFld_dbfromxml, compared as text, is
				// "0"; in every other case com_id stays at the new row's default for the dialog to
				// fill.
				if (mdrWinFld["WinFld_dbfromxml"].ToString() == "0")
				{
					mdrPshDtls["com_id"] = mdrWinFld["com_id"];
				}

				CfPshDtlsXmlM cfPshDtlsM = new CfPshDtlsXmlM(ref mdrTrdApp, ref mdrWinFld, ref mdtPshDtls, ref mdrPshDtls, 
					mstrCon, mstrAppSessId);
				System.Windows.Forms.DialogResult drResult = cfPshDtlsM.ShowDialog(this);
				cfPshDtlsM.Dispose();
				if (edgPshDtls.DataSource == null) { edgPshDtls.SetDataBinding(mdtPshDtls, null); }
				// On cancel mdrPshDtls is put back to the grid's current row so it no longer
				// points at the unused new row.
				if (drResult == DialogResult.Cancel || drResult == DialogResult.Abort)
				{
					if ((edgPshDtls.CurrentRowIndex == -1 || edgPshDtls.CurrentRowIndex >= mdtPshDtls.DefaultView.Count))
					{
						mdrPshDtls = null;
					}
					else
					{
						mdrPshDtls = mdtPshDtls.DefaultView[edgPshDtls.CurrentRowIndex].Row;
					}
					return;
				}
				// As with folders, the last view row is selected and the handler is called
				// directly when that row is index 0.
				mdrPshDtls = null;
				edgPshDtls.CurrentRowIndex = mdtPshDtls.DefaultView.Count - 1;
				if (edgPshDtls.CurrentRowIndex == 0)
				{
					edgPshDtls_CurrentCellChanged(this, null);
				}
			}
			if (e.Button == etbbtnPshDtlsModify)
			{
				//Check if a Row is selected
				if (mdrPshDtls == null)
					return;

				CfPshDtlsXmlM cfPshDtlsM = 
					new CfPshDtlsXmlM(ref mdrTrdApp, ref mdrWinFld, ref mdtPshDtls, ref mdrPshDtls, 
					mstrCon, mstrAppSessId);
				System.Windows.Forms.DialogResult drResult = cfPshDtlsM.ShowDialog(this);
				cfPshDtlsM.Dispose();
				if (drResult == DialogResult.Cancel || drResult == DialogResult.Abort)
					return;
				// Same last-row-and-back move as the folder Modify branch, followed by an explicit
				// resync of mdrPshDtls.
				mdrPshDtls = null;
				int intPos = edgPshDtls.CurrentRowIndex;
				edgPshDtls.CurrentRowIndex = mdtPshDtls.DefaultView.Count - 1;
				edgPshDtls.CurrentRowIndex = intPos;
				edgPshDtls_CurrentCellChanged(this, null);
			}					
		}

		private void ebtnWinFldUpdate_Click(object sender, System.EventArgs e)
		{
			edgWinFld.Focus();
		}

		/// <summary>
		/// Shows the owner again when this form closes, so mOwner must not be null.
		/// </summary>
		private void CfWinFld_Closed(object sender, System.EventArgs e)
		{
			mOwner.Show();
		}

		/// <summary>
		/// Keeps mdrWinFld in step with the folder grid and rebuilds the push-detail table for it;
		/// errors are reported in a message box.
		/// </summary>
		private void edgWinFld_CurrentCellChanged(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlConnection Con = null;

			try
			{
				// Moving between cells of the same row leaves the selection unchanged, so no
				// requery is made.
				if ((edgWinFld.CurrentRowIndex != -1 && edgWinFld.CurrentRowIndex < mdtWinFld.DefaultView.Count) && mdrWinFld == 
					mdtWinFld.DefaultView[edgWinFld.CurrentRowIndex].Row)
					return;

				string strSQLComm;
				// With no current row the query filters on TrdApp_id is null, so the push-detail
				// table still has every column the grid and dialogs use.
				if ((edgWinFld.CurrentRowIndex == -1 || edgWinFld.CurrentRowIndex >= mdtWinFld.DefaultView.Count))
				{
					mdrWinFld = null;
					strSQLComm = "select PshDtls_PushDetails.TrdApp_id as TrdApp_id, " +
						"PshDtls_PushDetails.WinFld_id as WinFld_id, " +
						"PshDtls_PushDetails.TrdEty_id as TrdEty_id, " +
						"PshDtls_PushDetails.TrdPrtyDb_id as TrdPrtyDb_id, " +
						"PshDtls_PushDetails.Com_id as Com_id, " +
						"PshDtls_PushDetails.Rec_id as Rec_id, " +
						"PshDtls_PushDetails.imp_rec_id as imp_rec_id, " +
						"PshDtls_PushDetails.PshDtls_rec_id_tmplt as PshDtls_rec_id_tmplt, " +
						"PshDtls_PushDetails.PshDtls_FldClr as PshDtls_FldClr, " +
						"PshDtls_PushDetails.PshDtls_isactive as PshDtls_isactive, " +
						"TrdEty_TrdEntity.TrdEty_nm, TrdPrtyDb_DbMappings.TrdPrtyDb_nm, Com_Company.Com_nm, " + 
						"'' as WinFld_oitfldnmpath from " +
						"PshDtls_PushDetails left join TrdPrtyDb_DbMappings ON " +
						"PshDtls_PushDetails.TrdPrtyDb_id = TrdPrtyDb_DbMappings.TrdPrtyDb_id left join " +
						"Com_Company ON PshDtls_PushDetails.Com_id = Com_Company.Com_id left join " +
						"TrdEty_TrdEntity ON PshDtls_PushDetails.TrdEty_id = TrdEty_TrdEntity.TrdEty_id where " +
						"(PshDtls_PushDetails.TrdApp_id is null)";		
				}
				else
				{
					mdrWinFld = mdtWinFld.DefaultView[edgWinFld.CurrentRowIndex].Row;
					// WinFld_oitfldnmpath is returned as an empty string so each row has a column
					// that the loop below fills in.
					strSQLComm = "select PshDtls_PushDetails.TrdApp_id as TrdApp_id, " +
						"PshDtls_PushDetails.WinFld_id as WinFld_id, " +
						"PshDtls_PushDetails.TrdEty_id as TrdEty_id, " +
						"PshDtls_PushDetails.TrdPrtyDb_id as TrdPrtyDb_id, " +
						"PshDtls_PushDetails.Com_id as Com_id, " +
						"PshDtls_PushDetails.Rec_id as Rec_id, " +
						"PshDtls_PushDetails.imp_rec_id as imp_rec_id, " +
						"PshDtls_PushDetails.PshDtls_rec_id_tmplt as PshDtls_rec_id_tmplt, " +
						"PshDtls_PushDetails.PshDtls_FldClr as PshDtls_FldClr, " +
						"PshDtls_PushDetails.PshDtls_isactive as PshDtls_isactive, " +
						"TrdEty_TrdEntity.TrdEty_nm, TrdPrtyDb_DbMappings.TrdPrtyDb_nm, Com_Company.Com_nm, " + 
						"'' as WinFld_oitfldnmpath from " +
						"PshDtls_PushDetails left join TrdPrtyDb_DbMappings ON " +
						"PshDtls_PushDetails.TrdPrtyDb_id = TrdPrtyDb_DbMappings.TrdPrtyDb_id left join " +
						"Com_Company ON PshDtls_PushDetails.Com_id = Com_Company.Com_id left join " +
						"TrdEty_TrdEntity ON PshDtls_PushDetails.TrdEty_id = TrdEty_TrdEntity.TrdEty_id where " +
						"(PshDtls_PushDetails.WinFld_id = @WinFldId)";		
				}

				Con = new System.Data.SqlClient.SqlConnection(mstrCon);
				Con.Open();
				System.Data.SqlClient.SqlCommand SQLComm = new System.Data.SqlClient.SqlCommand(strSQLComm, Con, null);
				// The parameter is added only when a folder is selected, the one case whose query
				// uses @WinFldId.
				if (mdrWinFld != null)
					SQLComm.Parameters.AddWithValue("@WinFldId", mdrWinFld["WinFld_id"]);
				
				System.Data.SqlClient.SqlDataAdapter SQLDAdap = new System.Data.SqlClient.SqlDataAdapter(SQLComm);
				System.Data.DataSet SQLDSet = new DataSet();
				SQLDAdap.Fill(SQLDSet);
				SQLDSet.Tables[0].TableName = "PshDtls_PushDetails";
				mdtPshDtls = SQLDSet.Tables["PshDtls_PushDetails"];

				mdtPshDtls.DefaultView.Sort = "Com_id";
				// Holds the Com_id of the open company connection; a new connection is opened only
				// when a row's Com_id differs from it, e.g. Com_id 5, 5, 7 opens for 5, reuses it,
				// then reopens for 7.
				int intOldComId = -1;
				System.Data.SqlClient.SqlConnection ConOITDb = null;
				for(int i=0; i<mdtPshDtls.Rows.Count; i++)
				{
					System.Data.DataRow drPshDtls = mdtPshDtls.Rows[i];
					// Rows without rec_id keep the empty path and open no company connection.
					if(!drPshDtls.IsNull("rec_id"))
					{
						if(intOldComId.ToString() != drPshDtls["Com_id"].ToString())
						{
							if(ConOITDb != null)
							{
								ConOITDb.Close();
								ConOITDb.Dispose();
								ConOITDb = null;
							}

							intOldComId = Convert.ToInt32(drPshDtls["Com_id"]);

							// ValidateCompanyAccess is called with the row's company name before
							// GetLoggedCompanyConnectionString, and the second call's result
							// becomes the connection string for ConOITDb.
							System.Xml.XmlNode objResultXmlNode = 
								CfTrdApp.proxySecurity.ValidateCompanyAccess(
								mstrAppSessId, drPshDtls["com_nm"].ToString());
							string strObjResult = "";
							object objResultObj = strObjResult;
							OITCommunicator.GetResult(objResultXmlNode, ref objResultObj);
							strObjResult = (string)objResultObj;

							objResultXmlNode = 
								CfTrdApp.proxySecurity.GetLoggedCompanyConnectionString(
								mstrAppSessId);
							string strOITCon="";
							objResultObj = strOITCon;
							OITCommunicator.GetResult(objResultXmlNode, ref objResultObj);
							strOITCon = (string)objResultObj;

							ConOITDb = new System.Data.SqlClient.SqlConnection(strOITCon);
							ConOITDb.Open();
						}

						// Only the first matching row is used, and the path is folder_path
						// followed directly by folder_name, e.g. "\Root\Sub\" and "Docs" give
						// "\Root\Sub\Docs".
						string strSQLCommOITDb = 
							"select oit_folder_name_path.*, oit_folder.folder_name from " + 
							"oit_folder_name_path, oit_folder where (oit_folder_name_path.rec_id = " + 
							"@RecId" + 
							") and (oit_folder_name_path.rec_id = oit_folder.rec_id)";
						System.Data.SqlClient.SqlCommand SQLCommOITDb = 
							new System.Data.SqlClient.SqlCommand(strSQLCommOITDb, ConOITDb, null);
						SQLCommOITDb.Parameters.AddWithValue("@RecId", drPshDtls["Rec_id"]);
						System.Data.SqlClient.SqlDataReader SQLDReader = SQLCommOITDb.ExecuteReader();
						if (SQLDReader.Read())
						{
							drPshDtls["WinFld_oitfldnmpath"] = 
								SQLDReader["folder_path"].ToString() + 
								SQLDReader["folder_name"].ToString();
						}
						// The reader is closed before the next row's command, since a
						// SqlConnection allows one open reader at a time unless multiple active
						// result sets are enabled.
						SQLDReader.Close();
					}
				}
				// Closes the connection for the last company handled; earlier ones are closed
				// whenever the company changes.
				if(ConOITDb != null)
				{
					ConOITDb.Close();
					ConOITDb.Dispose();
					ConOITDb = null;
				}
				// Marks the filled-in paths as original values, so every row is left Unchanged.
				mdtPshDtls.AcceptChanges();

				mdtPshDtls.DefaultView.Sort = null;

				// A DataTable can belong to only one DataSet, so it is detached from the temporary
				// one before being bound on its own.
				SQLDSet.Tables.Remove(mdtPshDtls);

				mdtPshDtls.DefaultView.AllowNew = false;
				edgPshDtls.SetDataBinding(mdtPshDtls, null);
				// mdrPshDtls still refers to a row of the previous table, so this call always
				// resets it to the new table's current row or null.
				edgPshDtls_CurrentCellChanged(this, null);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Monitoring Configurator", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (Con != null)
				{
					Con.Close();
					Con.Dispose();
				}
			}
		}

		/// <summary>
		/// Sets mdrPshDtls to the grid's current row, or null when there is none or the index is
		/// past the end of the view.
		/// </summary>
		private void edgPshDtls_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if ((edgPshDtls.CurrentRowIndex != -1 && edgPshDtls.CurrentRowIndex < mdtPshDtls.DefaultView.Count) && mdrPshDtls == 
				mdtPshDtls.DefaultView[edgPshDtls.CurrentRowIndex].Row)
				return;

			if ((edgPshDtls.CurrentRowIndex == -1 || edgPshDtls.CurrentRowIndex >= mdtPshDtls.DefaultView.Count))
			{
				mdrPshDtls = null;
			}
			else
			{
				mdrPshDtls = mdtPshDtls.DefaultView[edgPshDtls.CurrentRowIndex].Row;
			}
		}

		/// <summary>
		/// With KeyPreview on, Alt+F reaches the form whatever control has focus and acts as the
		/// Finish button, matching the "&amp;Finish" label.
		/// </summary>
		private void CfWinFldXml_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Alt && e.KeyCode == System.Windows.Forms.Keys.F)
				ebtnFinish_Click(this, null);
		}
	}
}
