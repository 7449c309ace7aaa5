/*
 * Holds an ordered list of pulse signals and an additive flag, and moves them to and from a
 * listOfSignals element inside an SBML model annotation. Loading parses the SBML text, finds the
 * first listOfSignals element in the signal namespace, and passes each recognised child element to
 * the ReadFrom of a matching pulse type. Saving goes through ToXmlString and WriteTo, which write
 * the element and ask each pulse to write itself. AddToModel then puts that element into the model
 * annotation through libsbml. The IList members forward to Signals, so both views share one
 * backing list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using libsbmlcs;

namespace ExtendedPulsePlugin
{
    public class ListOfPulses : IList<Pulse>
    {
        /// <summary>
        /// The same namespace is used to find listOfSignals on load and to write it, so a saved
        /// list is found again only while the two agree.
        /// </summary>
        private const string SignalNamespace = "http://sys-bio.org/SignalGenerator";

        public static ListOfPulses ReadFromFile(string fileName)
        {
            // A missing file or malformed XML throws here rather than giving an empty list.
            return ReadFromSBML(File.ReadAllText(fileName));
        }

        public static ListOfPulses ReadFromSBML(string sbml)
        {
            ListOfPulses list = new ListOfPulses();

            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities while it
            // loads.
            doc.XmlResolver = null;
            // LoadXml throws XmlException on malformed text, before any list is filled.
            doc.LoadXml(sbml);
            if (doc.DocumentElement != null)
            {
                // Only the first listOfSignals in the signal namespace is read, and a document
                // without one gives an empty list.
                XmlNodeList nodes = doc.DocumentElement.GetElementsByTagName("listOfSignals", SignalNamespace);

                if (nodes != null && nodes.Count > 0)
                {
                    list.ReadFrom((XmlElement)nodes[0]);
                }
            }
            return list;
        }

        public void ReadFrom(XmlElement rootElement)
        {
            // Reading replaces any pulses already held instead of appending to them.
            this.Signals.Clear();

            if (rootElement.HasAttribute("additive"))
            {
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException on other text. When the attribute is absent, Additive keeps its
                // current value.
                Additive = Convert.ToBoolean(rootElement.GetAttribute("additive"));
            }

            // Elements with an unknown local name are skipped without error, so other content in
            // the annotation is kept out of the list.
            foreach (var obj in rootElement.ChildNodes)
            {
                var element = obj as XmlElement;
                if (element != null)
                {
                    // Matching uses only the local name, so a child in any namespace with one of
                    // these names becomes a pulse. Each case builds its type with the default
                    // constructor, and that type's ReadFrom then fills it.
                    switch (element.LocalName)
                    {
                        case "ramp":
                            RampPulse rampPulse = new RampPulse();
                            rampPulse.ReadFrom(element);
                            this.Add(rampPulse);
                            break;
                        case "square":
                            SquarePulse squarePulse = new SquarePulse();
                            squarePulse.ReadFrom(element);
                            this.Add(squarePulse);
                            break;
                        case "sine":
                            SinePulse sinePulse = new SinePulse();
                            sinePulse.ReadFrom(element);
                            this.Add(sinePulse);
                            break;
                        case "pulse":
                            SinglePulse singlePulse = new SinglePulse();
                            singlePulse.ReadFrom(element);
                            this.Add(singlePulse);
                            break;
                        case "customFunction":
                            CustomFunctionPulse customPulse = new CustomFunctionPulse();
                            customPulse.ReadFrom(element);
                            this.Add(customPulse);
                            break;
                    }
                }
            }
        }

        public ListOfPulses()
        {
            // Every forwarding member below goes through Signals, so it must not be null when the
            // public setter replaces it.
            this.Signals = new List<Pulse>();
        }

        public bool Additive { get; set; }

        #region IList<Pulse> Members


        public int IndexOf(Pulse item)
        {
            return this.Signals.IndexOf(item);
        }

        public void Insert(int index, Pulse item)
        {
            Signals.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            Signals.RemoveAt(index);
        }

        /// <summary>
        /// This indexer is an explicit interface member, so it is reachable only through an
        /// IList&lt;Pulse&gt; reference. Code holding a ListOfPulses indexes Signals instead.
        /// </summary>
        Pulse IList<Pulse>.this[int index]
        {
            get
            {
                return Signals[index];
            }
            set
            {
                Signals[index] = value;
            }
        }

        #endregion

        #region SBML Model Annotation

        public string AddToModel(string sbml)
        {
            SBMLDocument doc = libsbml.readSBMLFromString(sbml);
            
            Model model = doc.getModel();

            // When the text has no model, the input string is returned as it was instead of a
            // re-serialized copy.
            if (model == null)
                return sbml;

            AddToModel(model);

            // The result is libsbml's serialization of the whole changed document, not an edit of
            // the input text.
            return libsbml.writeSBMLToString(doc);
        }

        public void AddToModel(libsbmlcs.Model model)
        {
            if (model == null)
                return;

            // With no pulses and no annotation there is no old listOfSignals to remove.
            if (Signals.Count == 0 && string.IsNullOrEmpty(model.getAnnotationString()))
                return;

            string annotation = model.getAnnotationString();

            // With no existing annotation the signal list becomes the whole annotation.
            if (string.IsNullOrEmpty(annotation))
            {
                // For example, two pulses and no prior annotation give an annotation element that
                // holds only the listOfSignals element with its two pulse children.
                model.setAnnotation("<annotation>" + ToXmlString() + "</annotation>");
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The annotation text is encoded as UTF-8 bytes so that the reader can parse it from a
            // stream.
            System.IO.MemoryStream annotationMemoryStream = new System.IO.MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(annotation));

            XmlNamespaceManager xnm = new XmlNamespaceManager(doc.NameTable);
            // The jd2 prefix is declared up front so annotations that use it without declaring it
            // can still be parsed as a fragment.
            xnm.AddNamespace("jd2", "http://www.sys-bio.org/sbml");
            XmlParserContext xpc = new XmlParserContext(null, xnm, String.Empty, XmlSpace.Default);

            // Passing XmlNodeType.Element makes the reader parse the text as an element fragment,
            // with the namespace manager above resolving prefixes.
            XmlTextReader reader = new XmlTextReader(annotationMemoryStream, XmlNodeType.Element, xpc);
            reader.XmlResolver = null;
            doc.Load(reader);

            var importDoc = new XmlDocument();
            importDoc.LoadXml(ToXmlString());
            // Any earlier signal list is removed first so saving twice does not produce two
            // copies.
            XmlNodeList nodes = doc.DocumentElement.GetElementsByTagName("listOfSignals", SignalNamespace);
            if (nodes.Count > 0)
            {
                // GetElementsByTagName searches all descendants, so the first match at any depth
                // is the one removed, and any later matches stay.
                XmlElement element = (XmlElement)nodes[0];
                XmlNode parentNode = element.ParentNode;
                parentNode.RemoveChild(element);
            }

            // The node is imported because a node from another XmlDocument cannot be appended
            // directly. With no pulses the old list is only removed.
            if (Signals.Count > 0)
                doc.DocumentElement.AppendChild(doc.ImportNode(importDoc.DocumentElement,true));
            
            var sb = new StringBuilder();
            // The writer writes into sb. Close flushes it, so sb must be read only after that.
            XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = Encoding.UTF8 });
            writer.WriteStartDocument();
            doc.DocumentElement.WriteTo(writer);
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            string document = sb.ToString();
            // This replaces the model's whole previous annotation text with the re-serialized root
            // element.
            model.setAnnotation(document);
            
        }
        
        /// <summary>
        /// Returns the listOfSignals element alone, with no XML declaration. AddToModel either
        /// wraps it in an annotation element or parses it into a separate document.
        /// </summary>
        public string ToXmlString()
        {
            var sb = new StringBuilder();
            var writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = Encoding.UTF8 });
            writer.WriteStartDocument();
            WriteTo(writer);
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            return sb.ToString();
        }

        public void WriteTo(XmlWriter writer)
        {
            // Writing the element in the signal namespace is what lets the GetElementsByTagName
            // lookups in ReadFromSBML and AddToModel find it again.
            writer.WriteStartElement("listOfSignals", SignalNamespace);

            // Written in lower case so Convert.ToBoolean reads it back on load.
            writer.WriteAttributeString("additive", Additive.ToString().ToLowerInvariant());

            foreach (var pulseSignal in Signals)
            {
                // Each pulse writes its own child element. A name that ReadFrom's switch does not
                // recognise is dropped on the next load.
                pulseSignal.WriteTo(writer);
            }

            writer.WriteEndElement();
        }

        #endregion

        #region IList<Pulse> Members

        public List<Pulse> Signals
        {
            get;
            set;
        }

        #endregion

        #region IEnumerable<Pulse> Members

        /// <summary>
        /// Both enumerators come from the same List, so changing Signals during a foreach throws
        /// InvalidOperationException.
        /// </summary>
        IEnumerator<Pulse> IEnumerable<Pulse>.GetEnumerator()
        {
            return Signals.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return Signals.GetEnumerator();
        }

        #endregion

        #region ICollection Members

        public void Add(Pulse item)
        {
            // There is no null or duplicate check. The same pulse can be added twice and WriteTo
            // would then write it twice.
            Signals.Add(item);
        }

        public void Clear()
        {
            Signals.Clear();
        }

        public bool Contains(Pulse item)
        {
            return Signals.Contains(item);
        }

        public void CopyTo(Pulse[] array, int arrayIndex)
        {
            Signals.CopyTo(array, arrayIndex);
        }

        public bool Remove(Pulse item)
        {
            // Only the first matching occurrence is removed, and false is returned when there is
            // none.
            return Signals.Remove(item);
        }

        public int Count
        {
            get { return Signals.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public object SyncRoot
        {
            // The inner list serves as the lock object.
            get { return Signals; }
        }

        public bool IsSynchronized
        {
            // No locking is done here. Callers that share the list across threads must lock
            // SyncRoot themselves.
            get { return false; }
        }

        #endregion
    }
}
