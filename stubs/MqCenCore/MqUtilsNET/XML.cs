// Stand-in for the maker's XML helpers (MqUtilsNET.XML): reads an ADO-XML (rowset schema)
// file, as ADO's Recordset.Save writes it, into an ADODB recordset.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MqUtilsNET
{
    public static partial class XML
    {
        static readonly XNamespace S = "uuid:BDC6E3F0-6DA3-11d1-A2A3-00C04FB6A5F4", RS = "urn:schemas-microsoft-com:rowset", Z = "#RowsetSchema";

        /// <summary>The rows of the file in a recordset on its first row; null when the file is missing.</summary>
        public static ADODB.Recordset ADOXMLToRecordset(string filePath)
        {
            if (!File.Exists(filePath)) return null;
            XDocument doc = XDocument.Load(filePath);
            var rs = new ADODB.Recordset();
            var names = doc.Descendants(S + "AttributeType").Select(a => (string)a.Attribute("name")).ToList();
            foreach (string name in names) rs.Fields.Append(name);
            foreach (XElement row in doc.Descendants(RS + "data").Elements(Z + "row"))
            {
                rs.AddNew();
                foreach (string name in names)
                {
                    XAttribute a = row.Attribute(name);
                    if (a != null) rs.Fields[name].Value = a.Value;
                }
                rs.Update();
            }
            rs.MoveFirst();
            return rs;
        }
    }
}
