/*
 * Rebuilds an XML subtree from database rows addressed by UID. The constructor loads one node's
 * row and names the element after it, and gatherSubTree then walks the stored children
 * recursively. For each node, appSubNodes copies its attributes and text, fetches its children by
 * parent UID, and branches on each child's stored node-type number. Declarations, processing
 * instructions and doctypes go into the owning document; every other type becomes a child element
 * that is filled the same way. Failures are recorded in this object's result status with a context
 * message, and the child loop stops at the first failure.
 */
namespace RG.XMLDB
  {
  //  Class used to represent a node in XMLDocument. It contains access functionality for the DB. 
  public class XMLDBNode : RG.Basics.RsltXMLNode 
    {
    /// <summary>
    /// Database access used by every lookup; set only in the constructor.
    /// </summary>
    private XMLDBbasics m_xDB;
    /// <summary>
    /// UID of the row this node was built from; gatherSubTree starts its walk here.
    /// </summary>
    public string m_UID;

    /// <summary>
    /// Draws a new UID only when reading the "Lock" attribute fails. If a lock already exists, the
    /// freshly constructed result is returned and nothing changes.
    /// </summary>
    public RG.Basics.RsltString addLock()
      {
      RG.Basics.RsltString rResult = new RG.Basics.RsltString();
      RG.Basics.RsltString oRet = getAttrVal("Lock");
      if (oRet.notOK() == true)
        {
        rResult = m_xDB.m_UIDServ.getUID();
        if (rResult.isOK() == true)
          {
          addAttrib("Lock", rResult.theString);
          }
        }
      return rResult;
      }

    public void appVal(ref RG.Basics.RsltXMLNode p_xNode, ref string p_UID)
      {
      RG.Basics.RsltString xStr = this.m_xDB.getNodeVal(ref p_UID);
      if (xStr.isOK() == true)
      { p_xNode.appTxt(xStr.theString); }
      else
      {
      // An empty result means the node has no stored value, which is not an error; any other
      // failure is copied into this node's status.
      if (RG.Basics.RsltStatVal.isEmpty != xStr.getRsltStatVal())
        { setRsltStat(xStr); }
      }
      if (notOK() == true)
      { addRsltAddInfo("'RG.XMLDB.XMLDBNode.appVal(..)' failed."); }
      }

    public void appAttrs(ref RG.Basics.RsltXMLNode p_xNode, ref string p_UID)
      {
      try
      {
      int nLocCnt = 0;
      int iCnt = 0;

      // The UID attribute is written before the stored attributes, so a stored attribute named
      // "UID" would overwrite it. Row column 0 is the attribute name and column 1 is its value.
      p_xNode.m_xElem.SetAttribute("UID", p_UID);
      RG.Basics.RsltTable xRet = this.m_xDB.getNodeAttrs(ref p_UID);
      if (xRet.isOK() == true)
      {
      nLocCnt = xRet.getRowNum();
      for (iCnt = 0; iCnt < nLocCnt; iCnt++)
        {
        p_xNode.m_xElem.SetAttribute((string)xRet.getCell(0,iCnt), (string)xRet.getCell(1, iCnt));
        }
      }
      }
      catch (System.Exception ex)
        {  setRsltByExcp(ex); }

      if (notOK() == true)
        { addRsltAddInfo("'RG.XMLDB.XMLDBNode.appAttrs(..)' failed."); }
      }

    private void appSubNodes(ref RG.Basics.RsltXMLNode p_parentNode, ref string p_parentUID)
    {
      try
      {
      int iCnt;
      int nLocCnt;
      RG.Basics.RsltString xStr = new RG.Basics.RsltString();
      RG.Basics.RsltTable  xRetTable;
      RG.Basics.RsltXMLNode localXNode;

      string sNodeName;
      string sType;
      string sUID;
      System.Xml.XmlNodeType eNodeType; 
     
      // Order per node: attributes, then text, then children. Each later step runs only while the
      // status is still OK.
      appAttrs(ref p_parentNode, ref p_parentUID);
      if (isOK() == true)
        {
        appVal(ref p_parentNode, ref p_parentUID);
        }

      if (isOK() == true)
      {
      // Each child row holds the UID in column 0, the name in column 1 and the XmlNodeType number
      // as text in column 2.
      xRetTable = m_xDB.getXNodeLstByParent(p_parentUID);
      if (xRetTable.isOK() == true)
         {
         nLocCnt = xRetTable.getRowNum();
         for (iCnt = 0; iCnt < nLocCnt; iCnt++)
           {
           sUID = xRetTable.getCell(0, iCnt).theString;
           sNodeName = (string)xRetTable.getCell(1, iCnt);
           sType = xRetTable.getCell(2, iCnt).theString;
           // A non-numeric type string throws here and is caught below. For example, "1" maps to
           // Element and takes the default branch.
           eNodeType = (System.Xml.XmlNodeType)System.Convert.ToInt32(sType);
           switch (eNodeType)
           {
           case System.Xml.XmlNodeType.XmlDeclaration:
            {
            xStr = this.m_xDB.getNodeVal(ref sUID);
            if (xStr.notOK() == true) 
              { setRsltStat(xStr); }
            else
              {
              // The declaration is created and then takes the stored value (version, encoding,
              // standalone).
              p_parentNode.createXmlDecl("1.0", "", "");       
              // Assumes the new declaration became the document's first child; its value is then
              // replaced by the stored text.
              p_parentNode.m_xNode.OwnerDocument.FirstChild.Value = xStr.theString;
              }
            break;
            }//case

           case System.Xml.XmlNodeType.ProcessingInstruction:
            {
            xStr = this.m_xDB.getNodeVal(ref sUID);
            if (xStr.notOK() == true) 
              { setRsltStat(xStr); }
            else
              {
              System.Xml.XmlProcessingInstruction xPi = p_parentNode.m_xNode.OwnerDocument.CreateProcessingInstruction(sNodeName, xStr.theString);
              System.Xml.XmlElement xDocElem = p_parentNode.m_xNode.OwnerDocument.DocumentElement;
              // Processing instructions go before the document element. With no document element
              // yet, InsertBefore receives null and appends at the end.
              p_parentNode.m_xNode.OwnerDocument.InsertBefore(xPi, xDocElem);
              }
            break;
           }//case

           case System.Xml.XmlNodeType.DocumentType:
            {
            xStr = m_xDB.getNodeVal(ref sUID);
            if (xStr.notOK() == true) 
              { setRsltStat(xStr); }
            else
              {
              createDocType(ref p_parentNode, ref sNodeName, ref xStr);
              }
            break;
           }//case

           default:
            {
            // Any remaining node type, for example Element, is added as a named child and then
            // filled recursively from its own UID.
            localXNode = p_parentNode.appNode(ref sNodeName);
            if (localXNode.notOK() == true) 
              { setRsltStat(localXNode); }
            else
              {
              appSubNodes(ref localXNode, ref sUID);
              }
            break;
            }//case
           }//switch

           if (notOK() == true)
           { iCnt = nLocCnt; }
           } //for
         } //if
        } //if
        }//try
        catch (System.Exception ex)
          {  setRsltByExcp(ex); }

        if (notOK() == true)
          { addRsltAddInfo("'RG.XMLDB.XMLDBNode.appSubNodes(..)' failed."); }
      }

    public void gatherSubTree()
      {
      // Uses this object as the root, so the walk starts at m_UID.
      RG.Basics.RsltXMLNode localXNode = this; 
      appSubNodes(ref localXNode, ref m_UID);
      if (notOK() == true)
        { addRsltAddInfo("'RG.XMLDB.XMLDBNode.gatherSubTree(..)' failed."); }
      }

    /// <summary>
    /// Example: "SYSTEM \"a.dtd\"" gives IndexOf 0, offset 0+6+1=7, so the passed value is
    /// "\"a.dtd\"". The two keywords are checked independently, and a value containing both
    /// triggers both calls.
    /// </summary>
    private void createDocType(ref RG.Basics.RsltXMLNode p_parentNode, ref string p_NodeName, ref RG.Basics.RsltString p_Val)
      {
      try
      {
      int nFirstPos;
      int nOffset;
      string sVal = null;

      nFirstPos = p_Val.theString.IndexOf("SYSTEM");
      if (nFirstPos > -1)
        {
        nOffset = nFirstPos + "SYSTEM".Length + 1;
        sVal = p_Val.theString.Substring(nOffset);
        p_parentNode.addSysDocTypeInfo(p_NodeName, sVal);    
        if (p_parentNode.notOK() == true)
          { setRsltStat(p_parentNode); }
        }

      nFirstPos = p_Val.theString.IndexOf("PUBLIC");
      if (nFirstPos > -1)
        {
        nOffset = nFirstPos + "PUBLIC".Length + 1;
        sVal = p_Val.theString.Substring(nOffset);
        p_parentNode.addPubDocTypeInfo(p_NodeName, sVal);
        if (p_parentNode.notOK() == true)
          { setRsltStat(p_parentNode); }
        }
      }
      catch (System.Exception ex)
        {  setRsltByExcp(ex); }

      if (notOK() == true)
        { addRsltAddInfo("'RG.XMLDB.XMLDBNode.createDocType(..)' failed."); }
      }

    public XMLDBNode(XMLDBbasics p_xDB, ref string p_UID)
      : base() 
      {
      m_xDB = p_xDB;
      m_UID = p_UID;

      string sNode;
      RG.Basics.RsltTable xResult = m_xDB.getNodeAsTable(p_UID);
      // With no row found, the element is still initialised under a placeholder name so the object
      // stays usable.
      if (xResult.notOKorEmpty() == true || xResult.getRowNum() < 1)
      {
      string sENodeName = "InErrorDummy";
      base.init(ref sENodeName);
      setRsltStat(xResult);
      // A query that succeeded but returned no rows is reported as an empty status naming the UID.
      if (isOK() == true)
        { setRsltStat(RG.Basics.RsltStatVal.isEmpty, "No node " + p_UID + "."); }
      }
      else
      {
      // Column 1 of the first row supplies the element name.
      sNode = (string)xResult.getCell(1, 0);
      base.init(ref sNode);
      }

      if (notOK() == true)
        { addRsltAddInfo("'RG.XMLDB.XMLDBNode.XMLDBNode(..)' failed."); }
      }
    } 
  }
