/*
 * Edits one row of a third-party application table that the caller shares by reference, then
 * writes the whole table back to SQL Server in one transaction. The constructor fills the controls
 * from the row unless the row is detached. The OK handler copies the controls into the row, adds a
 * detached row to the table and lets a SqlCommandBuilder derive the insert, update and delete
 * commands from the select statement. For a new row it also reads the generated id back into
 * TrdApp_id. A successful commit is followed by AcceptChanges; any exception rolls back and calls
 * RejectChanges on the table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TrdInfConfigurator
{
	/// <summary>
	/// Add/Modify of a third-party application (TrdApp_TrdApplication): name, native-data flag and
	/// the application's XSLT file. A detached row is a new application; it joins mdtTrdApp only
	/// when it is saved.
	/// </summary>
	public class CfTrdAppM : System.Windows.Forms.Form
	{
		private DataTable mdtTrdApp;
		private DataRow mdrTrdApp;
		private string mstrCon;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox etbxTrdAppNm;
		private System.Windows.Forms.CheckBox ecbxTrdAppIsNative;
		private System.Windows.Forms.TextBox etbxTrdAppXslt;
		private System.Windows.Forms.Button ebtnTrdAppXsltBrowse;
		private System.Windows.Forms.Button ebtnTrdAppOk;
		private System.Windows.Forms.Button ebtnTrdAppCancel;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		public CfTrdAppM(ref DataTable dtTrdApp, ref DataRow drTrdApp, string strCon)
		{
			InitializeComponent();
			this.mdtTrdApp = dtTrdApp;
			this.mdrTrdApp = drTrdApp;
			this.mstrCon = strCon;

			if (this.mdrTrdApp.RowState != DataRowState.Detached) {
				this.etbxTrdAppNm.Text = this.mdrTrdApp["TrdApp_nm"].ToString();
				// The flag is compared as text, so either DBNull (which gives an empty string) or
				// False leaves the box unchecked.
				this.ecbxTrdAppIsNative.Checked = (this.mdrTrdApp["TrdApp_isnative"].ToString().ToLower() == "true");
				this.etbxTrdAppXslt.Text = this.mdrTrdApp["TrdApp_xslt"].ToString();
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.etbxTrdAppNm = new System.Windows.Forms.TextBox();
			this.ecbxTrdAppIsNative = new System.Windows.Forms.CheckBox();
			this.etbxTrdAppXslt = new System.Windows.Forms.TextBox();
			this.ebtnTrdAppXsltBrowse = new System.Windows.Forms.Button();
			this.ebtnTrdAppOk = new System.Windows.Forms.Button();
			this.ebtnTrdAppCancel = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.Text = "Application Name";
			this.etbxTrdAppNm.Location = new System.Drawing.Point(16, 34);
			this.etbxTrdAppNm.MaxLength = 100;
			this.etbxTrdAppNm.Name = "etbxTrdAppNm";
			this.etbxTrdAppNm.Size = new System.Drawing.Size(331, 20);
			this.etbxTrdAppNm.TabIndex = 0;
			this.ecbxTrdAppIsNative.Location = new System.Drawing.Point(16, 64);
			this.ecbxTrdAppIsNative.Name = "ecbxTrdAppIsNative";
			this.ecbxTrdAppIsNative.Size = new System.Drawing.Size(250, 20);
			this.ecbxTrdAppIsNative.TabIndex = 1;
			this.ecbxTrdAppIsNative.Text = "Native Data Files";
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.Text = "XSLT Location";
			this.etbxTrdAppXslt.Location = new System.Drawing.Point(16, 114);
			this.etbxTrdAppXslt.Name = "etbxTrdAppXslt";
			this.etbxTrdAppXslt.Size = new System.Drawing.Size(296, 20);
			this.etbxTrdAppXslt.TabIndex = 2;
			this.ebtnTrdAppXsltBrowse.Location = new System.Drawing.Point(315, 113);
			this.ebtnTrdAppXsltBrowse.Name = "ebtnTrdAppXsltBrowse";
			this.ebtnTrdAppXsltBrowse.Size = new System.Drawing.Size(32, 23);
			this.ebtnTrdAppXsltBrowse.TabIndex = 3;
			this.ebtnTrdAppXsltBrowse.Text = "...";
			this.ebtnTrdAppXsltBrowse.Click += new System.EventHandler(this.ebtnTrdAppXsltBrowse_Click);
			this.ebtnTrdAppOk.Location = new System.Drawing.Point(191, 152);
			this.ebtnTrdAppOk.Name = "ebtnTrdAppOk";
			this.ebtnTrdAppOk.TabIndex = 4;
			this.ebtnTrdAppOk.Text = "&Ok";
			this.ebtnTrdAppOk.Click += new System.EventHandler(this.ebtnTrdAppOk_Click);
			this.ebtnTrdAppCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ebtnTrdAppCancel.Location = new System.Drawing.Point(272, 152);
			this.ebtnTrdAppCancel.Name = "ebtnTrdAppCancel";
			this.ebtnTrdAppCancel.TabIndex = 5;
			this.ebtnTrdAppCancel.Text = "&Cancel";
			this.openFileDialog1.Filter = "XSLT Files (*.xsl;*.xslt)|*.xsl;*.xslt|All Files (*.*)|*.*";
			this.AcceptButton = this.ebtnTrdAppOk;
			this.CancelButton = this.ebtnTrdAppCancel;
			this.ClientSize = new System.Drawing.Size(364, 190);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.etbxTrdAppNm, this.ecbxTrdAppIsNative, this.label2, this.etbxTrdAppXslt,
				this.ebtnTrdAppXsltBrowse, this.ebtnTrdAppOk, this.ebtnTrdAppCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfTrdAppM";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Third Party Application";
			this.ResumeLayout(false);
		}
		#endregion

		private void ebtnTrdAppXsltBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.openFileDialog1.ShowDialog(this) == DialogResult.Cancel) { return; }
			this.etbxTrdAppXslt.Text = this.openFileDialog1.FileName;
		}

		private void ebtnTrdAppOk_Click(object sender, System.EventArgs e)
		{
			SqlConnection cnnConnection = null;
			SqlTransaction sttTransaction = null;
			bool blnNew = false;
			try {
				if (this.etbxTrdAppNm.Text.Trim().Length == 0) {
					MessageBox.Show(this, " \"Application Name\" cannot be empty.", "Monitoring Configurator", MessageBoxButtons.OK);
					this.etbxTrdAppNm.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}

				this.mdrTrdApp["TrdApp_nm"] = this.etbxTrdAppNm.Text.Trim();
				this.mdrTrdApp["TrdApp_isnative"] = this.ecbxTrdAppIsNative.Checked;
				this.mdrTrdApp["TrdApp_xslt"] = this.etbxTrdAppXslt.Text;

				if (this.mdrTrdApp.RowState == DataRowState.Detached) {
					this.mdtTrdApp.Rows.Add(this.mdrTrdApp);
					blnNew = true;
				}

				cnnConnection = new SqlConnection(this.mstrCon);
				cnnConnection.Open();
				sttTransaction = cnnConnection.BeginTransaction();

				string strSqlUpdate = "select TrdApp_id, TrdApp_nm, TrdApp_isnative, TrdApp_xslt from TrdApp_TrdApplication";
				SqlDataAdapter daAdapter = new SqlDataAdapter(new SqlCommand(strSqlUpdate, cnnConnection, sttTransaction));
				SqlCommandBuilder cmbCommand = new SqlCommandBuilder(daAdapter);
				// Update sends every pending change in mdtTrdApp, not only this row, so unsaved
				// edits the caller left in other rows are written in this same transaction.
				daAdapter.Update(this.mdtTrdApp);

				if (blnNew) {
					// @@IDENTITY is read on the same connection and transaction right after Update
					// has inserted the new row, so it yields that row's generated key.
					string sqlIdentity = "select @@identity as last_insert_id from TrdApp_TrdApplication";
					SqlCommand cmdIdentity = new SqlCommand(sqlIdentity, cnnConnection, sttTransaction);
					this.mdrTrdApp["TrdApp_id"] = Convert.ToInt32(cmdIdentity.ExecuteScalar());
					cmdIdentity.Dispose();
				}

				sttTransaction.Commit();
				// AcceptChanges runs only after Commit succeeds; if Commit throws, the row
				// versions are still pending for RejectChanges in the catch.
				this.mdtTrdApp.AcceptChanges();
				this.DialogResult = DialogResult.OK;
			} catch (Exception ex) {
				if (sttTransaction != null) {
					sttTransaction.Rollback();
				}
				// The unsaved values are taken back, and a new row leaves the table again.
				this.mdtTrdApp.RejectChanges();
				MessageBox.Show(this, ex.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.None;
			} finally {
				if (cnnConnection != null) {
					cnnConnection.Close();
					cnnConnection.Dispose();
				}
			}
		}
	}
}
