/*
 * An error a web service reply reports: VELTEVIKCommunicator.GetResult throws it with the reply's
 * code, message and server trace, and the message also becomes the exception's own Message.
 */
using System;

namespace MineNor.Bas
{
    public class VELTEVIKException : Exception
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

        /// <summary>
        /// Leaves code, message and trace null.
        /// </summary>
        public VELTEVIKException()
        {
        }

        public VELTEVIKException(string applicationErrorCode, string msg, string traceTmp)
            : base(msg)
        {
            AppErrorCode = applicationErrorCode;
            AppErrorMessage = msg;
            AppStackTrace = traceTmp;
        }
    }
}
