// RsltXMLNode.cs
// 
// Representation of XML nodes.

using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;


namespace RG.Basics
{
/// <summary>
/// This wraps a node of an XmlDocument together with a result status. m_xElem is set only when this
/// class created the element; nodes wrapped from an XmlNode leave it null.
/// </summary>
public class RsltXMLNode : Rslt
{
  //****************************************************************
  // Member variables:
  //****************************************************************

  /// <summary>
  /// Element within this node.
  /// </summary>
  public XmlElement m_xElem;

  /// <summary>
  /// Node within the document.
  /// </summary>
  public XmlNode    m_xNode;

  /// <summary>
  /// XML document that contains this node.
  /// </summary>
  public XmlDocument m_xDoc;
  
  
  //****************************************************************
  // Casting operators:
  //****************************************************************

  /// <summary>
  /// Cast operator from XmlNode.
  /// </summary>
  public static implicit operator RsltXMLNode(XmlNode p_Node)
  {
    // Wrapping always reports OK, and m_xElem stays null. The attribute methods on the result
    // therefore fail and record an error.
    return new RsltXMLNode(ref p_Node);
  }
  
  
  //****************************************************************
  // Properties:
  //****************************************************************

  public string UID
  {
    get
    {
      RsltString lUID;
      // If the UID attribute is missing or not unique, the result's string is returned without any
      // error status.
      lUID = getAttrVal("UID");
      return lUID.theString;
    }
  }
  
  public RsltString text
  {
    get
    {
      // Returns the value of the first child node only.
      RsltString lstr   = new RsltString();
      // Only the first child is read. Mixed content, or text split by a comment, returns only part
      // of the value. A null value comes from an element as the first child.
      XmlNodeList lNdLst= m_xNode.ChildNodes;
      if(0 < lNdLst.Count)
      {
        XmlNode tNode   = lNdLst.Item(0);
        lstr.theString  = tNode.Value;
      }
      return lstr;
    }
  }
  
  public string textFromHtml
  {
    get
    {
      RsltString lstr   = text;
      // This decodes entities that encodeHTML produced when the text was written with
      // appTxtAsHTML.
      lstr.decodeHTML();
      return (string)lstr;
    }
  }
  
  
  //****************************************************************
  // Methods:
  //**************************************************************** 

  /// <summary>
  /// Adds an attribute.
  /// </summary>
  public void addAttrib(string p_AttrName, string p_AttrVal)
  {
    try
    {
      // A NullReferenceException, for example when m_xElem is null, is caught here and recorded in
      // the status rather than thrown.
      m_xElem.SetAttribute(p_AttrName, p_AttrVal);
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.addAttrib(..)' failed.");
    }
    return;
  }
  
  
  /// <summary>
  /// Adds the specified attribute with its value converted to html escape sequences.
  /// </summary>
  public void addAttribAsHtml(string p_AttrName, string p_AttrVal)
  {
    addAttrib(p_AttrName, SFormatter.encodeHTML(p_AttrVal) );  
  }
  
  
  /// <summary>
  /// Add a comment before the root node.
  /// E.g. add a file name before the root node, e.g. "protein/cholesterol.xml"
  /// </summary>
  public void addComment(string p_Comment)
  {
    try
    {
      // This needs an existing document element. With none, InsertBefore with a null reference
      // node appends the comment instead.
      XmlComment      lNd = m_xNode.OwnerDocument.CreateComment(p_Comment);
      XmlElement      lel = m_xNode.OwnerDocument.DocumentElement;
      m_xNode.OwnerDocument.InsertBefore(lNd,lel);
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.addComment(..)' failed.");
    }
    return;
  }
  
  
  /// <summary>
  /// Example: addPubDocTypeInfo("nst", "-//Owner//Path/nst_1_0.dtd"),
  /// where "nst" is a root node and "-//Owner//..." is the identifier of a public DTD.
  /// </summary>
  public void addPubDocTypeInfo(string p_NodeName, string p_DTDname)
  {
    try
    {
      // Only one document type node is allowed per document, so a second call fails and is
      // recorded in the status. The same holds for addSysDocTypeInfo.
      XmlDocumentType lDTD = m_xNode.OwnerDocument.CreateDocumentType(p_NodeName,
        p_DTDname, null, null);
      XmlElement      lel = m_xNode.OwnerDocument.DocumentElement;
      m_xNode.OwnerDocument.InsertBefore(lDTD,lel);
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.addPubDocTypeInfo(..)' failed.");
    }
    return;
  }
  
  
  public void addSysDocTypeInfo(string p_NodeName, string p_DTDname)
  {
    try
    {
      XmlDocumentType lDTD = m_xNode.OwnerDocument.CreateDocumentType(p_NodeName, 
        null, p_DTDname, null);
      XmlElement      lel = m_xNode.OwnerDocument.DocumentElement;
      m_xNode.OwnerDocument.InsertBefore(lDTD,lel);
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.addSysDocTypeInfo(..)' failed.");
    }
    return;
  }
  
  
  /// <summary>
  /// Adds a UID attribute to the enclosing node. The UID has to be unique throughout the XML
  /// document. This unique ID can be used at any time to quickly access the enclosing node,
  /// no matter to what level it is embedded nested. It provides scale-independent navigation
  /// within the XML document.
  /// </summary>
  /// <param name="p_UID"></param>
  public void addUID(string p_UID)
  {
    try
    {
      // Uniqueness of the UID across the document is not checked here. A duplicate makes
      // getAttrVal-based lookups through getSubNode report "not unique".
      m_xElem.SetAttribute("UID",p_UID);
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.addUID(..)' failed.");
    }
    return;
  }
  
  
  /// <summary>
  /// Appends a new node with name p_NodeName to the subtree of the enclosing node.
  /// </summary>
  public RsltXMLNode appNode(string p_NodeName)
  {
    RsltXMLNode     lNd = appNode(ref p_NodeName);
    return lNd;
  }


