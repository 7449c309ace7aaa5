/*
 * Holds a name and a list of element strings, filled either directly, from an XML element, or
 * through the serialization constructor.
 */
using System;
using System.Xml;
using System.Text;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Web;


namespace OntologyStorage
{
	[Serializable]
	public class MiriamFormat
	{
		#region Constructors (4) 

		protected MiriamFormat(SerializationInfo info, StreamingContext context)
		{
			_Name = info.GetString("_Name");
			_Elements = (List<string>) info.GetValue("_Elements", typeof (List<string>));
		}


		public MiriamFormat(string name, List<string> elements)
		{
			_Name = name;
			_Elements = elements;
		}

		public MiriamFormat(XmlElement element)
		{
			_Name = element.GetAttribute("name");

			// The list is created before the early return, so an XML element with no matches
			// leaves Elements empty rather than null.
			_Elements = new List<string>();
			// This matches every descendant named element, nested ones included, in document
			// order.
			XmlNodeList list = element.GetElementsByTagName("element");
			if ((list == null) || (list.Count == 0)) return;
			foreach (XmlNode node in list) {
				_Elements.Add(node.InnerText);
			}
		}

		/// <summary>
		/// Leaves Name and Elements null until they are set.
		/// </summary>
		public MiriamFormat()
		{
		}

		#endregion Constructors 

		#region Properties (2) 

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public List<string> Elements
		{
			get { return _Elements; }
			set { _Elements = value; }
		}

		#endregion Properties 

		#region Fields (2) 
		
		private List<string> _Elements;

		private string _Name;

		#endregion Fields 
	}
}
