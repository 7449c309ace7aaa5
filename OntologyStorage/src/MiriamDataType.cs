/*
 * Turns MIRIAM XML into MiriamDataType objects: the bundled snapshot or a given XML string is
 * parsed, and each "datatype" element goes to the XmlElement constructor, which fills the scalar
 * fields from attributes and child text and builds one list per kind of child element. Every
 * constructor chains to the parameterless one, so OntologyName is always "MIRIAM". A second
 * constructor restores the same fields from SerializationInfo by name. GetFirstUrn then picks one
 * identifier from the parsed URI list, preferring entries typed "URN".
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace OntologyStorage
{
    /// <summary>
    /// The SerializationInfo constructor reads values under keys equal to the field names, so
    /// renaming a field also means changing its key string there.
    /// </summary>
    [Serializable]
    public class MiriamDataType : OntologyTerm
    {
        //based on miriam original specification
        private string _Pattern;
        private string _Comment;
        private string _Name;
        private string _Id;
        /// <summary>
        /// Built from XML, this is true only when a non-empty replacement attribute exists, so it
        /// is derived, not read.
        /// </summary>
        private bool _Obsolete;
        private string _Replacement;
        private List<string> _Synonyms;
        private string _Definition;
        private List<MiriamUrn> _URIs;
        private List<MiriamResource> _Resources;
        /// <summary>
        /// Holds the parsed "format" elements, despite the property being named Annotation.
        /// </summary>
        private List<MiriamFormat> _Annotation;
        private List<string> _Tags;
        private List<MiriamDocumentation> _Documentations;

        /// <summary>
        /// Returns whatever data types the compiled-in MIRIAM resource contains; nothing is read
        /// from disk or network here.
        /// </summary>
        public static List<MiriamDataType> GetDataTypesFromSnapshot()
        {
            string xmlContent = global::OntologyStorage.Properties.Resources.MIRIAM;
            return GetDataTypesFromSnapshotXml(xmlContent);
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed input; a document with no datatype elements
        /// yields an empty list, never null.
        /// </summary>
        public static List<MiriamDataType> GetDataTypesFromSnapshotXml(string xmlContent)
        {
            List<MiriamDataType> result = new List<MiriamDataType>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlContent);
            // GetElementsByTagName matches descendants at any depth, in document order, so nested
            // datatype elements are included too.
            XmlNodeList typeList = doc.DocumentElement.GetElementsByTagName("datatype");
            if (typeList != null && typeList.Count > 0)
            {
                foreach (XmlNode node in typeList)
                {
                    // The cast is sound because GetElementsByTagName returns only element nodes.
                    result.Add(new MiriamDataType((XmlElement) node));
                }
            }
            return result;
        }

        /// <summary>
        /// GetString, GetBoolean and GetValue throw SerializationException when a key is missing,
        /// so every one of these thirteen names must have been stored.
        /// </summary>
        protected MiriamDataType(SerializationInfo info, StreamingContext context)
            : this()
        {
            this._Pattern = info.GetString("_Pattern");
            this._Comment = info.GetString("_Comment");
            this._Name = info.GetString("_Name");
            this._Id = info.GetString("_Id");
            this._Obsolete = info.GetBoolean("_Obsolete");
            this._Replacement = info.GetString("_Replacement");
            this._Synonyms = (List<string>) info.GetValue("_Synonyms", typeof (List<string>));
            this._Definition = info.GetString("_Definition");
            this._URIs = (List<MiriamUrn>) info.GetValue("_URIs", typeof (List<MiriamUrn>));
            this._Resources = (List<MiriamResource>) info.GetValue("_Resources", typeof (List<MiriamResource>));
            this._Annotation = (List<MiriamFormat>) info.GetValue("_Annotation", typeof (List<MiriamFormat>));
            this._Tags = (List<string>) info.GetValue("_Tags", typeof (List<string>));
            this._Documentations = (List<MiriamDocumentation>) info.GetValue("_Documentations",
                                                                             typeof (List<MiriamDocumentation>));
        }

        /// <summary>
        /// Lists are stored as the given references, not copied, so later changes by the caller
        /// show through; a null URI list makes GetFirstUrn throw.
        /// </summary>
        public MiriamDataType(string pattern, string comment, string name, string id, bool obsolete, string replacement,
                              List<string> synonyms, string definition, List<MiriamUrn> uRIs,
                              List<MiriamResource> resources, List<MiriamFormat> annotation, List<string> tags,
                              List<MiriamDocumentation> documentations)
            : this()
        {
            _Pattern = pattern;
            _Comment = comment;
            _Name = name;
            _Id = id;
            _Obsolete = obsolete;
            _Replacement = replacement;
            _Synonyms = synonyms;
            _Definition = definition;
            _URIs = uRIs;
            _Resources = resources;
            _Annotation = annotation;
            _Tags = tags;
            _Documentations = documentations;
        }

        /// <summary>
        /// GetAttribute returns an empty string for a missing attribute, so Id, Pattern and
        /// Replacement are never null after this constructor.
        /// </summary>
        public MiriamDataType(XmlElement element)
            : this()
        {
            _Id = element.GetAttribute("id");
            _Pattern = element.GetAttribute("pattern");
            _Replacement = element.GetAttribute("replacement");
            // Example: replacement="X" gives Obsolete true; no replacement attribute gives "" and
            // so false.
            _Obsolete = !string.IsNullOrEmpty(_Replacement);
            // Comment, Name and Definition come from child element text through Util.GetInnerText.
            _Comment = Util.GetInnerText(element, "comment");
            _Name = Util.GetInnerText(element, "name");
            _Definition = Util.GetInnerText(element, "definition");
            _URIs = new List<MiriamUrn>();
            // Searching from this element collects every descendant "uri", not only direct
            // children; each list below is created empty first, so none stays null.
            XmlNodeList nodeList = element.GetElementsByTagName("uri");
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    _URIs.Add(new MiriamUrn((XmlElement) node));
                }
            }
            _Resources = new List<MiriamResource>();
            nodeList = element.GetElementsByTagName("resource");
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    _Resources.Add(new MiriamResource((XmlElement)node));
                }
            }
            _Annotation = new List<MiriamFormat>();
            // Elements named "format" fill the Annotation list.
            nodeList = element.GetElementsByTagName("format");
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    _Annotation.Add(new MiriamFormat((XmlElement)node));
                }
            }
            _Documentations = new List<MiriamDocumentation>();
            nodeList = element.GetElementsByTagName("documentation");
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    _Documentations.Add(new MiriamDocumentation((XmlElement)node));
                }
            }
            _Synonyms = new List<string>();
            nodeList = element.GetElementsByTagName("synonym");
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    // Synonym text is kept exactly as InnerText returns it, with no trimming or
                    // de-duplication.
                    _Synonyms.Add(((XmlElement)node).InnerText);
                }
            }
            _Tags = new List<string>();
            nodeList = element.GetElementsByTagName("tag");
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    // Tags are collected the same way as synonyms, any depth and in document
                    // order.
                    _Tags.Add(((XmlElement)node).InnerText);
                }
            }

        }

        /// <summary>
        /// Every other constructor calls this first, so OntologyName is set before any field is
        /// filled.
        /// </summary>
        public MiriamDataType()
        {
            //in case of MIRIAM Data Type the ontology name is always the same, I create it automatically to simplify initialization
            OntologyName = "MIRIAM";
        }

        public string Pattern
        {
            get { return _Pattern; }
            set { _Pattern = value; }
        }

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        public override string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public override string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public bool Obsolete
        {
            get { return _Obsolete; }
            set { _Obsolete = value; }
        }

        public string Replacement
        {
            get { return _Replacement; }
            set { _Replacement = value; }
        }

        public override List<string> Synonyms
        {
            get { return _Synonyms; }
            set { _Synonyms = value; }
        }

        public override string Definition
        {
            get { return _Definition; }
            set { _Definition = value; }
        }

        public List<MiriamUrn> URIs
        {
            get { return _URIs; }
            set { _URIs = value; }
        }

        public List<MiriamResource> Resources
        {
            get { return _Resources; }
            set { _Resources = value; }
        }

        public List<MiriamFormat> Annotation
        {
            get { return _Annotation; }
            set { _Annotation = value; }
        }

        public List<string> Tags
        {
            get { return _Tags; }
            set { _Tags = value; }
        }

        public List<MiriamDocumentation> Documentations
        {
            get { return _Documentations; }
            set { _Documentations = value; }
        }

        /// <summary>
        /// Makes two passes: the first returns the first entry whose Type equals "URN" exactly,
        /// case-sensitive; the second returns the first entry of any type. Example: [URL "a", URN
        /// "b"] gives "b"; [URL "a"] gives "a"; an empty list gives null.
        /// </summary>
        public string GetFirstUrn()
        {
            foreach (MiriamUrn urn in URIs)
            {
                if (urn.Type == "URN")
                    return urn.Value;
            }
            // This loop can only run once, because it returns on its first entry, and it is
            // reached only when no "URN" entry exists.
            foreach (MiriamUrn urn in URIs)
            {
                return urn.Value;
            }
            return null;
        }
    }
}
