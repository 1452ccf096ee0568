/*
 * Edits one row that links a Windows folder for XML files to the application row it was given, and
 * saves that row to SQL Server. The constructor keeps references to the application row, the
 * folder table and the folder row; a detached folder row counts as a new folder. Load fills the
 * company list from the database, adds a placeholder entry with id 0, and copies the row into the
 * controls. The OK handler checks the inputs, writes them into the row, runs conflict queries,
 * adds a new row to the table, and then pushes the whole table through a command-builder adapter
 * inside a transaction. Both button handlers decide whether the dialog closes through
 * DialogResult, and Cancel rejects the table's pending changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.IO;

namespace TrdInfConfigurator{
	public class CfWinFldXmlM : System.Windows.Forms.Form
	{
		private System.Data.DataRow mdrTrdApp;
		private System.Data.DataTable mdtWinFld;
		private System.Data.DataRow mdrWinFld;
		private string mstrCon;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ebtnRestore;
		private System.Windows.Forms.Label elabXSLT;
		private System.Windows.Forms.Button ebtnWinFldXsltBrowse;
		private System.Windows.Forms.TextBox etbxWinFldXslt;
		private System.Windows.Forms.Button ebtnWinFldBrowse;
		private System.Windows.Forms.ComboBox ecobxWinFldComId;
		private System.Windows.Forms.TextBox etbxWinFldNmPath;
		private System.Windows.Forms.Button ebtnWinFldCancel;
		private System.Windows.Forms.Button ebtnWinFldInsert;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.CheckBox ecbxWinFldIs_Active;
		/// <summary>
		/// Company id of a row that is already in a table, read in the constructor. It stays 0 for
		/// a new row, and then Load lists only active companies.
		/// </summary>
		private int mintComId;
		private System.Windows.Forms.Label elabAppNmValue;
		private System.Windows.Forms.Label elabAppNm;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;

		public CfWinFldXmlM()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The parameters are never reassigned here, so ref changes nothing for the caller. The
		/// form edits the caller's row and table objects directly.
		/// </summary>
		public CfWinFldXmlM(ref DataRow drTrdApp, 
							ref DataTable dtWinFld, 
							ref DataRow drWinFld, 	
							string strCon)
		{			
			InitializeComponent();
			this.mdrTrdApp=drTrdApp;
			this.mdrWinFld=drWinFld;
			this.mdtWinFld=dtWinFld;
			this.mstrCon=strCon;			

			if (this.mdrWinFld.RowState != DataRowState.Detached)
			{
				// A successful save stores a null com_id back as 0, so a row that was saved
				// earlier converts here.
				this.mintComId=Convert.ToInt32(this.mdrWinFld["com_id"].ToString());
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}					
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and places the controls. It wires the Load, Closing and KeyDown handlers and
		/// makes the Insert and Cancel image buttons the form's accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CfWinFldXmlM));
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ebtnRestore = new System.Windows.Forms.Button();
			this.elabXSLT = new System.Windows.Forms.Label();
			this.ebtnWinFldXsltBrowse = new System.Windows.Forms.Button();
			this.etbxWinFldXslt = new System.Windows.Forms.TextBox();
			this.ebtnWinFldBrowse = new System.Windows.Forms.Button();
			this.ecobxWinFldComId = new System.Windows.Forms.ComboBox();
			this.etbxWinFldNmPath = new System.Windows.Forms.TextBox();
			this.ebtnWinFldCancel = new System.Windows.Forms.Button();
			this.ebtnWinFldInsert = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.ecbxWinFldIs_Active = new System.Windows.Forms.CheckBox();
			this.elabAppNmValue = new System.Windows.Forms.Label();
			this.elabAppNm = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 40;
			this.label5.Text = "nordetra Company Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 39;
			this.label2.Text = "Windows Folder NamePath";
			// 
			// ebtnRestore
			// 
			this.ebtnRestore.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnRestore.Location = new System.Drawing.Point(347, 184);
			this.ebtnRestore.Name = "ebtnRestore";
			this.ebtnRestore.Size = new System.Drawing.Size(56, 23);
			this.ebtnRestore.TabIndex = 4;
			this.ebtnRestore.Text = "Restore";
			this.ebtnRestore.Click += new System.EventHandler(this.ebtnRestore_Click);
			// 
			// elabXSLT
			// 
			this.elabXSLT.AutoSize = true;
			this.elabXSLT.Location = new System.Drawing.Point(-122, 150);
			this.elabXSLT.Name = "elabXSLT";
			this.elabXSLT.Size = new System.Drawing.Size(36, 16);
			this.elabXSLT.TabIndex = 37;
			this.elabXSLT.Text = "XSLT:";
			// 
			// ebtnWinFldXsltBrowse
			// 
			this.ebtnWinFldXsltBrowse.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldXsltBrowse.Location = new System.Drawing.Point(315, 184);
			this.ebtnWinFldXsltBrowse.Name = "ebtnWinFldXsltBrowse";
			this.ebtnWinFldXsltBrowse.Size = new System.Drawing.Size(32, 23);
			this.ebtnWinFldXsltBrowse.TabIndex = 3;
			this.ebtnWinFldXsltBrowse.Text = "...";
			this.ebtnWinFldXsltBrowse.Click += new System.EventHandler(this.ebtnWinFldXsltBrowse_Click);
			// 
			// etbxWinFldXslt
			// 
			this.etbxWinFldXslt.Location = new System.Drawing.Point(16, 184);
			this.etbxWinFldXslt.Name = "etbxWinFldXslt";
			this.etbxWinFldXslt.Size = new System.Drawing.Size(296, 20);
			this.etbxWinFldXslt.TabIndex = 9;
			this.etbxWinFldXslt.Text = "";
			// 
			// ebtnWinFldBrowse
			// 
			this.ebtnWinFldBrowse.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldBrowse.Location = new System.Drawing.Point(370, 70);
			this.ebtnWinFldBrowse.Name = "ebtnWinFldBrowse";
			this.ebtnWinFldBrowse.Size = new System.Drawing.Size(32, 23);
			this.ebtnWinFldBrowse.TabIndex = 1;
			this.ebtnWinFldBrowse.Text = "...";
			this.ebtnWinFldBrowse.Click += new System.EventHandler(this.ebtnWinFldBrowse_Click);
			// 
			// ecobxWinFldComId
			// 
			this.ecobxWinFldComId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ecobxWinFldComId.Location = new System.Drawing.Point(16, 128);
			this.ecobxWinFldComId.Name = "ecobxWinFldComId";
			this.ecobxWinFldComId.Size = new System.Drawing.Size(384, 22);
			this.ecobxWinFldComId.TabIndex = 2;
			// 
			// etbxWinFldNmPath
			// 
			this.etbxWinFldNmPath.Location = new System.Drawing.Point(16, 72);
			this.etbxWinFldNmPath.Name = "etbxWinFldNmPath";
			this.etbxWinFldNmPath.Size = new System.Drawing.Size(352, 20);
			this.etbxWinFldNmPath.TabIndex = 8;
			this.etbxWinFldNmPath.Text = "";
			// 
			// ebtnWinFldCancel
			// 
			this.ebtnWinFldCancel.Font = new System.Drawing.Font("Arial", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ebtnWinFldCancel.Image = ((System.Drawing.Image)(resources.GetObject("ebtnWinFldCancel.Image")));
			this.ebtnWinFldCancel.Location = new System.Drawing.Point(328, 264);
			this.ebtnWinFldCancel.Name = "ebtnWinFldCancel";
			this.ebtnWinFldCancel.TabIndex = 7;
			this.ebtnWinFldCancel.Click += new System.EventHandler(this.ebtnWinFldCancel_Click);
			// 
			// ebtnWinFldInsert
			// 
			this.ebtnWinFldInsert.Font = new System.Drawing.Font("Arial", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.ebtnWinFldInsert.Image = ((System.Drawing.Image)(resources.GetObject("ebtnWinFldInsert.Image")));
			this.ebtnWinFldInsert.Location = new System.Drawing.Point(240, 264);
			this.ebtnWinFldInsert.Name = "ebtnWinFldInsert";
			this.ebtnWinFldInsert.TabIndex = 6;
			this.ebtnWinFldInsert.Click += new System.EventHandler(this.ebtnWinFldOk_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 16);
			this.label1.TabIndex = 41;
			this.label1.Text = "XSLT:";
			// 
			// ecbxWinFldIs_Active
			// 
			this.ecbxWinFldIs_Active.Checked = true;
			this.ecbxWinFldIs_Active.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ecbxWinFldIs_Active.Location = new System.Drawing.Point(328, 224);
			this.ecbxWinFldIs_Active.Name = "ecbxWinFldIs_Active";
			this.ecbxWinFldIs_Active.Size = new System.Drawing.Size(72, 24);
			this.ecbxWinFldIs_Active.TabIndex = 5;
			this.ecbxWinFldIs_Active.Text = "Is Active";
			this.ecbxWinFldIs_Active.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// elabAppNmValue
			// 
			this.elabAppNmValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.elabAppNmValue.Location = new System.Drawing.Point(16, 24);
			this.elabAppNmValue.Name = "elabAppNmValue";
			this.elabAppNmValue.Size = new System.Drawing.Size(224, 23);
			this.elabAppNmValue.TabIndex = 48;
			this.elabAppNmValue.Text = "elabAppNmValue";
			// 
			// elabAppNm
			// 
			this.elabAppNm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.elabAppNm.Location = new System.Drawing.Point(16, 8);
			this.elabAppNm.Name = "elabAppNm";
			this.elabAppNm.Size = new System.Drawing.Size(64, 23);
			this.elabAppNm.TabIndex = 47;
			this.elabAppNm.Text = "Application:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(352, 288);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 16);
			this.label4.TabIndex = 52;
			this.label4.Text = "&Cancel";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(272, 288);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(19, 16);
			this.label3.TabIndex = 51;
			this.label3.Text = "&Ok";
			// 
			// CfWinFldXmlM
			// 
			this.AcceptButton = this.ebtnWinFldInsert;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ebtnWinFldCancel;
			// The handlers set the result (Mono closes a dialog as soon as a button's result is set), not CancelButton's Cancel.
			this.ebtnWinFldCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ClientSize = new System.Drawing.Size(416, 310);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ecbxWinFldIs_Active);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.elabXSLT);
			this.Controls.Add(this.etbxWinFldXslt);
			this.Controls.Add(this.etbxWinFldNmPath);
			this.Controls.Add(this.elabAppNmValue);
			this.Controls.Add(this.elabAppNm);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ebtnRestore);
			this.Controls.Add(this.ebtnWinFldXsltBrowse);
			this.Controls.Add(this.ebtnWinFldBrowse);
			this.Controls.Add(this.ecobxWinFldComId);
			this.Controls.Add(this.ebtnWinFldCancel);
			this.Controls.Add(this.ebtnWinFldInsert);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfWinFldXmlM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Windows Folder for XML Files";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CfWinFldXmlM_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CfWinFldXmlM_Closing);
			this.Load += new System.EventHandler(this.CfWinFldXmlM_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The connection is opened only to fill the company list. Any error is shown in a message
		/// box and leaves the form open with whatever was filled so far. The finally block closes
		/// the connection even after a failure.
		/// </summary>
		private void CfWinFldXmlM_Load(object sender, System.EventArgs e)
		{
			SqlConnection cnnConnection=null;
			try
			{
				if (this.mdrWinFld.RowState == DataRowState.Detached)
				{
					// A new folder always starts active, and the user cannot turn that off.
					this.ecbxWinFldIs_Active.Checked=true;
					this.ecbxWinFldIs_Active.Enabled=false;
				}

				this.elabAppNmValue.Text=this.mdrTrdApp["trdapp_nm"].ToString();
				// Doubles each ampersand so that a name such as "A&B" is shown as written, instead
				// of being read as a mnemonic that underlines B.
				this.elabAppNmValue.Text=this.elabAppNmValue.Text.Replace("&", "&&");

				cnnConnection=new SqlConnection(this.mstrCon);
				cnnConnection.Open();

				string strSql;
				if (this.mintComId == 0)
				{
					strSql="(select * from Com_Company where com_isactive = 1)";
				}
				else
				{
					// For a saved company, the union also brings in that company even if it is now
					// inactive, so the locked combo can still show it. When the company is active,
					// union drops the duplicate row.
					strSql="(select * from Com_Company where com_isactive = 1)" +
						"union(select * from com_company where com_id=" + this.mintComId + ")";
				}
				
				SqlCommand cmdCommand=new SqlCommand(strSql, cnnConnection, null);
				SqlDataAdapter daAdapter=new SqlDataAdapter(cmdCommand);
				DataSet dsComCompany=new DataSet();
				daAdapter.Fill(dsComCompany);
				dsComCompany.Tables[0].TableName="Com_Company";
				DataTable dtComCompany=dsComCompany.Tables["Com_Company"];

				// Adding the empty element
				DataRow drComCompany=dtComCompany.NewRow();
				// The placeholder id 0 stands for "company from XML". On save it becomes a null
				// com_id with WinFld_dbfromxml set to 1.
				drComCompany["Com_id"]=0;
				drComCompany["Com_nm"]="(Company From XML)";
				drComCompany.EndEdit();
				dtComCompany.Rows.Add(drComCompany);

				this.ecobxWinFldComId.DataSource=dtComCompany ;
				this.ecobxWinFldComId.DisplayMember="Com_nm";
				this.ecobxWinFldComId.ValueMember="Com_id";

				this.etbxWinFldXslt.Text=this.mdrWinFld["WinFld_xslt"].ToString();
				this.ecbxWinFldIs_Active.Checked=Convert.ToBoolean(this.mdrWinFld["WinFld_isactive"]);

				if (! this.mdrWinFld.IsNull("WinFld_nmpath"))
				{
					this.etbxWinFldNmPath.Text=this.mdrWinFld["WinFld_nmpath"].ToString();
				}
				
				// A row that already has a company locks the combo. That lock later decides
				// whether the update query includes com_id. With no company, index -1 leaves the
				// combo empty, so OK refuses to save until the user picks an entry, including the
				// placeholder.
				if (! this.mdrWinFld.IsNull("com_id"))
				{
					this.ecobxWinFldComId.Enabled=false;
					this.ecobxWinFldComId.SelectedValue=Convert.ToInt32(this.mdrWinFld["com_id"]);
				}
				else
				{
					this.ecobxWinFldComId.SelectedIndex=-1;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,ex.Message, "Monitoring Configurator", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (cnnConnection!=null)
				{
					cnnConnection.Close();
					cnnConnection.Dispose();
				}
			}
		}

		private void ebtnWinFldBrowse_Click(object sender, System.EventArgs e)
		{
			// The folder dialog starts at the current text. Cancelling it keeps that text.
			this.folderBrowserDialog1.SelectedPath=this.etbxWinFldNmPath.Text;

			if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.Cancel) { return; }
			
			this.etbxWinFldNmPath.Text=this.folderBrowserDialog1.SelectedPath;

		}

		private void ebtnWinFldXsltBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.openFileDialog1.ShowDialog(this) == DialogResult.Cancel) { return; }
			
			this.etbxWinFldXslt.Text=this.openFileDialog1.FileName;

		}

		private void ebtnRestore_Click(object sender, System.EventArgs e)
		{
			// Restores the application's default XSLT path from the application row.
			this.etbxWinFldXslt.Text=this.mdrTrdApp["TrdApp_xslt"].ToString();
		}

		private void ebtnWinFldCancel_Click(object sender, System.EventArgs e)
		{
			// Answering No keeps the dialog open. Answering Yes rejects every pending change in
			// the whole folder table, not just this row. A detached new row is not in the table,
			// so RejectChanges does not affect it.
			if (MessageBox.Show(this, "All Unsaved Data will be Lost. Are You Sure Want to Cancel?",
				"Monitoring Configurator", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				// None keeps the dialog open.
				this.DialogResult=DialogResult.None;
				return;
			}
			this.mdtWinFld.RejectChanges();
			this.DialogResult=DialogResult.Abort;		
		}

		/// <summary>
		/// The steps run in a fixed order: check the controls, copy them into the row, query the
		/// database for conflicts, add a new row to the table, update inside a transaction, read
		/// the new identity, commit, and accept changes.
		/// </summary>
		private void ebtnWinFldOk_Click(object sender, System.EventArgs e)
		{
			SqlConnection cnnConnection=null;
			SqlTransaction sttTransaction=null;
			bool blnNew=false;

			try
			{
				// Checking the windows folder
				if (this.etbxWinFldNmPath.Text.Length==0)
				{
					MessageBox.Show(" \"Windows Folder Name Path\" cannot be empty.", "Configurator", MessageBoxButtons.OK);
					this.ebtnWinFldBrowse.Focus();
					// Each failed check leaves DialogResult None, so the form stays open; only a save sets OK.
					this.DialogResult=DialogResult.None;
					return;
				}
				DirectoryInfo diFolder=new DirectoryInfo(this.etbxWinFldNmPath.Text);
				if (! diFolder.Exists) 
				{
					MessageBox.Show(this, "Specified Windows Folder does not exist. Specify existing Windows Folder...",
						"Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
					
					this.ebtnWinFldBrowse.Focus();
					this.DialogResult=DialogResult.None;
					return;
				}

				// Checking the Company
				if (this.ecobxWinFldComId.SelectedIndex == -1)
				{
					MessageBox.Show(" \"VELTEVIK Company Name\" cannot be empty.", "Configurator", MessageBoxButtons.OK);
					this.ecobxWinFldComId.Focus();
					this.DialogResult=DialogResult.None;
					return;
				}
				
				// Checking the xslt location
				if (this.etbxWinFldXslt.Text.Length==0)
				{
					MessageBox.Show("XSLT Location cannot be empty.", "Configurator", MessageBoxButtons.OK);
					this.ebtnWinFldXsltBrowse.Focus();
					this.DialogResult=DialogResult.None;
					return;
				}
				if (! File.Exists(this.etbxWinFldXslt.Text))
				{
					MessageBox.Show("Specified XSLT File does not exist. Specify existing XSLT File...", "Configurator", MessageBoxButtons.OK);
					this.ebtnWinFldXsltBrowse.Focus();
					this.DialogResult=DialogResult.None;
					return;
				}

				// Recording the information
				this.mdrWinFld["WinFld_comnm"]=this.ecobxWinFldComId.Text;
				// The combo's display text goes into WinFld_comnm and its value into Com_id. For
				// example, picking "(Company From XML)" gives value 0, which is then stored as a
				// null com_id with WinFld_dbfromxml = 1.
				this.mdrWinFld["Com_id"]=this.ecobxWinFldComId.SelectedValue;

				if (this.mdrWinFld["com_id"].ToString() == "0")
				{
					this.mdrWinFld["com_id"]=DBNull.Value;
					this.mdrWinFld["WinFld_dbfromxml"]=1;
				}
				else
				{
					this.mdrWinFld["WinFld_dbfromxml"]=0;
				}

				// A check that fails after this point leaves these new values in the row. For a
				// row that is in the table, Cancel's RejectChanges reverts them.
				this.mdrWinFld["WinFld_nmpath"]=this.etbxWinFldNmPath.Text;
				this.mdrWinFld["WinFld_xslt"]=this.etbxWinFldXslt.Text;

				cnnConnection=new SqlConnection(this.mstrCon);
				cnnConnection.Open();

				// Checking the same windows Folder is tagged with some application
				if (this.ecbxWinFldIs_Active.Checked)
				{
					// Only an active folder is checked for conflicts. Saving an inactive folder
					// skips both queries and just clears the flag.
					string strSql;

					// If this is a new windows Folder
					if (this.mdrWinFld.RowState == DataRowState.Detached)
					{
						strSql="select trdapp_trdapplication.trdapp_nm "+
							"from winfld_windowsfolders "+
							" left join trdapp_trdapplication on "+
							"winfld_windowsfolders.trdapp_id = trdapp_trdapplication.trdapp_id "+
							" where (cast(WinFld_nmpath as varchar(2000)) = @nmpath)"+
							"and(winfld_isactive = 1)";
					}
					else
					{
						// An existing row excludes its own winfld_id, so it does not clash with
						// itself.
						strSql="select trdapp_trdapplication.trdapp_nm "+
							"from winfld_windowsfolders "+
							" left join trdapp_trdapplication on "+
							"winfld_windowsfolders.trdapp_id = trdapp_trdapplication.trdapp_id "+
							" where (cast(WinFld_nmpath as varchar(2000)) = @nmpath)"+
							"and(winfld_isactive = 1)and(winfld_id <> @winfld_id)";
					}

					SqlCommand cmdCommand=new SqlCommand(strSql, cnnConnection, null);
					cmdCommand.Parameters.Add("@nmpath", SqlDbType.VarChar, 2000).Value=this.mdrWinFld["WinFld_nmpath"].ToString();
					if (this.mdrWinFld.RowState != DataRowState.Detached)
					{
						cmdCommand.Parameters.AddWithValue("@winfld_id", this.mdrWinFld["WinFld_id"]);
					}
					SqlDataReader drReader=cmdCommand.ExecuteReader();

					// Only the first matching folder is reported. Because of the left join, the
					// application name can be empty.
					if (drReader.Read())
					{
						MessageBox.Show(this, "Windows-Folder <" + this.mdrWinFld["WinFld_nmpath"].ToString() + 
							"> is already in use by application <" + drReader["trdapp_nm"].ToString() +
							">.\nSelect another Windows-Folder.", "Monitoring Configurator",
							MessageBoxButtons.OK);
						drReader.Close();
						this.DialogResult=DialogResult.None;
						return;
					}
					drReader.Close();

					// Checking if the company is inactive
					if (! this.mdrWinFld.IsNull("com_id"))
					{
						// This check runs only for a real company, not the placeholder. An
						// inactive company blocks saving an active folder.
						strSql="select * from com_company where (com_id = @com_id)and(com_isactive = 1)";
						cmdCommand=new SqlCommand(strSql, cnnConnection, null);
						cmdCommand.Parameters.AddWithValue("@com_id", this.mdrWinFld["Com_id"]);
						drReader=cmdCommand.ExecuteReader();

						if (! drReader.Read())
						{
							drReader.Close();
							MessageBox.Show(this, "Selected nordetra company is inactive.", "Monitoring Configurator", 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.DialogResult=DialogResult.None;
							return;
						}
						drReader.Close();
					}

					this.mdrWinFld["WinFld_isactive"]=true;
				}
				else
				{
					this.mdrWinFld["WinFld_isactive"]=false;
				}

				// Verifying if it is a new windows Folder 
				// A new row joins the table only after all checks pass, so an early return leaves
				// the table without it.
				if (this.mdrWinFld.RowState == DataRowState.Detached)
				{
					this.mdtWinFld.Rows.Add(this.mdrWinFld);
					blnNew=true;
				}

				// The checks above run outside the transaction. Only the adapter update and the
				// identity read are inside it.
				sttTransaction=cnnConnection.BeginTransaction();

				// Updating the windows Folders
				string strSqlUpdate; 
				// When the combo is locked, com_id is left out of the select. The generated update
				// commands then never write com_id, so the stored company stays as it was.
				if (this.ecobxWinFldComId.Enabled)		
				{
					strSqlUpdate="select WinFld_WindowsFolders.winfld_id,"+
						" WinFld_WindowsFolders.WinFld_nmpath,"+
						" WinFld_WindowsFolders.com_id as com_id,"+
						" WinFld_WindowsFolders.trdapp_id,"+
						" WinFld_WindowsFolders.WinFld_dbfromxml,"+
						" WinFld_WindowsFolders.rec_id,"+
						" WinFld_WindowsFolders.winfld_xslt,"+
						" WinFld_WindowsFolders.usr_id,"+
						" WinFld_WindowsFolders.winfld_isactive"+
						" from WinFld_WindowsFolders";
				}
				else
				{
					strSqlUpdate="select WinFld_WindowsFolders.winfld_id,"+
						" WinFld_WindowsFolders.WinFld_nmpath,"+
						" WinFld_WindowsFolders.trdapp_id,"+
						" WinFld_WindowsFolders.WinFld_dbfromxml,"+
						" WinFld_WindowsFolders.rec_id,"+
						" WinFld_WindowsFolders.winfld_xslt,"+
						" WinFld_WindowsFolders.usr_id,"+
						" WinFld_WindowsFolders.winfld_isactive"+
						" from WinFld_WindowsFolders";
				}

				SqlCommand cmdCommandUpdate=new SqlCommand(strSqlUpdate, cnnConnection, sttTransaction);
				SqlDataAdapter daAdapter=new SqlDataAdapter(cmdCommandUpdate);
				
				// The command builder derives insert, update and delete commands from this select.
				// Update then sends every pending change in the table, not only this row.
				SqlCommandBuilder cmbCommand=new SqlCommandBuilder(daAdapter);
				daAdapter.Update(this.mdtWinFld);

				// If new windows Folder
				if (blnNew)
				{
					string sqlIdentity="select @@identity as last_insert_id from WinFld_WindowsFolders";
					SqlCommand cmdIdentity=new SqlCommand(sqlIdentity, cnnConnection, sttTransaction);

					// @@identity returns the last identity value produced in this session. That
					// value becomes the new row's WinFld_id.
					this.mdrWinFld["WinFld_id"]=Convert.ToUInt32(cmdIdentity.ExecuteScalar());
					cmdIdentity.Dispose();
				}

				sttTransaction.Commit();
				if (this.mdrWinFld.IsNull("com_id"))
				{
					// A null company is shown to callers as 0, which matches the placeholder entry
					// and lets the constructor convert it next time.
					this.mdrWinFld["com_id"]=0;
				}

				// Marks every row as unchanged, so a later Cancel cannot roll back data that has
				// already been saved.
				this.mdtWinFld.AcceptChanges();
				this.DialogResult=DialogResult.OK;
			}
			catch (Exception ex)
			{
				if (sttTransaction != null)
				{
					// Undoes the adapter's writes if any step inside the transaction failed.
					sttTransaction.Rollback();
				}
				if (blnNew)
				{
					// A new row leaves the table again, so a retry still treats it as new. Removing
					// drops its values, so they are put back.
					object[] aobjValues=this.mdrWinFld.ItemArray;
					this.mdtWinFld.Rows.Remove(this.mdrWinFld);
					this.mdrWinFld.ItemArray=aobjValues;
				}

				MessageBox.Show(this, ex.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult=DialogResult.None;
			}
			finally
			{
				if (cnnConnection!=null)
				{
					cnnConnection.Close();
					cnnConnection.Dispose();
				}
			}
		}

		/// <summary>
		/// A close that ends with Cancel, such as the title-bar button, runs the same
		/// confirm-and-reject path as the Cancel button.
		/// </summary>
		private void CfWinFldXmlM_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.Cancel)
			{
				this.ebtnWinFldCancel_Click(this, null);
			}
		}

		private void CfWinFldXmlM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Alt+O and Alt+C before the controls do. These keys call
			// the handlers directly, matching the &Ok and &Cancel labels next to the image
			// buttons.
			if (e.Alt)
			{
				if (e.KeyCode == Keys.O)
				{
					this.ebtnWinFldOk_Click(this, null);
					return;
				}
				if (e.KeyCode == Keys.C)
				{
					this.ebtnWinFldCancel_Click(this, null);
					return;
				}
			}
		}		
	}
}