  /// <summary>
  /// Appends a new node with name p_NodeName to the subtree of the enclosing node.
  /// </summary>  
  public RsltXMLNode appNode(ref string p_NodeName)
  {
    RsltXMLNode lnd = new RsltXMLNode();
    
    try
    {
      // The element is created in the owner document so that it can be appended. Creating it in
      // any other document would make AppendChild throw.
      lnd.m_xElem = m_xNode.OwnerDocument.CreateElement(p_NodeName);
      lnd.m_xNode = m_xNode.AppendChild(lnd.m_xElem);
      lnd.m_xDoc  = lnd.m_xNode.OwnerDocument;
      lnd.setOK();
      setOK();
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.appNode(..)' failed.");
      // On failure the returned node carries this node's error status, so callers may check either
      // one.
      lnd.setRsltStat(this);
    }
    return lnd;
  }
  
  
  /// <summary>
  /// Appends a new text node with its value being set to p_NodeVal
  /// to the subtree of the enclosing node.
  /// </summary>  
  public RsltXMLNode appTxt(string p_NodeVal)
  {
    RsltXMLNode lnd = new RsltXMLNode();
    
    try
    {
      // A text node's value is escaped by the XML writer when saved, so p_NodeVal needs no XML
      // escaping here.
      XmlText lTxt = m_xNode.OwnerDocument.CreateTextNode(p_NodeVal);      
      lnd.m_xNode = m_xNode.AppendChild(lTxt);
      lnd.setOK();
      setOK();
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.appTxt(..)' failed.");
      lnd.setRsltStat(this);
    }
    return lnd;
  }
  
