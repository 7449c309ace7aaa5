/*
 * Represents model summaries and ontology terms. SimpleModel is built from an XML summary fetched
 * through the BioModels client, and its SBML text is fetched later, when first read, unless ForId
 * is asked to resolve it at once. OntologyTerm holds the general term data. SBOTerm keeps that
 * data in its own fields through overridden properties and is filled either by copying an entry
 * from StorageType's SBO table or by parsing an XML element. Its image is fetched on first read
 * and then kept.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace OntologyStorage
{
  [Serializable]
  public class SimpleModel : IComparable
  {
    private string _SBML = null;

    public static SimpleModel ForId(string id)
    {
      // Passes false, so SBML is not fetched here; the SBML getter fetches it on first read.
      return ForId(id, false);
    }

    public static SimpleModel ForId(string id, bool resolveModel)
    {
      var client = BioModels.Instance.Client;
      // The summary is parsed first because the SBML request uses the Id read from it.
      var model = FromXml(client.getSimpleModelById(id));
      if (resolveModel)
        model.SBML = client.getModelSBMLById(model.Id);
      return model;

    }

    public static SimpleModel FromXml(string xmlstring)
    {
      var model = new SimpleModel();
      model.InitializeFromXml(xmlstring);
      return model;
    }

    public SimpleModel()
    {

    }

    private void InitializeFromXml(string xmlstring)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xmlstring);
      // GetElementsByTagName searches all descendants, and only the first simpleModel match is
      // used. The XML needs at least one such element, or null reaches the element overload.
      XmlElement element = (XmlElement) doc.DocumentElement.GetElementsByTagName("simpleModel")[0];
      InitializeFromXml(element);
    }

    private void InitializeFromXml(XmlElement element)
    {
      // Fields are read by child position, not by tag name, so the children must come in the order
      // reference id, id, name, publication id, last-modification date.
      ReferenceId = element.ChildNodes[0].InnerText;
      Id = element.ChildNodes[1].InnerText;
      Name = element.ChildNodes[2].InnerText;
      PublicationId = element.ChildNodes[3].InnerText;
      LastModificationDateString = element.ChildNodes[4].InnerText;
    }

    public string ReferenceId { get; set; }

    public string Id { get; set; }

    public string Name { get; set; }

    public string PublicationId { get; set; }

    public string LastModificationDateString { get; set; }

    public DateTime LastModification
    {
      // The date is parsed again on each read. Convert.ToDateTime gives DateTime.MinValue for a
      // null string and throws FormatException for text it cannot parse.
      get { return ConvertDate(LastModificationDateString); }
    }

    /// <summary>
    /// Ensures SBML is actually resolved
    /// </summary>
    public void ResolveModel()
    {
      // Fetches only while the cached text is null or empty, so an empty reply is requested again
      // on the next read.
      if(string.IsNullOrEmpty(_SBML))
        _SBML = BioModels.Instance.Client.getModelSBMLById(Id);
    }

    public string SBML
    {
      get
      {
        // Reading SBML can therefore start a client request.
        ResolveModel();
        return _SBML;
      }
      set { _SBML = value; }
    }

    private static DateTime ConvertDate(string dateString)
    {
      return Convert.ToDateTime(dateString);
    }

    public override string ToString()
    {
      return string.Format("Id: {0} Name: {1} Publication: {2} Last Changed: {3}", Id, Name, PublicationId, LastModificationDateString);
    }

    #region Comparable

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      if (obj.GetType() != typeof(SimpleModel))
      {
        return false;
      }
      return Equals((SimpleModel)obj);
    }

    public int CompareTo(object obj)
    {
      // Ordering compares the ToString text, which starts with "Id: ", so models sort mainly by
      // the text of their Id. A string argument is compared directly against that text.
      if (obj is string)
        return ToString().CompareTo(obj);
      else
        return ToString().CompareTo(obj.ToString());
    }

    public bool Equals(SimpleModel other)
    {
      if (ReferenceEquals(null, other))
      {
        return false;
      }
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      // _SBML is part of equality, so the same model compares unequal before and after its SBML is
      // resolved. GetHashCode uses the same six fields to stay consistent.
      return Equals(other._SBML, _SBML) && Equals(other.ReferenceId, ReferenceId) && Equals(other.Id, Id) && Equals(other.Name, Name) && Equals(other.PublicationId, PublicationId) && Equals(other.LastModificationDateString, LastModificationDateString);
    }

    public override int GetHashCode()
    {
      // unchecked lets the repeated multiply by 397 wrap on overflow instead of throwing. Null
      // fields add 0.
      unchecked
      {
        int result = (_SBML != null ? _SBML.GetHashCode() : 0);
        result = (result * 397) ^ (ReferenceId != null ? ReferenceId.GetHashCode() : 0);
        result = (result * 397) ^ (Id != null ? Id.GetHashCode() : 0);
        result = (result * 397) ^ (Name != null ? Name.GetHashCode() : 0);
        result = (result * 397) ^ (PublicationId != null ? PublicationId.GetHashCode() : 0);
        result = (result * 397) ^ (LastModificationDateString != null ? LastModificationDateString.GetHashCode() : 0);
        return result;
      }
    }

    #endregion
  }

  [Serializable]
  public class OntologyTerm
  {
    /// <summary>
    /// The serialization constructor sets nothing, so the three lists stay null here, unlike after
    /// the default constructor.
    /// </summary>
    protected OntologyTerm(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
    }

    public OntologyTerm()
    {
      Synonyms = new List<string>();
      Ancestors = new List<string>();
      Children = new List<string>();
    }

    public virtual byte[] Image { get; set; }
    public virtual string Id { get; set; }
    public virtual string Name { get; set; }
    public virtual string Definition { get; set; }
    public virtual System.Collections.Generic.List<string> Synonyms { get; set; }
    public virtual System.Collections.Generic.List<string> Ancestors { get; set; }
    public virtual System.Collections.Generic.List<string> Children { get; set; }

    public virtual string OntologyName { get; set; }

    public bool HasImage
    {
      // In SBOTerm, reading Image loads the picture, so this check can trigger a fetch.
      get { return Image != null && Image.Length>0; }
    }
  }

  [Serializable]
  public class SBOTerm : OntologyTerm
  {
    #region Field

    /// <summary>
    /// These fields back the overridden properties, so SBOTerm's data lives here rather than in the
    /// base auto-properties.
    /// </summary>
    private List<string> _Ancestors;
    private List<string> _Children;
    private string _Comment;

    private string _Definition = null;

    private string _Id;

    private string _Math;

    private string _Name;

    private List<string> _Synonyms;
    private byte[] _Image;

    #endregion

    public SBOTerm(string id)
    {
      int number;
      bool tryParse = int.TryParse(id, out number);
      if (tryParse)
      {
        // A purely numeric id is padded to seven digits, for example "123" becomes "SBO:0000123".
        id = string.Format("SBO:{0:D7}", number);
      }
      if (StorageType.Instance.SBOTable.ContainsKey(id))
      {
        var term = (SBOTerm) StorageType.Instance.SBOTable[id];
        _Id = term.Id;
        _Name = term.Name;
        _Math = term.Math;
        // The lists are copied so that changes to this term do not alter the cached entry. Image
        // is not copied and is loaded on demand.
        _Ancestors = new List<string>(term.Ancestors);
        _Synonyms = new List<string>(term.Synonyms ?? new List<string>());
        _Definition = term.Definition;
        _Comment = term.Comment;
        _Children = new List<string>(term.Children ?? new List<string>());

        OntologyName = "SBO";
      } else
        throw new Exception("The given Id is not in the local cache, please update the cache.");
    }

    /// <summary>
    /// For example, 5 becomes "SBO:0000005". The string constructor then fails to parse it as a
    /// number and uses it as it is.
    /// </summary>
    public SBOTerm(int id) : this(string.Format("SBO:{0:D7}", id))
    { }

    /// <summary>
    /// id and name are read unconditionally. The other scalar fields stay null when their element
    /// is absent.
    /// </summary>
    public SBOTerm(XmlElement element)
    {
      //Initializes the fields.
      _Id = Util.getFirstElement(element, "id").InnerText;
      _Name = Util.getFirstElement(element, "name").InnerText;

      if (Util.hasElement(element, "defstr"))
      {
        _Definition = Util.getFirstElement(element, "defstr").InnerText;
      }

      if (Util.hasElement(element, "comment"))
      {
        _Comment = Util.getFirstElement(element, "comment").InnerText;
      }

      if (Util.hasElement(element, "math"))
      {
        // InnerXml keeps the math markup rather than only its text.
        _Math = Util.getFirstElement(element, "math").InnerXml;
      }

      //Using is_a to fill out Ancestors.
      _Ancestors = new List<string>();
      XmlNodeList list = Util.getElement(element, "is_a");
      if (list != null && list.Count > 0)
      {
        foreach (XmlNode subNode in list)
        {
          _Ancestors.Add(subNode.InnerText);
        }
      }

      _Synonyms = new List<string>();
      // Children is always empty when a term is built from XML; only is_a entries give relations.
      _Children = new List<string>();

      //Using synonym_text to fill out Synonyms.
      list = Util.getElement(element, "synonym_text");
      if (list != null && list.Count > 0)
      {
        foreach (XmlNode node in list)
        {
          _Synonyms.Add(node.InnerText);
        }
      }
    }

    public override string Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    public int IntId
    {
      get
      {
        // Takes the text after the first colon, so "SBO:0000123" gives 123. With no colon, IndexOf
        // returns -1 and the whole string is parsed. Convert.ToInt16 throws OverflowException
        // above 32767.
        string stringId = Id.Substring(Id.IndexOf(':') + 1);
        return Convert.ToInt16(stringId);
      }
    }

    public override string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    public override List<string> Synonyms
    {
      get { return _Synonyms; }
      set { _Synonyms = value; }
    }


    public override List<string> Ancestors
    {
      get { return _Ancestors; }
      set { _Ancestors = value; }
    }


    public override string Definition
    {
      get { return _Definition; }
      set { _Definition = value; }
    }


    public string Math
    {
      get { return _Math; }
      set { _Math = value; }
    }

    public string Comment
    {
      get { return _Comment; }
      set { _Comment = value; }
    }

    public override List<string> Children
    {
      get { return _Children; }
      set { _Children = value; }
    }

    public override byte[] Image
    {
      get
      {
        if (_Image == null)
        {
          // The result is kept, so later reads do not fetch again, unless the fetch returned null.
          _Image = InformationStorage.GetSBOMathImageSourceFor(IntId);
        }
        return _Image;
      }
      set { _Image = value; }
    }
  }  
}
