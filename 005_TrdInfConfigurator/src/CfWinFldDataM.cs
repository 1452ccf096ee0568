/*
 * Edits one row of a Windows-folder table in a modal dialog. The row holds a local folder path and
 * a data flag; data rows also hold a company, a user and a folder picked from a per-company folder
 * tree. The constructor takes the row, its table and the application row. Load fills the company
 * list and replays the stored choices by calling the company and user handlers in turn, which load
 * users and rebuild the tree. Selecting a tree node loads its children when first needed, and
 * double-clicking a deep enough node records its rec_id and backslash path. OK validates, writes
 * the row and saves the whole table in one transaction, while Cancel rejects the row's changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.IO;

namespace TrdInfConfigurator
{
	/// <summary>
	/// The caller reads DialogResult: OK after a committed save, Abort after a confirmed cancel.
	/// </summary>
	public class CfWinFldDataM : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ebtnWinFldRecIdBrowse;
		private System.Windows.Forms.Button ebtnWinFldBrowse;
		private System.Windows.Forms.ComboBox ecobxWinFldComId;
		private System.Windows.Forms.TextBox etbxWinFldRecId;
		private System.Windows.Forms.TextBox etbxWinFldNmPath;
		private System.Windows.Forms.Button ebtnWinFldCancel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Label elabOitCom;
		private System.Windows.Forms.TreeView etvOitFld;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Session id handed to every CfTrdApp.proxySecurity call.
		/// </summary>
		private string mstrAppSessId;
		/// <summary>
		/// Row being edited; Detached means a new record, which is added to mdtWinFld only when OK
		/// saves it.
		/// </summary>
		private DataRow mdrWinFld;
		private DataRow mdrTrdApp;
		/// <summary>
		/// Table the adapter writes back on OK; all of its pending changes are sent, not just this
		/// row's.
		/// </summary>
		private DataTable mdtWinFld;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ecobxWinFldUserId;
		private System.Windows.Forms.Button ebtnWinFldOk;
		private System.Windows.Forms.CheckBox ecbxWinFldIs_Active;
		/// <summary>
		/// Connection string for the database holding companies, users and Windows folders; folder
		/// trees come from a separate per-company connection.
		/// </summary>
		private string mstrCon;
		private System.Windows.Forms.Label elabAppNmValue;
		private System.Windows.Forms.Label elabAppNm;
		/// <summary>
		/// Folder path taken at construction, written back into the row on Cancel after
		/// RejectChanges.
		/// </summary>
		private string mstrOITFldNmPath;
		/// <summary>
		/// Company id of an existing data row, or 0; when nonzero the company queries add this
		/// company even if inactive, so the stored choice can still be shown.
		/// </summary>
		private int mintComId;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Same as mintComId but for the user; cleared after the first user list is built.
		/// </summary>
		private int mintUsrId;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox echkbxIsData;

		public CfWinFldDataM()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Keeps references to the caller's row and table, so edits made here land in the caller's
		/// data.
		/// </summary>
		public CfWinFldDataM(ref DataRow drTrdApp, ref DataTable dtWinFld, ref DataRow drWinFld, 
			string mstAppSsId, string constring)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.mdtWinFld = dtWinFld;
			this.mdrWinFld = drWinFld;
			this.mdrTrdApp = drTrdApp;
			this.mstrAppSessId = mstAppSsId;
			this.mstrCon = constring;

			// Only rows already in a table and flagged as data supply these values; a new row
			// leaves them at null, 0 and 0.
			if((this.mdrWinFld.RowState != DataRowState.Detached) 
				&& Convert.ToBoolean(this.mdrWinFld["WinFld_isdata"]) == true)
			{
				this.mstrOITFldNmPath = this.mdrWinFld["WinFld_oitfldnmpath"].ToString();
				this.mintUsrId = Convert.ToInt32(this.mdrWinFld["usr_id"].ToString());
				this.mintComId = Convert.ToInt32(this.mdrWinFld["com_id"].ToString());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CfWinFldDataM));
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ebtnWinFldRecIdBrowse = new System.Windows.Forms.Button();
			this.ebtnWinFldBrowse = new System.Windows.Forms.Button();
			this.ecobxWinFldComId = new System.Windows.Forms.ComboBox();
			this.etbxWinFldRecId = new System.Windows.Forms.TextBox();
			this.etbxWinFldNmPath = new System.Windows.Forms.TextBox();
			this.ebtnWinFldCancel = new System.Windows.Forms.Button();
			this.ebtnWinFldOk = new System.Windows.Forms.Button();
			this.etvOitFld = new System.Windows.Forms.TreeView();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.elabOitCom = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.ecobxWinFldUserId = new System.Windows.Forms.ComboBox();
			this.ecbxWinFldIs_Active = new System.Windows.Forms.CheckBox();
			this.elabAppNmValue = new System.Windows.Forms.Label();
			this.elabAppNm = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.echkbxIsData = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(16, 240);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.TabIndex = 40;
			this.label6.Text = "nordetra Folder";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(16, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 39;
			this.label5.Text = "nordetra Company";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 38;
			this.label2.Text = "Windows Folder NamePath";
			// 
			// ebtnWinFldRecIdBrowse
			// 
			this.ebtnWinFldRecIdBrowse.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldRecIdBrowse.Location = new System.Drawing.Point(203, 256);
			this.ebtnWinFldRecIdBrowse.Name = "ebtnWinFldRecIdBrowse";
			this.ebtnWinFldRecIdBrowse.Size = new System.Drawing.Size(32, 24);
			this.ebtnWinFldRecIdBrowse.TabIndex = 4;
			this.ebtnWinFldRecIdBrowse.Text = "...";
			this.ebtnWinFldRecIdBrowse.Click += new System.EventHandler(this.ebtnWinFldRecIdBrowse_Click);
			// 
			// ebtnWinFldBrowse
			// 
			this.ebtnWinFldBrowse.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldBrowse.Location = new System.Drawing.Point(200, 72);
			this.ebtnWinFldBrowse.Name = "ebtnWinFldBrowse";
			this.ebtnWinFldBrowse.Size = new System.Drawing.Size(32, 23);
			this.ebtnWinFldBrowse.TabIndex = 1;
			this.ebtnWinFldBrowse.Text = "...";
			this.ebtnWinFldBrowse.Click += new System.EventHandler(this.ebtnWinFldBrowse_Click);
			// 
			// ecobxWinFldComId
			// 
			this.ecobxWinFldComId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ecobxWinFldComId.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ecobxWinFldComId.Location = new System.Drawing.Point(16, 160);
			this.ecobxWinFldComId.Name = "ecobxWinFldComId";
			this.ecobxWinFldComId.Size = new System.Drawing.Size(216, 22);
			this.ecobxWinFldComId.TabIndex = 2;
			this.ecobxWinFldComId.SelectionChangeCommitted += new System.EventHandler(this.ecobxWinFldComId_SelectionChangeCommitted);
			// 
			// etbxWinFldRecId
			// 
			this.etbxWinFldRecId.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.etbxWinFldRecId.Location = new System.Drawing.Point(16, 256);
			this.etbxWinFldRecId.Name = "etbxWinFldRecId";
			this.etbxWinFldRecId.ReadOnly = true;
			this.etbxWinFldRecId.Size = new System.Drawing.Size(184, 20);
			this.etbxWinFldRecId.TabIndex = 10;
			this.etbxWinFldRecId.TabStop = false;
			// 
			// etbxWinFldNmPath
			// 
			this.etbxWinFldNmPath.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.etbxWinFldNmPath.Location = new System.Drawing.Point(16, 72);
			this.etbxWinFldNmPath.Name = "etbxWinFldNmPath";
			this.etbxWinFldNmPath.Size = new System.Drawing.Size(184, 20);
			this.etbxWinFldNmPath.TabIndex = 9;
			this.etbxWinFldNmPath.TabStop = false;
			// 
			// ebtnWinFldCancel
			// 
			this.ebtnWinFldCancel.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldCancel.Image = ((System.Drawing.Image)(resources.GetObject("ebtnWinFldCancel.Image")));
			this.ebtnWinFldCancel.Location = new System.Drawing.Point(160, 328);
			this.ebtnWinFldCancel.Name = "ebtnWinFldCancel";
			this.ebtnWinFldCancel.Size = new System.Drawing.Size(75, 23);
			this.ebtnWinFldCancel.TabIndex = 8;
			this.ebtnWinFldCancel.Text = "&C";
			this.ebtnWinFldCancel.Click += new System.EventHandler(this.ebtnWinFldCancel_Click);
			// 
			// ebtnWinFldOk
			// 
			this.ebtnWinFldOk.Font = new System.Drawing.Font("Arial", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldOk.Image = ((System.Drawing.Image)(resources.GetObject("ebtnWinFldOk.Image")));
			this.ebtnWinFldOk.Location = new System.Drawing.Point(75, 328);
			this.ebtnWinFldOk.Name = "ebtnWinFldOk";
			this.ebtnWinFldOk.Size = new System.Drawing.Size(75, 23);
			this.ebtnWinFldOk.TabIndex = 7;
			this.ebtnWinFldOk.Text = "&O";
			this.ebtnWinFldOk.Click += new System.EventHandler(this.ebtnWinFldOk_Click);
			// 
			// etvOitFld
			// 
			this.etvOitFld.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.etvOitFld.ImageIndex = 0;
			this.etvOitFld.ImageList = this.imageList2;
			this.etvOitFld.Location = new System.Drawing.Point(256, 40);
			this.etvOitFld.Name = "etvOitFld";
			this.etvOitFld.SelectedImageIndex = 0;
			this.etvOitFld.Size = new System.Drawing.Size(232, 328);
			this.etvOitFld.TabIndex = 5;
			this.etvOitFld.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.etvOitFld_AfterSelect);
			this.etvOitFld.DoubleClick += new System.EventHandler(this.etvOitFld_DoubleClick);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "yellow.gif");
			this.imageList2.Images.SetKeyName(2, "red01.gif");
			this.imageList2.Images.SetKeyName(3, "pink.gif");
			this.imageList2.Images.SetKeyName(4, "green.gif");
			this.imageList2.Images.SetKeyName(5, "grey.gif");
			this.imageList2.Images.SetKeyName(6, "blue.gif");
			this.imageList2.Images.SetKeyName(7, "black.gif");
			this.imageList2.Images.SetKeyName(8, "aqua.gif");
			this.imageList2.Images.SetKeyName(9, "FolderClose.gif");
			this.imageList2.Images.SetKeyName(10, "purple.gif");
			this.imageList2.Images.SetKeyName(11, "brown.gif");
			this.imageList2.Images.SetKeyName(12, "");
			this.imageList2.Images.SetKeyName(13, "");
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
			// elabOitCom
			// 
			this.elabOitCom.AutoSize = true;
			this.elabOitCom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.elabOitCom.Location = new System.Drawing.Point(256, 8);
			this.elabOitCom.Name = "elabOitCom";
			this.elabOitCom.Size = new System.Drawing.Size(138, 14);
			this.elabOitCom.TabIndex = 42;
			this.elabOitCom.Text = "nordetra Folder Structure:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 44;
			this.label1.Text = "nordetra User";
			// 
			// ecobxWinFldUserId
			// 
			this.ecobxWinFldUserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ecobxWinFldUserId.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ecobxWinFldUserId.Location = new System.Drawing.Point(16, 208);
			this.ecobxWinFldUserId.Name = "ecobxWinFldUserId";
			this.ecobxWinFldUserId.Size = new System.Drawing.Size(216, 22);
			this.ecobxWinFldUserId.TabIndex = 3;
			this.ecobxWinFldUserId.SelectionChangeCommitted += new System.EventHandler(this.ecobxWinFldUserId_SelectionChangeCommitted);
			// 
			// ecbxWinFldIs_Active
			// 
			this.ecbxWinFldIs_Active.Checked = true;
			this.ecbxWinFldIs_Active.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ecbxWinFldIs_Active.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ecbxWinFldIs_Active.Location = new System.Drawing.Point(160, 288);
			this.ecbxWinFldIs_Active.Name = "ecbxWinFldIs_Active";
			this.ecbxWinFldIs_Active.Size = new System.Drawing.Size(72, 24);
			this.ecbxWinFldIs_Active.TabIndex = 6;
			this.ecbxWinFldIs_Active.Text = "Is Active";
			this.ecbxWinFldIs_Active.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// elabAppNmValue
			// 
			this.elabAppNmValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.elabAppNmValue.Location = new System.Drawing.Point(8, 24);
			this.elabAppNmValue.Name = "elabAppNmValue";
			this.elabAppNmValue.Size = new System.Drawing.Size(224, 23);
			this.elabAppNmValue.TabIndex = 46;
			this.elabAppNmValue.Text = "elabAppNmValue";
			// 
			// elabAppNm
			// 
			this.elabAppNm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.elabAppNm.Location = new System.Drawing.Point(8, 8);
			this.elabAppNm.Name = "elabAppNm";
			this.elabAppNm.Size = new System.Drawing.Size(64, 23);
			this.elabAppNm.TabIndex = 45;
			this.elabAppNm.Text = "Application:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(104, 352);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 14);
			this.label3.TabIndex = 47;
			this.label3.Text = "&Ok";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(184, 352);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 14);
			this.label4.TabIndex = 48;
			this.label4.Text = "&Cancel";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(256, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(194, 14);
			this.label7.TabIndex = 49;
			this.label7.Text = "(Double Click on the Folder to select it.)";
			// 
			// echkbxIsData
			// 
			this.echkbxIsData.Checked = true;
			this.echkbxIsData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.echkbxIsData.Location = new System.Drawing.Point(176, 104);
			this.echkbxIsData.Name = "echkbxIsData";
			this.echkbxIsData.Size = new System.Drawing.Size(64, 24);
			this.echkbxIsData.TabIndex = 50;
			this.echkbxIsData.Text = "Is Data";
			this.echkbxIsData.CheckedChanged += new System.EventHandler(this.echkbxIsData_CheckedChanged);
			// 
			// CfWinFldDataM
			// 
			this.AcceptButton = this.ebtnWinFldOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ebtnWinFldCancel;
			// The handlers set the result (Mono closes a dialog as soon as a button's result is set), not CancelButton's Cancel.
			this.ebtnWinFldCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ClientSize = new System.Drawing.Size(504, 382);
			this.Controls.Add(this.echkbxIsData);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ecbxWinFldIs_Active);
			this.Controls.Add(this.elabOitCom);
			this.Controls.Add(this.etbxWinFldRecId);
			this.Controls.Add(this.etbxWinFldNmPath);
			this.Controls.Add(this.elabAppNmValue);
			this.Controls.Add(this.elabAppNm);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ecobxWinFldUserId);
			this.Controls.Add(this.etvOitFld);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ebtnWinFldRecIdBrowse);
			this.Controls.Add(this.ebtnWinFldBrowse);
			this.Controls.Add(this.ecobxWinFldComId);
			this.Controls.Add(this.ebtnWinFldCancel);
			this.Controls.Add(this.ebtnWinFldOk);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfWinFldDataM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Windows Folder for Native Data/XML Files";
			this.Load += new System.EventHandler(this.CfWinFldDataM_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CfWinFldDataM_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region UserDefinedMethods
		/// <summary>
		/// Opens the folder picker at the current text; cancelling leaves the text unchanged.
		/// </summary>
		private void ebtnWinFldBrowse_Click(object sender, System.EventArgs e)
		{
			this.folderBrowserDialog1.SelectedPath = this.etbxWinFldNmPath.Text;
			
			if (this.folderBrowserDialog1.ShowDialog(this)== DialogResult.Cancel)
				return;

			this.etbxWinFldNmPath.Text = this.folderBrowserDialog1.SelectedPath;
		}
		
		/// <summary>
		/// The folder is chosen by double-clicking in the tree, so this only moves focus there.
		/// </summary>
		private void ebtnWinFldRecIdBrowse_Click(object sender, System.EventArgs e)
		{
			this.etvOitFld.Focus();
		}
		
		/// <summary>
		/// Runs when the user commits a company, and also from Load. Reloads the user list for the
		/// chosen company, then clears the tree and the folder choice because both depend on
		/// company and user.
		/// </summary>
		private void ecobxWinFldComId_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			SqlConnection sqlcon = null;
			try
			{
				sqlcon=new SqlConnection( mstrCon);
				sqlcon.Open();
				
				string sqlstr;
				SqlCommand sqlcmd;
				SqlDataAdapter sqlda;
				DataSet sqlds;
				DataTable sqldt;

				// Normally only users with an active link to the company are listed.
				if(this.mintUsrId==0)
				{
					sqlstr = "(select usr_users.usr_id, usr_users.usr_login from comusr_companyusers inner join usr_users on comusr_companyusers.usr_id = usr_users.usr_id where (com_id = @comId"
						+")and(comusr_isactive = 1))";
				}
				else
				{
					// On the first call for an existing row, the stored user is unioned in even if
					// inactive or unlinked, so Load can reselect it; UNION also drops the
					// duplicate when that user is already listed.
					sqlstr = "(select usr_users.usr_id, usr_users.usr_login from comusr_companyusers inner join usr_users on comusr_companyusers.usr_id = usr_users.usr_id where (com_id = @comId"
							+")and(comusr_isactive = 1))union(select usr_users.usr_id, usr_users.usr_login from usr_users where usr_id = "+this.mintUsrId+")";
					this.mintUsrId = 0;
					// to set back selected usrid at the first time loading
					// not to disturb the ecobxWinFldId_SelectinChagedCommited event
				}

				sqlcmd=new SqlCommand(sqlstr, sqlcon);
				// SelectedValue is the company id taken from the Com_id value member.
				sqlcmd.Parameters.AddWithValue("@comId", this.ecobxWinFldComId.SelectedValue);
				sqlda=new SqlDataAdapter(sqlcmd);
				
				sqlds=new DataSet();
				sqlda.Fill(sqlds);

				sqlds.Tables[0].TableName = "ComUsr_CompanUsers";
				
				sqldt=sqlds.Tables["ComUsr_CompanUsers"];
				// Sorting the default view orders the list the combo shows, by login.
				sqldt.DefaultView.Sort = "usr_login";
				
				this.ecobxWinFldUserId.DataSource=sqldt;
				this.ecobxWinFldUserId.DisplayMember="usr_login";
				this.ecobxWinFldUserId.ValueMember="usr_id";
				// No user starts selected; a user must be committed before the tree is built.
				this.ecobxWinFldUserId.SelectedIndex=-1;
				this.etvOitFld.Nodes.Clear();
				
				// Tag holds the chosen folder's rec_id and Text its path; both are cleared because
				// a folder from another company or user no longer applies.
				this.etbxWinFldRecId.Tag = null;
				this.etbxWinFldRecId.Text = null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message,"Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(sqlcon!=null)
				{
					sqlcon.Close();
					sqlcon.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the tree with the top-level folders (folder_parent = 0). The company combo text
		/// is passed to ValidateCompanyAccess before the connection string is fetched with
		/// GetLoggedCompanyConnectionString, and each answer is unpacked by
		/// OITCommunicator.GetResult.
		/// </summary>
		private void ConstructPrimaryTree()
		{
			SqlConnection sqlcon = null;

			try
			{
				this.etvOitFld.Nodes.Clear();
				XmlNode resultnode = null;
				string appnm;
				appnm = "";
				resultnode = CfTrdApp.proxySecurity.ValidateCompanyAccess(this.mstrAppSessId,this.ecobxWinFldComId.Text);

				{
					object objappnm = appnm;
					OITCommunicator.GetResult(resultnode, ref objappnm);
					appnm = (string)objappnm;
				}

				resultnode=null;

				resultnode = CfTrdApp.proxySecurity.GetLoggedCompanyConnectionString(this.mstrAppSessId);
				string OITcon;
				OITcon="";

				{
					object objOITcon = OITcon;
					OITCommunicator.GetResult(resultnode, ref objOITcon);
					OITcon = (string)objOITcon;
				}
				
				string sqlstr;
				sqlstr = "select * from oit_folder where (oit_folder.folder_parent = 0)";
				
				sqlcon = new SqlConnection(OITcon);
				sqlcon.Open();
				
				SqlCommand sqlcmd = new SqlCommand(sqlstr, sqlcon);
				SqlDataReader sqlReader = sqlcmd.ExecuteReader();
				while (sqlReader.Read()==true)
				{
					TreeNode tr = this.etvOitFld.Nodes.Add(sqlReader["folder_name"].ToString());
					// Tag keeps rec_id as a string; child queries bind it as @parent and a
					// double-click copies it as the folder choice.
					tr.Tag = sqlReader["rec_id"].ToString();
					tr.ImageIndex = 0;
					tr.SelectedImageIndex = 0;
				}

				sqlReader.Close();
				sqlcmd.Dispose();
				sqlReader = null;
				sqlcmd=null;
				
				// Selecting the first root raises AfterSelect, which loads and expands that root's
				// children.
				this.etvOitFld.SelectedNode = this.etvOitFld.TopNode;
			}
			catch(Exception ex)
			{
				// On failure the tree keeps whatever roots were added before it; OITException is
				// kept out of the message box.
				if(!(ex is OITException))
					MessageBox.Show(this, ex.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(sqlcon != null)
				{
					sqlcon.Close();
					sqlcon.Dispose();
				}
			}		
		}
		#endregion UserDefinedMethods

		/// <summary>
		/// Double-clicking a root resets the tree; double-clicking a node at least four levels deep
		/// (three ancestors) chooses it. Example: Root &gt; A &gt; B &gt; C gives Tag = C's rec_id
		/// and Text "\Root\A\B\C".
		/// </summary>
		private void etvOitFld_DoubleClick(object sender, System.EventArgs e)
		{
			// After the rebuild the selected node is a root again, so the depth check below ends
			// the handler.
			if(this.etvOitFld.SelectedNode!=null && this.etvOitFld.SelectedNode.Parent==null)
			{
				this.ConstructPrimaryTree();
			}

			// Nodes above the fourth level cannot be chosen, and the previous choice stays in
			// place.
			if(this.etvOitFld.SelectedNode==null || this.etvOitFld.SelectedNode.Parent==null || this.etvOitFld.SelectedNode.Parent.Parent==null || this.etvOitFld.SelectedNode.Parent.Parent.Parent==null)
			{
				return;
			}
			
			this.etbxWinFldRecId.Tag = this.etvOitFld.SelectedNode.Tag;
			this.etbxWinFldRecId.Text = "\\";
			TreeNode tmpnode=this.etvOitFld.SelectedNode;
			ArrayList alist;
			alist=new ArrayList();
			// Walks up to the root, inserting each name at the front, so the list runs root first.
			while(tmpnode!=null)
			{
				alist.Insert(0,tmpnode.Text);
				tmpnode=tmpnode.Parent;
			}
			
			// Appends the names separated by backslashes, with none after the last.
			while(alist.Count>0)
			{
				this.etbxWinFldRecId.Text = this.etbxWinFldRecId.Text + alist[0].ToString();
				alist.RemoveAt(0);
				if(alist.Count!=0)
				{
					this.etbxWinFldRecId.Text = this.etbxWinFldRecId.Text + "\\";
				}
			}
		}

		/// <summary>
		/// Loads a node's children the first time it is selected, then expands it. A node whose
		/// query returned nothing is queried again on each later selection.
		/// </summary>
		private void etvOitFld_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SqlConnection sqlcon = null;
			SqlDataReader sqlReader = null;
			SqlCommand sqlcmd = null;

			try
			{
				TreeNode nd=e.Node;
				if(e.Node.Nodes.Count==0)
				{
					// Children come from the connection string of the company logged for the
					// session, the same one ConstructPrimaryTree used.
					XmlNode resultnode = CfTrdApp.proxySecurity.GetLoggedCompanyConnectionString(this.mstrAppSessId);
					string conString = "";

					{
						object conStringObj = conString;
						OITCommunicator.GetResult(resultnode, ref conStringObj);
						conString = (string)conStringObj;
					}

					sqlcon = new SqlConnection(conString);
					sqlcon.Open();
					
					string sqlstr;
					// A user must be selected, since its value chooses the query. User "1" sees
					// every child where ISTEMPLATE and IsRecycle are not 1.
					if(this.ecobxWinFldUserId.SelectedValue.ToString()=="1")
					{
						sqlstr = " SELECT OIT_Folder.Rec_ID, OIT_Folder.Folder_Parent, OIT_Folder.Folder_Name, OIT_Folder.IsAdmin , Icon_rec_id , Folder_Type FROM OIT_Folder " +  
							" WHERE " +
							" (ISTEMPLATE<>1) and" +
							" OIT_Folder.Folder_Parent=@parent" + " and IsRecycle<>1 "	;
					}
					else
					{
						// Other users get the UNION of three sets of non-template children of
						// @parent. The first set holds those they have an active operation on in
						// UsrFldOpr_UserFolderOperations for this company. The other two are
						// reached through oit_folder_matrix links between those folders and the
						// node's children. UNION removes rows found by more than one branch.
						sqlstr = " SELECT " +
							" OIT_Folder.Rec_ID, OIT_Folder.Folder_Parent, " +
							" OIT_Folder.Folder_Name, " +
							" oit_folder.IsAdmin , " +
							" Icon_rec_id, Folder_Type " +
							" From oit_folder "+
							" Where rec_id in " +
							" ( select rec_id from " + 
							"  [oit_master]..UsrFldOpr_UserFolderOperations " + 
							" Where usr_id = @usrId" + 
							" And com_id = @comId" + 
							" And UsrFldOpr_isactive = 1 ) and" +
							" (Folder_Parent = @parent)"+
							" And (ISTEMPLATE = 0) " +

							" Union " +

							" SELECT " +
							" OIT_Folder.Rec_ID, " +
							" OIT_Folder.Folder_Parent, " +
							" OIT_Folder.Folder_Name, " +
							" oit_folder.IsAdmin , " +
							" Icon_rec_id, Folder_Type " +
							" From oit_folder "+
							" Where folder_parent = @parent" + " and istemplate = 0 " +
							" and EXISTS " +
							" ( SELECT " +
							" '1' " +
							" from oit_master..usrfldopr_userfolderoperations b "+
							" Where " +
							" b.com_id = @comId"+
							" and " +
							" b.usr_id = @usrId"+
							" And " +
							" b.Rec_Id "+ 		
							" IN ( select parent_rec_id "+
							" from oit_folder_matrix, oit_folder "+
							" where child_rec_id = Rec_Id "+
							" And folder_parent = @parent"+" And istemplate = 0) "+
							" AND b.usrfldopr_isactive = 1 " +
							" ) " +

							" Union " +

							" SELECT " +
							" OIT_Folder.Rec_ID, " +
							" OIT_Folder.Folder_Parent, " +
							" OIT_Folder.Folder_Name, " +
							" oit_folder.IsAdmin , " +
							" Icon_rec_id, Folder_Type " +
							" From oit_folder "+
							" Where folder_parent = @parent" + " and istemplate = 0 " +
							" and rec_id IN " +
							" ( SELECT " +
							" z.parent_rec_id " +
							" FROM " +
							" oit_master..usrfldopr_userfolderoperations b, "+
							" oit_folder_matrix z ,"+
							" oit_folder y"+
							" Where " +
							" b.com_id = @comId"+
							" and " +
							" b.usr_id = @usrId"+
							" And " +
							" b.Rec_Id "+ 		
							" IN (select a.child_rec_id from oit_folder_matrix a, oit_folder c " +
							" Where a.parent_rec_id = c.Rec_Id "+
							" And c.folder_parent = @parent)"+
							" AND b.usrfldopr_isactive = 1 " +
							" AND b.rec_id = z.child_rec_id AND z.parent_rec_id = y.rec_id " +
							" ) "							   				   							
							;
					}
					
					// The ORDER BY applies to the whole result, so children appear sorted by name.
					sqlstr+=" ORDER BY Folder_Parent, Folder_Name";
					
					sqlcmd = new SqlCommand(sqlstr, sqlcon);
					sqlcmd.Parameters.AddWithValue("@parent", nd.Tag);
					// Only the second query references @usrId and @comId.
					if(this.ecobxWinFldUserId.SelectedValue.ToString()!="1")
					{
						sqlcmd.Parameters.AddWithValue("@usrId", this.ecobxWinFldUserId.SelectedValue.ToString());
						sqlcmd.Parameters.AddWithValue("@comId", this.ecobxWinFldComId.SelectedValue.ToString());
					}
					sqlReader = sqlcmd.ExecuteReader();
					while(sqlReader.Read()==true)
					{
						// The row with rec_id "2" is never shown as a child.
						if(sqlReader["rec_id"].ToString()=="2")
							continue;

						TreeNode tr = nd.Nodes.Add(sqlReader["folder_name"].ToString());
						tr.Tag = sqlReader["rec_id"].ToString();
						// Depth picks the icon: children of roots use image 12, their children
						// image 13, and deeper nodes the index read from icon_rec_id.
						if(tr.Parent.Parent==null)
						{
							tr.ImageIndex = 12;
							tr.SelectedImageIndex = 12;
						}
						else
							if(tr.Parent.Parent.Parent==null)
						{
							tr.ImageIndex = 13;
							tr.SelectedImageIndex = 13;
						}
						else
						{
							tr.ImageIndex = Convert.ToInt16(sqlReader["icon_rec_id"].ToString());
							tr.SelectedImageIndex = Convert.ToInt16(sqlReader["icon_rec_id"].ToString());
						}
					}
					
					sqlReader.Close();

					sqlcmd.Dispose();
					
					sqlReader = null;
					sqlcmd = null;

					// Expanding shows the new children; selecting one of them repeats this load
					// one level down.
					nd.Expand();
				}
			}
			catch(Exception ex)
			{
				if(!(ex is OITException))
					System.Windows.Forms.MessageBox.Show(this, ex.Message,"Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(sqlcon != null)
				{
					sqlcon.Close();
					sqlcon.Dispose();
				}
			}
		}

		#region Form Events
		/// <summary>
		/// Prepares the form from the row, and the order matters. Companies must be bound before
		/// the stored company is selected. The company handler must run before the stored user can
		/// be found in its list. The folder path is restored last because both handlers clear it.
		/// </summary>
		private void CfWinFldDataM_Load(object sender, System.EventArgs e)
		{
			SqlConnection sqlcon = null;

			try
			{		
				// A new row is always saved active, so the box is locked checked.
				if(this.mdrWinFld.RowState==DataRowState.Detached)
				{
					this.ecbxWinFldIs_Active.Checked = true;
					this.ecbxWinFldIs_Active.Enabled = false;
				}
				
				this.elabAppNmValue.Text = this.mdrTrdApp["trdapp_nm"].ToString();
				// Doubling & stops the label from reading it as a mnemonic marker.
				this.elabAppNmValue.Text = this.elabAppNmValue.Text.Replace("&","&&");
				
				sqlcon = new SqlConnection(mstrCon);
				sqlcon.Open();
				
				string sqlstr;
				// For an existing data row the stored company is unioned in even if inactive, so
				// it can be reselected.
				if(this.mintComId==0)
				{
					sqlstr="(select * from Com_Company where com_isactive = 1)";
				}
				else
				{
					sqlstr="(select * from Com_Company where com_isactive = 1)union(select * from com_company where com_id="+this.mintComId+")";
				}

				SqlCommand sqlcmd=new SqlCommand(sqlstr,sqlcon);
				SqlDataAdapter sqlda;
				sqlda=new SqlDataAdapter(sqlcmd);
				
				DataSet sqlds;
				sqlds=new DataSet();
				
				sqlda.Fill(sqlds);
				sqlds.Tables[0].TableName = "Com_Company";
				
				DataTable sqldt;
				sqldt=sqlds.Tables["Com_Company"];
				// Sorting the default view orders the combo by company name.
				sqldt.DefaultView.Sort = "Com_nm";
				
				this.ecobxWinFldComId.DataSource=sqldt;
				this.ecobxWinFldComId.DisplayMember="Com_nm";
				this.ecobxWinFldComId.ValueMember="Com_id";

				this.etbxWinFldNmPath.Text = null;
				this.etbxWinFldRecId.Text = null;

				// The row needs a non-null WinFld_isactive; otherwise the conversion fails and the
				// error is shown.
				this.ecbxWinFldIs_Active.Checked = Convert.ToBoolean(this.mdrWinFld["WinFld_isactive"]);
				
				// The data flag can only be chosen while the row has none; once stored it is shown
				// and locked. Unchecking fires echkbxIsData_CheckedChanged, which disables and
				// unbinds the company and user lists.
				if(this.mdrWinFld.IsNull("WinFld_isdata"))
				{
					this.echkbxIsData.Enabled = true;
				}
				else
				{
					this.echkbxIsData.Enabled = false;
					if(Convert.ToBoolean(this.mdrWinFld["WinFld_isdata"])==true)
					{
						this.echkbxIsData.Checked = true;
					}
					else
					{
						this.echkbxIsData.Checked = false;
					}
				}
				
				if(!this.mdrWinFld.IsNull("WinFld_nmpath"))
				{
					this.etbxWinFldNmPath.Text = this.mdrWinFld["WinFld_nmpath"].ToString();
				}

				if(!this.mdrWinFld.IsNull("com_id"))
				{
					// As numbers: Mono's combo matches SelectedValue with Equals, so the text "1" finds no company or user.
					this.ecobxWinFldComId.SelectedValue = Convert.ToInt32(this.mdrWinFld["com_id"]);
				}
				else
				{
					this.ecobxWinFldComId.SelectedIndex=-1;
				}

				// SelectionChangeCommitted does not fire for selections made in code, so the
				// handler is called directly to load the users.
				if(this.ecobxWinFldComId.SelectedIndex != -1)
				{
					this.ecobxWinFldComId_SelectionChangeCommitted(this,null);
				}
				
				// The user handler then builds the folder tree for the selected company and user.
				if(!this.mdrWinFld.IsNull("usr_id"))
				{
					this.ecobxWinFldUserId.SelectedValue = Convert.ToInt32(this.mdrWinFld["usr_id"]);
					this.ecobxWinFldUserId_SelectionChangeCommitted(this,null);
				}

				
				// Restores the stored folder choice after the handlers above cleared it.
				if(!this.mdrWinFld.IsNull("WinFld_oitfldnmpath"))
				{
					this.etbxWinFldRecId.Text = this.mdrWinFld["WinFld_oitfldnmpath"].ToString();
					this.etbxWinFldRecId.Tag = this.mdrWinFld["rec_id"].ToString();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message,"Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if(sqlcon!=null)
				{
					sqlcon.Close();
					sqlcon.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Each failed check leaves DialogResult None, which keeps the dialog open; only a save sets
		/// OK. By the time later checks can return, the row has
		/// already been edited. Cancel's RejectChanges undoes those edits.
		/// </summary>
		private void ebtnWinFldOk_Click(object sender, System.EventArgs e)
		{	
			SqlConnection sqlcon = null;
			SqlConnection oitcon = null;
			SqlTransaction sqltr = null;
			bool newrow=false;

			try
			{
				// Checks run from cheapest to costliest; each failure shows a message, focuses the
				// control at fault and returns with DialogResult None.
				if(this.etbxWinFldNmPath.Text.Length == 0)
				{
					MessageBox.Show(this, "Windows Folder Name Path cannot be empty.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.ebtnWinFldBrowse.Focus();	
					this.DialogResult=DialogResult.None;
					return;
				}

				//check if the folder exists or-not
				DirectoryInfo dirinfo = new DirectoryInfo(etbxWinFldNmPath.Text);
				// The path must name a folder that exists on this machine at the time of saving.
				if (dirinfo.Exists == false)
				{
					MessageBox.Show(this, "Specified Windows Folder does not exist. Specify existing Windows Folder...","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
					ebtnWinFldBrowse.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}
				
				// Company, user and folder are required only for data folders.
				if(echkbxIsData.Checked==true)
				{
					if(this.ecobxWinFldComId.SelectedIndex == -1)
					{
						MessageBox.Show(this, "nordetra Company Name cannot be empty.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.ecobxWinFldComId.Focus();		
						this.DialogResult=DialogResult.None;
						return;
					}
				
					if(this.ecobxWinFldUserId.Text.Length == 0)
					{
						MessageBox.Show(this, "nordetra User cannot be empty.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.ecobxWinFldUserId.Focus();
						this.DialogResult=DialogResult.None;
						return;
					}
				
					if(this.etbxWinFldRecId.Text.Length == 0)
					{
						MessageBox.Show(this, "nordetra Folder cannot be empty.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.etvOitFld.Focus();
						this.DialogResult=DialogResult.None;
						return;
					}
				}
			
				sqlcon = new SqlConnection(this.mstrCon);
				sqlcon.Open();
				
				this.mdrWinFld["WinFld_nmpath"] = this.etbxWinFldNmPath.Text;

				// Ids come from the combos' value members; non-data rows get a placeholder company
				// name and null ids.
				if(echkbxIsData.Checked==true)
				{
					this.mdrWinFld["WinFld_comnm"] = this.ecobxWinFldComId.Text;
					this.mdrWinFld["Com_id"] = this.ecobxWinFldComId.SelectedValue;
					this.mdrWinFld["Usr_id"] = this.ecobxWinFldUserId.SelectedValue;
				}
				else
				{
					this.mdrWinFld["WinFld_comnm"] = "(Company From XML)";
					this.mdrWinFld["Com_id"] = DBNull.Value;
					this.mdrWinFld["Usr_id"] = DBNull.Value;
				}
				
				string sqlstr;
				SqlCommand sqlcmd;
				SqlDataReader sqlReader;

				#region checkactive
				if(this.ecbxWinFldIs_Active.Checked==true)
				{
					// Another active row with the same path blocks activation. A new row has no id
					// yet, so it is compared with all rows, while an existing row excludes its own
					// winfld_id.
					if(this.mdrWinFld.RowState==DataRowState.Detached)
					{
						sqlstr="select trdapp_trdapplication.trdapp_nm from winfld_windowsfolders "+
							" left join trdapp_trdapplication on winfld_windowsfolders.trdapp_id = trdapp_trdapplication.trdapp_id "+
							" where (cast(WinFld_nmpath as varchar(2000)) = @nmpath)and(winfld_isactive = 1)";
					}
					else
					{
						sqlstr="select trdapp_trdapplication.trdapp_nm from winfld_windowsfolders "+
							" left join trdapp_trdapplication on winfld_windowsfolders.trdapp_id = trdapp_trdapplication.trdapp_id "+
							" where (cast(WinFld_nmpath as varchar(2000)) = @nmpath)and(winfld_isactive = 1)and(winfld_id <> @winfldId)";
					}
					
					sqlcmd=new SqlCommand(sqlstr,sqlcon);
					sqlcmd.Parameters.AddWithValue("@nmpath", this.mdrWinFld["WinFld_nmpath"].ToString());
					if(this.mdrWinFld.RowState!=DataRowState.Detached)
					{
						sqlcmd.Parameters.AddWithValue("@winfldId", this.mdrWinFld["WinFld_id"]);
					}
					sqlReader=sqlcmd.ExecuteReader();

					// The first match names the application that already uses the folder.
					if(sqlReader.Read())
					{
						MessageBox.Show(this, "Windows-Folder <"+this.mdrWinFld["WinFld_nmpath"].ToString()+"> is already in use by application "+"<"+ sqlReader["trdapp_nm"].ToString()+">.\nSelect another Windows-Folder.","Monitoring Configurator", MessageBoxButtons.OK);
						sqlReader.Close();
						this.DialogResult=DialogResult.None;
						return;
					}
					
					sqlReader.Close();
					
					if(echkbxIsData.Checked==true)
					{
						this.mdrWinFld["WinFld_isdata"] = true;
						
						// The company must still be active, since the list may show an inactive
						// stored company.
						sqlstr="select * from com_company where (com_id = @comId)and(com_isactive = 1)";
						
						sqlcmd=new SqlCommand(sqlstr,sqlcon);
						sqlcmd.Parameters.AddWithValue("@comId", this.mdrWinFld["Com_id"].ToString());
						sqlReader=sqlcmd.ExecuteReader();

						if(!sqlReader.Read())
						{
							sqlReader.Close();
							MessageBox.Show(this, "Selected nordetra company is inactive.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.DialogResult=DialogResult.None;
							return;
						}

						sqlReader.Close();

						XmlNode xnode = null;
						string oitConStr="";

						// The folder check runs against the company's own database, reached
						// through the connection string the proxy returns for com_id.
						xnode = CfTrdApp.proxySecurity.GetCompanyConnectionString(this.mstrAppSessId,Convert.ToInt32(this.mdrWinFld["com_id"].ToString()));
						object objoitConStr = oitConStr;
						OITCommunicator.GetResult(xnode, ref objoitConStr);
						oitConStr = (string)objoitConStr;

						oitcon = new SqlConnection(oitConStr);
						oitcon.Open();
						
						sqlstr="select * from oit_folder where (rec_id = @recId)";
						
						sqlcmd=new SqlCommand(sqlstr,oitcon);
						// Tag holds the rec_id set by a double-click or restored by Load.
						sqlcmd.Parameters.AddWithValue("@recId", this.etbxWinFldRecId.Tag);
						sqlReader=sqlcmd.ExecuteReader();

						if(!sqlReader.Read())
						{
							sqlReader.Close();

							sqlcmd.Dispose();
							// Each early exit closes oitcon and sets it to null, so finally does
							// not close it a second time.
							if(oitcon != null)
							{
								oitcon.Close();
								oitcon.Dispose();
								oitcon = null;
							}

							MessageBox.Show(this, "Selected nordetra folder does-not exists or has been deleted.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.DialogResult=DialogResult.None;
							return;
						}
						
						// Mark_For_Delete is compared as lower-cased text, so a boolean true reads
						// "true".
						if(sqlReader["Mark_For_Delete"].ToString().ToLower()=="true")
						{
							sqlReader.Close();

							sqlcmd.Dispose();
							if(oitcon != null)
							{
								oitcon.Close();
								oitcon.Dispose();
								oitcon = null;
							}

							MessageBox.Show(this, "Selected nordetra folder is deleted.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.DialogResult=DialogResult.None;
							return;
						}

						sqlReader.Close();

						sqlcmd.Dispose();
						if(oitcon != null)
						{
							oitcon.Close();
							oitcon.Dispose();
							oitcon = null;
						}
						
						//if admin user the following check not required
						if(this.mdrWinFld["Usr_id"].ToString()!="1")
						{
							// User "1" skips these checks; any other user needs an active link to
							// the company.
							sqlstr="select * from comusr_companyusers where (com_id = @comId)and(usr_id = @usrId)and(comusr_isactive = 1)";
							
							sqlcmd=new SqlCommand(sqlstr,sqlcon);
							sqlcmd.Parameters.AddWithValue("@comId", this.mdrWinFld["Com_id"].ToString());
							sqlcmd.Parameters.AddWithValue("@usrId", this.mdrWinFld["usr_id"].ToString());
							sqlReader=sqlcmd.ExecuteReader();

							if(!sqlReader.Read())
							{
								sqlReader.Close();
								MessageBox.Show(this, "Selected nordetra Company is not accessible to the nordetra User.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
								this.DialogResult=DialogResult.None;
								return;
							}
							
							sqlReader.Close();

							string companyDB;
							sqlstr="select com_db from com_company where com_id = @comId";
							SqlCommand cmdCompany=new SqlCommand(sqlstr,sqlcon);
							cmdCompany.Parameters.AddWithValue("@comId", ecobxWinFldComId.SelectedValue);
							companyDB=cmdCompany.ExecuteScalar().ToString();
							cmdCompany.Dispose();
							//checking permission of operations to user
							
							xnode = null;
						
							// The operation list for company, user and folder arrives as
							// comma-separated text. Activation is allowed only when one entry
							// equals "5" exactly; for example "3,5,7" passes, but "15" or "5 "
							// does not.
							xnode = CfTrdApp.proxySecurity.GetOperationList(
								Convert.ToInt32(this.ecobxWinFldComId.SelectedValue),
								Convert.ToInt32(this.ecobxWinFldUserId.SelectedValue),
								Convert.ToInt32(this.etbxWinFldRecId.Tag)
								);
						
							string oplist="";

							{
								object objoplist = oplist;
								OITCommunicator.GetResult(xnode, ref objoplist);
								oplist = (string)objoplist;
							}

							string[] oplarray = oplist.Split(",".ToCharArray());

							bool addflag;
							addflag=false;

							for(int i=0; i<oplarray.Length;i++)
							{
								if(oplarray[i]=="5")
								{
									addflag = true;
									break;
								}
							}

							if(addflag==false)
							{
								MessageBox.Show(this, "nordetra User does not have add rights on the folder and hence cannot set is-active to true.","Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
								this.DialogResult=DialogResult.None;
								return;
							}
						}
					}
					else
					{
						// An active non-data row is saved with the flag cleared and no further
						// checks.
						this.mdrWinFld["WinFld_isdata"] = false;
					}

					this.mdrWinFld["WinFld_isactive"] = true;
				}
				else
				{
					// An inactive row skips every database check; only the flags are written.
					if(echkbxIsData.Checked==true)
					{
						this.mdrWinFld["WinFld_isdata"] = true;
					}
					else
					{
						this.mdrWinFld["WinFld_isdata"] = false;
					}

					this.mdrWinFld["WinFld_isactive"] = false;
				}
				#endregion checkactive

				// Rec_id takes the tree node's rec_id string; non-data rows get null and an empty
				// path.
				if(echkbxIsData.Checked==true)
				{
					this.mdrWinFld["Rec_id"] = this.etbxWinFldRecId.Tag.ToString();
					this.mdrWinFld["WinFld_oitfldnmpath"] = this.etbxWinFldRecId.Text;
				}
				else
				{
					this.mdrWinFld["Rec_id"] = DBNull.Value;
					this.mdrWinFld["WinFld_oitfldnmpath"] = "";
				}

				//for save - new row added in mdtWinFld
				// A Detached row must be added to the table first, or the adapter would not insert
				// it.
				if(this.mdrWinFld.RowState==DataRowState.Detached)
				{
					this.mdtWinFld.Rows.Add(this.mdrWinFld);
					newrow=true;
				}
					
				// The update and the identity read share one transaction, so a failure rolls back
				// both.
				sqltr=sqlcon.BeginTransaction();

				string selstr = null;
				// The two selects differ only in com_id, wrapped in IsNull for non-data rows; the
				// command builder derives its insert, update and delete commands from this select.
				if(this.echkbxIsData.Checked == false)
				{
					selstr = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, IsNull(WinFld_WindowsFolders.com_id, 0) as com_id, WinFld_WindowsFolders.rec_id, WinFld_WindowsFolders.trdapp_id, WinFld_WindowsFolders.WinFld_dbfromxml, WinFld_WindowsFolders.WinFld_xslt, WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.WinFld_isactive, WinFld_WindowsFolders.WinFld_isdata from WinFld_WindowsFolders";
				}
				else
				{
					selstr = "select WinFld_WindowsFolders.winfld_id, WinFld_WindowsFolders.WinFld_nmpath, WinFld_WindowsFolders.com_id, WinFld_WindowsFolders.rec_id, WinFld_WindowsFolders.trdapp_id, WinFld_WindowsFolders.WinFld_dbfromxml, WinFld_WindowsFolders.WinFld_xslt, WinFld_WindowsFolders.usr_id, WinFld_WindowsFolders.WinFld_isactive, WinFld_WindowsFolders.WinFld_isdata from WinFld_WindowsFolders";
				}

				SqlCommand sqlcmda = new SqlCommand(selstr,sqlcon,sqltr);
				SqlDataAdapter sqlda = new SqlDataAdapter(sqlcmda);
				SqlCommandBuilder cb = new SqlCommandBuilder(sqlda);

				// Sends every added, changed or deleted row in mdtWinFld, not only this one.
				sqlda.Update(this.mdtWinFld);

				if(newrow == true)
				{
					//for new data row get row id
					string selectidstr = "select @@identity as last_insert_id from WinFld_WindowsFolders";
					// @@identity returns the last identity value produced in this session, here by
					// the insert just sent; the row takes it as WinFld_id.
					SqlCommand selectidcmd=new SqlCommand(selectidstr,sqlcon,sqltr);
					this.mdrWinFld["WinFld_id"] = Convert.ToUInt32(selectidcmd.ExecuteScalar());
					selectidcmd.Dispose();
				}

				sqltr.Commit();
				// AcceptChanges marks every table row unchanged so later saves do not resend them,
				// and OK then closes the dialog.
				this.mdtWinFld.AcceptChanges();
				this.DialogResult=DialogResult.OK;
			}
			catch(Exception ex)
			{
				// The transaction is rolled back if it was begun; existing rows keep their unsaved
				// edits so the user can correct them and retry.
				if (sqltr!=null)
					sqltr.Rollback();
				// A new row leaves the table again, values kept, so a retry still treats it as new.
				if(newrow == true)
				{
					object[] values = this.mdrWinFld.ItemArray;
					this.mdtWinFld.Rows.Remove(this.mdrWinFld);
					this.mdrWinFld.ItemArray = values;
				}

				MessageBox.Show(this, ex.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);	
				this.DialogResult=DialogResult.None;
			}
			finally
			{
				if(sqlcon != null)
				{
					sqlcon.Close();
					sqlcon.Dispose();
				}

				if(oitcon != null)
				{
					oitcon.Close();
					oitcon.Dispose();
				}
			}
		}

		/// <summary>
		/// Asks before discarding. No keeps the dialog open; Yes rejects the row's edits and closes
		/// with Abort.
		/// </summary>
		private void ebtnWinFldCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult ret = MessageBox.Show(this, "All Unsaved Data will be Lost. Are You Sure Want to Cancel?","Monitoring Configurator", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			
			if(ret == DialogResult.No)
			{
				this.DialogResult = DialogResult.None;		
				return;
			}

			// RejectChanges returns the row to its last accepted values, undoing edits OK made
			// before a failed check.
			this.mdrWinFld.RejectChanges();

			// For a row in a table the folder path is then set to the value saved at construction.
			if(this.mdrWinFld.RowState!=DataRowState.Detached)
			{
				this.mdrWinFld["WinFld_oitfldnmpath"] = this.mstrOITFldNmPath;
			}
			this.DialogResult = DialogResult.Abort;
		}

		/// <summary>
		/// Committing a user rebuilds the tree, since the visible folders depend on the user.
		/// </summary>
		private void ecobxWinFldUserId_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			this.ConstructPrimaryTree();
		}

		/// <summary>
		/// A close that would end with Cancel, such as one from the title-bar button, goes through
		/// the cancel handler, so the row is rolled back after confirmation.
		/// </summary>
		private void CfWinFldDataM_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.DialogResult==DialogResult.Cancel)
				this.ebtnWinFldCancel_Click(this,null);
		}

		private void echkbxIsData_CheckedChanged(object sender, System.EventArgs e)
		{
			// Clearing the flag disables the data controls and unbinds both lists, so their
			// selections are empty.
			if(this.echkbxIsData.Checked == false)
			{
				this.ecobxWinFldComId.Enabled = false;;
				this.ecobxWinFldUserId.Enabled = false;
				this.etbxWinFldRecId.Enabled = false;
				this.ebtnWinFldRecIdBrowse.Enabled = false;
				this.etvOitFld.Enabled = false;

				this.ecobxWinFldUserId.DataSource=null;
				this.ecobxWinFldUserId.DisplayMember=null;
				this.ecobxWinFldUserId.ValueMember=null;
				this.ecobxWinFldUserId.SelectedIndex=-1;
			
				this.ecobxWinFldComId.DataSource=null;
				this.ecobxWinFldComId.DisplayMember=null;
				this.ecobxWinFldComId.ValueMember=null;
				this.ecobxWinFldComId.SelectedIndex=-1;				
			}
			else
			{
				// Setting the flag again re-enables the controls and rebinds companies with the
				// same query as Load, including the stored company. The user list stays empty
				// until a company is committed.
				this.ecobxWinFldComId.Enabled = true;;
				this.ecobxWinFldUserId.Enabled = true;
				// The path box stays disabled; folders are chosen in the tree.
				this.etbxWinFldRecId.Enabled = false;
				this.ebtnWinFldRecIdBrowse.Enabled = true;
				this.etvOitFld.Enabled = true;

				this.ecobxWinFldUserId.DataSource=null;
				this.ecobxWinFldUserId.DisplayMember=null;
				this.ecobxWinFldUserId.ValueMember=null;
				this.ecobxWinFldUserId.SelectedIndex=-1;

				SqlConnection sqlcon=new SqlConnection(mstrCon);
				sqlcon.Open();
				
				string sqlstr;
				if(this.mintComId==0)
				{
					sqlstr="(select * from Com_Company where com_isactive = 1)";
				}
				else
				{
					sqlstr="(select * from Com_Company where com_isactive = 1)union(select * from com_company where com_id="+this.mintComId+")";
				}

				SqlCommand sqlcmd=new SqlCommand(sqlstr,sqlcon);
				SqlDataAdapter sqlda;
				sqlda=new SqlDataAdapter(sqlcmd);
				
				DataSet sqlds;
				sqlds=new DataSet();
				
				sqlda.Fill(sqlds);
				sqlds.Tables[0].TableName = "Com_Company";
				
				DataTable sqldt;
				sqldt=sqlds.Tables["Com_Company"];
				
				this.ecobxWinFldComId.DataSource=sqldt;
				this.ecobxWinFldComId.DisplayMember="Com_nm";
				this.ecobxWinFldComId.ValueMember="Com_id";

				sqlcon.Close();
				sqlcon.Dispose();
			}
		}
		#endregion Form Events

	}
}
