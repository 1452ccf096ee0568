/*
 * Gates support tasks behind a session check on every load, sending failed sessions to the login
 * page; buttons open machine unregistration, request an admin password reset, or end the session.
 */
using System;
using evvoDor.BLL.Old;
using System.Web;
public partial class supporttasks_aspx : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        String valid = OITSupport.IsValid(Session, HttpContext.Current);
        // Only the exact string "true" passes; any other result abandons the session.
        if (valid == "true")
        {
            return;
        }
        else
        {
            Session.Abandon();
            Response.Redirect("supportlogin.aspx");
        }

    }
    protected void elbtnUnRegisterMachines_Click(object sender, System.EventArgs e)
    {
        // Forwards the incoming isvalid query value unchanged.
        Response.Redirect("unregistermachines.aspx?isvalid=" + Request.QueryString["isvalid"]);
    }
    protected void elbtnResetAdminPassword_Click(object sender, System.EventArgs e)
    {
        String passwordReset = OITSupport.ResetAdminPassword(Session, HttpContext.Current);
        if (passwordReset == "true")
        {
        }

    }
    protected void elbtnLogout_Click(object sender, System.EventArgs e)
    {
        Session.Abandon();
        // Closes the browser window once the session has ended.
        String _strAlertScript = "<script language='javascript'> { self.close() }</script>";
        Response.Write(_strAlertScript);
    }
}
