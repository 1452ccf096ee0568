using System;
using System.Reflection;
using System.Windows.Forms;

using MineNor.App;
using MineNor.Bas;

namespace MineNor
{
    /// <summary>
    /// Start of MineNor: logs the user in, lets them pick the company, then runs the main window.
    /// The fields are the session every form reads.
    /// </summary>
    static class Program
    {
        public static string loginUsr;
        public static int loginComId = -1;
        public static string applVer;
        public static string solnVer;
        public static string AppSessionId;
        public static bool exitApp;
        public static FrmAppMain frmMain;
        public static FrmBasCore frmLogin;
        public static VELTEVIKAdmProxy.VELTEVIKAdm proxyAdm;
        public static VELTEVIKCmnProxy.VELTEVIKCmn proxyCmn;
        public static VELTEVIKDmsProxy.VELTEVIKDms proxyDms;
        public static VELTEVIKSecurityProxy.VELTEVIKSecurity proxySecurity;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono hands an exception from a form's Load here instead of to the caller of Show;
            // unhandled, it takes the main window down with it.
            Application.ThreadException += Application_ThreadException;

            Assembly lassMineNor = Assembly.GetExecutingAssembly();
            applVer = lassMineNor.GetName().Version.ToString();
            solnVer = ((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(lassMineNor, typeof(AssemblyFileVersionAttribute))).Version;

            proxySecurity = new VELTEVIKSecurityProxy.VELTEVIKSecurity();
            proxyAdm = new VELTEVIKAdmProxy.VELTEVIKAdm();
            proxyCmn = new VELTEVIKCmnProxy.VELTEVIKCmn();
            proxyDms = new VELTEVIKDmsProxy.VELTEVIKDms();

            // The login form is closed before the main window starts: FrmAppMain takes the first
            // open form as itself when it closes the others.
            frmLogin = new FrmAppLogin();
            DialogResult ldlgLogin = frmLogin.ShowDialog();
            if (ldlgLogin != DialogResult.OK)
                return;

            frmMain = new FrmAppMain();
            frmLogin.Dispose();
            Application.Run(frmMain);
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            VELTEVIKMessenger.FlashMessage(e.Exception);
        }
    }
}
