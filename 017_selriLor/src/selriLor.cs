/*
 * Declares the enums used by the component selection screens and by Program: which components
 * exist, the install action chosen for each one and whether a component is present, plus framework
 * and library tags.
 */
using System.ServiceProcess;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security;
using System.Management;
using Microsoft.Win32;
using Microsoft.Web.Administration;
using System.Xml.XPath;

namespace selriLor
{
    // -----------------------------------------------------------------------------------------
    // Installation Component Selection Screens
    // -----------------------------------------------------------------------------------------

    public enum FrameworkVersion
    {
        Fx10,
        Fx11,
        Fx20,
        Fx30,
        Fx35
    }

    public enum WindowsFoundationLibrary
    {
        WCF,
        WPF,
        WF,
        CardSpace
    }

    /// <summary>
    /// Program.Main removes a component only when its action is UnInstall.
    /// </summary>
    enum myComponentInstallAction
    {
        None,
        Install,
        UnInstall,
        Repair
    }

    enum myComponentName
    {
        WebService,
        MainApplication,
        AdministrationModule,
        PDFPrinter,
        Scanner
    }

    enum myComponentStatus
    {
        Existing,
        UnExisting
    }
}
