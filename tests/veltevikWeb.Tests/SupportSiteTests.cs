/*
 * Drives the support site's ASP.NET Web Forms pages over HTTP like a browser. The last response's
 * final URL and HTML are kept in two fields that each next step reads. Get, PostBack and Click all
 * end in Send, which uses one CookieContainer, so the session cookie carries from page to page.
 * PostBack rebuilds the form from the current page, and Click is a PostBack that names a control
 * as event target. Because of this, a page with a form must be loaded before PostBack or Click.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Old;
using Xunit;
using static veltevikWeb.Tests.Soap;

namespace veltevikWeb.Tests
{
    /// <summary>
    /// The support site (002) used as a browser does: cookies for the ASP.NET session, forms posted
    /// back with their hidden __VIEWSTATE/__EVENTVALIDATION fields, link buttons through __EVENTTARGET.
    /// </summary>
    public class SupportSiteTests
    {
        /// <summary>
        /// One container per instance. xUnit makes a new instance for each test, so every test
        /// starts without a support login.
        /// </summary>
        readonly CookieContainer mcookies = new CookieContainer();
        string mstrUrl, mstrPage;

        void Get(string lstrPage) { Send(Url("SupportSite/" + lstrPage), null); }

        void Send(string lstrUrl, string lstrBody)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(lstrUrl);
            req.CookieContainer = mcookies;
            if (lstrBody != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] b = Encoding.UTF8.GetBytes(lstrBody);
                using (Stream s = req.GetRequestStream()) s.Write(b, 0, b.Length);
            }
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream()))
            {
                // HttpWebRequest follows redirects by default, so this is the page finally
                // reached; the asserts use it to see where a login or a check sent them.
                mstrUrl = resp.ResponseUri.ToString();
                mstrPage = r.ReadToEnd();
            }
        }

        /// <summary>Posts the current page's form back with its hidden fields and the given fields.</summary>
        void PostBack(params string[] larrFields)
        {
            StringBuilder sb = new StringBuilder();
            // Only hidden inputs whose attributes come in name, id, value order are matched. Each
            // value is HTML-decoded, then URL-escaped: "&amp;" becomes "&" and then "%26".
            foreach (Match m in Regex.Matches(mstrPage, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (m.Groups[1].Value != "__EVENTTARGET" && m.Groups[1].Value != "__EVENTARGUMENT")
                    sb.Append(m.Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&");
            for (int i = 0; i < larrFields.Length; i += 2)
                sb.Append(larrFields[i] + "=" + Uri.EscapeDataString(larrFields[i + 1]) + "&");
            // The form action may be relative, so it is resolved against the URL of the current
            // page.
            string lstrAction = Regex.Match(mstrPage, "<form [^>]*action=\"([^\"]+)\"").Groups[1].Value;
            Send(new Uri(new Uri(mstrUrl), WebUtility.HtmlDecode(lstrAction)).ToString(), sb.ToString());
        }

        /// <summary>
        /// The target is the control name that the page's __doPostBack links pass.
        /// </summary>
        void Click(string lstrTarget) { PostBack("__EVENTTARGET", lstrTarget, "__EVENTARGUMENT", ""); }

        [Fact]
        public void SupportLogin_UnregisterMachine_ResetAdminPassword_Logout()
        {
            // A fresh machine name, so the unregister page shows exactly one row to find.
            string lstrMachine = "PC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The machine is registered through the library directly, not through the site, so
            // that the site can then remove it.
            OITLicense.RegisterMachine(null, null, lstrMachine);

            Get("supportlogin.aspx");
            // Sending the button's name and value makes the server raise its click.
            PostBack("etbSupportLogin", "admin", "etbSupportPassword", "oit123", "ebtnEnter", "Enter");
            Assert.Contains("supporttasks.aspx?isvalid=true", mstrUrl);
            Assert.Contains("Support Tasks", mstrPage);

            Click("elbtnUnRegisterMachines");
            Assert.Contains("unregistermachines.aspx", mstrUrl);
            // Finds the Delete link in the same table row as the machine's name cell. It captures
            // the event target from __doPostBack, whose quotes the page encodes as &#39;.
            Match row = Regex.Match(mstrPage, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"[^>]*>Delete</a></td><td>" + lstrMachine + "</td>");
            // On failure, the whole page becomes the assertion message.
            Assert.True(row.Success, mstrPage);
            Click(row.Groups[1].Value);
            Assert.DoesNotContain(lstrMachine, mstrPage);

            // The administrator's password is changed, then reset by support to the initial one.
            string lstrSid = Login(null);
            // The password is first changed over SOAP, so that the reset below has something to
            // undo.
            Assert1(X("OITSecurity", "ModifyCurrentUserPassword", "AppSessionId", lstrSid, "Usr_pwd", "changed"));
            Get("supporttasks.aspx");
            Click("elbtnResetAdminPassword");
            Assert.Contains("Support Tasks", mstrPage);
            // A fresh session must accept "oit123" again; here the C of ValidateLoggedUser is
            // checked as "true".
            string lstrNew = X("OITSecurity", "OITNewSession", "lstr_login", "admin", "Licensed", false).C();
            Assert.Equal("true", X("OITSecurity", "ValidateLoggedUser", "AppSessionId", lstrNew, "Usr_pwd", "oit123").C());

            Click("elbtnLogout");
            // The logout page answers with a script that closes the window.
            Assert.Contains("self.close()", mstrPage);
            // After logout the support pages ask for the login again.
            Get("supporttasks.aspx");
            // After logout, the cookie no longer grants access, so support tasks redirect to the
            // login page.
            Assert.Contains("supportlogin.aspx", mstrUrl);
        }

        [Fact]
        public void SupportTasks_WithoutLogin_BackToLogin()
        {
            Get("supporttasks.aspx");
            // Without a login, the tasks page redirects to the login page.
            Assert.Contains("supportlogin.aspx", mstrUrl);
            Get("supportlogin.aspx");
            PostBack("etbSupportLogin", "admin", "etbSupportPassword", "wrong", "ebtnEnter", "Enter");
            // A wrong password keeps the browser on the login page instead of reaching support
            // tasks.
            Assert.Contains("supportlogin.aspx", mstrUrl);
        }
    }
}
