using System.Xml;

namespace OntologyStorage
{
    /// <summary>
    /// XML helpers for the MIRIAM and SBO snapshots.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The text of the first child element of that name, or "" when there is none. Only direct
        /// children count, so a name nested deeper (e.g. under a resource) is not taken.
        /// </summary>
        public static string GetInnerText(XmlElement element, string name)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement && node.Name == name)
                    return node.InnerText;
            }
            return "";
        }

        /// <summary>
        /// All elements of that name below the element, at any depth.
        /// </summary>
        public static XmlNodeList getElement(XmlElement element, string name)
        {
            return element.GetElementsByTagName(name);
        }

        public static bool hasElement(XmlElement element, string name)
        {
            return getElement(element, name).Count > 0;
        }

        /// <summary>
        /// The first element of that name below the element, or null.
        /// </summary>
        public static XmlElement getFirstElement(XmlElement element, string name)
        {
            return (XmlElement)getElement(element, name)[0];
        }
    }
}
