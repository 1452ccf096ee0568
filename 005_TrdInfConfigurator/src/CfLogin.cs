/*
 * Collects a login name and password and turns them into a session id through the security proxy
 * held in CfTrdApp.proxySecurity. The OK handler first asks for a new session for the name and
 * unwraps the returned XmlNode with OITCommunicator.GetResult. It then validates the password
 * against that session id. Only when both calls return without throwing is the id copied into
 * mstrAppSessId and DialogResult set to OK; any failure sets DialogResult to None, which keeps the
 * modal dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace TrdInfConfigurator
{
	/// <summary>
	/// Login of the configurator: opens a session for the login name on the security web service
	/// (OITNewSession), then checks the password (ValidateLoggedUser). On success the dialog closes
	/// with OK and mstrAppSessId holds the session id; Cancel closes the program.
	/// </summary>
	public class CfLogin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays empty until a login succeeds, so a caller that reads it after Cancel gets an empty
		/// string.
		/// </summary>
		public string mstrAppSessId = "";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox etbxLogin;
		private System.Windows.Forms.TextBox etbxPassword;
		private System.Windows.Forms.Button ebtnOk;
		private System.Windows.Forms.Button ebtnCancel;

		public CfLogin()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.etbxLogin = new System.Windows.Forms.TextBox();
			this.etbxPassword = new System.Windows.Forms.TextBox();
			this.ebtnOk = new System.Windows.Forms.Button();
			this.ebtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.Text = "Login";
			this.label2.Location = new System.Drawing.Point(16, 50);
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.Text = "Password";
			this.etbxLogin.Location = new System.Drawing.Point(96, 16);
			this.etbxLogin.Name = "etbxLogin";
			this.etbxLogin.Size = new System.Drawing.Size(176, 20);
			this.etbxLogin.TabIndex = 0;
			this.etbxPassword.Location = new System.Drawing.Point(96, 48);
			this.etbxPassword.Name = "etbxPassword";
			this.etbxPassword.PasswordChar = '*';
			this.etbxPassword.Size = new System.Drawing.Size(176, 20);
			this.etbxPassword.TabIndex = 1;
			this.ebtnOk.Location = new System.Drawing.Point(116, 84);
			this.ebtnOk.Name = "ebtnOk";
			this.ebtnOk.TabIndex = 2;
			this.ebtnOk.Text = "&Ok";
			this.ebtnOk.Click += new System.EventHandler(this.ebtnOk_Click);
			this.ebtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ebtnCancel.Location = new System.Drawing.Point(197, 84);
			this.ebtnCancel.Name = "ebtnCancel";
			this.ebtnCancel.TabIndex = 3;
			this.ebtnCancel.Text = "&Cancel";
			this.AcceptButton = this.ebtnOk;
			this.CancelButton = this.ebtnCancel;
			this.ClientSize = new System.Drawing.Size(288, 120);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.label2, this.etbxLogin, this.etbxPassword, this.ebtnOk, this.ebtnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Monitoring Configurator - Login";
			this.ResumeLayout(false);
		}
		#endregion

		private void ebtnOk_Click(object sender, System.EventArgs e)
		{
			try {
				if (this.etbxLogin.Text.Length == 0) {
					MessageBox.Show(this, "\"Login\" cannot be empty.", "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.etbxLogin.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}
				XmlNode xmln = CfTrdApp.proxySecurity.VELTEVIKNewSession(this.etbxLogin.Text, true);
				object lobjResult = "";
				OITCommunicator.GetResult(xmln, ref lobjResult);
				string lstrAppSessId = (string)lobjResult;

				// A wrong password ends the new session on the server.
				xmln = CfTrdApp.proxySecurity.ValidateLoggedUser(lstrAppSessId, this.etbxPassword.Text);
				lobjResult = "";
				OITCommunicator.GetResult(xmln, ref lobjResult);

				// The field is set only after the password check has returned, so a session id
				// whose password was rejected never reaches the caller.
				mstrAppSessId = lstrAppSessId;
				this.DialogResult = DialogResult.OK;
			} catch (Exception lexc) {
				// OITException has shown its message already.
				if (!(lexc is OITException)) {
					MessageBox.Show(this, lexc.Message, "Monitoring Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				this.DialogResult = DialogResult.None;
			}
		}
	}
}
