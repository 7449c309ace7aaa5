using System;
using System.Xml;

namespace OntologyStorage
{
	/// <summary>
	/// One uri element of a MIRIAM data type: its type attribute ("URN" or "URL") and the address.
	/// </summary>
	[Serializable]
	public class MiriamUrn
	{
		public MiriamUrn(XmlElement element)
		{
			_Type = element.GetAttribute("type");
			_Value = element.InnerText.Trim();
		}

		public string Type
		{
			get { return _Type; }
		}

		public string Value
		{
			get { return _Value; }
		}

		/// <summary>
		/// A string equals this uri when it is the uri itself or an entry of the data type, i.e. the
		/// uri followed by ':' or '#' and the entry's id ("urn:miriam:obo.go:GO%3A0008150" for
		/// "urn:miriam:obo.go").
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is string)
			{
				string urn = (string) obj;
				return urn == _Value || urn.StartsWith(_Value + ":") || urn.StartsWith(_Value + "#");
			}
			MiriamUrn other = obj as MiriamUrn;
			return other != null && other._Type == _Type && other._Value == _Value;
		}

		public override int GetHashCode()
		{
			return _Value == null ? 0 : _Value.GetHashCode();
		}

		private string _Type;

		private string _Value;
	}

	/// <summary>
	/// One resource of a MIRIAM data type; DataEntry is the address of an entry, with "$id" standing
	/// for the entry's id.
	/// </summary>
	[Serializable]
	public class MiriamResource
	{
		public MiriamResource(XmlElement element)
		{
			_DataEntry = Util.GetInnerText(element, "dataEntry");
		}

		public string DataEntry
		{
			get { return _DataEntry; }
		}

		private string _DataEntry;
	}

	/// <summary>
	/// One documentation element of a MIRIAM data type (the address of a publication about it).
	/// </summary>
	[Serializable]
	public class MiriamDocumentation
	{
		public MiriamDocumentation(XmlElement element)
		{
			_Value = element.InnerText;
		}

		private string _Value;
	}
}
