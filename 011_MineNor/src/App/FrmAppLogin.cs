/*
 * Collects a login name and password and runs the login steps in a fixed order. Each result is
 * stored on Program, so the company dialog and later forms use the same session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Adm;
using MineNor.Bas;

namespace MineNor.App
{
    /// <summary>
    /// Login: opens a session for the login name (OITNewSession), checks the password
    /// (ValidateLoggedUser), then lets the user choose the company (FrmAdmCompany, Select).
    /// </summary>
    public class FrmAppLogin : FrmBasCore
    {
        private Label labelLogin;
        private Label labelPassword;
        internal TextBox textBoxLogin;
        internal TextBox textBoxPassword;
        internal Button buttonOk;
        private Button buttonCancel;

        public FrmAppLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs in; on success the form closes with OK and Program holds the session, user and
        /// company. A failed session is logged out again and the form stays open.
        /// </summary>
        internal bool DoLogin()
        {
            try
            {
                // The session must exist before the password check, because ValidateLoggedUser
                // takes the session id stored here.
                XmlNode nodeRet = Program.proxySecurity.OITNewSession(textBoxLogin.Text, true);
                object oSessionId = string.Empty;
                VELTEVIKCommunicator.GetResult(this, nodeRet, ref oSessionId);
                Program.AppSessionId = (string)oSessionId;

                object oValid = string.Empty;
                // Only an exception from this step stops the flow before the company dialog,
                // landing in the catch below.
                VELTEVIKCommunicator.GetResult(this, Program.proxySecurity.ValidateLoggedUser(Program.AppSessionId, textBoxPassword.Text), ref oValid);
                Program.loginUsr = textBoxLogin.Text;

                FrmAdmCompany frmAdmCompany = new FrmAdmCompany();
                CallForm(frmAdmCompany, CallingType.Dialog, FrmAdmCompany.PurposeForCalling.Select.ToString(), new Dictionary<string, object>());
                // Any result other than Yes, including Cancel or closing the dialog, ends the new
                // session and returns false. DialogResult stays unset, so the login form remains
                // open for another try.
                if (frmAdmCompany.DialogResult != DialogResult.Yes)
                {
                    Program.proxySecurity.Logout(Program.AppSessionId);
                    Program.AppSessionId = null;
                    return false;
                }
                // Setting DialogResult on the modal form closes it.
                this.DialogResult = DialogResult.OK;
                return true;
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
                return false;
            }
        }

        /// <summary>
        /// buttonOk has no DialogResult of its own, so the form closes only when DoLogin sets one.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DoLogin();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelLogin = new Label();
            this.labelPassword = new Label();
            this.textBoxLogin = new TextBox();
            this.textBoxPassword = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelLogin.AutoSize = true;
            this.labelLogin.Location = new Point(12, 15);
            this.labelLogin.Text = "&Login";
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 45);
            this.labelPassword.Text = "&Password";
            this.textBoxLogin.Location = new Point(90, 12);
            this.textBoxLogin.Name = "textBoxLogin";
            this.textBoxLogin.Size = new Size(180, 20);
            this.textBoxPassword.Location = new Point(90, 42);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(180, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.buttonOk.Location = new Point(114, 75);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "&OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(195, 75);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 110);
            this.Controls.AddRange(new Control[] { this.labelLogin, this.labelPassword, this.textBoxLogin, this.textBoxPassword, this.buttonOk, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAppLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "solleDor - Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
