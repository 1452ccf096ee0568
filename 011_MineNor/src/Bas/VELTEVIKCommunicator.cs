using System;
using System.Windows.Forms;
using System.Xml;

namespace MineNor.Bas
{
    /// <summary>
    /// Turns a web service reply node (X: T status, C content, M message, S trace) into a result
    /// value, or raises VELTEVIKException when the reply reports an error.
    /// </summary>
    class VELTEVIKCommunicator
    {
        /// <summary>
        /// Child 0 holds the status: 1 is success, 0 an application error, -1 a system error. The
        /// type of the object passed in picks how child 1 is read (DataTable, DataSet, string, bool
        /// or int). owner is the form the call was made for.
        /// </summary>
        public static void GetResult(Control owner, XmlNode xmlNode, ref object result)
        {
            if (Convert.ToInt32(xmlNode.ChildNodes[0].InnerText) == 1)
            {
                #region Successful
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                if (result is System.Data.DataTable)
                {
                    Byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xmlNode.ChildNodes[1].InnerXml);
                    stream.Write(byteArray, 0, byteArray.Length);
                    stream.Position = 0;
                    ((System.Data.DataTable)result).Clear();
                    ((System.Data.DataTable)result).ReadXml(stream);
                    ((System.Data.DataTable)result).AcceptChanges();
                }
                else if (result is System.Data.DataSet)
                {
                    Byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(xmlNode.ChildNodes[1].InnerXml);
                    stream.Write(byteArray, 0, byteArray.Length);
                    stream.Position = 0;
                    ((System.Data.DataSet)result).Clear();
                    ((System.Data.DataSet)result).ReadXml(stream);
                    ((System.Data.DataSet)result).AcceptChanges();
                }
                else if (result is string)
                {
                    result = xmlNode.ChildNodes[1].InnerText;
                }
                else if (result is bool)
                {
                    result = Convert.ToBoolean(Convert.ToInt32(xmlNode.ChildNodes[1].InnerText));
                }
                else if (result is int)
                {
                    result = Convert.ToInt32(xmlNode.ChildNodes[1].InnerText);
                }
                else
                {
                    result = Convert.ToBoolean(xmlNode.ChildNodes[1].InnerText);
                }
                #endregion
            }
            else if (xmlNode.ChildNodes[0].InnerText == "0")
            {
                #region Application_Error
                throw new VELTEVIKException(
                   xmlNode.ChildNodes[1].InnerText,
                   xmlNode.ChildNodes[2].InnerText,
                   xmlNode.ChildNodes[3].InnerText);
                #endregion
            }
            else if (Convert.ToInt32(xmlNode.ChildNodes[0].InnerText) == -1)
            {
                #region SystemError
                // A system error carries no code of its own; the session error 00001 keeps its code.
                string code = xmlNode.ChildNodes[1].InnerText;
                throw new VELTEVIKException(
                    code == "" ? "-1" : code,
                    xmlNode.ChildNodes[2].InnerText,
                    xmlNode.ChildNodes[3].InnerText);
                #endregion
            }
        }
    }
}
