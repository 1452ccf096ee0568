/*
 * Edits one entity-type row, shown under the read-only name of its parent application row, and
 * saves the entity table the same way as the application dialog. The OK handler copies the trimmed
 * name into the row and adds a detached row to the table. It then updates through a
 * SqlCommandBuilder inside a transaction and reads @@IDENTITY into TrdEty_id for a new row. On
 * success it commits and calls AcceptChanges; on failure it rolls back and calls RejectChanges.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TrdInfConfigurator
{
	/// <summary>
	/// Add/Modify of an entity type (TrdEty_TrdEntity) of the selected third-party application.
	/// A detached row is a new entity type; its TrdApp_id is set by the caller.
	/// </summary>
	public class CfTrdEtyM : System.Windows.Forms.Form
	{
		private DataRow mdrTrdApp;
		private DataTable mdtTrdEty;
		private DataRow mdrTrdEty;
		private string mstrCon;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox etbxTrdAppNm;
		private System.Windows.Forms.TextBox etbxTrdEtyNm;
		private System.Windows.Forms.Button ebtnTrdEtyOk;
		private System.Windows.Forms.Button ebtnTrdEtyCancel;

		public CfTrdEtyM(DataRow drTrdApp, ref DataTable dtTrdEty, ref DataRow drTrdEty, string strCon)
		{
			InitializeComponent();
			this.mdrTrdApp = drTrdApp;
			this.mdtTrdEty = dtTrdEty;
			this.mdrTrdEty = drTrdEty;
			this.mstrCon = strCon;

			this.etbxTrdAppNm.Text = this.mdrTrdApp["TrdApp_nm"].ToString();
			if (this.mdrTrdEty.RowState != DataRowState.Detached) {
				this.etbxTrdEtyNm.Text = this.mdrTrdEty["TrdEty_nm"].ToString();
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.etbxTrdAppNm = new System.Windows.Forms.TextBox();
			this.etbxTrdEtyNm = new System.Windows.Forms.TextBox();
			this.ebtnTrdEtyOk = new System.Windows.Forms.Button();
			this.ebtnTrdEtyCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.Text = "Application Name";
			this.etbxTrdAppNm.Location = new System.Drawing.Point(16, 34);
			this.etbxTrdAppNm.Name = "etbxTrdAppNm";
			this.etbxTrdAppNm.ReadOnly = true;
			this.etbxTrdAppNm.Size = new System.Drawing.Size(331, 20);
			this.etbxTrdAppNm.TabStop = false;
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.Text = "Entity Type Name";
			this.etbxTrdEtyNm.Location = new System.Drawing.Point(16, 82);
			this.etbxTrdEtyNm.MaxLength = 100;
			this.etbxTrdEtyNm.Name = "etbxTrdEtyNm";
			this.etbxTrdEtyNm.Size = new System.Drawing.Size(331, 20);
			this.etbxTrdEtyNm.TabIndex = 0;
			this.ebtnTrdEtyOk.Location = new System.Drawing.Point(191, 120);
			this.ebtnTrdEtyOk.Name = "ebtnTrdEtyOk";
			this.ebtnTrdEtyOk.TabIndex = 1;
			this.ebtnTrdEtyOk.Text = "&Ok";
			this.ebtnTrdEtyOk.Click += new System.EventHandler(this.ebtnTrdEtyOk_Click);
			this.ebtnTrdEtyCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ebtnTrdEtyCancel.Location = new System.Drawing.Point(272, 120);
			this.ebtnTrdEtyCancel.Name = "ebtnTrdEtyCancel";
			this.ebtnTrdEtyCancel.TabIndex = 2;
			this.ebtnTrdEtyCancel.Text = "&Cancel";
			this.AcceptButton = this.ebtnTrdEtyOk;
			this.CancelButton = this.ebtnTrdEtyCancel;
			this.ClientSize = new System.Drawing.Size(364, 158);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.etbxTrdAppNm, this.label2, this.etbxTrdEtyNm, this.ebtnTrdEtyOk, this.ebtnTrdEtyCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfTrdEtyM";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Entity Type";
			this.ResumeLayout(false);
		}
		#endregion

		private void ebtnTrdEtyOk_Click(object sender, System.EventArgs e)
		{
			SqlConnection cnnConnection = null;
			SqlTransaction sttTransaction = null;
			bool blnNew = false;
			try {
				// A name of only blanks counts as empty, and returning here before any row change
				// leaves the table untouched.
				if (this.etbxTrdEtyNm.Text.Trim().Length == 0) {
					MessageBox.Show(this, " \"Entity Type Name\" cannot be empty.", "Monitoring Configurator", MessageBoxButtons.OK);
					this.etbxTrdEtyNm.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}

				this.mdrTrdEty["TrdEty_nm"] = this.etbxTrdEtyNm.Text.Trim();

				if (this.mdrTrdEty.RowState == DataRowState.Detached) {
					this.mdtTrdEty.Rows.Add(this.mdrTrdEty);
					blnNew = true;
				}

				cnnConnection = new SqlConnection(this.mstrCon);
				cnnConnection.Open();
				sttTransaction = cnnConnection.BeginTransaction();

				// TrdApp_id is in the select list so the built insert writes the parent key of a
				// new row; the builder needs TrdEty_id as the key to build its update and delete
				// commands.
				string strSqlUpdate = "select TrdEty_id, TrdApp_id, TrdEty_nm from TrdEty_TrdEntity";
				SqlDataAdapter daAdapter = new SqlDataAdapter(new SqlCommand(strSqlUpdate, cnnConnection, sttTransaction));
				SqlCommandBuilder cmbCommand = new SqlCommandBuilder(daAdapter);
				daAdapter.Update(this.mdtTrdEty);

				if (blnNew) {
					string sqlIdentity = "select @@identity as last_insert_id from TrdEty_TrdEntity";
					SqlCommand cmdIdentity = new SqlCommand(sqlIdentity, cnnConnection, sttTransaction);
					this.mdrTrdEty["TrdEty_id"] = Convert.ToInt32(cmdIdentity.ExecuteScalar());
					cmdIdentity.Dispose();
				}

				sttTransaction.Commit();
				this.mdtTrdEty.AcceptChanges();
				this.DialogResult = DialogResult.OK;
			} catch (Exception ex) {
				if (sttTransaction != null) {
					sttTransaction.Rollback();
				}
				// Takes a row added above back out of the table and restores the old name, but
				// also undoes every other unsaved change in mdtTrdEty.
				this.mdtTrdEty.RejectChanges();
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
