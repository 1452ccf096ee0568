/*
 * Lists the machines for the current support session in a grid and lets a row be deleted.
 * Page_Load asks OITSupport.IsValid about the session and binds the grid from GetMachines only
 * when it answers "true". Deleting reads the MAC address from the row, calls DeleteMachine and
 * rebinds on success. Logout abandons the session and writes script that closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using evvoDor.BLL.Old;

namespace organiseitWeb.SupportSite
{
	public partial class unregistermachines : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink ehlSupportTasks;
		protected System.Web.UI.WebControls.LinkButton elbtnLogout;
		protected System.Web.UI.WebControls.Label elabUnRegisterMachines;
		protected System.Web.UI.WebControls.DataGrid edgrdMachines;
		protected System.Web.UI.WebControls.HyperLink ehlBack;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		override protected void OnInit(System.EventArgs e)
		{
			elbtnLogout.Click += new System.EventHandler(elbtnLogout_Click);
			edgrdMachines.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(edgrdMachines_DeleteCommand_1);
			base.OnInit(e);
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string isValid = OITSupport.IsValid(Session,  HttpContext.Current);
			// The result is a string, so only the exact value "true" binds the grid; any other
			// value leaves it empty.
			if (isValid =="true")
			{
				DataTable dt = OITSupport.GetMachines(Session,  HttpContext.Current);
				edgrdMachines.DataSource = dt;
				edgrdMachines.DataBind();
			}
		}

		private void edgrdMachines_DeleteCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cells[1] is the grid's second column, and its text is passed to DeleteMachine as the
			// MAC address.
			string cmacaddress = e.Item.Cells[1].Text;
			string isdeleted = OITSupport.DeleteMachine(Session,  HttpContext.Current,cmacaddress);

			if (isdeleted == "true")
			{
				edgrdMachines.DataSource = OITSupport.GetMachines(Session,  HttpContext.Current);
				edgrdMachines.DataBind();
			}
		}

		private void elbtnLogout_Click(object sender, System.EventArgs e)
		{
			string strscript;

			// Logout ends the support session and closes the browser window.
			Session.Abandon();
			strscript = "<script language='javascript'> { self.close() }</script>";

			Response.Write(strscript);
		}
	}
}
