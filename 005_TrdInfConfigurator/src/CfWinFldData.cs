/*
 * Shows the Windows folders configured for one application row in a read-only grid and opens the
 * CfWinFldDataM dialog to add or change them. Load and the toolbar's active toggle each read the
 * folder rows from the controller database. For every row with a company they open a connection to
 * that company's database and fill the WinFld_oitfldnmpath column from its folder tables. The grid
 * is then bound to the new table. mdrWinFld holds the row the grid has current.
 * edgWinFld_CurrentCellChanged keeps it in step, and the add, modify and double-click paths clear
 * it and call that handler so it is read again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
namespace TrdInfConfigurator
{
	public class CfWinFldData : System.Windows.Forms.Form
	{
		/// <summary>
		/// Application row whose TrdApp_nm is shown in the header and whose TrdApp_id filters the
		/// queries and is copied into new folder rows.
		/// </summary>
		private DataRow mdrTrdApp;
		/// <summary>
		/// Table bound to the grid. Each reload replaces it with a new table, and it is handed by
		/// ref to CfWinFldDataM together with the other two rows.
		/// </summary>
		private DataTable mdtWinFld;
		/// <summary>
		/// Row the grid has current, or null when no row is current. Modify and double-click do
		/// nothing while it is null.
		/// </summary>
		private DataRow mdrWinFld;
		/// <summary>
		/// Form shown again when this one closes.
		/// </summary>
		private System.Windows.Forms.Form  mOwner;
		/// <summary>
		/// Session id sent with every proxySecurity call, and the connection string of the
		/// controller database that holds WinFld_WindowsFolders.
		/// </summary>
		private string mstrAppSessId, mstrCon;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel epanWizard;
		private System.Windows.Forms.Panel epanWA;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button ebtnFinish;
		private System.Data.DataSet dataSet1;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel epanWinFldTB;
		private System.Windows.Forms.Label elabAppNmValue;
		private System.Windows.Forms.Label elabAppNm;
		private System.Windows.Forms.ToolBar etbWinFld;
		private System.Windows.Forms.ToolBarButton etbbtnWinFldAdd;
		private System.Windows.Forms.ToolBarButton etbbtnWinFldModify;
		private System.Windows.Forms.DataGrid   edgWinFld;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Button button1;
		private System.Data.DataColumn dataColumn4;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
		private System.Windows.Forms.ToolBarButton etbbtnIsActive;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Sets none of the fields, so the owner, application row, connection string and session
		/// stay null.
		/// </summary>
		public CfWinFldData(Form lOwner)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Keeps the owner, application row, controller connection string and session id that Load
		/// and the toolbar rely on.
		/// </summary>
		public CfWinFldData(Form lOwner, DataRow drTrdApp, string constring, string mstAppSsId)
		{
			InitializeComponent();
			this.mOwner = lOwner;
			this.mdrTrdApp = drTrdApp;
			this.mstrCon = constring;
			this.mstrAppSessId = mstAppSsId;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CfWinFldData));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.epanWizard = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.ebtnFinish = new System.Windows.Forms.Button();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.epanWA = new System.Windows.Forms.Panel();
			this.edgWinFld = new System.Windows.Forms.DataGrid();
			this.dataSet1 = new System.Data.DataSet();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
			this.epanWinFldTB = new System.Windows.Forms.Panel();
			this.elabAppNmValue = new System.Windows.Forms.Label();
			this.elabAppNm = new System.Windows.Forms.Label();
			this.etbWinFld = new System.Windows.Forms.ToolBar();
			this.etbbtnWinFldAdd = new System.Windows.Forms.ToolBarButton();
			this.etbbtnWinFldModify = new System.Windows.Forms.ToolBarButton();
			this.etbbtnIsActive = new System.Windows.Forms.ToolBarButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.epanWizard.SuspendLayout();
			this.epanWA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edgWinFld)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			this.epanWinFldTB.SuspendLayout();
			this.SuspendLayout();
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
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			// 
			// epanWizard
			// 
			this.epanWizard.Controls.Add(this.label1);
			this.epanWizard.Controls.Add(this.button1);
			this.epanWizard.Controls.Add(this.ebtnFinish);
			this.epanWizard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.epanWizard.Location = new System.Drawing.Point(0, 392);
			this.epanWizard.Name = "epanWizard";
			this.epanWizard.Size = new System.Drawing.Size(626, 64);
			this.epanWizard.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(568, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 14);
			this.label1.TabIndex = 7;
			this.label1.Text = "&Finish";
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(544, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "&F";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// ebtnFinish
			// 
			this.ebtnFinish.Location = new System.Drawing.Point(712, 8);
			this.ebtnFinish.Name = "ebtnFinish";
			this.ebtnFinish.Size = new System.Drawing.Size(75, 23);
			this.ebtnFinish.TabIndex = 5;
			this.ebtnFinish.Text = "Finish";
			this.ebtnFinish.Click += new System.EventHandler(this.ebtnFinish_Click);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			this.imageList2.Images.SetKeyName(3, "");
			this.imageList2.Images.SetKeyName(4, "");
			this.imageList2.Images.SetKeyName(5, "");
			this.imageList2.Images.SetKeyName(6, "");
			this.imageList2.Images.SetKeyName(7, "");
			this.imageList2.Images.SetKeyName(8, "");
			this.imageList2.Images.SetKeyName(9, "");
			this.imageList2.Images.SetKeyName(10, "");
			// 
			// epanWA
			// 
			this.epanWA.Controls.Add(this.edgWinFld);
			this.epanWA.Controls.Add(this.epanWinFldTB);
			this.epanWA.Controls.Add(this.splitter1);
			this.epanWA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.epanWA.Location = new System.Drawing.Point(0, 0);
			this.epanWA.Name = "epanWA";
			this.epanWA.Size = new System.Drawing.Size(626, 392);
			this.epanWA.TabIndex = 1;
			// 
			// edgWinFld
			// 
			this.edgWinFld.CaptionBackColor = System.Drawing.Color.Blue;
			this.edgWinFld.CaptionForeColor = System.Drawing.Color.White;
			this.edgWinFld.CaptionText = "Windows Folders";
			this.edgWinFld.DataMember = "WinFld_WindowsFolders";
			this.edgWinFld.DataSource = this.dataSet1;
			this.edgWinFld.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edgWinFld.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.edgWinFld.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.edgWinFld.Location = new System.Drawing.Point(0, 35);
			this.edgWinFld.Name = "edgWinFld";
			this.edgWinFld.ReadOnly = true;
			this.edgWinFld.Size = new System.Drawing.Size(626, 357);
			this.edgWinFld.TabIndex = 1;
			this.edgWinFld.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.edgWinFld.DoubleClick += new System.EventHandler(this.edgWinFld_DoubleClick);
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
																			  this.dataColumn3,
																			  this.dataColumn4});
			this.dataTable1.TableName = "WinFld_WindowsFolders";
			// 
			// dataColumn1
			// 
			this.dataColumn1.Caption = "WinFld_nmpath";
			this.dataColumn1.ColumnName = "WinFld_nmpath";
			// 
			// dataColumn2
			// 
			this.dataColumn2.Caption = "WinFld_comnm";
			this.dataColumn2.ColumnName = "WinFld_comnm";
			// 
			// dataColumn3
			// 
			this.dataColumn3.Caption = "WinFld_oitfldnmpath";
			this.dataColumn3.ColumnName = "WinFld_oitfldnmpath";
			// 
			// dataColumn4
			// 
			this.dataColumn4.Caption = "WinFld_isactive";
			this.dataColumn4.ColumnName = "WinFld_isactive";
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.edgWinFld;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridBoolColumn1});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "WinFld_WindowsFolders";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Windows Folder NamePath";
			this.dataGridTextBoxColumn1.MappingName = "WinFld_nmpath";
			this.dataGridTextBoxColumn1.Width = 200;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "OIT Company Name";
			this.dataGridTextBoxColumn2.MappingName = "WinFld_comnm";
			this.dataGridTextBoxColumn2.Width = 108;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "OIT Folder Name";
			this.dataGridTextBoxColumn3.MappingName = "WinFld_oitfldnmpath";
			this.dataGridTextBoxColumn3.Width = 200;
			// 
			// dataGridBoolColumn1
			// 
			this.dataGridBoolColumn1.HeaderText = "Is Active";
			this.dataGridBoolColumn1.MappingName = "WinFld_isactive";
			this.dataGridBoolColumn1.Width = 75;
			// 
			// epanWinFldTB
			// 
			this.epanWinFldTB.Controls.Add(this.elabAppNmValue);
			this.epanWinFldTB.Controls.Add(this.elabAppNm);
			this.epanWinFldTB.Controls.Add(this.etbWinFld);
			this.epanWinFldTB.Dock = System.Windows.Forms.DockStyle.Top;
			this.epanWinFldTB.Location = new System.Drawing.Point(0, 3);
			this.epanWinFldTB.Name = "epanWinFldTB";
			this.epanWinFldTB.Size = new System.Drawing.Size(626, 32);
			this.epanWinFldTB.TabIndex = 9;
			// 
			// elabAppNmValue
			// 
			this.elabAppNmValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.elabAppNmValue.Location = new System.Drawing.Point(240, 5);
			this.elabAppNmValue.Name = "elabAppNmValue";
			this.elabAppNmValue.Size = new System.Drawing.Size(240, 23);
			this.elabAppNmValue.TabIndex = 7;
			this.elabAppNmValue.Text = "elabAppNmValue";
			// 
			// elabAppNm
			// 
			this.elabAppNm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
																						 this.etbbtnIsActive});
			this.etbWinFld.ButtonSize = new System.Drawing.Size(23, 22);
			// Top: see ThirdPartyDbConfigForm (Mono resizes a toolbar docked Fill against its panel over and over).
			this.etbWinFld.Dock = System.Windows.Forms.DockStyle.Top;
			this.etbWinFld.DropDownArrows = true;
			this.etbWinFld.ImageList = this.imageList1;
			this.etbWinFld.Location = new System.Drawing.Point(0, 0);
			this.etbWinFld.Name = "etbWinFld";
			this.etbWinFld.ShowToolTips = true;
			this.etbWinFld.Size = new System.Drawing.Size(626, 28);
			this.etbWinFld.TabIndex = 2;
			this.etbWinFld.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.etbWinFld_ButtonClick);
			// 
			// etbbtnWinFldAdd
			// 
			this.etbbtnWinFldAdd.ImageIndex = 0;
			this.etbbtnWinFldAdd.Name = "etbbtnWinFldAdd";
			this.etbbtnWinFldAdd.ToolTipText = "Add Windows Folder to be Monitored";
			// 
			// etbbtnWinFldModify
			// 
			this.etbbtnWinFldModify.ImageIndex = 7;
			this.etbbtnWinFldModify.Name = "etbbtnWinFldModify";
			this.etbbtnWinFldModify.ToolTipText = "Modify  Windows Folder to be Monitored";
			// 
			// etbbtnIsActive
			// 
			this.etbbtnIsActive.ImageIndex = 8;
			this.etbbtnIsActive.Name = "etbbtnIsActive";
			this.etbbtnIsActive.Pushed = true;
			this.etbbtnIsActive.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.etbbtnIsActive.ToolTipText = "Toggle Active/All Folders";
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(626, 3);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// CfWinFldData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(626, 456);
			this.Controls.Add(this.epanWA);
			this.Controls.Add(this.epanWizard);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfWinFldData";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Windows Folders for DataFiles";
			this.Load += new System.EventHandler(this.CfWinFld_Load);
			this.Closed += new System.EventHandler(this.CfWinFld_Closed);
			this.epanWizard.ResumeLayout(false);
			this.epanWizard.PerformLayout();
			this.epanWA.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edgWinFld)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			this.epanWinFldTB.ResumeLayout(false);
			this.epanWinFldTB.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both this button and button1 just close the form, which makes CfWinFld_Closed show the
		/// owner again.
		/// </summary>
		private void ebtnFinish_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Reads the active folders of the application, fills in each row's company folder path and
		/// binds the result to the grid.
		/// </summary>
		private void CfWinFld_Load(object sender, System.EventArgs e)
		{
			SqlConnection conController = null;
			SqlConnection oitcon = null;
			try 
			{
				this.elabAppNmValue.Text = this.mdrTrdApp["TrdApp_nm"].ToString();
				// Doubles each ampersand so the label shows it rather than taking it as a
				// mnemonic: "A&B" becomes "A&&B" and displays as "A&B".
				this.elabAppNmValue.Text = this.elabAppNmValue.Text.Replace("&", "&&");

				conController = new SqlConnection(this.mstrCon);
				conController.Open();
				// Drops the table built by the designer. The grid is bound straight to mdtWinFld
				// below instead.
				this.dataSet1.Tables[0].Dispose();
				this.dataSet1.Tables.Clear();
				// IsNull turns a missing company into com_id 0 with the name "(Company From XML)".
				// WinFld_oitfldnmpath starts empty and is filled per row below. Only rows with
				// WinFld_isactive = 1 are read.
				string strSql = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, WinFld_WindowsFolders.rec_id, " +
					"WinFld_WindowsFolders.trdapp_id, WinFld_WindowsFolders.WinFld_dbfromxml, WinFld_WindowsFolders.WinFld_xslt, " +
					"IsNull(com_nm, '(Company From XML)') as WinFld_comnm, '' as WinFld_oitfldnmpath, " +
					"WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.WinFld_isactive, " +
					"WinFld_WindowsFolders.WinFld_isdata from WinFld_WindowsFolders " +
					"left join Com_Company on WinFld_WindowsFolders.com_id = Com_Company.com_id " +
					"where (TrdApp_id = @TrdAppId)" +
					"and(WinFld_isactive = 1)";
				SqlCommand cmdSql = new SqlCommand(strSql, conController);
				cmdSql.Parameters.AddWithValue("@TrdAppId", this.mdrTrdApp["TrdApp_id"]);
				SqlDataAdapter sda = new SqlDataAdapter(cmdSql);
				DataSet dsTrdInf = new DataSet();
				sda.Fill(dsTrdInf);
				// The name has to match the table style's MappingName, or the grid ignores the
				// styled columns and headers.
				dsTrdInf.Tables[0].TableName = "WinFld_WindowsFolders";
				this.mdtWinFld = dsTrdInf.Tables["WinFld_WindowsFolders"];
				this.mdtWinFld.DefaultView.Sort = "Com_id";
				// -1 is never a real company id, so the first row with a company always opens a
				// connection. For rows with companies 5, 5, 7 in table order, it opens one for 5,
				// reuses it, then closes it and opens one for 7.
				int lintCompanyId = -1;
				for (int liRow = 0; liRow < this.mdtWinFld.Rows.Count; liRow ++)
				{
					DataRow ldr = this.mdtWinFld.Rows[liRow];
					if (ldr["Com_id"].ToString() != "0")
					{
						if (lintCompanyId.ToString() != ldr["Com_id"].ToString())
						{
							if (oitcon != null)
							{
								oitcon.Close();
								oitcon.Dispose();
								oitcon = null;
							}
							lintCompanyId = Convert.ToInt32(ldr["Com_id"]);

							// The company is looked up by the name from the join. The connection
							// string for oitcon then comes from the session's logged company
							// through OITCommunicator.GetResult.
							XmlNode xn = CfTrdApp.proxySecurity.ValidateCompanyAccess(mstrAppSessId, ldr["WinFld_comnm"].ToString());
							string strConnectionString = "";
							object objConnectionString = strConnectionString;
							OITCommunicator.GetResult(xn, ref objConnectionString);			
							strConnectionString = (string) objConnectionString;
							xn = CfTrdApp.proxySecurity.GetLoggedCompanyConnectionString(this.mstrAppSessId);
							string strOITConn = "";
							objConnectionString = strOITConn;
							OITCommunicator.GetResult(xn, ref objConnectionString);			
							strOITConn = (string) objConnectionString;

							oitcon = new SqlConnection(strOITConn);
							oitcon.Open();
						}
						// Only the first matching row is read. Its folder_path and folder_name are
						// joined with nothing in between, and a row with no match keeps the empty
						// path.
						string cmdString = "select oit_folder_name_path.*, oit_folder.folder_name"
							+ " from oit_folder_name_path, oit_folder where"
							+ " (oit_folder_name_path.rec_id = @RecId) and (oit_folder_name_path.rec_id = oit_folder.rec_id)";
						SqlCommand strOITFolder = new SqlCommand(cmdString, oitcon);
						strOITFolder.Parameters.AddWithValue("@RecId", ldr["Rec_id"]);
						SqlDataReader sdrOITFolder = strOITFolder.ExecuteReader();
						if (sdrOITFolder.Read())
						{
							ldr["WinFld_oitfldnmpath"] = sdrOITFolder["folder_path"].ToString() + sdrOITFolder["folder_name"].ToString();
						}

						sdrOITFolder.Close();
					}
				}
				this.mdtWinFld.DefaultView.Sort = null;
				// Mono opens an editor in a read-only grid of an empty table (and fails) unless the view refuses new rows.
				this.mdtWinFld.DefaultView.AllowNew = false;
				// Binding the table itself makes its name the list name, so the table style
				// applies.
				this.edgWinFld.SetDataBinding(this.mdtWinFld, null);
				// Selects the first row, or sets mdrWinFld to null when the table is empty.
				this.edgWinFld_CurrentCellChanged(this, null);
			}
			catch (Exception lex)
			{
				// OITException errors are dropped without a message. Any other error is shown, and
				// the grid keeps whatever it was bound to before.
				if (!(lex is OITException))
					MessageBox.Show(this, lex.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally 
			{
				// Runs on success and on error alike. It closes the controller connection and
				// whichever company connection is still open.
				if (conController != null)
				{
					conController.Close();
					conController.Dispose();
				}
				if (oitcon != null)
				{
					oitcon.Close();
					oitcon.Dispose();
				}
			}
		}

		/// <summary>
		/// One handler serves all three toolbar buttons, and each branch compares e.Button with its
		/// button.
		/// </summary>
		private void etbWinFld_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			SqlConnection conController = null;
			SqlConnection oitcon = null;
			try 
			{
				if (e.Button == this.etbbtnWinFldAdd)
				{
					// Mono's grid never selects rows added to a table that was empty when it was bound, so an
					// empty table is unbound while the dialog adds to it and bound again after.
					if (this.mdtWinFld.DefaultView.Count == 0) { this.edgWinFld.SetDataBinding(null, null); }
					// The new row is only created here, not added. CfWinFldDataM gets the table
					// and row by ref and decides what is stored.
					this.mdrWinFld = this.mdtWinFld.NewRow();
					this.mdrWinFld["TrdApp_id"] = this.mdrTrdApp["TrdApp_id"];
					this.mdrWinFld["WinFld_isactive"] = true;
					CfWinFldDataM mapFldDM = new CfWinFldDataM(ref this.mdrTrdApp, ref this.mdtWinFld, ref this.mdrWinFld, this.mstrAppSessId, this.mstrCon);
					DialogResult drRet = mapFldDM.ShowDialog(this);
					mapFldDM.Dispose();
					// Binds the table again if the empty-table case above unbound it. This must
					// happen before CurrentRowIndex is read below.
					if (this.edgWinFld.DataSource == null) { this.edgWinFld.SetDataBinding(this.mdtWinFld, null); }
					// When the dialog is cancelled, mdrWinFld goes back to the grid's current row
					// so that Modify still works on it.
					if (drRet == DialogResult.Cancel || drRet == DialogResult.Abort)
					{
						if ((this.edgWinFld.CurrentRowIndex == -1 || this.edgWinFld.CurrentRowIndex >= this.mdtWinFld.DefaultView.Count))
							this.mdrWinFld = null;
						else
							this.mdrWinFld = this.mdtWinFld.DefaultView[this.edgWinFld.CurrentRowIndex].Row;
						return;
					}
					// Clearing the field stops the handler's early return, so it reads the row
					// again. Moving to the last row selects the newly added one.
					this.mdrWinFld = null;
					this.edgWinFld.CurrentRowIndex = this.mdtWinFld.DefaultView.Count - 1;
					// With a single row the index is 0. Moving to row 0 may leave the current cell
					// as it was and raise no event, so the handler is called directly.
					if (this.edgWinFld.CurrentRowIndex == 0)
					{
						this.edgWinFld_CurrentCellChanged(this, null);
					}
				}
				if (e.Button == this.etbbtnWinFldModify)
				{
					if (this.mdrWinFld == null)
						return;
					CfWinFldDataM lmapFldDM = new CfWinFldDataM(ref this.mdrTrdApp, ref this.mdtWinFld, ref this.mdrWinFld, this.mstrAppSessId, this.mstrCon);
					DialogResult ldr = lmapFldDM.ShowDialog(this);
					lmapFldDM.Dispose();
					if (ldr == DialogResult.Cancel || ldr == DialogResult.Abort)
						return;
					// Moving to the last row and back to the old index makes the grid go over its
					// current row again. The direct call then reloads mdrWinFld from that row.
					this.mdrWinFld = null;
					int lInd = this.edgWinFld.CurrentRowIndex;
					this.edgWinFld.CurrentRowIndex = this.mdtWinFld.DefaultView.Count - 1;
					this.edgWinFld.CurrentRowIndex = lInd;
					this.edgWinFld_CurrentCellChanged(this, null);
				}
				// The button starts pushed. The pushed branch reads only active folders, as Load
				// does, and the released branch reads all of them.
				if (e.Button == this.etbbtnIsActive)
				{
					if (this.etbbtnIsActive.Pushed)
					{
						conController = new SqlConnection(this.mstrCon);
						conController.Open();
						// Same query and company pass as Load, except that the folder lookup is
						// skipped for rows whose Rec_id is null.
						string strSql = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, WinFld_WindowsFolders.rec_id, " +
							"WinFld_WindowsFolders.trdapp_id, WinFld_WindowsFolders.WinFld_dbfromxml, WinFld_WindowsFolders.WinFld_xslt, " +
							"IsNull(com_nm, '(Company From XML)') as WinFld_comnm, '' as WinFld_oitfldnmpath, " +
							"WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.WinFld_isactive, " +
							"WinFld_WindowsFolders.WinFld_isdata from WinFld_WindowsFolders " +
							"left join Com_Company on WinFld_WindowsFolders.com_id = Com_Company.com_id " +
							"where (TrdApp_id = @TrdAppId)" +
							"and(WinFld_isactive = 1)";
						SqlCommand cmdSql = new SqlCommand(strSql, conController);
						cmdSql.Parameters.AddWithValue("@TrdAppId", this.mdrTrdApp["TrdApp_id"]);
						SqlDataAdapter sda = new SqlDataAdapter(cmdSql);
						DataSet dsTrdInf = new DataSet();
						sda.Fill(dsTrdInf);
						dsTrdInf.Tables[0].TableName = "WinFld_WindowsFolders";
						this.mdtWinFld = dsTrdInf.Tables["WinFld_WindowsFolders"];
						this.mdtWinFld.DefaultView.Sort = "Com_id";
						int lintCompanyId = -1;
						for (int liRow = 0; liRow < this.mdtWinFld.Rows.Count; liRow ++)
						{
							DataRow ldr = this.mdtWinFld.Rows[liRow];
							// Rows with company 0 (folders for XML data) need no company connection, as on Load.
							if (ldr["Com_id"].ToString() != "0" && lintCompanyId.ToString() != ldr["Com_id"].ToString())
							{
								if (oitcon != null)
								{
									oitcon.Close();
									oitcon.Dispose();
									oitcon = null;
								}
								lintCompanyId = Convert.ToInt32(ldr["Com_id"]);

								XmlNode xn = CfTrdApp.proxySecurity.ValidateCompanyAccess(mstrAppSessId, ldr["WinFld_comnm"].ToString());
								string strConnectionString = "";
								object objConnectionString = strConnectionString;
								OITCommunicator.GetResult(xn, ref objConnectionString);			
								strConnectionString = (string) objConnectionString;
								xn = CfTrdApp.proxySecurity.GetLoggedCompanyConnectionString(this.mstrAppSessId);
								string strOITConn = "";
								objConnectionString = strOITConn;
								OITCommunicator.GetResult(xn, ref objConnectionString);			
								strOITConn = (string) objConnectionString;

								oitcon = new SqlConnection(strOITConn);
								oitcon.Open();
							}
							// The folder lookup runs only when Rec_id is set.
							if (!ldr.IsNull("Rec_id"))
							{
								string cmdString = "select oit_folder_name_path.*, oit_folder.folder_name"
									+ " from oit_folder_name_path, oit_folder where"
									+ " (oit_folder_name_path.rec_id = @RecId) and (oit_folder_name_path.rec_id = oit_folder.rec_id)";
								SqlCommand strOITFolder = new SqlCommand(cmdString, oitcon);
								strOITFolder.Parameters.AddWithValue("@RecId", ldr["Rec_id"]);
								SqlDataReader sdrOITFolder = strOITFolder.ExecuteReader();
								if (sdrOITFolder.Read())
								{
									ldr["WinFld_oitfldnmpath"] = sdrOITFolder["folder_path"].ToString() + sdrOITFolder["folder_name"].ToString();
								}

								sdrOITFolder.Close();
							}
						}
						this.mdtWinFld.DefaultView.Sort = null;
						this.mdtWinFld.DefaultView.AllowNew = false;
						this.edgWinFld.SetDataBinding(this.mdtWinFld, null);
						this.edgWinFld_CurrentCellChanged(this, null);
					}
					else
					{
						conController = new SqlConnection(this.mstrCon);
						conController.Open();
						// No WinFld_isactive filter here, so inactive folders are listed too.
						string strSql = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, WinFld_WindowsFolders.rec_id, " +
							"WinFld_WindowsFolders.trdapp_id, WinFld_WindowsFolders.WinFld_dbfromxml, WinFld_WindowsFolders.WinFld_xslt, " +
							"IsNull(com_nm, '(Company From XML)') as WinFld_comnm, '' as WinFld_oitfldnmpath, " +
							"WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.WinFld_isactive, " +
							"WinFld_WindowsFolders.WinFld_isdata from WinFld_WindowsFolders " +
							"left join Com_Company on WinFld_WindowsFolders.com_id = Com_Company.com_id " +
							"where (TrdApp_id = @TrdAppId)";
						SqlCommand cmdSql = new SqlCommand(strSql, conController);
						cmdSql.Parameters.AddWithValue("@TrdAppId", this.mdrTrdApp["TrdApp_id"]);
						SqlDataAdapter sda = new SqlDataAdapter(cmdSql);
						DataSet dsTrdInf = new DataSet();
						sda.Fill(dsTrdInf);
						dsTrdInf.Tables[0].TableName = "WinFld_WindowsFolders";
						this.mdtWinFld = dsTrdInf.Tables["WinFld_WindowsFolders"];
						this.mdtWinFld.DefaultView.Sort = "Com_id";
						int lintCompanyId = -1;
						for (int liRow = 0; liRow < this.mdtWinFld.Rows.Count; liRow ++)
						{
							DataRow ldr = this.mdtWinFld.Rows[liRow];
							// Rows with company 0 get no connection and no folder lookup and keep
							// an empty path.
							if (ldr["Com_id"].ToString() != "0")
							{
								if (lintCompanyId.ToString() != ldr["Com_id"].ToString())
								{
									if (oitcon != null)
									{
										oitcon.Close();
										oitcon.Dispose();
										oitcon = null;
									}
									lintCompanyId = Convert.ToInt32(ldr["Com_id"]);

									XmlNode xn = CfTrdApp.proxySecurity.ValidateCompanyAccess(mstrAppSessId, ldr["WinFld_comnm"].ToString());
									string strConnectionString = "";
									object objConnectionString = strConnectionString;
									OITCommunicator.GetResult(xn, ref objConnectionString);			
									strConnectionString = (string) objConnectionString;
									xn = CfTrdApp.proxySecurity.GetLoggedCompanyConnectionString(this.mstrAppSessId);
									string strOITConn = "";
									objConnectionString = strOITConn;
									OITCommunicator.GetResult(xn, ref objConnectionString);			
									strOITConn = (string) objConnectionString;

									oitcon = new SqlConnection(strOITConn);
									oitcon.Open();
								}
								string cmdString = "select oit_folder_name_path.*, oit_folder.folder_name"
									+ " from oit_folder_name_path, oit_folder where"
									+ " (oit_folder_name_path.rec_id = @RecId) and (oit_folder_name_path.rec_id = oit_folder.rec_id)";
								SqlCommand strOITFolder = new SqlCommand(cmdString, oitcon);
								strOITFolder.Parameters.AddWithValue("@RecId", ldr["Rec_id"]);
								SqlDataReader sdrOITFolder = strOITFolder.ExecuteReader();
								if (sdrOITFolder.Read())
								{
									ldr["WinFld_oitfldnmpath"] = sdrOITFolder["folder_path"].ToString() + sdrOITFolder["folder_name"].ToString();
								}

								sdrOITFolder.Close();
							}
						}
						this.mdtWinFld.DefaultView.Sort = null;
						this.mdtWinFld.DefaultView.AllowNew = false;
						this.edgWinFld.SetDataBinding(this.mdtWinFld, null);
						this.edgWinFld_CurrentCellChanged(this, null);
					}
					// After a reload the selection moves to the first row, and mdrWinFld is
					// cleared so the handler reselects it. Mono's grid throws when a row is made current in an
					// empty list, so an empty list is left without one.
					this.mdrWinFld = null;

					if (this.mdtWinFld.DefaultView.Count > 0)
						this.edgWinFld.CurrentRowIndex = 0;
					this.edgWinFld_CurrentCellChanged(this, null);
				}

			}
			catch (Exception lex)
			{
				if (!(lex is OITException))
					MessageBox.Show(this, lex.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally 
			{
				if (conController != null)
				{
					conController.Close();
					conController.Dispose();
				}
				if (oitcon != null)
				{
					oitcon.Close();
					oitcon.Dispose();
				}
			}
		}

		/// <summary>
		/// Shows the owner form passed to the constructor.
		/// </summary>
		private void CfWinFld_Closed(object sender, System.EventArgs e)
		{
			mOwner.Show();		
		}

		/// <summary>
		/// Sets mdrWinFld to the data row under the grid's current index. An index of -1 or one
		/// past the view's end gives null.
		/// </summary>
		private void edgWinFld_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Returns early when the current row is already held, so moving between cells of one
			// row changes nothing.
			if ((this.edgWinFld.CurrentRowIndex != -1 && this.edgWinFld.CurrentRowIndex < this.mdtWinFld.DefaultView.Count)
				&& this.mdrWinFld == this.mdtWinFld.DefaultView[this.edgWinFld.CurrentRowIndex].Row)
			{
				return;
			}
			if ((this.edgWinFld.CurrentRowIndex == -1 || this.edgWinFld.CurrentRowIndex >= this.mdtWinFld.DefaultView.Count))
				this.mdrWinFld = null;
			else
				this.mdrWinFld = this.mdtWinFld.DefaultView[this.edgWinFld.CurrentRowIndex].Row;
		}

		/// <summary>
		/// Hidden behind an image with a tiny font, but its "&amp;F" text still gives an Alt+F
		/// shortcut that closes the form.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Does the same as Modify for the current row. After a confirmed edit it moves the
		/// selection to the last row, not back to the edited one.
		/// </summary>
		private void edgWinFld_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.mdrWinFld == null)
				return;
			CfWinFldDataM lmapFldDM = new CfWinFldDataM(ref this.mdrTrdApp, ref this.mdtWinFld, ref this.mdrWinFld, this.mstrAppSessId, this.mstrCon);
			DialogResult ldr = lmapFldDM.ShowDialog(this);
			lmapFldDM.Dispose();
			if (ldr == DialogResult.Cancel || ldr == DialogResult.Abort)
				return;
			this.mdrWinFld = null;
			this.edgWinFld.CurrentRowIndex = this.mdtWinFld.DefaultView.Count - 1;
			if (this.edgWinFld.CurrentRowIndex == 0)
			{
				this.edgWinFld_CurrentCellChanged(this, null);
			}
		}
	}
}
