/*
 * Turns a web service reply node into a value or an exception. GetResult reads a status code from
 * the node's first child. On success it loads the second child into the object the caller passes
 * by reference, picking the conversion by that object's runtime type. On status 0 or -1 it builds
 * and throws an OITException from the later children, so the caller must seed result with a value
 * of the wanted type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ServiceProcess;
using System.Data.OleDb;

using System.IO;
using System.Text;

using Microsoft.Win32;

using System.Net.NetworkInformation;

namespace TrdInfConfigurator
{
    class OITCommunicator
    {
       
        /// <summary>
        /// A status other than 1, 0 or -1 leaves result untouched and throws nothing, while
        /// non-numeric status text makes the first Convert.ToInt32 throw.
        /// </summary>
        public static void GetResult(XmlNode xmlNode, ref object result)
        {
         
            if (Convert.ToInt32(xmlNode.ChildNodes[0].InnerText) == 1)
            {
               
                #region Successful
                System.IO.MemoryStream stream;
                stream = new System.IO.MemoryStream();
                if (result is System.Data.DataTable)
                {
                    // Existing rows are cleared so the reply replaces rather than adds to the
                    // data, and AcceptChanges then marks the loaded rows as unchanged.
                    Byte[] byteArray;
                    // Child 1's inner XML is encoded as UTF-8, which ReadXml reads by default.
                    byteArray = System.Text.Encoding.UTF8.GetBytes(xmlNode.ChildNodes[1].InnerXml);

                    stream.Write(byteArray, 0, byteArray.Length);
                    // Writing leaves the stream at its end, so it is rewound or ReadXml would find
                    // no data.
                    stream.Position = 0;
                    ((System.Data.DataTable)result).Clear();
                    ((System.Data.DataTable)result).ReadXml(stream);
                    ((System.Data.DataTable)result).AcceptChanges();                  
                }
                else if (result is System.Data.DataSet)
                {                
                    Byte[] byteArray;
                    byteArray = System.Text.Encoding.UTF8.GetBytes(xmlNode.ChildNodes[1].InnerXml);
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
                    // Bool results arrive as a number: "1" gives true, "0" false, and any other
                    // non-zero number also gives true.
                    result = Convert.ToBoolean(Convert.ToInt32(xmlNode.ChildNodes[1].InnerText.ToString()));
                }
                else if (result is int)
                {
                    result = Convert.ToInt32(xmlNode.ChildNodes[1].InnerText.ToString());
                }
                else
                {
                    // Any other seed, null included, ends up here and needs literal text such as
                    // "True" or "False".
                    result = Convert.ToBoolean(xmlNode.ChildNodes[1].InnerText.ToString());
                }
                #endregion
            }
            else if (xmlNode.ChildNodes[0].InnerText.ToString() == "0")
            {
                #region Application_Error                
                // Application errors carry code, message and trace in children 1 to 3.
                OITException ex = new OITException(
                   xmlNode.ChildNodes[1].InnerText.ToString(),
                   xmlNode.ChildNodes[2].InnerText.ToString(),
                   xmlNode.ChildNodes[3].InnerText.ToString()
                   );
                throw ex;
                
                #endregion
            }
            else if (Convert.ToInt32(xmlNode.ChildNodes[0].InnerText) == -1)
            {
                #region SystemError             
                // System errors get the fixed code "-1", and child 1 is not read.
                OITException ex = new OITException(
                    "-1",
                    xmlNode.ChildNodes[2].InnerText.ToString(),
                    xmlNode.ChildNodes[3].InnerText.ToString()                    
                    );
                throw ex;
                
                #endregion
            }
        }
       
    }
}
