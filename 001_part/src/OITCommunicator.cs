/*
 * Builds the XML envelope returned by the web service: a root X holding T (type flag), C (code or
 * payload), M (message) and S (stack trace). GetSuccessMessage and GetReturnMessage(Exception) map
 * results and exceptions onto the four-argument builder, which does all the XML work. Neither
 * mapper supplies a stack trace, so S is filled only when a caller of the builder passes one. The
 * instance fields and properties are not read by any static member.
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using evvoDor.BLL;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;

public class OITCommunicator
{
    private string appErrorCode;
    private string appErrorMessage;

    public OITCommunicator(){}

    public static XmlDocument GetReturnMessage(AppMessageType appMessageType, Object messageCode, string messageString, string stackTrace)
    {
        // Success maps to 1, Failure to 0, and anything else, such as Error, stays -1; a plain
        // exception therefore yields T = "-1".
        int type = -1;
        if (appMessageType == AppMessageType.Success)
            type = 1;
        else if (appMessageType == AppMessageType.Failure)
            type = 0;
        XmlDocument outStream = new XmlDocument();
        XmlElement xAppResponse = outStream.CreateElement("X");
        outStream.AppendChild(xAppResponse);
        XmlElement xType = outStream.CreateElement("T");
        xType.InnerText = type.ToString();
        xAppResponse.AppendChild(xType);
        // A DataTable is written with its schema so the client can rebuild a typed table. InnerXml
        // parses the text, so that output must be well-formed XML.
        if (messageCode is DataTable)
        {
            DataTable dt = (DataTable)messageCode;
            MemoryStream memoryStream = new MemoryStream();
            dt.WriteXml(memoryStream, XmlWriteMode.WriteSchema);
            XmlElement xCode = outStream.CreateElement("C");
            // Rewinding is required; reading from the end of the stream would return no bytes.
            memoryStream.Position = 0;
            byte[] dtoutbytes = new byte[memoryStream.Length];
            memoryStream.Read(dtoutbytes, 0, (int)memoryStream.Length);
            xCode.InnerXml = Encoding.UTF8.GetString(dtoutbytes);
            xAppResponse.AppendChild(xCode);
        }
        else if (messageCode is DataSet)
        {
            DataSet ds = (DataSet)messageCode;
            MemoryStream memoryStream = new MemoryStream();
            ds.WriteXml(memoryStream, XmlWriteMode.WriteSchema);
            XmlElement xCode = outStream.CreateElement("C");
            memoryStream.Position = 0;
            byte[] dsoutbytes = new byte[memoryStream.Length];
            memoryStream.Read(dsoutbytes, 0, (int)memoryStream.Length);
            xCode.InnerXml = Encoding.UTF8.GetString(dsoutbytes);
            xAppResponse.AppendChild(xCode);
        }
        else
        {
            XmlElement xCode = outStream.CreateElement("C");
            // Convert.ToString turns a null code into an empty string, so C is always present.
            xCode.InnerText = Convert.ToString(messageCode);
            xAppResponse.AppendChild(xCode);
        }
        XmlElement xMessage = outStream.CreateElement("M");
        xMessage.InnerText = messageString;
        xAppResponse.AppendChild(xMessage);
        XmlElement xStackTrace = outStream.CreateElement("S");
        xStackTrace.InnerText = stackTrace;
        xAppResponse.AppendChild(xStackTrace);
        return outStream;
    }

    public static XmlDocument GetSuccessMessage(Object returnValue)
    {
        // Booleans become the strings "1" or "0"; for example, true gives C = "1" with T = "1".
        if (returnValue is Boolean)
        {
            if (Convert.ToBoolean(returnValue)) return OITCommunicator.GetReturnMessage(AppMessageType.Success, "1", null, null);
            else return OITCommunicator.GetReturnMessage(AppMessageType.Success, "0", null, null);
        }
        else
            return OITCommunicator.GetReturnMessage(AppMessageType.Success, returnValue, null, null);            
    }

   
    public static XmlDocument GetReturnMessage(Exception exc)
    {
        if (exc is OITException)
        {
            OITException oitExc = (OITException)exc;
            // Code "00001" is reported as Error (T = -1); every other OITException code is
            // reported as Failure (T = 0), with its code and message.
            if (oitExc.AppErrorCode == "00001")
                return OITCommunicator.GetReturnMessage(AppMessageType.Error, oitExc.AppErrorCode, oitExc.AppErrorMessage, null);
            else
                return OITCommunicator.GetReturnMessage(AppMessageType.Failure, oitExc.AppErrorCode, oitExc.AppErrorMessage, null);
        }
        else
            return OITCommunicator.GetReturnMessage(AppMessageType.Error, null, exc.Message, null);
    }


    public string AppErrorCode
    {
        get { return appErrorCode; }
        set { appErrorCode = value; }
    }


    public string AppErrorMessage
    {
        get { return appErrorMessage; }
        set { appErrorMessage = value; }
    }

   
}
