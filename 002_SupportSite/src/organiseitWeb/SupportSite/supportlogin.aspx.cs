/*
 * Collects a support login and password, passes them with the session to OITSupport.ValidateLogin,
 * and redirects to supporttasks.aspx with the returned string as the isvalid query value. The
 * button's Click handler is attached in OnInit, so it is wired on every request before postback
 * events are raised.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using evvoDor.BLL.Old;

namespace organiseitWeb.SupportSite
{
	public partial class supportlogin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label elabOITSupportLogin;
		protected System.Web.UI.WebControls.Label elabSupportLogin;
		protected System.Web.UI.WebControls.TextBox etbSupportLogin;
		protected System.Web.UI.WebControls.Label elabSupportPassword;
		protected System.Web.UI.WebControls.TextBox etbSupportPassword;
		protected System.Web.UI.WebControls.Button ebtnEnter;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		override protected void OnInit(System.EventArgs e)
		{
			ebtnEnter.Click += new System.EventHandler(ebtnEnter_Click);
			base.OnInit(e);
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Storing any value in Session keeps the session ID stable across requests before the
			// login handler uses it.
			Session["Start"] = "start";
		}

		private void ebtnEnter_Click(object sender, System.EventArgs e)
		{
			string isValid = OITSupport.ValidateLogin(etbSupportLogin.Text,etbSupportPassword.Text,Session);
			Response.Redirect("supporttasks.aspx?isvalid="+isValid);
		}
	}
}
