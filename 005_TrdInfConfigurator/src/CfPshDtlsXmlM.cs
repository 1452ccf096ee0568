/*
 * A modal WinForms dialog that creates or edits one push-details row, linking a third-party
 * application's Windows folder to a folder chosen from a company's folder tree, along with a
 * template, a folder colour and an active flag. The caller's rows and table are edited in place.
 * On OK a detached row is first added to the table, and the table is then written to the
 * repository. A record without imp_rec_id also gets a setup row in the company database, in the
 * same transaction. Load fills the lookup combos from the repository and, once a company is known,
 * ConstructPrimaryTree reads that company's templates, icons and root folders; child folders load
 * on selection and a folder is picked by double-click. The result is OK after a save and Abort
 * after a confirmed cancel, while a failed check leaves None so the dialog stays open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;

namespace TrdInfConfigurator
{
	/// <summary>
	/// Summary description for CfPshDtlsXmlM.
	/// </summary>
	public class CfPshDtlsXmlM : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ComboBox ecobxFolderColor;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ecobxTemplate;
		private System.Windows.Forms.Label elabVELTEVIKTemplate;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button ebtnPshDtlsRecId;
		private System.Windows.Forms.TextBox etbxPshDtlsRecId;
		private System.Windows.Forms.ComboBox ecobxPshDtlsComId;
		private System.Windows.Forms.Button ebtnWinFldCancel;
		private System.Windows.Forms.Button ebtnWinFldInsert;
		/// <summary>
		/// Application row: its trdapp_id filters the database mappings and entities, and its
		/// trdapp_nm is shown and also written as source_database_nm of the setup row.
		/// </summary>
		private System.Data.DataRow mdrTrdApp;
		/// <summary>
		/// Windows folder row: WinFld_dbfromxml decides which database mappings are offered,
		/// winfld_id takes part in the folder-in-use check, and com_id seeds mintComId for existing
		/// records.
		/// </summary>
		private System.Data.DataRow mdrWinFld;
		/// <summary>
		/// Table that owns mdrPshDtls once it is added; the OK handler writes all of its pending
		/// changes through a data adapter, and Cancel rejects them.
		/// </summary>
		private System.Data.DataTable  mdtPshDtls;
		/// <summary>
		/// Row being edited, shared with the caller and written in place; Detached means a new
		/// record not yet in mdtPshDtls, any other state an existing one.
		/// </summary>
		private System.Data.DataRow mdrPshDtls;
		/// <summary>
		/// Repository connection string; folders, templates and icons are read instead through a
		/// per-company connection string fetched with mstrAppSessId.
		/// </summary>
		private string mstrCon;
		private string mstrAppSessId;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Label elabVeltevikCom;
		private System.Windows.Forms.TreeView etvVeltevikFld;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ecobxPshDtlsDbId;
		private System.Windows.Forms.ComboBox ecobxPshDtlsTrdEtyId;
		private System.Windows.Forms.Label elabAppNmValue;
		private System.Windows.Forms.Label elabAppNm;
		private System.Windows.Forms.Label elabWinFldValue;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox ecbxPshDtls_IsActive;
		/// <summary>
		/// Folder path captured by the constructor for existing records and written back to the row
		/// on cancel.
		/// </summary>
		private string mstrVELTEVIKFldNmPath;
		/// <summary>
		/// Company of an existing record, or 0 for a new one; Load uses it so an already assigned
		/// company still appears in the list even when inactive.
		/// </summary>
		private int mintComId;
		private bool mbolFlag=false;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default Constructor
        /// </summary>
		public CfPshDtlsXmlM()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="drTrdApp">Third Party Application Details</param>
        /// <param name="drWinFld">Windows Folder Details</param>
        /// <param name="dtPshDtls">Push Details</param>
        /// <param name="drPshDtls">Row from push details to edit</param>
        /// <param name="strCon">Connection String of the repository</param>
        /// <param name="strAppSessId">Application Session Id</param>
		public CfPshDtlsXmlM(ref System.Data.DataRow drTrdApp, ref System.Data.DataRow drWinFld, ref System.Data.DataTable dtPshDtls, ref System.Data.DataRow drPshDtls, string strCon, string strAppSessId)
		{
			InitializeComponent();
			mdrTrdApp=drTrdApp;
			mdrWinFld=drWinFld;
			mdtPshDtls=dtPshDtls;
			mdrPshDtls=drPshDtls;
            // Defaults the folder colour to icon 1 so the colour combo has a value to select when
            // the tree is first built.
            if (mdrPshDtls.IsNull("PshDtls_FldClr"))
            {
                mdrPshDtls["PshDtls_FldClr"] = 1;
            }
			mstrCon=strCon;
			mstrAppSessId=strAppSessId;
			// A detached row keeps mintComId at 0 and the saved path null; only rows already in a
			// table carry a saved company and folder path.
			if(mdrPshDtls.RowState!=DataRowState.Detached)
			{
				// The company is read from the Windows folder row, not from the push row.
				mintComId=Convert.ToInt32(mdrWinFld["com_id"].ToString());
				mstrVELTEVIKFldNmPath=mdrPshDtls["WinFld_oitfldnmpath"].ToString();
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CfPshDtlsXmlM));
            this.ecobxFolderColor = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ecobxTemplate = new System.Windows.Forms.ComboBox();
            this.elabVELTEVIKTemplate = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ebtnPshDtlsRecId = new System.Windows.Forms.Button();
            this.etbxPshDtlsRecId = new System.Windows.Forms.TextBox();
            this.ecobxPshDtlsComId = new System.Windows.Forms.ComboBox();
            this.ebtnWinFldCancel = new System.Windows.Forms.Button();
            this.ebtnWinFldInsert = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.etvVeltevikFld = new System.Windows.Forms.TreeView();
            this.elabVeltevikCom = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ecobxPshDtlsTrdEtyId = new System.Windows.Forms.ComboBox();
            this.ecobxPshDtlsDbId = new System.Windows.Forms.ComboBox();
            this.elabAppNmValue = new System.Windows.Forms.Label();
            this.elabAppNm = new System.Windows.Forms.Label();
            this.elabWinFldValue = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ecbxPshDtls_IsActive = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // ecobxFolderColor
            // 
            this.ecobxFolderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecobxFolderColor.Location = new System.Drawing.Point(16, 352);
            this.ecobxFolderColor.Name = "ecobxFolderColor";
            this.ecobxFolderColor.Size = new System.Drawing.Size(248, 22);
            this.ecobxFolderColor.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 336);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 14);
            this.label3.TabIndex = 45;
            this.label3.Text = "Folder Color:";
            // 
            // ecobxTemplate
            // 
            this.ecobxTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecobxTemplate.Location = new System.Drawing.Point(16, 312);
            this.ecobxTemplate.Name = "ecobxTemplate";
            this.ecobxTemplate.Size = new System.Drawing.Size(248, 22);
            this.ecobxTemplate.TabIndex = 6;
            // 
            // elabVELTEVIKTemplate
            // 
            this.elabVELTEVIKTemplate.AutoSize = true;
            this.elabVELTEVIKTemplate.Location = new System.Drawing.Point(16, 296);
            this.elabVELTEVIKTemplate.Name = "elabVELTEVIKTemplate";
            this.elabVELTEVIKTemplate.Size = new System.Drawing.Size(53, 14);
            this.elabVELTEVIKTemplate.TabIndex = 43;
            this.elabVELTEVIKTemplate.Text = "Template:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 256);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 16);
            this.label7.TabIndex = 42;
            this.label7.Text = "VELTEVIK Folder Name";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 16);
            this.label8.TabIndex = 41;
            this.label8.Text = "VELTEVIK Company Name";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 40;
            this.label1.Text = "Third Party Entity Name";
            // 
            // ebtnPshDtlsRecId
            // 
            this.ebtnPshDtlsRecId.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ebtnPshDtlsRecId.Location = new System.Drawing.Point(235, 270);
            this.ebtnPshDtlsRecId.Name = "ebtnPshDtlsRecId";
            this.ebtnPshDtlsRecId.Size = new System.Drawing.Size(32, 23);
            this.ebtnPshDtlsRecId.TabIndex = 4;
            this.ebtnPshDtlsRecId.Text = "...";
            this.ebtnPshDtlsRecId.Click += new System.EventHandler(this.ebtnPshDtlsRecId_Click);
            // 
            // etbxPshDtlsRecId
            // 
            this.etbxPshDtlsRecId.Location = new System.Drawing.Point(16, 272);
            this.etbxPshDtlsRecId.Name = "etbxPshDtlsRecId";
            this.etbxPshDtlsRecId.ReadOnly = true;
            this.etbxPshDtlsRecId.Size = new System.Drawing.Size(216, 20);
            this.etbxPshDtlsRecId.TabIndex = 11;
            this.etbxPshDtlsRecId.TabStop = false;
            // 
            // ecobxPshDtlsComId
            // 
            this.ecobxPshDtlsComId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecobxPshDtlsComId.Location = new System.Drawing.Point(16, 232);
            this.ecobxPshDtlsComId.Name = "ecobxPshDtlsComId";
            this.ecobxPshDtlsComId.Size = new System.Drawing.Size(248, 22);
            this.ecobxPshDtlsComId.TabIndex = 3;
            this.ecobxPshDtlsComId.SelectionChangeCommitted += new System.EventHandler(this.ecobxPshDtlsComId_SelectionChangeCommitted);
            // 
            // ebtnWinFldCancel
            // 
            this.ebtnWinFldCancel.Font = new System.Drawing.Font("Arial", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ebtnWinFldCancel.Image = ((System.Drawing.Image)(resources.GetObject("ebtnWinFldCancel.Image")));
            this.ebtnWinFldCancel.Location = new System.Drawing.Point(186, 408);
            this.ebtnWinFldCancel.Name = "ebtnWinFldCancel";
            this.ebtnWinFldCancel.Size = new System.Drawing.Size(75, 23);
            this.ebtnWinFldCancel.TabIndex = 10;
            this.ebtnWinFldCancel.Text = "&C";
            this.ebtnWinFldCancel.Click += new System.EventHandler(this.ebtnWinFldCancel_Click);
            // 
            // ebtnWinFldInsert
            // 
            this.ebtnWinFldInsert.Font = new System.Drawing.Font("Arial", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ebtnWinFldInsert.Image = ((System.Drawing.Image)(resources.GetObject("ebtnWinFldInsert.Image")));
            this.ebtnWinFldInsert.Location = new System.Drawing.Point(98, 408);
            this.ebtnWinFldInsert.Name = "ebtnWinFldInsert";
            this.ebtnWinFldInsert.Size = new System.Drawing.Size(75, 23);
            this.ebtnWinFldInsert.TabIndex = 9;
            this.ebtnWinFldInsert.Text = "&O";
            this.ebtnWinFldInsert.Click += new System.EventHandler(this.ebtnWinFldInsert_Click);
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
            // etvVeltevikFld
            // 
            this.etvVeltevikFld.ImageIndex = 0;
            this.etvVeltevikFld.ImageList = this.imageList2;
            this.etvVeltevikFld.Location = new System.Drawing.Point(296, 40);
            this.etvVeltevikFld.Name = "etvVeltevikFld";
            this.etvVeltevikFld.SelectedImageIndex = 0;
            this.etvVeltevikFld.Size = new System.Drawing.Size(248, 408);
            this.etvVeltevikFld.TabIndex = 5;
            this.etvVeltevikFld.DoubleClick += new System.EventHandler(this.etvVeltevikFld_DoubleClick);
            this.etvVeltevikFld.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.etvVeltevikFld_AfterSelect);
            // 
            // elabVeltevikCom
            // 
            this.elabVeltevikCom.AutoSize = true;
            this.elabVeltevikCom.Location = new System.Drawing.Point(296, 8);
            this.elabVeltevikCom.Name = "elabVeltevikCom";
            this.elabVeltevikCom.Size = new System.Drawing.Size(138, 14);
            this.elabVeltevikCom.TabIndex = 50;
            this.elabVeltevikCom.Text = "nordetra Folder Structure:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 52;
            this.label2.Text = "Source Database";
            // 
            // ecobxPshDtlsTrdEtyId
            // 
            this.ecobxPshDtlsTrdEtyId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecobxPshDtlsTrdEtyId.Location = new System.Drawing.Point(16, 192);
            this.ecobxPshDtlsTrdEtyId.Name = "ecobxPshDtlsTrdEtyId";
            this.ecobxPshDtlsTrdEtyId.Size = new System.Drawing.Size(248, 22);
            this.ecobxPshDtlsTrdEtyId.TabIndex = 2;
            // 
            // ecobxPshDtlsDbId
            // 
            this.ecobxPshDtlsDbId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecobxPshDtlsDbId.Location = new System.Drawing.Point(16, 152);
            this.ecobxPshDtlsDbId.Name = "ecobxPshDtlsDbId";
            this.ecobxPshDtlsDbId.Size = new System.Drawing.Size(248, 22);
            this.ecobxPshDtlsDbId.TabIndex = 1;
            // 
            // elabAppNmValue
            // 
            this.elabAppNmValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elabAppNmValue.Location = new System.Drawing.Point(16, 32);
            this.elabAppNmValue.Name = "elabAppNmValue";
            this.elabAppNmValue.Size = new System.Drawing.Size(224, 23);
            this.elabAppNmValue.TabIndex = 56;
            this.elabAppNmValue.Text = "elabAppNmValue";
            // 
            // elabAppNm
            // 
            this.elabAppNm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elabAppNm.Location = new System.Drawing.Point(16, 16);
            this.elabAppNm.Name = "elabAppNm";
            this.elabAppNm.Size = new System.Drawing.Size(64, 23);
            this.elabAppNm.TabIndex = 55;
            this.elabAppNm.Text = "Application:";
            // 
            // elabWinFldValue
            // 
            this.elabWinFldValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elabWinFldValue.Location = new System.Drawing.Point(16, 80);
            this.elabWinFldValue.Name = "elabWinFldValue";
            this.elabWinFldValue.Size = new System.Drawing.Size(272, 40);
            this.elabWinFldValue.TabIndex = 58;
            this.elabWinFldValue.Text = "elabWinFldValue";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 14);
            this.label5.TabIndex = 57;
            this.label5.Text = "Windows Folder:";
            // 
            // ecbxPshDtls_IsActive
            // 
            this.ecbxPshDtls_IsActive.Checked = true;
            this.ecbxPshDtls_IsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ecbxPshDtls_IsActive.Location = new System.Drawing.Point(192, 376);
            this.ecbxPshDtls_IsActive.Name = "ecbxPshDtls_IsActive";
            this.ecbxPshDtls_IsActive.Size = new System.Drawing.Size(72, 24);
            this.ecbxPshDtls_IsActive.TabIndex = 8;
            this.ecbxPshDtls_IsActive.Text = "Is Active";
            this.ecbxPshDtls_IsActive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(208, 432);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 14);
            this.label4.TabIndex = 61;
            this.label4.Text = "&Cancel";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(128, 432);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 14);
            this.label6.TabIndex = 60;
            this.label6.Text = "&Ok";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(296, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(194, 14);
            this.label9.TabIndex = 62;
            this.label9.Text = "(Double Click on the Folder to select it.)";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Refresh";
            // 
            // CfPshDtlsXmlM
            // 
            this.AcceptButton = this.ebtnWinFldInsert;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.ebtnWinFldCancel;
            // The handlers set the result (Mono closes a dialog as soon as a button's result is set), not CancelButton's Cancel.
            this.ebtnWinFldCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ClientSize = new System.Drawing.Size(552, 456);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ecbxPshDtls_IsActive);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.elabVeltevikCom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.elabVELTEVIKTemplate);
            this.Controls.Add(this.etbxPshDtlsRecId);
            this.Controls.Add(this.elabWinFldValue);
            this.Controls.Add(this.elabAppNmValue);
            this.Controls.Add(this.elabAppNm);
            this.Controls.Add(this.ecobxPshDtlsDbId);
            this.Controls.Add(this.ecobxPshDtlsTrdEtyId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.etvVeltevikFld);
            this.Controls.Add(this.ebtnWinFldCancel);
            this.Controls.Add(this.ebtnWinFldInsert);
            this.Controls.Add(this.ecobxFolderColor);
            this.Controls.Add(this.ecobxTemplate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ebtnPshDtlsRecId);
            this.Controls.Add(this.ecobxPshDtlsComId);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CfPshDtlsXmlM";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Push Configuration";
            this.Load += new System.EventHandler(this.CfPshDtlsXmlM_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CfPshDtlsXmlM_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Rebuilds the company-dependent controls (template list, folder-colour list and the root
		/// level of the folder tree) from the company database named by mdrPshDtls["com_id"], so
		/// that column must be set before this is called. Errors show a message box except
		/// OITException, which returns silently; the connection is closed either way.
		/// </summary>
		private void ConstructPrimaryTree()
		{
            SqlConnection sqlConn = null;
			try
			{
				etvVeltevikFld.Nodes.Clear();
                string conStr = "";
                object res=conStr;
                // The connection string comes back wrapped in an XmlNode; GetResult unpacks it
                // into res, which is then cast to string.
                System.Xml.XmlNode xmlResult = CfTrdApp.proxySecurity.GetCompanyConnectionString(mstrAppSessId, Convert.ToInt32(mdrPshDtls["com_id"].ToString()));
                OITCommunicator.GetResult(xmlResult, ref res);
                conStr = (string)res;
                sqlConn=new SqlConnection(conStr);
				sqlConn.Open();

                string query = "select * from oit_folder_template where folder_type = 'TEMPLATE_GROUP'";
                SqlCommand sqlCom = new SqlCommand(query, sqlConn);
                SqlDataAdapter sqlAdp = new SqlDataAdapter(sqlCom);
                DataSet ds = new DataSet();
                sqlAdp.Fill(ds);
                ds.Tables[0].TableName = "oit_folder";
                DataTable dt = ds.Tables["oit_folder"];
                // Adds a synthetic "(None)" choice with Rec_id -1; AcceptChanges keeps it from
                // counting as a pending change, and the OK handler turns -1 back into a database
                // null.
                DataRow dr = dt.NewRow();
                dr["Rec_id"] = -1;
                dr["Folder_Name"] = "(None)";
                dt.Rows.Add(dr);
                dr.EndEdit();
                dt.AcceptChanges();
                ecobxTemplate.DataSource = dt;
                ecobxTemplate.DisplayMember = "Folder_Name";
                ecobxTemplate.ValueMember = "Rec_ID";
                // A stored template is preselected; otherwise the "(None)" row is.
                if (!mdrPshDtls.IsNull("PshDtls_rec_id_tmplt"))
                {
                    ecobxTemplate.SelectedValue = mdrPshDtls["PshDtls_rec_id_tmplt"];
                }
                else
                {
                    ecobxTemplate.SelectedValue = -1;
                }


                query = "select * from oit_icon";
                SqlCommand sqlCom1 = new SqlCommand(query, sqlConn);
                SqlDataAdapter sqlAdp1 = new SqlDataAdapter(sqlCom1);
                DataSet ds1 = new DataSet();
                sqlAdp1.Fill(ds1);
                ds1.Tables[0].TableName = "oit_icon";
                DataTable dt1 = ds1.Tables["oit_icon"];
                ecobxFolderColor.DataSource = dt1;
                ecobxFolderColor.DisplayMember = "icon_name";
                ecobxFolderColor.ValueMember = "Rec_ID";
                // The colour is null after a company change clears it, and then the first icon is
                // selected.
                if (!mdrPshDtls.IsNull("PshDtls_FldClr"))
                {
                    ecobxFolderColor.SelectedValue = mdrPshDtls["PshDtls_FldClr"];
                }
                else
                {
                    ecobxFolderColor.SelectedIndex = 0;
                }

				// Construct Primary Tree Structure
				query="select * from oit_folder where (oit_folder.folder_parent = 0)";
				SqlCommand sqlcmd=new SqlCommand(query,sqlConn);
				SqlDataReader sqlRead=sqlcmd.ExecuteReader();
				// Only top-level folders (folder_parent 0) are added here, each tagged with its
				// rec_id as a string and drawn with image 0; deeper levels load lazily in
				// etvVeltevikFld_AfterSelect.
				while(sqlRead.Read())
				{
					TreeNode tn=etvVeltevikFld.Nodes.Add(sqlRead["folder_name"].ToString());
					tn.Tag=sqlRead["rec_id"].ToString();
					tn.ImageIndex=0;
					tn.SelectedImageIndex=0;
				}
				sqlRead.Close();
				sqlcmd.Dispose();
				sqlRead=null;
				sqlcmd=null;
				// Selecting the top node raises AfterSelect, which loads the first root's children
				// and expands it.
				etvVeltevikFld.SelectedNode=etvVeltevikFld.TopNode;

			}
			catch (Exception eX)
			{
				if(eX is OITException)
					return;
				MessageBox.Show(this, eX.Message,"Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return;
			}
			finally
			{
				if(sqlConn!=null)
				{
					sqlConn.Close();
                    sqlConn.Dispose();
				}
			}
		}	
		/// <summary>
		/// Fills the repository lookups, locks every field the row already holds, and builds the
		/// folder tree when a company is known. Order matters: the company is written to mdrPshDtls
		/// before ConstructPrimaryTree, which reads it to fetch the company connection string.
		/// </summary>
		private void CfPshDtlsXmlM_Load(object sender, System.EventArgs e)
		{
            SqlConnection sqlConn = null;
			try
			{
				// A new record starts active and the checkbox is disabled so it cannot be cleared.
				if(mdrPshDtls.RowState==DataRowState.Detached)
				{
					ecbxPshDtls_IsActive.Checked=true;	
					ecbxPshDtls_IsActive.Enabled=false;
				}
				sqlConn=new SqlConnection(mstrCon);
				sqlConn.Open();
				string query;
				// Active companies only, plus, for an existing record, its own company through a
				// union. Example: mintComId 7 with company 7 inactive still lists company 7.
				if(mintComId==0)
				{
					query="(select * from Com_Company where com_isactive = 1)";
				}
				else
				{
					query="(select * from Com_Company where com_isactive = 1)"+
						"union(select * from com_company where com_id="+mintComId+")";
				}
				SqlCommand sqlcmd=new SqlCommand(query,sqlConn);
				SqlDataAdapter sqlda=new SqlDataAdapter(sqlcmd);
				DataSet ds=new DataSet();
				sqlda.Fill(ds);
				ds.Tables[0].TableName="Com_Company";
				DataTable dt=ds.Tables["Com_Company"];
				ecobxPshDtlsComId.DataSource=dt;
				ecobxPshDtlsComId.DisplayMember="Com_nm";
				ecobxPshDtlsComId.ValueMember="Com_id";

				query = null;
				// A folder whose WinFld_dbfromxml is "0" may use only the 'Any Database' mapping;
				// any other value offers every mapping except that one.
				if(mdrWinFld["WinFld_dbfromxml"].ToString()=="0")
				{
					query="select * from trdprtydb_dbmappings where (trdapp_id = @trdapp_id)and(trdprtydb_nm = 'Any Database')";
				}
				else
				{
					query="select * from trdprtydb_dbmappings where (trdapp_id = @trdapp_id)and(trdprtydb_nm <> 'Any Database')";
				}
				sqlcmd=new SqlCommand(query,sqlConn);
				sqlcmd.Parameters.AddWithValue("@trdapp_id",mdrTrdApp["trdapp_id"]);
				sqlda=new SqlDataAdapter(sqlcmd);
				ds=new DataSet();
				sqlda.Fill(ds);
				ds.Tables[0].TableName="trdprtydb_dbmappings";
				dt=ds.Tables["trdprtydb_dbmappings"];
				ecobxPshDtlsDbId.DataSource=dt;
				ecobxPshDtlsDbId.DisplayMember="TrdPrtyDb_nm";
				ecobxPshDtlsDbId.ValueMember="TrdPrtyDb_id";
				
				query="select * from TrdEty_TrdEntity where (trdapp_id = @trdapp_id)";
				sqlcmd=new SqlCommand(query,sqlConn);
				sqlcmd.Parameters.AddWithValue("@trdapp_id",mdrTrdApp["TrdApp_id"]);
				sqlda=new SqlDataAdapter(sqlcmd);
				ds=new DataSet();
				sqlda.Fill(ds);
				ds.Tables[0].TableName="TrdEty_TrdEntity";
				dt=ds.Tables["TrdEty_TrdEntity"];
				ecobxPshDtlsTrdEtyId.DataSource=dt;
				ecobxPshDtlsTrdEtyId.DisplayMember="TrdEty_nm";
				ecobxPshDtlsTrdEtyId.ValueMember="TrdEty_id";
				if(!mdrPshDtls.IsNull("TrdEty_id"))
				{
					ecobxPshDtlsTrdEtyId.SelectedValue=Convert.ToInt32(mdrPshDtls["TrdEty_id"]);
				}
				
				elabAppNmValue.Text=mdrTrdApp["trdapp_nm"].ToString();
				// Doubling & keeps the label from treating it as a mnemonic prefix, so names
				// containing & display literally.
				elabAppNmValue.Text=elabAppNmValue.Text.Replace("&","&&");
				elabWinFldValue.Text=mdrWinFld["WinFld_nmpath"].ToString();
				elabWinFldValue.Text=elabWinFldValue.Text.Replace("&","&&");
				// The row's stored active flag decides the checkbox, overriding the value set
				// above.
				ecbxPshDtls_IsActive.Checked=Convert.ToBoolean(mdrPshDtls["PshDtls_isactive"]);
				// For 'Any Database' folders the single mapping is selected, locked and written
				// into the row, so the next check finds trdprtydb_id set and selects it again.
				if(mdrWinFld["WinFld_dbfromxml"].ToString()=="0")
				{
					ecobxPshDtlsDbId.SelectedIndex=0;
					ecobxPshDtlsDbId.Enabled=false;
					mdrPshDtls["trdprtydb_id"]=ecobxPshDtlsDbId.SelectedValue;
				}
				// Each key the row already holds is selected and locked; a missing one leaves its
				// combo empty (SelectedIndex -1), which the OK checks reject.
				if(!mdrPshDtls.IsNull("trdprtydb_id"))
				{
					ecobxPshDtlsDbId.SelectedValue=Convert.ToInt32(mdrPshDtls["trdprtydb_id"]);
					ecobxPshDtlsDbId.Enabled=false;
				}
				else
				{
					ecobxPshDtlsDbId.SelectedIndex=-1;
				}
				if(!mdrPshDtls.IsNull("com_id"))
				{
					ecobxPshDtlsComId.Enabled=false;
					ecobxPshDtlsComId.SelectedValue=Convert.ToInt32(mdrPshDtls["com_id"]);
				}
				else
				{
					ecobxPshDtlsComId.SelectedIndex=-1;
				}
				// A record that already has a folder gets its browse button disabled.
				if(!mdrPshDtls.IsNull("rec_id"))
				{
					ebtnPshDtlsRecId.Enabled=false;
				}
				// Pushes the displayed company into the row before building the tree, which reads
				// com_id from the row.
				if(ecobxPshDtlsComId.SelectedIndex!=-1)
				{
					mdrPshDtls["com_id"]=ecobxPshDtlsComId.SelectedValue;
					ConstructPrimaryTree();
				}
				if(!mdrPshDtls.IsNull("TrdEty_id"))
				{
					ecobxPshDtlsTrdEtyId.Enabled=false;
				}
				else
				{
					ecobxPshDtlsTrdEtyId.SelectedIndex=-1;
				}
				// The folder path is shown and the folder's rec_id kept in the text box Tag; the
				// OK handler saves that Tag as Rec_id.
				if(!mdrPshDtls.IsNull("WinFld_oitfldnmpath"))
				{
					etbxPshDtlsRecId.Text=mdrPshDtls["WinFld_oitfldnmpath"].ToString();
					etbxPshDtlsRecId.Tag=mdrPshDtls["rec_id"].ToString();
				}
			}
			catch(Exception eX)
			{
				MessageBox.Show(this,eX.Message,"Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				if(sqlConn!=null)
				{
					sqlConn.Close();
                    sqlConn.Dispose();
				}
			}
		}
		/// <summary>
		/// Loads children on demand: a node with no child nodes yet is queried in the company
		/// database for non-template, non-recycled folders whose parent is the node's rec_id,
		/// ordered by name, and is then expanded. A node that already has children is left
		/// unchanged.
		/// </summary>
		private void etvVeltevikFld_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            SqlConnection sqlnCon = null;
            SqlDataReader sqlRead = null;
            SqlCommand sqlcmd = null;
			try
			{
				TreeNode treenode=e.Node;
				if(e.Node.Nodes.Count == 0)
				{
                    string conStr = "";
                    object res=conStr;
                    System.Xml.XmlNode xmlResult = CfTrdApp.proxySecurity.GetCompanyConnectionString(mstrAppSessId, Convert.ToInt32(mdrPshDtls["com_id"].ToString()));
                    OITCommunicator.GetResult(xmlResult, ref res);
                    conStr = (string)res;
					sqlnCon=new SqlConnection(conStr);
					sqlnCon.Open();
					string query="SELECT OIT_Folder.Rec_ID, OIT_Folder.Folder_Parent, OIT_Folder.Folder_Name, OIT_Folder.IsAdmin , Icon_rec_id , Folder_Type FROM OIT_Folder " +
                        " WHERE  (ISTEMPLATE<>1) and OIT_Folder.Folder_Parent=@folder_parent and IsRecycle<>1 ";
					query += " ORDER BY Folder_Parent, Folder_Name";

					sqlcmd=new SqlCommand(query,sqlnCon);
					sqlcmd.Parameters.AddWithValue("@folder_parent",treenode.Tag);
					sqlRead=sqlcmd.ExecuteReader();
					
					while(sqlRead.Read())
					{
						// The folder with rec_id 2 is skipped.
						if(sqlRead["rec_id"].ToString()=="2")
						{
							continue;
						}
						TreeNode tn=treenode.Nodes.Add(sqlRead["folder_name"].ToString());
						tn.Tag=sqlRead["rec_id"].ToString();

                        // Icon by depth: a child of a root node (depth 1) gets image 12, depth 2
                        // gets 13, deeper folders use their icon_rec_id as the image index.
                        // Example: Root > A > B > C gives A image 12, B image 13, C its own
                        // icon_rec_id.
                        if (tn.Parent.Parent == null)
                        {
                            tn.ImageIndex = 12;
                            tn.SelectedImageIndex = 12;
                        }
                        else if (tn.Parent.Parent.Parent == null)
                        {
                            tn.ImageIndex = 13;
                            tn.SelectedImageIndex = 13;
                        }
                        else
                        {
                            tn.ImageIndex = Convert.ToInt16(sqlRead["icon_rec_id"].ToString());
                            tn.SelectedImageIndex = Convert.ToInt16(sqlRead["icon_rec_id"].ToString());
                        }
					}
					sqlRead.Close();
					sqlcmd.Dispose();
					sqlRead=null;
					sqlcmd=null;
					treenode.Expand();
				}					
			}
			catch(Exception eX)
			{
				MessageBox.Show(this,eX.Message,"Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);	
			}
			finally
			{
				if(sqlnCon!=null)
				{
					sqlnCon.Close();
                    sqlnCon.Dispose();
				}
			}
		}

		/// <summary>
		/// Changing the company clears the template, colour and chosen folder tied to the old one
		/// before the tree is rebuilt for the new company.
		/// </summary>
		private void ecobxPshDtlsComId_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			mdrPshDtls["com_id"]=ecobxPshDtlsComId.SelectedValue;
			mdrPshDtls["PshDtls_rec_id_tmplt"] = DBNull.Value;
            mdrPshDtls["PshDtls_FldClr"]= DBNull.Value;
			etbxPshDtlsRecId.Tag=null;
			etbxPshDtlsRecId.Text=null;
			// Construct Primary Tree Structure
			ConstructPrimaryTree();
		}

		/// <summary>
		/// Makes the selected folder the destination; only new records (Added or Detached) may
		/// change it, and others get an error and return.
		/// </summary>
		private void etvVeltevikFld_DoubleClick(object sender, System.EventArgs e)
		{
            SqlConnection sqlConn = null;
			try
			{
				if(mdrPshDtls.RowState!=DataRowState.Added && mdrPshDtls.RowState!=DataRowState.Detached)
				{
					MessageBox.Show(this,"Modification of the destination nordetra folder is not allowed.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;					
				}
				// Double-clicking a root node rebuilds the tree; the rebuild selects the top node,
				// which has no parent, so the next check returns.
				if(etvVeltevikFld.SelectedNode.Parent==null)
				{
					ConstructPrimaryTree();
				}
				// Only folders with at least three ancestors (depth 3 or deeper) can be chosen.
				if(etvVeltevikFld.SelectedNode.Parent==null || etvVeltevikFld.SelectedNode.Parent.Parent==null || etvVeltevikFld.SelectedNode.Parent.Parent.Parent==null)
				{
					return;
				}
				// Rejects a folder already used by any active push-details row of the same company
				// in the repository.
				string query="select pshdtls_pushdetails.winfld_id, pshdtls_pushdetails.trdapp_id, pshdtls_pushdetails.trdety_id, " +
					"pshdtls_pushdetails.trdprtydb_id, trdapp_trdapplication.trdapp_nm, trdety_trdentity.trdety_nm from pshdtls_pushdetails " +
					"left join trdapp_trdapplication on trdapp_trdapplication.trdapp_id = pshdtls_pushdetails.trdapp_id left join trdety_trdentity " +
					"on trdety_trdentity.trdety_id = pshdtls_pushdetails.trdety_id where ((pshdtls_pushdetails.com_id = @com_id)and" +
					"(pshdtls_pushdetails.pshdtls_isactive = 1)and(pshdtls_pushdetails.rec_id = @rec_id))";
				string comId=ecobxPshDtlsComId.SelectedValue.ToString();
				string recId=etvVeltevikFld.SelectedNode.Tag.ToString();
				sqlConn=new SqlConnection(mstrCon);
				sqlConn.Open();
				SqlCommand sqlcmd=new SqlCommand(query,sqlConn);
				sqlcmd.Parameters.AddWithValue("@com_id",comId);
				sqlcmd.Parameters.AddWithValue("@rec_id",recId);
				SqlDataReader sqlrdr=sqlcmd.ExecuteReader();
				if(sqlrdr.Read())
				{
					MessageBox.Show(this,"This nordetra folder cannot be used since it is already in use by application <" + sqlrdr["trdapp_nm"] + "> and entity <" + sqlrdr["trdety_nm"] + ">","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
					sqlrdr.Close();
					return;
				}
				else
				{
					sqlrdr.Close();
				}
				// The path is built by walking up to the root, inserting each name at the front,
				// then joining with backslashes after a leading one. Example: Root > A > B > C
				// gives \Root\A\B\C.
				etbxPshDtlsRecId.Tag=etvVeltevikFld.SelectedNode.Tag;
				etbxPshDtlsRecId.Text = "\\";
				TreeNode tnc=etvVeltevikFld.SelectedNode;
				ArrayList alst=new ArrayList();
				while(tnc!=null)
				{
					alst.Insert(0,tnc.Text);
					tnc=tnc.Parent;
				}
				while(alst.Count>0)
				{
					etbxPshDtlsRecId.Text+=(alst[0].ToString());
					alst.RemoveAt(0);
					if(alst.Count!=0)
					{
						etbxPshDtlsRecId.Text+=("\\");
					}
				}
			}
			catch(Exception eX)
			{
				MessageBox.Show(this,eX.Message,"Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if(sqlConn!=null)
				{
					sqlConn.Close();
                    sqlConn.Dispose();
				}
			}
		}

		/// <summary>
		/// Validates the form, checks the chosen folder against both databases when the record is
		/// active, copies the choices into mdrPshDtls and saves inside one transaction on the
		/// repository connection; sqlConn1 serves only the folder check in the company database.
		/// </summary>
		private void ebtnWinFldInsert_Click(object sender, System.EventArgs e)
		{
            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlConnection sqlConn1 = null;
			try
			{
				// Each failed check leaves DialogResult None, so the dialog stays open; only a save
				// sets OK.
				if(ecobxPshDtlsDbId.SelectedIndex==-1)
				{
					MessageBox.Show(this,"Source Database cannot be empty.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
					ecobxPshDtlsDbId.Focus();
					DialogResult=DialogResult.None;
					return;
				}
				if(ecobxPshDtlsTrdEtyId.SelectedIndex==-1)
				{
					MessageBox.Show(this,"Third Party Entity-Type cannot be empty.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
					ecobxPshDtlsTrdEtyId.Focus();
					DialogResult=DialogResult.None;
					return;
				}
				if(ecobxPshDtlsComId.SelectedIndex==-1)
				{
					MessageBox.Show(this,"nordetra Company Name cannot be empty.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
					ecobxPshDtlsComId.Focus();
					DialogResult=DialogResult.None;
					return;
				}
				if(etbxPshDtlsRecId.Text.Length==0)
				{
					MessageBox.Show(this,"nordetra Folder cannot be empty.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
					etvVeltevikFld.Focus();
					DialogResult=DialogResult.None;
					return;
				}
				sqlConn=new SqlConnection(mstrCon);
				sqlConn.Open();
				// Inactive records skip the company, folder and in-use checks and are saved with
				// PshDtls_isactive false.
				if(ecbxPshDtls_IsActive.Checked)
				{
					string query="select * from com_company where (com_id = @com_id)and(com_isactive = 1)";
					SqlCommand sqlCom=new SqlCommand(query,sqlConn);
					sqlCom.Parameters.AddWithValue("@com_id",mdrPshDtls["Com_id"]);
					SqlDataReader sqlRead=sqlCom.ExecuteReader();
					if(!sqlRead.Read())
					{
						sqlRead.Close();
						MessageBox.Show(this,"Selected nordetra company is inactive.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Information);
						DialogResult=DialogResult.None;
						return;
					}
					else
					{
						sqlRead.Close();
					}
					string conStr = "";
                    object res=conStr;
                    System.Xml.XmlNode xmlResult = CfTrdApp.proxySecurity.GetCompanyConnectionString(mstrAppSessId, Convert.ToInt32(mdrPshDtls["com_id"].ToString()));
                    OITCommunicator.GetResult(xmlResult, ref res);
                    conStr = (string)res;
					sqlConn1=new SqlConnection(conStr);
					sqlConn1.Open();
					// The folder must still exist in the company database and not be marked for
					// deletion.
					query="select * from oit_folder where (rec_id = @rec_id)";
					sqlCom=new SqlCommand(query,sqlConn1);
					sqlCom.Parameters.AddWithValue("@rec_id",etbxPshDtlsRecId.Tag);
					sqlRead=sqlCom.ExecuteReader();
					if(!sqlRead.Read())
					{
						sqlRead.Close();
						sqlCom.Dispose();
						MessageBox.Show(this,"Selected nordetra folder does-not exists or has been deleted.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Information);
						DialogResult=DialogResult.None;
						return;
					}
					if(sqlRead["Mark_For_Delete"].ToString().ToLower()=="true")
					{
						sqlRead.Close();
						sqlCom.Dispose();
						MessageBox.Show(this,"Selected nordetra folder is deleted.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Information);
						DialogResult=DialogResult.None;
						return;
					}
					sqlRead.Close();
					sqlCom.Dispose();
					
					query="select pshdtls_pushdetails.winfld_id, pshdtls_pushdetails.trdapp_id, pshdtls_pushdetails.trdety_id, " +
						"pshdtls_pushdetails.trdprtydb_id, trdapp_trdapplication.trdapp_nm, trdety_trdentity.trdety_nm from pshdtls_pushdetails " +
						"left join trdapp_trdapplication on trdapp_trdapplication.trdapp_id = pshdtls_pushdetails.trdapp_id left join trdety_trdentity " +
						"on trdety_trdentity.trdety_id = pshdtls_pushdetails.trdety_id where ((pshdtls_pushdetails.com_id = @com_id)and" +
						"(pshdtls_pushdetails.pshdtls_isactive = 1)and(pshdtls_pushdetails.rec_id = @rec_id))";
					string comId=ecobxPshDtlsComId.SelectedValue.ToString();
					string recId=etbxPshDtlsRecId.Tag.ToString();
					sqlCom=new SqlCommand(query,sqlConn);
					sqlCom.Parameters.AddWithValue("@com_id",comId);
					sqlCom.Parameters.AddWithValue("@rec_id",recId);
					sqlRead=sqlCom.ExecuteReader();
					// Another active row with the same company and folder passes only if it also
					// matches in Windows folder, application, entity and source database, as the
					// record being saved again does; any difference rejects the save.
					while(sqlRead.Read())
					{
						if(	(sqlRead["winfld_id"].ToString()!=mdrWinFld["winfld_id"].ToString()) || 
							(sqlRead["trdapp_id"].ToString()!=mdrTrdApp["trdapp_id"].ToString()) || 
							(sqlRead["trdety_id"].ToString()!=ecobxPshDtlsTrdEtyId.SelectedValue.ToString()) ||
							(sqlRead["trdprtydb_id"].ToString()!=ecobxPshDtlsDbId.SelectedValue.ToString())
							)
						{
							MessageBox.Show(this,"This nordetra folder cannot be used since it is already in use by application <" + sqlRead["trdapp_nm"] + "> and entity <" + sqlRead["trdety_nm"] + ">","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
							sqlRead.Close();
							DialogResult=DialogResult.None;
							return;
						}
					}
					sqlRead.Close();
					mdrPshDtls["PshDtls_isactive"]=true;
				}
				else
				{
					mdrPshDtls["PshDtls_isactive"]=false;
				}

				mdrPshDtls["TrdPrtyDb_id"]=ecobxPshDtlsDbId.SelectedValue;
				mdrPshDtls["TrdPrtyDb_nm"]=ecobxPshDtlsDbId.Text;
				mdrPshDtls["TrdEty_id"]=ecobxPshDtlsTrdEtyId.SelectedValue;
				mdrPshDtls["TrdEty_nm"]=ecobxPshDtlsTrdEtyId.Text;
				mdrPshDtls["Com_id"]=ecobxPshDtlsComId.SelectedValue;
				mdrPshDtls["Com_nm"]=ecobxPshDtlsComId.Text;
				mdrPshDtls["WinFld_oitfldnmpath"]=etbxPshDtlsRecId.Text;
				mdrPshDtls["Rec_id"]=etbxPshDtlsRecId.Tag;
                // If reading the template selection throws, the record is saved without a
                // template.
                try
                {
                    mdrPshDtls["PshDtls_rec_id_tmplt"] = ecobxTemplate.SelectedValue;
                }
                catch (Exception)
                {
                    mdrPshDtls["PshDtls_rec_id_tmplt"] = -1;
                }

                // tmpltId is the SQL text for the template column: the id, or the literal null
                // when -1 ("(None)") was chosen.
                string tmpltId;
                if (mdrPshDtls["PshDtls_rec_id_tmplt"].ToString() == "-1")
                {
                    mdrPshDtls["PshDtls_rec_id_tmplt"] = DBNull.Value;
                    tmpltId = "null";
                }
                else
                {
                    tmpltId = mdrPshDtls["PshDtls_rec_id_tmplt"].ToString();
                }
                mdrPshDtls["PshDtls_FldClr"] = ecobxFolderColor.SelectedValue;

				// A new row joins the shared table only here, after all checks have passed.
				if(mdrPshDtls.RowState==DataRowState.Detached)
				{
					mdtPshDtls.Rows.Add(mdrPshDtls);
				}
				sqlTrans=sqlConn.BeginTransaction();
				string p_query="select PshDtls_PushDetails.TrdApp_id as TrdApp_id, PshDtls_PushDetails.WinFld_id as WinFld_id, "+
					"PshDtls_PushDetails.TrdEty_id as TrdEty_id, PshDtls_PushDetails.TrdPrtyDb_id as TrdPrtyDb_id, PshDtls_PushDetails.Com_id as Com_id, "+
					"PshDtls_PushDetails.Rec_id as Rec_id, PshDtls_PushDetails.imp_rec_id as imp_rec_id, "+
					"PshDtls_PushDetails.PshDtls_rec_id_tmplt as PshDtls_rec_id_tmplt, "+
					"PshDtls_PushDetails.PshDtls_FldClr as PshDtls_FldClr, "+
					"PshDtls_PushDetails.PshDtls_isactive as PshDtls_isactive from PshDtls_PushDetails";
				// The command builder derives insert and update commands from this select; Update
				// writes every pending change in mdtPshDtls within the transaction.
				SqlCommand sqlCom1=new SqlCommand(p_query,sqlConn,sqlTrans);
				SqlDataAdapter sqlDap=new SqlDataAdapter(sqlCom1);
				SqlCommandBuilder sqlCmdBul=new SqlCommandBuilder(sqlDap);
				sqlDap.Update(mdtPshDtls);


				// The setup table is addressed by the company database's name as a three-part name
				// on the repository connection, so the insert shares the transaction.
				int IntComId=Convert.ToInt32(mdrPshDtls["com_id"]);
                System.Xml.XmlNode xmlNd = CfTrdApp.proxySecurity.GetCompanyDatabaseName(mstrAppSessId, IntComId);
                string StrDBName="";
                object res1=StrDBName;
                OITCommunicator.GetResult(xmlNd, ref res1);
                StrDBName=(string)res1;

				/* Enty into OIT_Imp_Setup_Dtls  */
				if(mdrPshDtls.IsNull("imp_rec_id"))
				{
				// Only a record without imp_rec_id gets a setup row, so saving an existing linked
				// record inserts nothing more.
				p_query="insert into "+StrDBName+"..oit_imp_setup_dtls (imp_description, folder_rec_id, "+
					"template_rec_id, source_type, source_database_nm, fetch_type, created_by, "+
					"created_on, status_flag, interface_type, icon_rec_id, imp_flg) "+
					"values({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})";
				// No folder colour gives interface_type 1 and a null icon; a colour gives
				// interface_type 2 with that icon. Slots map in order, so {9} is interface_type,
				// {10} icon_rec_id and {11} imp_flg.
				string curFderCol=null,curImpFlg=null;
				if(mdrPshDtls.IsNull("PshDtls_FldClr"))
				{
					curFderCol="null";
					curImpFlg="1";
				}
				else
				{
					curFderCol=mdrPshDtls["PshDtls_FldClr"].ToString();
					curImpFlg="2";
				}
				string _trdAppNm=mdrTrdApp["TrdApp_nm"].ToString();
				// Single quotes are doubled so the name stays one SQL string literal.
				_trdAppNm=_trdAppNm.Replace("'","''");
				// The description joins WinFld_id, TrdEty_id, Com_id and Rec_id with underscores,
				// for example 4_2_7_130.
				p_query=String.Format(p_query,
					"'"+mdrPshDtls["WinFld_id"].ToString()+"_"+mdrPshDtls["TrdEty_id"].ToString()+"_"+mdrPshDtls["Com_id"].ToString()+"_"+mdrPshDtls["Rec_id"].ToString()+"'",
					mdrPshDtls["Rec_id"].ToString(),
					tmpltId,
					"'XML'",
					"'"+_trdAppNm+"'",
					"'A'",
					"1",
					"GETDATE()",
					"'A'",
					curImpFlg,
					curFderCol,
                    "'H'"
					);
				SqlCommand sqlCommandEx1=new SqlCommand(p_query,sqlConn,sqlTrans);
				sqlCommandEx1.ExecuteNonQuery();
				sqlCommandEx1.Dispose();

				// The new identity is stored as imp_rec_id and the table updated again; the first
				// Update already accepted the row's changes, so this second one writes just the
				// link.
				p_query="select @@identity as last_insert_id from "+StrDBName+"..oit_imp_setup_dtls";
				SqlCommand sqlCom2=new SqlCommand(p_query,sqlConn,sqlTrans);
				mdrPshDtls["imp_rec_id"]=Convert.ToUInt32(sqlCom2.ExecuteScalar());
				sqlCom2.Dispose();

				sqlCmdBul=new SqlCommandBuilder(sqlDap);
				sqlDap.Update(mdtPshDtls);
				sqlCom1.Dispose();
				}
				// Commit precedes AcceptChanges, so a failure anywhere above leaves the table's
				// changes pending for Cancel to reject.
				sqlTrans.Commit();
				mdtPshDtls.AcceptChanges();
				DialogResult=DialogResult.OK;
			}
			catch(SqlException sqlEx)
			{
				// 2627 and 2601 are SQL Server's unique constraint and unique index violations.
				if(sqlEx.Number==2627 || sqlEx.Number==2601)
				{
					MessageBox.Show(this,"Trying to insert duplicate record. Try changing the Entity-Type or Source Database, whichever is possible.","Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(this,sqlEx.Message,"Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				// Rolls back only if the transaction had begun; DialogResult None keeps the dialog
				// open.
				if(sqlTrans!=null)
				{
					sqlTrans.Rollback();
				}
				DialogResult=DialogResult.None;
			}
			catch(Exception eX)
			{
				if(sqlTrans!=null)
				{
					sqlTrans.Rollback();
				}
				MessageBox.Show(this,eX.Message,"Monitoring Configurator",MessageBoxButtons.OK,MessageBoxIcon.Error);
				DialogResult=DialogResult.None;
			}
			finally
			{
				if(sqlConn!=null)
				{
					sqlConn.Close();
                    sqlConn.Dispose();
                }
                if (sqlConn1 != null)
                {
                    sqlConn1.Close();
                    sqlConn1.Dispose();
                }
			}
		}

		/// <summary>
		/// On confirmation, RejectChanges reverts every pending change in the shared table, which
		/// removes an Added row, and existing records get back the folder path captured by the
		/// constructor.
		/// </summary>
		private void ebtnWinFldCancel_Click(object sender, System.EventArgs e)
		{
			// Answering No keeps the dialog open. Otherwise Abort closes it.
			if(MessageBox.Show(this,"All Unsaved Data will be Lost. Are You Sure Want to Cancel?","Monitoring Configurator",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
			{
				DialogResult=DialogResult.None;
				return;
			}
			mdtPshDtls.RejectChanges();
			if(mdrPshDtls.RowState!=DataRowState.Detached)
			{
				mdrPshDtls["WinFld_oitfldnmpath"]=mstrVELTEVIKFldNmPath;
			}
			DialogResult=DialogResult.Abort;
		}

		/// <summary>
		/// A close that arrives with DialogResult Cancel, such as from the title bar, goes through
		/// the same confirmation and rollback as the Cancel button; e.Cancel is never set here.
		/// </summary>
		private void CfPshDtlsXmlM_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(DialogResult==DialogResult.Cancel)
			{
				ebtnWinFldCancel_Click(this,null);
			}
		}

        /// <summary>
        /// The browse button only moves focus to the folder tree, where a double-click makes the
        /// choice.
        /// </summary>
        private void ebtnPshDtlsRecId_Click(object sender, EventArgs e)
        {
            etvVeltevikFld.Focus();
        }
	}
}
