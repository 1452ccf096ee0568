/*
 * Lets a signed-in user browse and edit third-party applications and the entity types each one
 * supports, and start or stop a Windows service. On load a login dialog runs first, then the
 * master connection string is fetched through the static security proxy with the session id, and
 * the application table is read and bound to the upper grid. Each move in that grid reloads the
 * lower grid with the selected application's entities, and each move in the lower grid updates the
 * selected entity row. Toolbar buttons open edit dialogs on the selected rows, Next hands the
 * selected application to a follow-on form, and closing logs the session out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace TrdInfConfigurator
{
	/// <summary>
	/// Main form of the program, started from Main; it holds the selected rows and the connection
	/// string that every handler below reads.
	/// </summary>
	public class CfTrdApp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Application row currently selected in the upper grid, or null when there is none; during
		/// Add it briefly holds the new, not yet listed row that the dialog fills.
		/// </summary>
		public System.Data.DataRow mdrTrdApp = null;
		/// <summary>
		/// Entity row currently selected in the lower grid, or null; during Add it briefly holds
		/// the new row that the dialog fills.
		/// </summary>
		public System.Data.DataRow mdrTrdEty = null;
		
		// the datatables that hold third party application data.
		private System.Data.DataTable	mdtTrdApp;
		/// <summary>
		/// Stays null until edgTrdApp_CurrentCellChanged first loads it, so
		/// edgTrdEty_CurrentCellChanged must not run before that.
		/// </summary>
		private System.Data.DataTable	mdtTrdEty;

		private System.Windows.Forms.Panel epanTrdApp;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel epanTrdEty;
		private System.Windows.Forms.Panel epanTrdAppTB;
		private System.Windows.Forms.Panel epanTrdEtyTB;
		private System.Windows.Forms.DataGrid edgTrdApp;
		private System.Windows.Forms.DataGrid edgTrdEty;
		private System.Windows.Forms.ToolBar etbTrdApp;
		private System.Windows.Forms.ToolBar etbTrdEty;
		private System.Windows.Forms.ToolBarButton etbbtnTrdAppAdd;
		private System.Windows.Forms.ToolBarButton etbbtnTrdAppModify;
		private System.Windows.Forms.ToolBarButton etbbtnTrdEtyAdd;
		private System.Windows.Forms.ToolBarButton etbbtnTrdEtyModify;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton etbbtnDbMap;
		private System.Windows.Forms.Panel epanWizard;
		private System.Windows.Forms.Button ebtnNext;
		private System.Data.DataSet dataSet1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Designer-built tables that only give the grids a schema at design time; Load disposes
		/// them and binds the grids to tables read from the database.
		/// </summary>
		private System.Data.DataTable edtTrdApp;
		private System.Data.DataTable edtTrdEty;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataColumn dataColumn7;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button ebtnFinish;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ebtnService;
		/// <summary>
		/// Never shown; only its image is copied onto ebtnService to mark the service state.
		/// </summary>
		private System.Windows.Forms.PictureBox epbxStop;
		private System.Windows.Forms.PictureBox epbxStart;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared by every instance and by the Closing handler, which logs the session out through
        /// it.
        /// </summary>
        public static TrdInfConfigurator.VELTEVIKSecurity.VELTEVIKSecurity proxySecurity = new TrdInfConfigurator.VELTEVIKSecurity.VELTEVIKSecurity();
		
		/// <summary>
		/// Session id taken from the login dialog in Load; it is passed to the proxy and to the
		/// follow-on forms.
		/// </summary>
		public string mstrAppSessId = "";
		/// <summary>
		/// Starts empty and is filled from the proxy's reply in Load; every query and dialog uses
		/// it afterwards.
		/// </summary>
		public string mstrCon		= "";
		
		/// <summary>
		/// Only builds the controls; no data is read until the Load event runs.
		/// </summary>
		public CfTrdApp() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CfTrdApp));
			this.epanTrdApp = new System.Windows.Forms.Panel();
			this.edgTrdApp = new System.Windows.Forms.DataGrid();
			this.dataSet1 = new System.Data.DataSet();
			this.edtTrdApp = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.edtTrdEty = new System.Data.DataTable();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.epanTrdAppTB = new System.Windows.Forms.Panel();
			this.etbTrdApp = new System.Windows.Forms.ToolBar();
			this.etbbtnTrdAppAdd = new System.Windows.Forms.ToolBarButton();
			this.etbbtnTrdAppModify = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.etbbtnDbMap = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.epanWizard = new System.Windows.Forms.Panel();
			this.epbxStart = new System.Windows.Forms.PictureBox();
			this.epbxStop = new System.Windows.Forms.PictureBox();
			this.ebtnService = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.ebtnFinish = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ebtnNext = new System.Windows.Forms.Button();
			this.epanTrdEty = new System.Windows.Forms.Panel();
			this.edgTrdEty = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.epanTrdEtyTB = new System.Windows.Forms.Panel();
			this.etbTrdEty = new System.Windows.Forms.ToolBar();
			this.etbbtnTrdEtyAdd = new System.Windows.Forms.ToolBarButton();
			this.etbbtnTrdEtyModify = new System.Windows.Forms.ToolBarButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.epanTrdApp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edgTrdApp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtTrdApp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtTrdEty)).BeginInit();
			this.epanTrdAppTB.SuspendLayout();
			this.epanWizard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.epbxStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epbxStop)).BeginInit();
			this.epanTrdEty.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edgTrdEty)).BeginInit();
			this.epanTrdEtyTB.SuspendLayout();
			this.SuspendLayout();
			// 
			// epanTrdApp
			// 
			this.epanTrdApp.Controls.Add(this.edgTrdApp);
			this.epanTrdApp.Controls.Add(this.epanTrdAppTB);
			this.epanTrdApp.Dock = System.Windows.Forms.DockStyle.Top;
			this.epanTrdApp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.epanTrdApp.Location = new System.Drawing.Point(0, 0);
			this.epanTrdApp.Name = "epanTrdApp";
			this.epanTrdApp.Size = new System.Drawing.Size(794, 256);
			this.epanTrdApp.TabIndex = 0;
			// 
			// edgTrdApp
			// 
			this.edgTrdApp.AllowNavigation = false;
			this.edgTrdApp.CaptionBackColor = System.Drawing.Color.Blue;
			this.edgTrdApp.CaptionForeColor = System.Drawing.Color.White;
			this.edgTrdApp.CaptionText = "NordeTra Third Party Applications";
			this.edgTrdApp.DataMember = "TrdApp_TrdApplication";
			this.edgTrdApp.DataSource = this.dataSet1;
			this.edgTrdApp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edgTrdApp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edgTrdApp.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.edgTrdApp.Location = new System.Drawing.Point(0, 32);
			this.edgTrdApp.Name = "edgTrdApp";
			this.edgTrdApp.ReadOnly = true;
			this.edgTrdApp.Size = new System.Drawing.Size(794, 224);
			this.edgTrdApp.TabIndex = 2;
			this.edgTrdApp.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.edgTrdApp.CurrentCellChanged += new System.EventHandler(this.edgTrdApp_CurrentCellChanged);
			// 
			// dataSet1
			// 
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Locale = new System.Globalization.CultureInfo("en-US");
			this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
																		  this.edtTrdApp,
																		  this.edtTrdEty});
			// 
			// edtTrdApp
			// 
			this.edtTrdApp.Columns.AddRange(new System.Data.DataColumn[] {
																			 this.dataColumn1,
																			 this.dataColumn2,
																			 this.dataColumn3,
																			 this.dataColumn4});
			this.edtTrdApp.TableName = "TrdApp_TrdApplication";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "TrdApp_id";
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "TrdApp_nm";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "TrdApp_isdata";
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "TrdApp_xslt";
			// 
			// edtTrdEty
			// 
			this.edtTrdEty.Columns.AddRange(new System.Data.DataColumn[] {
																			 this.dataColumn5,
																			 this.dataColumn6,
																			 this.dataColumn7});
			this.edtTrdEty.TableName = "TrdEty_TrdEntity";
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "TrdEty_id";
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "TrdApp_id";
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "TrdEty_nm";
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.edgTrdApp;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "TrdApp_TrdApplication";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Application Name";
			this.dataGridTextBoxColumn1.MappingName = "TrdApp_nm";
			this.dataGridTextBoxColumn1.Width = 146;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "XSL Location";
			this.dataGridTextBoxColumn2.MappingName = "TrdApp_xslt";
			this.dataGridTextBoxColumn2.Width = 546;
			// 
			// epanTrdAppTB
			// 
			this.epanTrdAppTB.Controls.Add(this.etbTrdApp);
			this.epanTrdAppTB.Dock = System.Windows.Forms.DockStyle.Top;
			this.epanTrdAppTB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.epanTrdAppTB.Location = new System.Drawing.Point(0, 0);
			this.epanTrdAppTB.Name = "epanTrdAppTB";
			this.epanTrdAppTB.Size = new System.Drawing.Size(794, 32);
			this.epanTrdAppTB.TabIndex = 0;
			// 
			// etbTrdApp
			// 
			this.etbTrdApp.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.etbTrdApp.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.etbbtnTrdAppAdd,
																						 this.etbbtnTrdAppModify,
																						 this.toolBarButton1,
																						 this.etbbtnDbMap});
			// Top: see ThirdPartyDbConfigForm (Mono resizes a toolbar docked Fill against its panel over and over).
			this.etbTrdApp.Dock = System.Windows.Forms.DockStyle.Top;
			this.etbTrdApp.DropDownArrows = true;
			this.etbTrdApp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.etbTrdApp.ImageList = this.imageList1;
			this.etbTrdApp.Location = new System.Drawing.Point(0, 0);
			this.etbTrdApp.Name = "etbTrdApp";
			this.etbTrdApp.ShowToolTips = true;
			this.etbTrdApp.Size = new System.Drawing.Size(794, 28);
			this.etbTrdApp.TabIndex = 1;
			this.etbTrdApp.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.etbTrdApp_ButtonClick);
			// 
			// etbbtnTrdAppAdd
			// 
			this.etbbtnTrdAppAdd.ImageIndex = 0;
			this.etbbtnTrdAppAdd.Name = "etbbtnTrdAppAdd";
			this.etbbtnTrdAppAdd.ToolTipText = "Add Application";
			// 
			// etbbtnTrdAppModify
			// 
			this.etbbtnTrdAppModify.ImageIndex = 6;
			this.etbbtnTrdAppModify.Name = "etbbtnTrdAppModify";
			this.etbbtnTrdAppModify.ToolTipText = "Modify Application";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// etbbtnDbMap
			// 
			this.etbbtnDbMap.ImageIndex = 3;
			this.etbbtnDbMap.Name = "etbbtnDbMap";
			this.etbbtnDbMap.ToolTipText = "Add/Modify Databases";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 256);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(794, 8);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// epanWizard
			// 
			this.epanWizard.Controls.Add(this.epbxStart);
			this.epanWizard.Controls.Add(this.epbxStop);
			this.epanWizard.Controls.Add(this.ebtnService);
			this.epanWizard.Controls.Add(this.label2);
			this.epanWizard.Controls.Add(this.ebtnFinish);
			this.epanWizard.Controls.Add(this.label1);
			this.epanWizard.Controls.Add(this.ebtnNext);
			this.epanWizard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.epanWizard.Location = new System.Drawing.Point(0, 482);
			this.epanWizard.Name = "epanWizard";
			this.epanWizard.Size = new System.Drawing.Size(794, 56);
			this.epanWizard.TabIndex = 3;
			// 
			// epbxStart
			// 
			this.epbxStart.Image = ((System.Drawing.Image)(resources.GetObject("epbxStart.Image")));
			this.epbxStart.Location = new System.Drawing.Point(232, 16);
			this.epbxStart.Name = "epbxStart";
			this.epbxStart.Size = new System.Drawing.Size(16, 16);
			this.epbxStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.epbxStart.TabIndex = 7;
			this.epbxStart.TabStop = false;
			this.epbxStart.Visible = false;
			// 
			// epbxStop
			// 
			this.epbxStop.Image = ((System.Drawing.Image)(resources.GetObject("epbxStop.Image")));
			this.epbxStop.Location = new System.Drawing.Point(272, 16);
			this.epbxStop.Name = "epbxStop";
			this.epbxStop.Size = new System.Drawing.Size(16, 16);
			this.epbxStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.epbxStop.TabIndex = 6;
			this.epbxStop.TabStop = false;
			this.epbxStop.Visible = false;
			// 
			// ebtnService
			// 
			this.ebtnService.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.ebtnService.Location = new System.Drawing.Point(16, 8);
			this.ebtnService.Name = "ebtnService";
			this.ebtnService.Size = new System.Drawing.Size(112, 38);
			this.ebtnService.TabIndex = 4;
			this.ebtnService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ebtnService.Click += new System.EventHandler(this.ebtnService_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(736, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "&Close";
			// 
			// ebtnFinish
			// 
			this.ebtnFinish.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ebtnFinish.Image = ((System.Drawing.Image)(resources.GetObject("ebtnFinish.Image")));
			this.ebtnFinish.Location = new System.Drawing.Point(712, 8);
			this.ebtnFinish.Name = "ebtnFinish";
			this.ebtnFinish.Size = new System.Drawing.Size(75, 23);
			this.ebtnFinish.TabIndex = 2;
			this.ebtnFinish.Text = "&C";
			this.ebtnFinish.Click += new System.EventHandler(this.ebtnFinish_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(648, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Next";
			// 
			// ebtnNext
			// 
			this.ebtnNext.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ebtnNext.Image = ((System.Drawing.Image)(resources.GetObject("ebtnNext.Image")));
			this.ebtnNext.Location = new System.Drawing.Point(624, 8);
			this.ebtnNext.Name = "ebtnNext";
			this.ebtnNext.Size = new System.Drawing.Size(75, 23);
			this.ebtnNext.TabIndex = 0;
			this.ebtnNext.Text = "&N";
			this.ebtnNext.Click += new System.EventHandler(this.ebtnNext_Click);
			// 
			// epanTrdEty
			// 
			this.epanTrdEty.Controls.Add(this.edgTrdEty);
			this.epanTrdEty.Controls.Add(this.epanTrdEtyTB);
			this.epanTrdEty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.epanTrdEty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.epanTrdEty.Location = new System.Drawing.Point(0, 264);
			this.epanTrdEty.Name = "epanTrdEty";
			this.epanTrdEty.Size = new System.Drawing.Size(794, 218);
			this.epanTrdEty.TabIndex = 4;
			// 
			// edgTrdEty
			// 
			this.edgTrdEty.CaptionBackColor = System.Drawing.Color.Blue;
			this.edgTrdEty.CaptionForeColor = System.Drawing.Color.White;
			this.edgTrdEty.CaptionText = "Third Party Entity Types";
			this.edgTrdEty.DataMember = "TrdEty_TrdEntity";
			this.edgTrdEty.DataSource = this.dataSet1;
			this.edgTrdEty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edgTrdEty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edgTrdEty.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.edgTrdEty.Location = new System.Drawing.Point(0, 32);
			this.edgTrdEty.Name = "edgTrdEty";
			this.edgTrdEty.ReadOnly = true;
			this.edgTrdEty.Size = new System.Drawing.Size(794, 186);
			this.edgTrdEty.TabIndex = 2;
			this.edgTrdEty.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle2});
			this.edgTrdEty.CurrentCellChanged += new System.EventHandler(this.edgTrdEty_CurrentCellChanged);
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.DataGrid = this.edgTrdEty;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn3});
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle2.MappingName = "TrdEty_TrdEntity";
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Entity Name";
			this.dataGridTextBoxColumn3.MappingName = "TrdEty_nm";
			this.dataGridTextBoxColumn3.Width = 200;
			// 
			// epanTrdEtyTB
			// 
			this.epanTrdEtyTB.Controls.Add(this.etbTrdEty);
			this.epanTrdEtyTB.Dock = System.Windows.Forms.DockStyle.Top;
			this.epanTrdEtyTB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.epanTrdEtyTB.Location = new System.Drawing.Point(0, 0);
			this.epanTrdEtyTB.Name = "epanTrdEtyTB";
			this.epanTrdEtyTB.Size = new System.Drawing.Size(794, 32);
			this.epanTrdEtyTB.TabIndex = 0;
			// 
			// etbTrdEty
			// 
			this.etbTrdEty.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.etbTrdEty.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.etbbtnTrdEtyAdd,
																						 this.etbbtnTrdEtyModify});
			// Top: see ThirdPartyDbConfigForm (Mono resizes a toolbar docked Fill against its panel over and over).
			this.etbTrdEty.Dock = System.Windows.Forms.DockStyle.Top;
			this.etbTrdEty.DropDownArrows = true;
			this.etbTrdEty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.etbTrdEty.ImageList = this.imageList1;
			this.etbTrdEty.Location = new System.Drawing.Point(0, 0);
			this.etbTrdEty.Name = "etbTrdEty";
			this.etbTrdEty.ShowToolTips = true;
			this.etbTrdEty.Size = new System.Drawing.Size(794, 28);
			this.etbTrdEty.TabIndex = 2;
			this.etbTrdEty.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.etbTrdEty_ButtonClick);
			// 
			// etbbtnTrdEtyAdd
			// 
			this.etbbtnTrdEtyAdd.ImageIndex = 0;
			this.etbbtnTrdEtyAdd.Name = "etbbtnTrdEtyAdd";
			this.etbbtnTrdEtyAdd.ToolTipText = "Add Entity Type supported by Application";
			// 
			// etbbtnTrdEtyModify
			// 
			this.etbbtnTrdEtyModify.ImageIndex = 6;
			this.etbbtnTrdEtyModify.Name = "etbbtnTrdEtyModify";
			this.etbbtnTrdEtyModify.ToolTipText = "Modify Entity Type supported by Application";
			// 
			// CfTrdApp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 538);
			this.Controls.Add(this.epanTrdEty);
			this.Controls.Add(this.epanWizard);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.epanTrdApp);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfTrdApp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Third Party Applications";
			this.Load += new System.EventHandler(this.CfTrdApp_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CfTrdApp_Closing);
			this.epanTrdApp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edgTrdApp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtTrdApp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtTrdEty)).EndInit();
			this.epanTrdAppTB.ResumeLayout(false);
			this.epanTrdAppTB.PerformLayout();
			this.epanWizard.ResumeLayout(false);
			this.epanWizard.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.epbxStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epbxStop)).EndInit();
			this.epanTrdEty.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edgTrdEty)).EndInit();
			this.epanTrdEtyTB.ResumeLayout(false);
			this.epanTrdEtyTB.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Exits early so that only one instance runs; the title passed below must match this
			// form's Text for the earlier window to be found.
			if (ProcessUtils.ThisProcessIsAlreadyRunning())
			{
				MessageBox.Show("One instance of this application is already running and hence cannot start the other.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ProcessUtils.SetFocusToPreviousInstance("Third Party Applications");
				return;
			}

			Application.Run(new CfTrdApp());
		}

		/// <summary>
		/// Order matters: login, service check, connection string, then the application table, and
		/// last the entity table through the cell-changed handler.
		/// </summary>
		private void CfTrdApp_Load(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlConnection	lsqlc = null;
			try {
				CfLogin lfrmOld = new CfLogin();
				DialogResult ldlgrLogin = lfrmOld.ShowDialog(this);
				// Each dialog is disposed when it closes: Mono's finalizer fails disposing one (GDI+ InvalidParameter).
				lfrmOld.Dispose();
				// A cancelled login closes the form before any database work.
				if (ldlgrLogin == DialogResult.Cancel) {
					this.Close();
					return;
				}

				System.ServiceProcess.ServiceController ledna = GetMonService();
				// States other than Running and Stopped, such as a pending start, leave the button
				// text and image unchanged.
				if (ledna == null) {
					MessageBox.Show(this, "veltevik Windows Folder QualaTec not found", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				} else if (ledna.Status == System.ServiceProcess.ServiceControllerStatus.Running) {
					ebtnService.Text = "Stop Service";
					ebtnService.Image = this.epbxStop.Image;
				} else if (ledna.Status == System.ServiceProcess.ServiceControllerStatus.Stopped) {
					ebtnService.Text = "Start Service";
					ebtnService.Image = this.epbxStart.Image;
				}

				// Read from the login form after its Dispose call; it is a plain field on that
				// object, so the value is still there.
				mstrAppSessId = lfrmOld.mstrAppSessId;
				
				XmlNode xmln = CfTrdApp.proxySecurity.GetMasterConnectionString(mstrAppSessId);
				object		lobjResult;
				// The by-ref result starts as the current (empty) connection string and GetResult
				// replaces it with the value carried in the reply node.
				lobjResult	= mstrCon;
				OITCommunicator.GetResult(xmln, ref lobjResult);
				mstrCon = (string)lobjResult;

				lsqlc = new System.Data.SqlClient.SqlConnection(mstrCon);
				lsqlc.Open();

				// The designer tables are dropped so that the grids can be bound straight to the
				// tables read below.
				dataSet1.Tables[0].Dispose();
				dataSet1.Tables[1].Dispose();
				dataSet1.Tables.Clear();

				string lstrSql = "select * from TrdApp_TrdApplication";
				System.Data.SqlClient.SqlCommand lsqlcom = new System.Data.SqlClient.SqlCommand(lstrSql, lsqlc, null);
				System.Data.SqlClient.SqlDataAdapter lsqldaAdapter = new System.Data.SqlClient.SqlDataAdapter(lsqlcom);
				System.Data.DataSet ldsFnHds = new System.Data.DataSet();
				lsqldaAdapter.Fill(ldsFnHds);
				// The adapter names its first table Table, so it is renamed to the grid's mapping
				// name to keep the column styles from dataGridTableStyle1.
				ldsFnHds.Tables[0].TableName = "TrdApp_TrdApplication";
				mdtTrdApp = ldsFnHds.Tables["TrdApp_TrdApplication"];
				// Detaching the table from the temporary DataSet leaves it as a standalone table
				// that the form keeps and binds directly.
				ldsFnHds.Tables.Remove(mdtTrdApp);
				// Mono opens an editor in a read-only grid of an empty table (and fails) unless the view refuses new rows.
				mdtTrdApp.DefaultView.AllowNew = false;
				edgTrdApp.SetDataBinding(mdtTrdApp, null);

				// Called by hand because binding alone does not run the handler here; with
				// mdrTrdApp still null its same-row guard cannot skip, so the entity grid is
				// always loaded.
				edgTrdApp_CurrentCellChanged(this, null);
			} catch (Exception lexc) {
				MessageBox.Show(this, lexc.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} finally {
				if (lsqlc != null) {
					lsqlc.Close();
					lsqlc.Dispose();
				}
			}
		}

		/// <summary>
		/// Handles the three application buttons; each test runs in turn, but a click matches only
		/// one button.
		/// </summary>
		private void etbTrdApp_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try {
				if (e.Button == etbbtnTrdAppAdd) {
					// Mono's grid never selects rows added to a table that was empty when it was bound, so an
					// empty table is unbound while the dialog adds to it and bound again after.
					if (mdtTrdApp.DefaultView.Count == 0) { edgTrdApp.SetDataBinding(null, null); }
					mdrTrdApp = mdtTrdApp.NewRow();
					CfTrdAppM lwfrmTrdApp = new CfTrdAppM(ref mdtTrdApp, ref mdrTrdApp, mstrCon);
					DialogResult ldlgrResult = lwfrmTrdApp.ShowDialog(this);
					lwfrmTrdApp.Dispose();
					if (edgTrdApp.DataSource == null) { edgTrdApp.SetDataBinding(mdtTrdApp, null); }
					// On cancel the dialog may have left mdrTrdApp pointing at the unlisted new
					// row, so it is reset to the grid's current row, or null when the index is -1
					// or past the end.
					if (ldlgrResult == DialogResult.Cancel || ldlgrResult == DialogResult.Abort) {
						if (edgTrdApp.CurrentRowIndex == -1 || edgTrdApp.CurrentRowIndex >= mdtTrdApp.DefaultView.Count) {
							mdrTrdApp = null;
						} else {
							mdrTrdApp = mdtTrdApp.DefaultView[edgTrdApp.CurrentRowIndex].Row;
						}
						return;
					}
					// Clearing the row makes the next cell-changed call treat the selection as new
					// and reload entities.
					mdrTrdApp = null;
					// Moves to the last row, where the added row is expected; if that index is 0
					// (the table had one row) the grid may see no change, so the handler is called
					// directly.
					edgTrdApp.CurrentRowIndex = mdtTrdApp.DefaultView.Count - 1;
					if (edgTrdApp.CurrentRowIndex == 0) {
						edgTrdApp_CurrentCellChanged(this, null);
					}
				}
				
				if (e.Button == etbbtnTrdAppModify) {
					// The application whose id is 1 is protected: it can be neither edited nor
					// given databases or entity types.
					if (mdrTrdApp != null && mdrTrdApp["trdapp_id"].ToString() == "1") {
						MessageBox.Show(this, "Default-Application cannot be Modified or Deleted.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					if (mdrTrdApp == null) {
						return;
					}
					CfTrdAppM lwfrmTrdApp = new CfTrdAppM(ref mdtTrdApp, ref mdrTrdApp, mstrCon);
					DialogResult ldlgrResult = lwfrmTrdApp.ShowDialog(this);
					lwfrmTrdApp.Dispose();
					if (ldlgrResult == DialogResult.Cancel || ldlgrResult == DialogResult.Abort) {
						return;
					}
					mdrTrdApp = null;
					// Jumping to the last row and back forces a change of current row; with
					// mdrTrdApp cleared, the handler then reloads entities for the row at the
					// saved index, for example 2 to 4 to 2 in a five-row view.
					int lintCurrentRowIndex = edgTrdApp.CurrentRowIndex;
					edgTrdApp.CurrentRowIndex = mdtTrdApp.DefaultView.Count - 1;
					edgTrdApp.CurrentRowIndex = lintCurrentRowIndex;
					edgTrdApp_CurrentCellChanged(this, null);
				}
				
				if (e.Button == etbbtnDbMap) {
					if (mdrTrdApp != null && mdrTrdApp["trdapp_id"].ToString() == "1") {
						MessageBox.Show(this, "Default-Application cannot have Databases.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					if (mdrTrdApp == null) {
						return;
					}
					// Database mapping works on the selected application; its result is not read
					// here.
					ThirdPartyDbConfigForm lfrmCfgDb = new ThirdPartyDbConfigForm(mdrTrdApp, mstrCon);
					lfrmCfgDb.ShowDialog(this);
					lfrmCfgDb.Dispose();
				}
			} catch (Exception lexc) {
				MessageBox.Show(this, lexc.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void etbTrdEty_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The id check runs before the button test, so both entity buttons are blocked while
			// the protected application is selected.
			if (mdrTrdApp != null && mdrTrdApp["trdapp_id"].ToString() == "1") {
				MessageBox.Show(this, "Entity Types cannot exists with Default-Application.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			if (e.Button == etbbtnTrdEtyAdd) {
				if (mdrTrdApp == null) {
					return;
				}
				if (mdtTrdEty.DefaultView.Count == 0) { edgTrdEty.SetDataBinding(null, null); }
				mdrTrdEty = mdtTrdEty.NewRow();
				// The new entity is tied to its parent by copying the application's id before the
				// dialog opens.
				mdrTrdEty["TrdApp_id"] = mdrTrdApp["TrdApp_id"];
				CfTrdEtyM lwfrmTrdEty = new CfTrdEtyM(mdrTrdApp, ref mdtTrdEty, ref mdrTrdEty, mstrCon);
				DialogResult ldlgrResult = lwfrmTrdEty.ShowDialog(this);
				lwfrmTrdEty.Dispose();
				if (edgTrdEty.DataSource == null) { edgTrdEty.SetDataBinding(mdtTrdEty, null); }
				// Cancel resets the selection the same way as for applications, so mdrTrdEty never
				// stays on an unlisted row.
				if (ldlgrResult == DialogResult.Cancel || ldlgrResult == DialogResult.Abort) {
					if (edgTrdEty.CurrentRowIndex == -1 || edgTrdEty.CurrentRowIndex >= mdtTrdEty.DefaultView.Count) {
						mdrTrdEty = null;
					} else {
						mdrTrdEty = mdtTrdEty.DefaultView[edgTrdEty.CurrentRowIndex].Row;
					}
					return;
				}
				mdrTrdEty = null;
				// Same last-row move as for applications; when only one row exists the index stays
				// 0, so the handler is called directly.
				edgTrdEty.CurrentRowIndex = mdtTrdEty.DefaultView.Count - 1;
				if (edgTrdEty.CurrentRowIndex == 0) {
					edgTrdEty_CurrentCellChanged(this, null);
				}
			}
			
			if (e.Button == etbbtnTrdEtyModify) {
				if (mdrTrdEty == null) {
					return;
				}
				CfTrdEtyM lwfrmTrdEty = new CfTrdEtyM(mdrTrdApp, ref mdtTrdEty, ref mdrTrdEty, mstrCon);
				DialogResult ldlgrResult = lwfrmTrdEty.ShowDialog(this);
				lwfrmTrdEty.Dispose();
				if (ldlgrResult == DialogResult.Cancel || ldlgrResult == DialogResult.Abort) {
					return;
				}
				mdrTrdEty = null;
				// Leaves and returns to the saved row so the grid redraws it, then the handler
				// re-reads the row at that index into mdrTrdEty.
				int lintCurrentRowIndex = edgTrdEty.CurrentRowIndex;
				edgTrdEty.CurrentRowIndex = mdtTrdEty.DefaultView.Count - 1;
				edgTrdEty.CurrentRowIndex = lintCurrentRowIndex;
				edgTrdEty_CurrentCellChanged(this, null);
			}
		}

		/// <summary>
		/// Does nothing when no application is selected; otherwise this form hides and is passed to
		/// the next form.
		/// </summary>
		private void ebtnNext_Click(object sender, System.EventArgs e)
		{
			if (mdrTrdApp != null) {
				this.Hide();
				// The column value is compared as lowered text, so a boolean true (text True)
				// picks the data form and anything else, including DBNull, picks the XML form.
				if (mdrTrdApp["TrdApp_isnative"].ToString().ToLower() == "true") {
					CfWinFldData lfrmCfMon = new CfWinFldData(this, mdrTrdApp, mstrCon, mstrAppSessId);
					lfrmCfMon.Show();
				} else {
					CfWinFldXml lfrmCfMon = new CfWinFldXml(this, mdrTrdApp, mstrCon, mstrAppSessId);
					lfrmCfMon.Show();
				}
			}
		}

		/// <summary>
		/// Keeps mdrTrdApp in step with the upper grid and, on each new selection, reloads the
		/// lower grid's table from the database.
		/// </summary>
		private void edgTrdApp_CurrentCellChanged(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlConnection	lsqlc = null;
			try {
				// Skips the reload when the selected row has not changed. An index of -1 (on Mono, an
				// index past the rows of an empty table) means the grid has no current row.
				if (edgTrdApp.CurrentRowIndex != -1  &&  edgTrdApp.CurrentRowIndex < mdtTrdApp.DefaultView.Count  &&  mdrTrdApp == mdtTrdApp.DefaultView[edgTrdApp.CurrentRowIndex].Row) {
					return;
				}
				string lstrSql; 
				object lobjTrdAppId = null;
				// With no valid current row the query asks for entities whose TrdApp_id is null,
				// so the lower grid still gets a table with the right columns.
				if (edgTrdApp.CurrentRowIndex == -1 || edgTrdApp.CurrentRowIndex >= mdtTrdApp.DefaultView.Count) {
					mdrTrdApp = null;
					lstrSql = "select * from TrdEty_TrdEntity where TrdApp_id is null";
				} else {
					mdrTrdApp = mdtTrdApp.DefaultView[edgTrdApp.CurrentRowIndex].Row;
					lstrSql = "select * from TrdEty_TrdEntity where TrdApp_id = @TrdApp_id"; 
					lobjTrdAppId = mdrTrdApp["TrdApp_id"];
				}
				lsqlc = new System.Data.SqlClient.SqlConnection(mstrCon);
				lsqlc.Open();
				System.Data.SqlClient.SqlCommand lsqlcom = new System.Data.SqlClient.SqlCommand(lstrSql, lsqlc, null);
				if (lobjTrdAppId != null) {
					// Added only for the filtered query, which is the only one that contains the
					// parameter.
					lsqlcom.Parameters.AddWithValue("@TrdApp_id", lobjTrdAppId);
				}
				System.Data.SqlClient.SqlDataAdapter lsqldaAdapter = new System.Data.SqlClient.SqlDataAdapter(lsqlcom);
				System.Data.DataSet ldsFnHds = new System.Data.DataSet();
				lsqldaAdapter.Fill(ldsFnHds);
				ldsFnHds.Tables[0].TableName = "TrdEty_TrdEntity";
				mdtTrdEty = ldsFnHds.Tables["TrdEty_TrdEntity"];
				ldsFnHds.Tables.Remove(mdtTrdEty);
				// Rows can be added only through the dialogs, not in the grid.
				mdtTrdEty.DefaultView.AllowNew = false;
				edgTrdEty.SetDataBinding(mdtTrdEty, null);
				// Runs the entity handler so mdrTrdEty follows the new table's first row, or
				// becomes null when it is empty.
				edgTrdEty_CurrentCellChanged(this, null);
			} catch (Exception lexc) {
				MessageBox.Show(this, lexc.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} finally {
				if (lsqlc != null) {
					lsqlc.Close();
					lsqlc.Dispose();
				}
			}
		}

		private void edgTrdEty_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Skips work when the grid still points at the row already held; otherwise the held
			// row is taken from the view, or set to null for no row.
			if (edgTrdEty.CurrentRowIndex != -1  &&  edgTrdEty.CurrentRowIndex < mdtTrdEty.DefaultView.Count  &&  mdrTrdEty == mdtTrdEty.DefaultView[edgTrdEty.CurrentRowIndex].Row) {
				return;
			}
			if (edgTrdEty.CurrentRowIndex == -1 || edgTrdEty.CurrentRowIndex >= mdtTrdEty.DefaultView.Count) {
				mdrTrdEty = null;
			} else {
				mdrTrdEty = mdtTrdEty.DefaultView[edgTrdEty.CurrentRowIndex].Row;
			}
		}

		private void ebtnFinish_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Runs on every close, including the close button; the logout reply is parsed into a
        /// string that is not used.
        /// </summary>
        private void CfTrdApp_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XmlNode xmln = CfTrdApp.proxySecurity.Logout(mstrAppSessId);
            string x = "";
            object result = x;
            OITCommunicator.GetResult(xmln, ref result);
        }

        /// <summary>
        /// Returns the folder-qualatec, or null when no installed service has that name.
        /// The name is compared in lower case.
        /// </summary>
        private System.ServiceProcess.ServiceController GetMonService() {
			// Scans every installed service and returns the first whose name matches.
			System.ServiceProcess.ServiceController[] Svcs = System.ServiceProcess.ServiceController.GetServices();
			System.ServiceProcess.ServiceController ledna = null;
			for (int i=0; ledna == null && i < Svcs.Length; ++i) {
				if (Svcs[i].ServiceName.ToLower() == "drarara") {
					ledna = Svcs[i];
					break;
				}
			}
			return ledna;
		}

		/// <summary>
		/// The button text records the last known service state; when the real state disagrees, the
		/// click only brings the text and image back in line and does nothing to the service.
		/// </summary>
		private void ebtnService_Click(object sender, System.EventArgs e)
		{
			try {
            System.ServiceProcess.ServiceController ledna = GetMonService();
            if (ledna == null) {
                MessageBox.Show(this, "veltevik Windows Folder QualaTec not found", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } else if (ledna.Status == System.ServiceProcess.ServiceControllerStatus.Running) {
                if (ebtnService.Text == "Start Service") {
                    MessageBox.Show(this, "veltevik Windows Folder QualaTec is already running", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ebtnService.Text = "Stop Service";
                    ebtnService.Image = this.epbxStop.Image;
                    return;
                }

                ledna.Stop();
                // Polls up to 120 times, one second apart (about two minutes), on the UI thread,
                // so the form does not respond while it waits.
                for (int i=0; i< 120; ++i) {
                    ledna.Refresh();
                    if (ledna.Status == System.ServiceProcess.ServiceControllerStatus.Stopped) {
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                ledna.Refresh();
                // A final refresh decides the outcome; a service still not stopped leaves the
                // button as Stop Service.
                if (ledna.Status != System.ServiceProcess.ServiceControllerStatus.Stopped) {
                    MessageBox.Show(this, "veltevik Windows Folder QualaTec cannot stop.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                ebtnService.Text = "Start Service";
                ebtnService.Image = this.epbxStart.Image;
            } else if (ledna.Status == System.ServiceProcess.ServiceControllerStatus.Stopped) {
					if (ebtnService.Text == "Stop Service") {
						MessageBox.Show(this, "veltevik Windows Folder QualaTec has already stopped", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						ebtnService.Text = "Start Service";
						ebtnService.Image = this.epbxStart.Image;
						return;
					}
					ledna.Start();
					// Same wait as for stopping, but for the Running state.
					for (int i=0; i< 120; ++i) {
						ledna.Refresh();
						if (ledna.Status == System.ServiceProcess.ServiceControllerStatus.Running) {
							break;
						}
						System.Threading.Thread.Sleep(1000);
					}
					ledna.Refresh();
					// If the service is not running after the wait, the button keeps the Start
					// Service text so the user can try again.
					if (ledna.Status != System.ServiceProcess.ServiceControllerStatus.Running) {
						MessageBox.Show(this, "veltevik Windows Folder QualaTec cannot start.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					ebtnService.Text = "Stop Service";
					ebtnService.Image = this.epbxStop.Image;
				}
			} catch (Exception lexc) {
				MessageBox.Show(this, lexc.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
