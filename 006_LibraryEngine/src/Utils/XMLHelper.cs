/*
 * Small static helpers over System.Xml.
 */
using System.Xml;

namespace Library.Utils
{
    /// <summary>
    /// Xml操作
    /// </summary>
    public static class XMLHelper
    {
        /// <summary>
        /// Builds a document holding only an empty root element with the given name. It has no XML
        /// declaration.
        /// </summary>
        public static XmlDocument CreateXmlDocument(string rootName)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(rootName));
            return doc;
        }

        /// <summary>
        /// The attribute's value, or "" when the node has no such attribute.
        /// </summary>
        public static string GetXmlAttr(XmlNode node, string attrName)
        {
            // The node must be one whose Attributes collection is not null, as on an element. The
            // lookup matches the attribute by its qualified name.
            XmlAttribute attr = node.Attributes[attrName];
            return attr == null ? "" : attr.Value;
        }

        /// <summary>
        /// Sets an attribute, overwriting any existing value. If the attribute is absent, it is
        /// first created in the node's owner document and appended.
        /// </summary>
        public static void SetXmlAttr(XmlNode node, string attrName, string value)
        {
            XmlAttribute attr = node.Attributes[attrName];
            if (attr == null)
            {
                attr = node.OwnerDocument.CreateAttribute(attrName);
                node.Attributes.Append(attr);
            }
            attr.Value = value;
        }
    }
}
