// RsltXMLDoc.cs
//
// Representation of XML documents.

using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace RG.Basics
{
public class RsltXMLDoc : Rslt
{
  
  //****************************************************************
  // Member variables:
  //****************************************************************

  /// <summary>
  /// The encapsulated XmlDocument object.
  /// </summary>
  public XmlDocument m_xDoc;

  //****************************************************************
  // Constructors:
  //**************************************************************** 

  /// <summary>
  /// Standard constructor.
  /// </summary>
  public RsltXMLDoc()
  {
    m_xDoc = new XmlDocument();
    m_ResStat = RsltStatVal.isInit;
  }
  
  
  /// <summary>
  /// Constructs a XmlDocument encapsulated RsltXMLDoc from a full file name.
  /// </summary>
  public RsltXMLDoc(string p_FileName)
  {
    m_xDoc = new XmlDocument();
    // A null resolver stops Load from fetching external DTDs or entities referenced by the file.
    m_xDoc.XmlResolver = null;
    
    try
    {
      m_xDoc.Load(p_FileName);
      m_ResStat = RsltStatVal.isOK;
    }
    catch(Exception p_Err)
    {
      // On failure m_xDoc is left empty but not null, so queries run and report "not found" rather
      // than throwing.
      setRsltByExcp(p_Err);
    }
  }
  
  
  //****************************************************************
  // Methods:
  //**************************************************************** 
  
  /// <summary>
  /// Returns a RsltString of an XML file found at the p_ValPth node.
  /// The p_ValPth has to be an absolute XPath expression and without ending backslash.
  /// </summary>
  public RsltString getNodeVal(string p_ValPth)
  {
    RsltString lNdVal = new RsltString();
    try
    {
      RsltXMLNode lNd;
      // With an XmlDocument as the context node, even a relative path is evaluated from the
      // document node.
      XmlNodeList lLst = m_xDoc.SelectNodes(p_ValPth);
      if(1 != lLst.Count)
      {
        lNdVal.setInError("Path '" + p_ValPth + "' not found or is not unique.");
      }
      else
      {
        // The cast goes through the implicit XmlNode conversion, which wraps the node; it does not
        // check the node's type.
        lNd    = (RsltXMLNode)lLst.Item(0);
        lNdVal.theString = (string)lNd.text;
      }
    }
    catch(Exception p_Err)
    {
      lNdVal.setRsltByExcp(p_Err);
    }
    return lNdVal;
  }
  
} //class RsltXMLDoc
} //namespace RG.Basics
