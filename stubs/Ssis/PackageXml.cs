// Writes a package of the SSIS stand-in as XML: each object as an element named by its type,
// its simple public properties as attributes and its objects and collections as child elements.
// An object met a second time is written as a reference to its ID.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Microsoft.SqlServer.Dts.Runtime
{
    internal static class PackageXml
    {
        internal static string Write(Package lobjPackage)
        {
            StringBuilder lsb = new StringBuilder();
            using (XmlWriter lxw = XmlWriter.Create(lsb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                WriteObject(lxw, "Package", lobjPackage, new HashSet<object>());
            return lsb.ToString();
        }

        private static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(decimal);
        }

        private static void WriteObject(XmlWriter lxw, string lstrElement, object lobjItem, HashSet<object> lsetSeen)
        {
            lxw.WriteStartElement(lstrElement);
            if (!lsetSeen.Add(lobjItem))
            {
                PropertyInfo lobjId = lobjItem.GetType().GetProperty("ID");
                lxw.WriteAttributeString("ref", lobjId == null ? "" : Convert.ToString(lobjId.GetValue(lobjItem, null), CultureInfo.InvariantCulture));
                lxw.WriteEndElement();
                return;
            }
            if (lstrElement != lobjItem.GetType().Name) lxw.WriteAttributeString("type", lobjItem.GetType().Name);
            List<PropertyInfo> llstChildren = new List<PropertyInfo>();
            foreach (PropertyInfo p in lobjItem.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (p.GetIndexParameters().Length > 0 || !p.CanRead) continue;
                if (!IsSimple(p.PropertyType)) { llstChildren.Add(p); continue; }
                object v = p.GetValue(lobjItem, null);
                if (v != null) lxw.WriteAttributeString(p.Name, v is DateTime ? ((DateTime)v).ToString("s") : Convert.ToString(v, CultureInfo.InvariantCulture));
            }
            foreach (PropertyInfo p in llstChildren)
            {
                object v = p.GetValue(lobjItem, null);
                if (v == null) continue;
                if (IsSimple(v.GetType())) { lxw.WriteElementString(p.Name, Convert.ToString(v, CultureInfo.InvariantCulture)); continue; }
                if (v is IEnumerable)
                {
                    lxw.WriteStartElement(p.Name);
                    foreach (object o in (IEnumerable)v) WriteObject(lxw, o.GetType().Name, o, lsetSeen);
                    lxw.WriteEndElement();
                }
                else WriteObject(lxw, p.Name, v, lsetSeen);
            }
            lxw.WriteEndElement();
        }
    }
}
