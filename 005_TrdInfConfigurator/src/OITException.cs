/*
 * Exception carrying an application error code, message and trace from the web service. The
 * three-argument constructor shows the message in a modal error box as soon as the object is
 * created, before it is thrown. The parameterless constructor sets nothing and shows nothing.
 */
using System;

using System.Windows.Forms;

namespace TrdInfConfigurator
{
    public class OITException : Exception
    {
        private string _AppErrorCode;
        public string AppErrorCode
        {
            get { return _AppErrorCode; }
            set { _AppErrorCode = value; }
        }

        private string _AppErrorMessage;
        public string AppErrorMessage
        {
            get { return _AppErrorMessage; }
            set { _AppErrorMessage = value; }
        }

        private string _AppStackTrace;
        public string AppStackTrace
        {
            get { return _AppStackTrace; }
            set { _AppStackTrace = value; }
        }


        public OITException()
        {
            
        }

        public OITException(string applicationErrorCode,string msg, string traceTmp)
        {
            AppErrorCode = applicationErrorCode;
            AppErrorMessage = msg;
            AppStackTrace = traceTmp;

            MessageBox.Show(null, AppErrorMessage, "Web Service Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
