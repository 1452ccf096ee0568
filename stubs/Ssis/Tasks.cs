// Stand-in for the SSIS stock tasks the packages use: Execute SQL (Microsoft.SqlServer.SQLTask)
// and ActiveX Script (Microsoft.SqlServer.ActiveXScriptTask). They keep their settings.
namespace Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask
{
    public enum SqlStatementSourceType { DirectInput = 1, FileConnection = 2, Variable = 3 }

    public class ExecuteSQLTask
    {
        public string Connection { get; set; }
        public bool BypassPrepare { get; set; } = true;
        public int CodePage { get; set; } = 1252;
        public SqlStatementSourceType SqlStatementSourceType { get; set; } = SqlStatementSourceType.DirectInput;
        public string SqlStatementSource { get; set; }
    }
}

namespace Microsoft.SqlServer.Dts.Tasks.ActiveXScriptTask
{
    public class ActiveXScriptTask
    {
        public string ScriptingLanguage { get; set; } = "VBScript";
        public string ScriptText { get; set; }
        public string EntryMethod { get; set; } = "Main";
    }
}