  /// <summary>
  /// Appends a new text node with its value being set to p_NodeVal
  /// to the subtree of the enclosing node.
  /// </summary>  
  public RsltXMLNode appTxtAsHTML(string p_NodeVal)
  {
    RsltXMLNode lnd = appTxt( SFormatter.encodeHTML(p_NodeVal) );
    return lnd;
  }
  
  
  /// <summary>
  /// Appends a new node with name p_NodeName, attached to which is a second node
  /// with its value being set to p_NodeVal,
  /// to the subtree of the enclosing node.
  /// </summary>  
  public RsltXMLNode appTxtNode(string p_NodeName, string p_NodeVal)
  {
    RsltXMLNode lnd = appNode(ref p_NodeName);
    // A failed append (of the node or its text) leaves both the new node and this node in error.
    lnd.appTxt(p_NodeVal);
    checkRslt(lnd);
    return lnd;
  }
  
  
  /// <summary>
  /// Appends a new node with name p_NodeName, attached to which is a second node
  /// with its value being set to the HTML encoded p_NodeVal,
  /// to the subtree of the enclosing node.
  /// </summary>  
  public RsltXMLNode appTxtNodeAsHTML(string p_NodeName, string p_NodeVal)
  {
    // The value is HTML-encoded and then escaped again by XML on save, so "&" is written as
    // "&amp;amp;" in the file.
    RsltXMLNode lnd = appTxtNode(p_NodeName,SFormatter.encodeHTML(p_NodeVal) );
    return lnd;
  }
  
  
  /// <summary>
  /// Adds XML declaration to the document. If p_Encoding, or p_Standalone are empty strings, the
  /// corresponding argument is skipped.
  /// Example: createXmlDecl("1.0", "ASCII", "no").
  /// </summary>
  public void createXmlDecl(string p_XMLver, string p_Encoding, string p_Standalone)
  {
    try
    {
      // The declaration must be the first node of the document, so it is inserted before
      // FirstChild. Calling this twice fails, and the failure is recorded in the status.
      XmlDeclaration lDec = m_xNode.OwnerDocument.CreateXmlDeclaration(p_XMLver, p_Encoding, p_Standalone);
      XmlNode lndFrst = m_xNode.OwnerDocument.FirstChild;
      m_xNode.OwnerDocument.InsertBefore(lDec, lndFrst);
      setOK();
    }
    catch(Exception p_Err)
    {
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.createXmlDecl(..)' failed for '"+p_XMLver+"', '"
        +p_Encoding+"', '"+p_Standalone+"'.");
      addRsltAddInfo("'RG.Basics.ResXMLNode.createXmlDecl(..)', node name '" +m_xNode.Name+"'.");
    }
  }
  
  
  /// <summary>
  /// Gets the value as RsltString of the specified attribute.
  /// </summary>
  public RsltString getAttrVal(string p_AttrName)
  {
    RsltString lStr = new RsltString();
    // An attribute path "./@Name" relative to this node; getSubNode requires exactly one match.
    RsltXMLNode lAtN = getSubNode("./@"+p_AttrName);
    if( lAtN.notOK() )
    {
      lStr.setRsltStat(lAtN);
    }
    else
    {
      lStr.theString = lAtN.m_xNode.Value;  
    }
    return lStr;
  }
  
  
  /// <summary>
  /// Gets the value as RsltString of the specified attribute and converts its
  /// value from HTML to normal ISO Latin1 string.
  /// </summary>
  public RsltString getAttrValFromHtml(string p_AttrName)
  {
    RsltString lstr = getAttrVal(p_AttrName);
    lstr.decodeHTML();
    return lstr;
  }
  
  
  /// <summary>
  /// Gets the subnode with specified XPath argument.
  /// The node has to be unique.
  /// </summary>
  public RsltXMLNode getSubNode(string p_XPath)
  {
    RsltXMLNode lNd;
    try
    {
      XmlNodeList lLst = m_xNode.SelectNodes(p_XPath);
      // Zero matches and several matches give the same error. An invalid XPath throws instead and
      // is handled in the catch below.
      if(1 != lLst.Count)
      {
        lNd = new RsltXMLNode();
        lNd.setInError("Node '" + p_XPath + "' not found or not unique.");
      }
      else
      {
        XmlNode lNode = lLst.Item(0);
        lNd = new RsltXMLNode(ref lNode);
      }
    }
    catch(Exception p_Err)
    {
      // An exception marks this node in error as well as the returned node, which is not the case
      // for the not-found branch.
      setRsltByExcp(p_Err);
      addRsltAddInfo("'RG.Basics.ResXMLNode.getSubNode(..)' failed.");
      lNd = new RsltXMLNode();
      lNd.setRsltStat(this);
    }
    return lNd;
  }
  
  
  /// <summary>
  /// Gets the text value of the subnode with specified XPath argument.
  /// The node should contain one child which value is returned.
  /// </summary>
  public RsltString getSubNodeVal(string p_XPath)
  {
    RsltString lStr = new RsltString();
    RsltXMLNode lNd = getSubNode(p_XPath);
    
    if( lNd.notOK() )
    {
      lStr.setRsltStat(lNd);
    }
    else
    {
      lStr.theString = (string)lNd.text;
    }
    return lStr;
  }
  
  
  /// <summary>
  /// Gets the text value of the subnode with specified XPath argument
  /// and converts it from HTML to normal ISO Latin1 string.
  /// </summary>
  public RsltString getSubNodeValFromHtml(string p_XPath)
  {
    RsltString lStr = getSubNodeVal(p_XPath);
    lStr.decodeHTML();
    return lStr;
  }
  
  
  //****************************************************************
  // Constructors:
  //**************************************************************** 
   
  /// <summary>
  /// Constructor from an XmlNode.
  /// </summary>
  public RsltXMLNode(ref XmlNode p_XNode)
  {
    m_xDoc  = p_XNode.OwnerDocument;
    m_xElem = null;
    m_xNode = p_XNode;
    setOK();
  }
  
  
  /// <summary>
  /// Copy constructor.
  /// </summary>
  public RsltXMLNode(ref RsltXMLNode p_XMLNode)
  {
    m_xDoc  = p_XMLNode.m_xDoc;
    m_xElem = p_XMLNode.m_xElem;
    m_xNode = p_XMLNode.m_xNode;
    setRsltStat(p_XMLNode);
  }
    
   
  /// <summary>
  /// Constructs a new document with a root node of the specified name.
  /// </summary>
  public RsltXMLNode(string p_NodeName)
  {
    init(ref p_NodeName);
  }
  
  protected void init(ref string p_NodeName)
  {
    // This starts a new document whose root is this node. An invalid name throws out of the
    // constructor, because nothing here catches it.
    m_xDoc  = new XmlDocument();
    m_xElem = m_xDoc.CreateElement(p_NodeName);
    m_xNode = m_xDoc.AppendChild(m_xElem);
    setOK();
  }  
  
  
  /// <summary>
  /// Standard constructor.
  /// </summary>
  protected RsltXMLNode()
  {
  }
}//class RsltXMLNode
}//namespace RG.Basics
