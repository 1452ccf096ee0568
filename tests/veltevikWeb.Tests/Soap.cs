/*
 * Builds SOAP 1.1 requests with XmlWriter, posts them with HttpWebRequest and returns the
 * operation's Response element. Call is the only network path; X, T, C and Table read the
 * services' common X answer from its result. Login chains up to three calls into a ready session
 * id. Assert1 turns a T other than "1" into an exception carrying the whole answer. The base URL
 * takes its port from the WEB_PORT environment variable, or 8080 when that is unset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Old;

namespace veltevikWeb.Tests
{
    /// <summary>
    /// A small SOAP 1.1 client for the running web application (scripts/web.sh) at
    /// http://127.0.0.1:$WEB_PORT/veltevikWeb: posts a document/literal envelope in the services'
    /// namespace and hands back the response element.
    /// </summary>
    static class Soap
    {
        /// <summary>
        /// Every operation and parameter element is written in this namespace, and SOAPAction is
        /// built from it. If the services used another namespace, the Response lookup would find
        /// nothing and Call would return null.
        /// </summary>
        public const string Ns = "http://nordetra.com.au/";
        public const string Key = "CERTIFICATION_KEY_PLACEHOLDER";

        /// <summary>
        /// With WEB_PORT unset and page "OITSecurity.asmx", the result targets port 8080, path
        /// /veltevikWeb/OITSecurity.asmx.
        /// </summary>
        public static string Url(string lstrPage)
        {
            return "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080") + "/veltevikWeb/" + lstrPage;
        }

        /// <summary>Calls Op on Svc.asmx with name/value pairs; values: string, int, bool, char, byte[], int[], string[], DataTable/DataSet.</summary>
        public static XmlElement Call(string lstrSvc, string lstrOp, params object[] larrArgs)
        {
            // An XmlWriter over a StringBuilder would declare utf-16, while the body is sent as
            // UTF-8 bytes; omitting the declaration avoids that mismatch.
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement(lstrOp, Ns);
                // Arguments alternate name and value, hence the step of 2. An odd count throws
                // IndexOutOfRangeException at i + 1.
                for (int i = 0; i < larrArgs.Length; i += 2)
                {
                    object lobjVal = larrArgs[i + 1];
                    // A null value drops the whole parameter element rather than sending it empty.
                    if (lobjVal == null) continue;
                    w.WriteStartElement((string)larrArgs[i], Ns);
                    // DataTable and DataSet write their own schema and rows. byte[] becomes
                    // base64, and arrays become repeated string or int children. bool is
                    // lowercased, because bool.ToString gives "True". A char is sent as its
                    // numeric code, so 'A' becomes "65". Everything else goes through
                    // Convert.ToString.
                    if (lobjVal is IXmlSerializable) ((IXmlSerializable)lobjVal).WriteXml(w);
                    else if (lobjVal is byte[]) w.WriteBase64((byte[])lobjVal, 0, ((byte[])lobjVal).Length);
                    else if (lobjVal is string[]) foreach (string t in (string[])lobjVal) w.WriteElementString("string", Ns, t);
                    else if (lobjVal is int[]) foreach (int n in (int[])lobjVal) w.WriteElementString("int", Ns, n.ToString());
                    else if (lobjVal is bool) w.WriteString((bool)lobjVal ? "true" : "false");
                    else if (lobjVal is char) w.WriteString(((int)(char)lobjVal).ToString());
                    else w.WriteString(Convert.ToString(lobjVal));
                    w.WriteEndElement();
                }
                // WriteEndDocument closes the operation, Body and Envelope elements still open.
                w.WriteEndDocument();
            }
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url(lstrSvc + ".asmx"));
            req.Method = "POST";
            req.ContentType = "text/xml; charset=utf-8";
            // The header value is quoted: the namespace immediately followed by the operation
            // name.
            req.Headers.Add("SOAPAction", "\"" + Ns + lstrOp + "\"");
            // 300000 ms, which is five minutes, for slow operations such as job creation.
            req.Timeout = 300000;
            byte[] body = Encoding.UTF8.GetBytes(sb.ToString());
            using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            XmlDocument doc = new XmlDocument();
            // GetResponse throws WebException on an error status such as a SOAP fault's 500, so
            // faults surface as exceptions rather than as elements.
            using (WebResponse resp = req.GetResponse()) doc.Load(resp.GetResponseStream());
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("n", Ns);
            // The "<op>Response" element is searched anywhere in the document. A missing element
            // makes the result null.
            return (XmlElement)doc.SelectSingleNode("//n:" + lstrOp + "Response", nsm);
        }

        /// <summary>The &lt;X&gt; answer of OITCommunicator: T, C, M.</summary>
        public static XmlElement X(string lstrSvc, string lstrOp, params object[] larrArgs)
        {
            // The first element named X in the response, whose children T and C the extension
            // methods below read.
            return (XmlElement)Call(lstrSvc, lstrOp, larrArgs).GetElementsByTagName("X")[0];
        }

        /// <summary>
        /// The indexer returns null when no T or C child exists, so these then throw
        /// NullReferenceException.
        /// </summary>
        public static string T(this XmlElement x) { return x["T"].InnerText; }
        public static string C(this XmlElement x) { return x["C"].InnerText; }

        /// <summary>The DataTable/DataSet carried in C.</summary>
        public static DataTable Table(this XmlElement x)
        {
            DataSet ds = new DataSet();
            // C's first child is a serialized DataSet with inline schema; ReadSchema builds the
            // columns from it before loading rows.
            ds.ReadXml(new XmlNodeReader(x["C"].FirstChild), XmlReadMode.ReadSchema);
            return ds.Tables[0];
        }

        /// <summary>A typed table sent back in a ref parameter.</summary>
        public static T Ref<T>(XmlElement lResponse, string lstrName) where T : DataTable, new()
        {
            T t = new T();
            // The response child with this name in Ns. MoveToContent puts the reader on that
            // element, as ReadXml expects.
            XmlReader r = new XmlNodeReader(lResponse[lstrName, Ns]);
            r.MoveToContent();
            ((IXmlSerializable)t).ReadXml(r);
            return t;
        }

        public static string Text(XmlElement lResponse)
        {
            // For responses whose first child holds a plain text result.
            return lResponse.FirstChild.InnerText;
        }

        /// <summary>
        /// A logged-in session of the built-in administrator as a client makes it (his first login
        /// gives his empty password the initial oit123): OITNewSession, ValidateLoggedUser and, with a
        /// company, ValidateCompanyAccess.
        /// </summary>
        public static string Login(string lstrCompany = "Demo")
        {
            string lstrSession = X("OITSecurity", "OITNewSession", "lstr_login", "admin", "Licensed", false).C();
            // The initial password that ModifyCurrentUserPassword in SecurityTests also restores.
            Assert1(X("OITSecurity", "ValidateLoggedUser", "AppSessionId", lstrSession, "Usr_pwd", "oit123"));
            // Passing null leaves the session without a company, as the session-kill and support
            // tests need.
            if (lstrCompany != null)
                Assert1(X("OITSecurity", "ValidateCompanyAccess", "AppSessionId", lstrSession, "Com_nm", lstrCompany));
            return lstrSession;
        }

        public static void Assert1(XmlElement x)
        {
            // The exception message is the whole X element, so a failing T and its C show up in
            // the test output.
            if (x.T() != "1") throw new Exception(x.OuterXml);
        }
    }
}
