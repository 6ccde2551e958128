namespace RG.XMLDB {

    using System;             // Math etc.
    using System.IO;          // FileStream, File 
    using System.Xml;

  using RG.Basics;
  using RG.UniqueID;
  using RG.SQL;

  /// <summary>XMLDBbasics provides basic XML data base functionality.</summary>
  public class XMLDBbasics : Rslt {

    public RGSQL2 m_DB;
    
    /// <see cref="RG.UniqueID.UIDClient"/> 
    /// <summary>For communication with the unique-ID server</summary>
    public RG.UniqueID.UIDClient m_UIDServ;

    /// <summary>Commits the current transaction.</summary>
    /// <returns>
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt commit() {
      Rslt wRslt = m_DB.commit2();
      if (wRslt.notOK()) {
        setRsltStat(wRslt);
        addRsltAddInfo("'RG.XMLDB.XMLDBbasics.commit()' failed.");
      }
      return wRslt;
    }

    /// <summary>Deletes the XML from the data base.</summary>
    /// <param name="p_UID"></param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public Rslt deleteXML(ref string p_UID) {
      // The file record is deleted only after the node tree has been deleted successfully.
      Rslt wRslt = deleteNode(ref p_UID);
      if (wRslt.isOK()) {
        wRslt = deleteAppFile(ref p_UID);
      }

      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.deleteXML(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Deletes the application file by UIDpNode from the data base.
    /// </summary>
    /// <param name="p_UID"></param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    protected Rslt deleteAppFile(ref string p_UID) {
      string wTableName, wQtail;
      Rslt wRslt;
      wTableName = "XMLFile";
      wQtail = "UIDpNode = '" + m_DB.escapeStr2(p_UID) + "'";
      wRslt = m_DB.delete2(ref wTableName, ref wQtail);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'XMLDBbasics.deleteAppFile(..)' for " + p_UID + 
                             " failed.");
      }
      return wRslt;
    }

    /// <summary>Deletes attributes by UIDpNode from the data base.</summary>
    /// <param name="p_UID"></param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>    
    protected Rslt delAttrs(ref string p_UID) {
      string wTableName, wQtail;
      Rslt wRslt;
      wTableName = "Attrib";
      wQtail = "UIDpNode = '" + m_DB.escapeStr2(p_UID) + "'";
      wRslt = m_DB.delete2(ref wTableName, ref wQtail);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.delAttrs(..)' for "
                             + p_UID + " failed.");
      }
      return wRslt;
    }

    /// <summary>Deletes all meta nodes of the passed name, type and owner node 
    /// ID in the data base using the <see cref="deleteNode"/> method.
    /// </summary>
    /// <param name="p_nodeName">Name of the meta-nodes to be deleted.</param>
    /// <param name="p_nodeTypeInt">Type of the meta-nodes to be deleted.</param>
    /// <param name="p_pUID">UID of parent node of the to be deleted 
    /// meta-nodes.</param>
    /// <returns>Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>   
    private Rslt delMetaNode(ref string p_nodeName, int p_nodeTypeInt, 
                             ref string p_pUID) {
      Rslt wRslt = new Rslt(true);
      SetList          wResultLst;
      string           wUID;           

      string wField = "UID";
      string wQtail = " FROM Node";
      wQtail += " WHERE Name = '" + m_DB.escapeStr2(p_nodeName) + "'";
      wQtail += " AND NodeType = '" + p_nodeTypeInt.ToString() + 
         "'";
      wQtail += " AND UIDpNode = '" + m_DB.escapeStr2(p_pUID) + "'";
      wResultLst = m_DB.getKeys(ref wField, ref wQtail);
      if (wRslt.checkRslt(wResultLst)) {
        if (wResultLst.Count > 0) {
          // Exactly one match is deleted; none is left as OK; more than one is reported as
          // ambiguous and nothing is deleted.
          if (wResultLst.Count == 1) {
            wUID = wResultLst[0];
            wRslt = deleteNode(ref wUID);
          } else {
            wRslt.setRsltStat(RsltStatVal.isAmbig, 
                           "UID count: " + (wResultLst).Count);
          }
        }
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("delMetaNode() failed for '" + p_nodeName + 
                             "' '" + Convert.ToString(p_nodeTypeInt) + 
                             "' " + p_pUID);
      }
      return wRslt;
    }

    /// <summary>Deletes a node by UID from the data base.</summary>
    /// <param name="p_UID"></param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public Rslt deleteNode(ref string p_UID) {
      Rslt wRslt = new Rslt(true);
      int wI, wN;
      SetList wSL;
      string wTableName, wQtail, wTmp;
      
      wTableName = "Node";

      // Children are deleted first, depth first, so that no child row is left behind pointing at a
      // parent that no longer exists.
      wSL = getUIDLstByParent("", p_UID);
      if (wRslt.checkRslt(wSL)) {
        wN = wSL.Count;
        if (wN > 0) {
          for (wI = 0; wI < wN; wI++) {
            wTmp = wSL[wI];
            wRslt = deleteNode(ref wTmp);
            // A failed child delete ends the loop and keeps the node.
            if (wRslt.notOK()) {
              wI = wN;
            }
          }
        }
        
        // The node row itself is deleted only after its subtree, and its attribute and value rows
        // with it.
        if (wRslt.isOK()) {
          wQtail = "UID = '" + m_DB.escapeStr2(p_UID) + "'";
          wRslt = m_DB.delete2(ref wTableName, ref wQtail);
        }
        if (wRslt.isOK()) {
          wRslt = delAttrs(ref p_UID);
        }
        if (wRslt.isOK()) {
          wTableName = "NodeVal";
          wRslt = m_DB.delete2(ref wTableName, "UIDpNode", m_DB.escapeStr2(p_UID));
        }
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.deleteNode(..)' failed.");
      }
      return wRslt;
    }


    /// <summary>Returns UIDs of nodes, whose attribute values are within 
    /// a range. The range is inclusive, such that the returning UIDs 
    /// include Low and High values. Comparison is on a alphabetical basis.
    /// </summary>
    /// <returns> 
    /// RsltLst object with list of UIDs of those nodes within the range.  
    /// Does not sort!
    /// </returns>
    public SetList getNodeLstByRange(string p_ElemType,
                                     string p_Attrib, 
                                     string p_Low, 
                                     string p_High) {
      SetList wResultLst;
      string wField = "Attrib.Name";
      string wField2 = "Attrib.Value";
      string wField3 = "Node.UID";

      string wField4 = wField3;
      string wQtail = " FROM Node";
      wQtail += " LEFT JOIN Attrib";
      wQtail += " ON " + wField3 + " = Attrib.UIDpNode";
      wQtail += " WHERE Node.Name = '" + m_DB.escapeStr2(p_ElemType) + "'";
      // Both bounds must be met on the same attribute row. The comparison is done by the database
      // on strings, so "10" sorts before "9".
      wQtail += " AND ( (" + wField + " = '" + m_DB.escapeStr2(p_Attrib) + "' AND " 
               + wField2 + " >= '" + m_DB.escapeStr2(p_Low) + "' )"
               + " AND ("   + wField + " = '" + m_DB.escapeStr2(p_Attrib) + "' AND " 
               + wField2    + " <= '" + m_DB.escapeStr2(p_High) + "' )"
               + " )";

      wResultLst = m_DB.getKeys(ref wField4, ref wQtail);
      if (wResultLst.notOK()) {
        wResultLst.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodeLstByRange(..)' failed.");
        wResultLst.addRsltAddInfo("qtail: '" + wQtail + "'");
      }

      return wResultLst;
    }

    /// <summary>Returns the node name string in a RsltString object. 
    /// </summary>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltString getNodeName(string p_UID) {
      RsltString wRslt1 = new RsltString("");

      string wTableName = "Node";
      string wQtail;
      Rslt2DArray wQryRslt;
      string[] wFields = { "Name" };
      wQtail = "WHERE UID = '" + m_DB.escapeStr2(p_UID) + "'";
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wRslt1.checkRslt(wQryRslt)) {
        if (wQryRslt.isNotEmpty()) {
          wRslt1.theString = ((string)wQryRslt.getCell(0, 0));
        } else {
          wRslt1.setRsltStat(RsltStatVal.isEmpty, "");
        }
      }
      if (wRslt1.notOK()) {
        wRslt1.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodeName()' failed.");
      }
      return wRslt1;
    }

    /// <summary>Returns the node value in a RsltString object. 
    /// </summary>
    /// <param name="p_UID">The UID for the node in question.</param>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public RsltString getNodeVal(ref string p_UID) {
      RsltString wRslt1 = new RsltString("");

      string wTableName = "NodeVal";
      string wQtail;
      Rslt2DArray wQryRslt;
      string[] wFields = { "Value" };
      wQtail = "WHERE UIDpNode = '" + m_DB.escapeStr2(p_UID) + "'";
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wRslt1.checkRslt(wQryRslt)) {
        if (wQryRslt.isNotEmpty()) {
          wRslt1.theString = ((string)wQryRslt.getCell(0, 0));
        } else {
          wRslt1.setRsltStat(RsltStatVal.isEmpty, "");
        }
      }
      if (wRslt1.notOK()) {
        wRslt1.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodeVal()' failed.");
      }
      return wRslt1;
    }

    /// <summary>Returns the node value in a RsltString object with all 
    /// HTML ampersand codes, e.g. &lt; , decoded to its real characters. 
    /// </summary>
    /// <param name="p_UID">The UID for the sub node in question.</param>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public RsltString getNodeValFromHtml(ref string p_UID) {
      RsltString wHtml = getNodeVal(ref p_UID);
      wHtml.decodeHTML();
      return wHtml;
    }

    /// <summary>Returns an attribute's value in a RsltString object.
    /// If more than one attribute with the same name exits a error is 
    /// returned. It is consider an error and not something to be solved 
    /// by the attribute values order, that the user has to be on the alert, 
    /// so that cannot happen. This is because of the trust that there is 
    /// no meaningful order of attributes within an element, otherwise then 
    /// are zero-or-one instances of an attribute name or you have a 
    /// real big problem. Therefore, what is needed are the fast working 
    /// selections via SQL. 
    /// </summary>
    /// <param name="p_UID">The UID for the node in question.</param>
    /// <param name="p_attrName">The name of the attribute.</param>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public RsltString getAttrVal(string p_UID, string p_AttrName) {
      int wNum;
      RsltString wRslt1 = new RsltString("");

      Rslt2DArray wQryRslt;
      string wTableName = "Attrib";
      string[] wFields = { "Value" };
      string wQtail = "WHERE UIDpNode = '" + m_DB.escapeStr2(p_UID) + 
                              "' AND Name = '" + m_DB.escapeStr2(p_AttrName) + 
                              "'";

      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wRslt1.checkRslt(wQryRslt)) {
        wNum = wQryRslt.getRowNum();
        // Having more than one attribute with the same name on a node is treated as an error,
        // never resolved by order.
        if (wNum > 1) {
          wRslt1.setInError("Too many matching attributes found for '" +
                               p_AttrName +
                               "'.");
        } else if (wNum == 0) {
          wRslt1.setRsltStat(RsltStatVal.isEmpty, "");
        } else {
          wRslt1.theString = (string)wQryRslt.getCell(0, 0);
        }
      }
      if (wRslt1.notOK()) {
        wRslt1.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getAttrVal(..)' failed.");
      }
      return wRslt1;
    }

    /// <summary>Returns a attribute's value of a node in a RsltString object.
    /// The returning string does not include any HTML ampersand codes,  
    /// e.g. &lt; , but to their real code points, e.g. decoded to '>'.
    /// </summary>
    /// <param name="p_UID">The UID for the node in question.</param>  
    /// <param name="p_attrName">The name of the attribute.</param> 
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>  
    public RsltString getAttrValFromHtml(string p_UID, string p_AttrName) {
      RsltString wHtml = getAttrVal(p_UID, p_AttrName);
      wHtml.decodeHTML();
      return wHtml;
    }

    /// <summary>Returns attributes of a node in a RsltTable object. </summary>
    /// <param name="p_UID">The UID for the node in question.</param>
    /// <returns> 
    /// RsltTable object with two columns and all attributes of the node:
    /// - [i, 0] = attribute name
    /// - [i, 1] = attribute value
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltTable getNodeAttrs(ref string p_UID) {
      RsltTable wQryRslt;
      string wTableName = "Attrib";
      string[] wFields = { "Name", "Value" };
      string wQtail = "WHERE UIDpNode = '" + m_DB.escapeStr2(p_UID) + "'";
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wQryRslt.notOK()) {
          wQryRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodeAttrs(..)' failed.");
      }
      return wQryRslt;
    }

    /// <summary>Returns the Filepath and Filename of the attached XML file.</summary>
    /// <param name="p_UID">UID of the node to which the file is attached to.</param>
    /// <returns>  
    /// RsltTable object with two columns and the 
    /// XML file information:
    /// - [0, 0] = Filename,
    /// - [0, 1] = Filepath
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltTable getFileInfo(string p_UID) {
      RsltTable wQryRslt;
      string wTableName = "XMLFile";
      string[] wFields = { "Name", "Path" };
      string wQtail = "WHERE UIDpNode = '" + m_DB.escapeStr2(p_UID) + "'";
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wQryRslt.notOK()) {
          wQryRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getFileInfo(..)' failed.");
      }
      return wQryRslt;
    }

    /// <summary>Returns the last Q.Command. </summary>
    /// <returns>  
    /// The last MySQL query along with information why it was rejected.
    /// </returns>
    public string getLastQCommand() {
      return m_DB.m_LastQCmnd;
    }

    /// <summary>
    /// For debugging purpose: Returns the actual content of the XML data
    /// base's Node table.
    /// </summary>
    /// <param name="p_UID">UID of the node in question</param>
    /// <returns>  
    /// RsltTable object with three columns:
    /// - [0, 0] = UIDpNode, 
    /// - [0, 1] = Name,
    /// - [0, 2] = NodeType
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltTable getNodeAsTable(string p_UID) {
      RsltTable wQryRslt;
      string   wTableName = "Node";
      string[] wFields = { "UIDpNode", "Name", "NodeType" };
      string wQtail = "WHERE UID = '" + m_DB.escapeStr2(p_UID) + "'";
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wQryRslt.notOK()) {
          wQryRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getFileInfo(..)' failed.");
      }
      return wQryRslt;
    }

    /// <summary>Returns the UID of the passed XmlNode.</summary>
    /// <param name="p_aNode"></param>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    protected RsltString getUID(ref XmlNode p_aNode) {
      RsltString wRslt = new RsltString();
      int wAttrCnt = 0;
      bool wFirstTime = true;
      XmlAttributeCollection wAttrCol = p_aNode.Attributes;
      // Attributes is null for node kinds that cannot have attributes, so reading Count throws;
      // the catch turns that into a count of zero and the node gets a new UID.
      try {
        wAttrCnt = wAttrCol.Count;
      } catch (Exception){
        wAttrCnt = 0;
      }    

      if (wAttrCnt > 0) {
        XmlNode wIADNode = p_aNode.Attributes.GetNamedItem("UID");
        if (null != wIADNode) {
          wRslt.theString = wIADNode.Value;
          // A UID attribute counts only if it is longer than one character; an empty or
          // one-character value makes the node take a fresh UID from the unique-ID server.
          if (wRslt.theString.Length > 1) {
            wFirstTime = false;
          }
        }
      }
      if (wFirstTime) {
        wRslt = m_UIDServ.getUID();
      }
      if (wRslt.notOK()) {
        // The failure note goes on this object, not on the returned result, so the caller only
        // sees the status of the result itself.
        addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getUID(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Returns list of UIDs of nodes of the passed node type name.
    /// </summary>
    /// <param name="p_ElemName">Name of XML element type, as names of, e.g. 
    /// used in SQL statements.</param>
    /// <returns> 
    /// RsltLst object with list of UIDs of all nodes of passed element type.  
    /// </returns>
    public SetList getNodes(string p_ElemType) {
      SetList wResultLst;
      // Only element nodes are listed.
      int    wNodeType = (int)XmlNodeType.Element;
      string wField    = "UID";

      string wQtail = " FROM Node";
      wQtail += " WHERE Name = '" + m_DB.escapeStr2(p_ElemType) + "'";
      wQtail += " AND NodeType = '" + wNodeType.ToString() + "'";

      wResultLst = m_DB.getKeys(ref wField, ref wQtail);
      if (wResultLst.notOK()) {
        wResultLst.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodes(..)' failed.");
      }
      return wResultLst;
    }

    /// <summary>Returns the UIDs of nodes of the passed node name which 
    /// have the attributes as of the passed array. The order of the 
    /// attributes is not important. But it is important that the element 
    /// exactly has the same number of attributes and no more then this.
    /// Attribute value comparison are case sensitive.
    /// </summary>
    /// <param name="p_ElemName">Name of XML element type, as names of, e.g. 
    /// used in SQL statements.</param>
    /// <param name="p_AttrSet">String array containing the attribute name
    /// value pairs of a given element type. Must have two columns, the
    /// first for names and second for values.</param>
    /// <returns>Returns list of UIDs of nodes of the passed node type 
    /// name which have the attributes as of the passed array. </returns>
    public SetList getNodesByAttr(string p_ElemType,
                                  Rslt2DArray p_AttrSet) {
      int wI, wN;
      SetList wResultLst, wRtrnValLst;
      string wQtail = "";

      string wField  = "Attrib.Name";
      string wField2 = "Attrib.Value";
      string wField3 = "Node.UID";

      // With no pairs every node of the type is listed.
      wN = p_AttrSet.getRowNum();
      string wField4 = wField3;
      string wQtail1 = " FROM Node";
      wQtail1 += " LEFT JOIN Attrib";
      wQtail1 += " ON " + wField3 + " = Attrib.UIDpNode";
      wQtail1 += " WHERE Node.Name = '" + 
                  m_DB.escapeStr2(p_ElemType) + "'";

      // The first pair gives the starting UID set, and each further pair is intersected with it,
      // so the result holds only nodes that match all pairs. An element with additional attributes
      // still matches.
      if (wN > 0) {
        // getCell is read as (column, row): column 0 holds the name and column 1 the value.
        wQtail = wQtail1 + " AND (" + wField + " = '" + 
                 m_DB.escapeStr2((string)p_AttrSet.getCell(0, 0)) + "' AND " + wField2 + 
                 " = '" + m_DB.escapeStr2(
                   (string)p_AttrSet.getCell(1, 0)) +
                  "' )";
        
      } else {
        wQtail = wQtail1 + " GROUP BY " + wField3;
      }
      wRtrnValLst = m_DB.getKeys(ref wField3, ref wQtail);
      if (wRtrnValLst.notOK()) {
        // If the first query fails, the loop is skipped and the failed list is returned.
        wN = 0;
      }
      
      for (wI = 1; wI < wN; wI++) {
        wQtail = wQtail1 + " AND (" + wField + " = '" + 
                 m_DB.escapeStr2((string)p_AttrSet.getCell(0, wI)) + "' AND " + wField2 + 
                 " = '" +
                 m_DB.escapeStr2((string)p_AttrSet.getCell(1, wI)) +
                 "' )"; 
        wResultLst = m_DB.getKeys(ref wField3, ref wQtail);
        if (wResultLst.notOK()) {
          wI = wN;
        } else {
          wRtrnValLst.intersect(wResultLst);
        }
      }
      if (wRtrnValLst.notOK()) {
        wRtrnValLst.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodesByAttr(..)' failed.");   
      }
      return wRtrnValLst;
    }

    /// <summary>Returns List with information about nodes of the passed 
    /// node type name, e.g. all nodes elements of a given element type.
    /// </summary>
    /// <param name="p_ElemName">Name of XML element type, as names of, e.g. 
    /// used in SQL statements.</param>
    /// <returns>  
    /// RsltTable object with three columns:
    /// - [0, 0] = Node.UID, 
    /// - [0, 1] = Node.Name,
    /// - [0, 2] = Node.NodeType
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltTable getNodesByType(string p_ElemType) {
      RsltTable wQryRslt;
      string wTableName = "Node";
      string[] wFields = { "Node.UID", "Node.Name", "Node.NodeType" };

      string wQtail = "WHERE ";
      // The node with UID "0" is left out of the results.
      wQtail += " NOT (UID = '0' )";
      if (p_ElemType.Length > 0) { 
        wQtail += " AND " + "Name = '" + m_DB.escapeStr2(p_ElemType) + "'";
      }
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wQryRslt.notOK()) {
          wQryRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getNodesByType(..)' failed.");
      }
      return wQryRslt;
    }

    /// <summary>Returns all UIDs, Names and Node types of all sub nodes of 
    /// the given parent node ID.
    /// </summary>
    /// <param name="p_ParUID">UID of parent element.</param>
    /// <returns>RsltTable object containing :
    /// <list type="table">
    ///   <item>
    ///     <description>UID of sub node.</description>
    ///   </item>
    ///   <item>
    ///     <description>Name of sub node.</description>
    ///   </item>
    ///   <item>
    ///     <description>Node type of sub node.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltTable getXNodeLstByParent(string p_ParUID) {
      RsltTable wQryRslt;
      string   wTableName = "Node";
      string[] wFields = { "UID", "Name", "NodeType" };
      string wQtail = "WHERE UIDpNode = '" + m_DB.escapeStr2(p_ParUID) + "'";
      wQryRslt = m_DB.select(ref wTableName, ref wFields, ref wQtail);
      if (wQryRslt.notOK()) {
          wQryRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getXNodeLstByParent(..)' failed.");
      }
      return wQryRslt;
    }

    /// <summary>Gets a list of UIDs of child nodes of whatever type of the 
    /// given parent node UID.</summary>
    /// <param name="p_ElemType">Type of nodes to look for as child of the given
    /// parent node UID. If empty will return all of whatever type.</param>
    /// <param name="p_ParUID">The UID of the parent node</param>   
    /// <returns> 
    /// RsltLst object with list of UIDs of all child nodes of the passed parent
    /// UID.
    /// </returns>
    public SetList getUIDLstByParent(string p_ElemType, string p_ParUID) {
      SetList wResultLst;
      string wField = "UID";

      string wQtail = " FROM Node";
      wQtail += " WHERE UIDpNode = '" + m_DB.escapeStr2(p_ParUID) + "'";
      // With an empty type every child is returned except UID "0"; otherwise only children with
      // that name are returned.
      if (p_ElemType.Length < 1) {
        wQtail += " AND NOT (UID = '0' )";
      } else {
        wQtail += " AND Name = '" + m_DB.escapeStr2(p_ElemType) + "'";
      }

      wResultLst = m_DB.getKeys(ref wField, ref wQtail);
      if (wResultLst.notOK()) {
        wResultLst.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getUIDLstByParent(..)' failed.");
      }
      return wResultLst;
    }

    /// <summary>Returns the UID of the parent element of the passed UID.
    /// </summary>
    /// <param name="p_UID"></param>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public RsltString getParentID(ref RsltString p_UID) {
      RsltString wRslt;

      string   wTableName = "Node";
      string wQtail;
      string[] cFields = { "UIDpNode" };
      wQtail = "WHERE UID = '" + m_DB.escapeStr2((string)p_UID) + "'";
      RsltTable wQry = m_DB.select(ref wTableName, ref cFields, 
                                     ref wQtail);
      if (wQry.isNotEmpty()) {
        // The parent UID comes straight from the cell; any status of the query is not copied onto
        // it.
        wRslt = wQry.getCell(0, 0);
      } else {
        wRslt = new RsltString();
        wRslt.setRsltStat(wQry);
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getParentID(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Returns the values (sorted) of sub elements, passed with the 
    /// the root element ID and element type name.
    /// </summary>
    /// <param name="p_UID">Element's root UID.</param>
    /// <param name="p_SubNodeName">Element type name of sub elements.</param>
    /// <returns> 
    /// RsltTable object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public RsltTable getSubNodeVals(string p_UID, string p_SubNodeName) {
      string cFirstPart = "SELECT ";
      string[] cFields = { "NodeVal.Value" };
      // The left join is from NodeVal, so sub nodes that have no stored value give no row. No
      // ORDER BY is applied.
      string cLastPart = " FROM NodeVal LEFT JOIN Node ON NodeVal.UIDpNode = Node.UID" +
        " WHERE Node.Name = '" + m_DB.escapeStr2(p_SubNodeName) + "'" +
        " AND Node.UIDpNode = '" + m_DB.escapeStr2(p_UID) + "'";
      RsltTable wQry = m_DB.freeSelect(ref cFirstPart, ref cFields, ref cLastPart); 
      if (wQry.notOK()) {
        wQry.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getSubNodeVals(..)' failed.");
      }
      return wQry;
    }

    /// <summary>Returns the root level node.</summary>
    /// <param name="p_UID">UID of node </param>   
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public RsltString getTopNode(ref RsltString p_UID) {
      RsltString wParentUID;
      RsltString wRslt;
      wParentUID = getParentID(ref p_UID);
      if (wParentUID.notOK()) {
        wRslt = new RsltString();
        wRslt.setRsltStat(wParentUID);
      } else {
        // The recursion climbs through parents until it reaches a parent of "0"; the node reached
        // there is the root and is returned.
        if (wParentUID.theString != "0") {
          wRslt = getTopNode(ref wParentUID);
        } else {
          wRslt = p_UID;
        }
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getTopNode([1])' failed.");
      }
      return wRslt;
    }

    /// <summary>Returns UID of that parent element, that is the first within 
    /// its parent path, which is of the passed element type.</summary>
    /// <param name="p_tNodeElem">Top node element type name.</param> 
    /// <param name="p_UID">UID of the node in question.</param>  
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>   
    public RsltString getTopNode(ref RsltString p_tNodeElem, 
                                 ref RsltString p_UID) {
      RsltString wParentUID;
      RsltString wParentName;
      RsltString wRslt;
      wParentUID = getParentID(ref p_UID);
      if (wParentUID.notOK()) {
        wRslt = new RsltString();
        wRslt.setRsltStat(wParentUID);
      }  else {
        if (wParentUID.theString != "0") {
          wRslt = getTopNode(ref p_tNodeElem, ref wParentUID);
          // No node above is of the type: this node counts where it is.
          if (wRslt.isInStat(RsltStatVal.isEmpty)) {
            wParentName = getNodeName((string)p_UID);
            if (wParentName.theString == p_tNodeElem.theString) {
              wRslt = p_UID;
            }
          }
        } else {
          wParentName = getNodeName((string)p_UID);
          // At the root: if its name differs from the passed type, the result is isEmpty;
          // otherwise the root UID is returned.
          if (wParentName.theString != p_tNodeElem.theString) {
            /* Not found as opposite to empty or error. */
            wRslt = new RsltString();
            wRslt.setRsltStat(RsltStatVal.isEmpty, "");            
          } else {
            wRslt = p_UID;
          }
        }
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.getTopNode([2])' failed.");
      }
      return wRslt;
    }
    
    /// <summary>Imports a XmlDocument document into the verified XML 
    /// data base.
    /// </summary>
    /// <param name="p_XMLdoc">XmlDocument XML object.</param>
    /// <returns> 
    /// RsltString object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    public RsltString importXML(ref XmlDocument p_XMLdoc) {
      string wParentID;
      int wNodeNum, wI;

      XmlNode waNode;
      XmlNodeType wNodeType;
      RsltString wRslt = new RsltString();
      string wRootNodeID;

      try {
         /* Commence transaction */
        wParentID = "0";
        wNodeNum = p_XMLdoc.ChildNodes.Count;

        XmlNodeList wchildNodeLst = p_XMLdoc.SelectNodes("/*");  
        if (1 != wchildNodeLst.Count) {
          wRslt.setInError("No root node found.");
        } else {
          // The transaction is opened only after the root check, so a missing root returns without
          // anything needing to be rolled back.
          wRslt.setRsltStat(startTrans());
        }

        if (wRslt.isOK()) {
          waNode = wchildNodeLst.Item(0);
          // Get root node
          wRslt = getUID(ref waNode);
          wRootNodeID = wRslt.theString;
          // The root is written under parent "0". The top-node lookups and the "NOT (UID = '0')"
          // filters rely on "0" being the parent of root nodes.
          wRslt.checkRslt(writeNodes(ref waNode, ref wParentID, 
                                               ref wRootNodeID));
  
          // Child nodes above document element 
          for (wI = 0; wI < wNodeNum && isOK(); wI++) {
            waNode = p_XMLdoc.ChildNodes.Item(wI);
            wNodeType = waNode.NodeType;
            // Nodes above the document element such as the XML declaration, DOCTYPE, comments and
            // processing instructions are attached to the root node's UID and not to "0".
            if (XmlNodeType.Element != wNodeType) {
              wRslt.checkRslt(writeAMetaNode(ref waNode, ref wRootNodeID)); 
            }         
          }
        }
      } catch(Exception ex) {
        wRslt.setRsltByExcp(ex);
      }
      // Commit happens only if every step succeeded, including any exception caught above;
      // otherwise the whole import is rolled back so that no partial tree is left behind.
      if (wRslt.isOK()) {
        wRslt.checkRslt(commit());
      } else {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.importXML(..)' failed.");
        wRslt.addRsltAddInfo("Transaction rolled back.");
        rollBack();
      }
      return wRslt;
    }

    /// <summary>Rolls back the current transaction.</summary>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt rollBack() {
      Rslt wRslt = m_DB.rollBack2();
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.startTrans()' failed.");
      }
      return wRslt;
    }

    /// <summary>Starts a transaction in case the data base has transaction
    /// functionality.</summary>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt startTrans() {
      Rslt wRslt = m_DB.startTrans2();
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.startTrans()' failed.");
      }
      return wRslt;
    }

    /// <summary>Parses the attributes from the given meta-node element.
    /// </summary>
    /// <param name="p_aNode">Node to be written</param>  
    /// <param name="p_pUID">Parent node's UID</param>  
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt writeAMetaNode(ref XmlNode p_aNode, ref string p_pUID) {
      int wA, wAttrNbr;
      
      string wField, wValue, wAttrName, wAttrVal;
      XmlNodeType wNodeType;
      int wNType;
      RsltString wRsltStr;
      Rslt wRslt = new Rslt(true);
      string wUID;
      XmlAttributeCollection wAttrib;
      try {
        wField  = p_aNode.Name;
        wNodeType  = p_aNode.NodeType;
        wNType     = (int)wNodeType;
        wValue     = p_aNode.Value;

        switch (wNodeType) {
          // Comments are accepted but not stored; they only fall through to the attribute step
          // below.
          case XmlNodeType.Comment: {
            break;
          }
          case XmlNodeType.DocumentType: {
            // The DOCTYPE value is made from its PUBLIC and SYSTEM ids, separated by a space, e.g.
            // "PUBLIC x SYSTEM y".
            wUID = "";
            wUID = p_aNode.OwnerDocument.DocumentType.PublicId;
            if (null != wUID) {
              wValue = "PUBLIC " + wUID;
            }
            wUID = p_aNode.OwnerDocument.DocumentType.SystemId;
            if (null != wUID) {
              wValue += " SYSTEM " + wUID;
            }
            // Does node already exist?
            wRsltStr = getUID(ref p_aNode);
            if (wRslt.checkRslt(wRsltStr)) {
              wUID = wRsltStr.theString;
              wRslt = writeNode2DB(ref wField, wNType, ref p_pUID, 
                                              ref wUID);
            } 
            if (wRslt.isOK()) {
              wRslt = writeValNode2DB(ref wUID, ref wValue);
            }
            break;
          }

          case XmlNodeType.ProcessingInstruction: {
            wRsltStr = getUID(ref p_aNode);
            wUID     = wRsltStr.theString;
            if (wRslt.checkRslt(wRsltStr)) {
              // An existing processing instruction with the same name under this parent is deleted
              // before the write, so a re-import keeps at most one of them. If more than one
              // matches, the delete reports an ambiguous result and the write is skipped.
              wRslt = delMetaNode(ref wField, wNType, ref p_pUID); 
            }
            if (wRslt.isOK()) {
            wRslt = writeNode2DB(ref wField, wNType, ref p_pUID, 
                                            ref wUID);
            }
            if (wRslt.isOK()) {
              wRslt = writeValNode2DB(ref wUID, ref wValue);
            }          
            break;
          }
          case XmlNodeType.XmlDeclaration: {
            wRsltStr = getUID(ref p_aNode);
            wUID     = wRsltStr.theString;
            if (wRslt.checkRslt(wRsltStr)) {
              wRslt = delMetaNode(ref wField, wNType, ref p_pUID);
            }
            if (wRslt.isOK()) {
              wRslt = writeNode2DB(ref wField, wNType, ref p_pUID, 
                                              ref wUID);
            }
            if (wRslt.isOK()) {
              wRslt = writeValNode2DB(ref wUID, ref wValue);
            }          
            break;
          }
          // Element, text and any other node types are rejected here; elements go through
          // writeANode instead.
          default: {
            wRslt.setInError("'" + wNodeType + "' is an unexpected type.");
            break;
          }
        }
        // Attributes of a meta node are stored against the parent UID and not the meta node's own
        // UID. A comment or instruction usually has none, so this loop rarely writes anything.
        if (wRslt.isOK()) {
          wAttrib = p_aNode.Attributes;
          if (null != wAttrib) {
            wAttrNbr = wAttrib.Count;
            for (wA = 0; wA < wAttrNbr; wA++) {
              wAttrName = wAttrib.Item(wA).Name;
              wAttrVal = wAttrib.Item(wA).Value;
              wRslt = writeAttrNode2DB(ref p_pUID, ref wAttrName, 
                                                ref wAttrVal);
              if (wRslt.notOK()) {
                wA = wAttrNbr;
              }
            }
          }
        }
      } catch (Exception ex) {
        wRslt.setRsltByExcp(ex);
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeAMetaNode(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Parses the attributes from the given XmlNode node element 
    /// and call writing to data base.
    /// </summary>
    /// <param name="p_aNode">Node to be written</param>  
    /// <param name="p_parentUID">Parent node's UID</param>  
    /// <returns> 
    /// RsltString object with the UID of the created node in the string.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>   
    protected RsltString writeANode(ref XmlNode p_aNode, ref string p_parentUID) {
      RsltString wRslt = getUID(ref p_aNode);
      string wUID;
      if (wRslt.isOK()) {
        wUID = wRslt.theString;
        wRslt.checkRslt(writeANode(ref p_aNode, ref p_parentUID, ref wUID));
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeANode([1])' failed.");
      }
      return wRslt;
    }

    /// <summary>Parses the attributes from the given XmlNode node element and 
    /// calls writing to data base.</summary>
    /// <param name="p_aNode">Node to be written</param>  
    /// <param name="p_parentUID">Parent node's UID</param>  
    /// <param name="p_UID">UID of this node</param>  
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>   
    protected Rslt writeANode(ref XmlNode p_aNode, ref string p_parentUID, ref string p_UID) {
      Rslt wRslt = new Rslt(true);
      int wA, wAttrNbr;
      
      string wField, wAttrName, wAttrVal;
      XmlNodeType wNodeType;
      int wNType;

      XmlAttributeCollection wAttrib;
      try {
        wField  = p_aNode.Name;  
        wNodeType  = p_aNode.NodeType;
        wNType     = (int)wNodeType;

        switch (wNodeType) {
          case XmlNodeType.ProcessingInstruction:
          case XmlNodeType.DocumentType:
          case XmlNodeType.XmlDeclaration: {
            // Meta node types must go through writeAMetaNode; finding one here is treated as a
            // programming error.
            wRslt.setInError("'" + wNodeType + "' is an unexpected type.");
            break;
          }
          default: {
            wRslt = writeNode2DB(ref wField, wNType, 
                                            ref p_parentUID, ref p_UID);
            break;
          }
        }
        if (wRslt.isOK()) {
          // Update of node guarantees that old attributes are dropped, 
          // therefor need for deleting here but.
          wRslt = delAttrs(ref p_UID);
          if (wRslt.isOK()) {
            wAttrib = p_aNode.Attributes;
            if (null != wAttrib) {
              wAttrNbr = wAttrib.Count;
              for (wA = 0; wA < wAttrNbr; wA++) {
                wAttrName = wAttrib.Item(wA).Name;
                // UID has been determined separately before.
                if ("UID" != wAttrName) {
                  wAttrVal = wAttrib.Item(wA).Value;
                  wRslt = writeAttrNode2DB(ref p_UID, ref wAttrName,
                                                   ref wAttrVal);
                  if (wRslt.notOK()) {
                    wA = wAttrNbr;
                  }
                }
              }
            }
          }
        }
      } catch (Exception ex) {
        wRslt.setRsltByExcp(ex);
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeANode([2])' failed.");
      }
      return wRslt;
    }

    /// <summary>Writes to database table <code>Attrib</code>.
    /// </summary>
    /// <param name="p_parentUID">Parent node's UID</param>    
    /// <param name="p_AttrName">Name of the attribute</param>   
    /// <param name="p_AttrVal">Value of the attribute</param>   
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt writeAttrNode2DB(ref string p_parentUID, ref string p_AttrName, 
                          ref string p_AttrVal) {
      Rslt wRslt;
      QuerySet wQSet = new QuerySet(3);
      wQSet.m_TableName = "Attrib";
      wQSet.addKeyCol("UIDpNode", p_parentUID);
      wQSet.addKeyCol("Name", p_AttrName);
      wQSet.addQCol("Value", p_AttrVal);
      // UIDpNode and Name together form the key, so writing an attribute that already exists
      // updates its value rather than adding a second row. getAttrVal relies on there being at
      // most one row per key.
      wRslt = m_DB.insertUpdate2(ref wQSet);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeAttrNode2DB(..)' failed.");
      }
      return wRslt;
    }
    
      /// <summary>Write information of XML data file to data base for 
    /// reinstantiation purpose.
    /// </summary>
    /// <param name="p_UID"></param>
    /// <param name="p_XMLfile"></param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    public Rslt writeFileInfo(ref string p_UID, ref string p_XMLfile) {
      Rslt wRslt;
      FileInfo wPath = new FileInfo(p_XMLfile);
      QuerySet wQSet = new QuerySet(3);
      wQSet.m_TableName = "XMLFile";
      // There is one file record per node UID. Name and directory are stored separately, e.g.
      // "C:\d\a.xml" gives the name "a.xml" and the path "C:\d".
      wQSet.addKeyCol("UIDpNode", p_UID);
      wQSet.addQCol("Name", wPath.Name);
      string wPathVal = wPath.DirectoryName;
      wQSet.addQCol("Path", wPathVal);
      wRslt = m_DB.insertUpdate2(ref wQSet);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeFileInfo(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Writes to database table <code>Node</code>.</summary>
    /// <param name="p_NodeName">Name of the node</param>
    /// <param name="p_NodeType">Type of the node</param>
    /// <param name="p_ParentUID">Parent node's UID</param>   
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt writeNode2DB(ref string p_NodeName, int p_NodeType, 
                    ref string p_ParentUID, ref string p_UID) {
      Rslt wRslt;
      QuerySet wQSet = new QuerySet(4);
      wQSet.m_TableName = "Node";
      // UID and parent UID are the key columns, so re-importing a node under the same parent
      // updates its name and type in place.
      wQSet.addKeyCol("UID", p_UID);
      wQSet.addKeyCol("UIDpNode", p_ParentUID);
      wQSet.addQCol("Name", p_NodeName);
      wQSet.addQCol("NodeType", p_NodeType.ToString());
      wRslt = m_DB.insertUpdate2(ref wQSet);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeNode2DB(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Write out the received node to database. </summary>
    /// <param name="p_aNode">Node to be written.</param>   
    /// <param name="p_UID">Node's UID</param>   
    /// <param name="p_parentUID">Parent node's UID</param>   
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>   
    protected Rslt writeNodes(ref XmlNode p_aNode, ref string p_parentUID, 
                                               ref string p_UID) {
      Rslt wRslt = writeANode(ref p_aNode, ref p_parentUID, ref p_UID);
      if (wRslt.isOK()) {
        wRslt = writeSubNodes(ref p_aNode, ref p_UID);
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeNodes([1])' failed.");
      }
      return wRslt;
    }

    /// <summary>Write out the received node to database. In principal the 
    /// same as un-buffered version.</summary>
    /// <param name="p_aNode">Node to be written.</param>  
    /// <param name="p_parentUID">Parent node's UID</param> 
    /// <returns> 
    /// RsltString object with the UID of the created node in the string.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected RsltString writeNodes(ref XmlNode p_aNode, ref string p_parentUID) {
      RsltString wRslt = getUID(ref p_aNode);
      string wUID = wRslt.theString;
      wRslt.checkRslt(writeANode(ref p_aNode, ref p_parentUID, ref wUID));
      if (wRslt.isOK()) {
        wRslt.checkRslt(writeSubNodes(ref p_aNode, ref wUID));
      }
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeNodes([2])' failed.");
      }
      return wRslt;
    }

    /// <summary>Write out sub nodes of received parent node to database 
    /// in case they exist. Will recall itself for nested sub nodes.
    /// </summary>
    /// <param name="p_aNode">Node for which all its sub node will be written.</param>
    /// <param name="p_parentUID">Parent node's UID</param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>   
    protected Rslt writeSubNodes(ref XmlNode p_aNode, ref string p_parentUID) {
      RsltString wUID;
      Rslt wRslt1 = new Rslt(true);
      XmlNode wXMLChildNode;
      int wAN, wI;
      XmlNodeList wXMLChildLst = p_aNode.ChildNodes;
      // The child list is built from the rows stored under this parent before any writing; every
      // child written in this pass is struck off it, and after a pass without errors whatever
      // remains is deleted, so a re-import drops nodes that are no longer present in the XML.
      XMLDBChildNodeLst wChildNodeLst = new XMLDBChildNodeLst(this, ref p_parentUID);
      XmlNodeType wXMLNodeType;
      string wUIDstr;

      if (wRslt1.checkRslt(wChildNodeLst)) {
        if (wXMLChildLst.Count > 0) {
          wXMLNodeType = wXMLChildLst.Item(0).NodeType;
          // The first child decides the mode. If it is text or an entity reference and no element
          // child follows, the whole InnerText of the parent is stored as one value on the parent
          // itself; text mixed with elements is reported by the element mode below.
          if ((XmlNodeType.Text == wXMLNodeType || 
              XmlNodeType.EntityReference == wXMLNodeType) && null == p_aNode.SelectSingleNode("*")) {
            //PCDATA node uninterruptedly in parent node element.
            wRslt1 = writeTxtNode(p_aNode.InnerText, ref p_parentUID);
            if (wRslt1.isOK()) {
              // The parent UID is struck off the list because the text is stored under the parent
              // and not under its own child node.
              wRslt1 = wChildNodeLst.removeFromLst(ref p_parentUID);
            }
          } else {
            wAN = wXMLChildLst.Count;
            for (wI = 0; wI < wAN; wI++) {
              wXMLChildNode = wXMLChildLst.Item(wI);
              XmlNodeType wXMLChildType = wXMLChildNode.NodeType;
              // In element mode a text child sets the error and the loop goes on with the next
              // child; the error status stays, so the stale-node cleanup after the loop is
              // skipped.
              if (XmlNodeType.Text == wXMLChildType) {
                wRslt1.setInError("Further sub nodes as text detected!");
                continue;
              }
              wUID = writeNodes(ref wXMLChildNode, ref p_parentUID);
              if (wRslt1.checkRslt(wUID)) {
                wUIDstr = wUID.theString;
                // The result of the strike-off replaces wRslt1, so a failed strike-off ends the
                // loop just as a failed write does.
                wRslt1 = wChildNodeLst.removeFromLst(ref wUIDstr);
              }
              if (wRslt1.notOK()) {
                wI = wAN;
              }
            }
          }
        }
      }
      // Stale children are only deleted when every write succeeded; after a partial failure,
      // deleting by an incomplete list would remove rows that are still valid.
      if (wRslt1.isOK()) {
        wChildNodeLst.deleteRemNodes();
      }
      if (wRslt1.notOK()) {
        wRslt1.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeSubNodes(..)' failed.");
      }
      return wRslt1;
    }

    /// <summary>Writes the content of the XML node as a text node element to 
    /// database.
    /// </summary>
    /// <param name="p_aTxtNode">XML text node element to be written.</param>
    /// <param name="p_parentUID">Parent node's UID</param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt writeTxtNode(ref XmlNode p_aTxtNode, ref string p_parentUID) {
      Rslt wRslt;
      string wTextVal = p_aTxtNode.Value;
      wRslt = writeTxtNode(ref wTextVal, ref p_parentUID);
      return wRslt;
    }

    /// <summary>Writes a text node element to database. Is a short cut for 
    /// writeValNode2DB with passed by aTxt string.
    /// </summary>
    /// <param name="p_aTxt">Value of the text node element.</param> 
    /// <param name="p_parentUID">Parent node's UID</param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt writeTxtNode(ref string p_aTxt, ref string p_parentUID) {
      Rslt wRslt = writeValNode2DB(ref p_parentUID, ref p_aTxt);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeTxtNode(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Writes a text node element to database. Is a short cut for 
    /// writeValNode2DB.
    /// </summary>
    /// <param name="p_aTxt">Value of the text node element.</param> 
    /// <param name="p_parentUID">Parent node's UID</param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns> 
    protected Rslt writeTxtNode(string p_aTxt, ref string p_parentUID) {
      Rslt wRslt = writeTxtNode(ref p_aTxt, ref p_parentUID);
      return wRslt;
    }

    /// <summary>Writes to database table <code>NodeVal</code>.</summary>
    /// <param name="p_aVal">The value of the node.</param> 
    /// <param name="p_parentUID">Parent node's UID</param>
    /// <returns> 
    /// Rslt object.
    /// <list type="table">
    ///   <listheader>
    ///     <term>Rslt.RsltStat</term>
    ///     <description>Ambiguous results where as they are:</description>
    ///   </listheader>
    ///   <item>
    ///     <term>-2</term>
    ///     <description> isFailure: General database failure</description>
    ///   </item>
    ///   <item>
    ///     <term>-1</term>
    ///     <description>isInError: Programming error</description>
    ///   </item>
    ///   <item>
    ///     <term>0</term>
    ///     <description>isEmpty: No entry found.</description>
    ///   </item>
    ///   <item>
    ///     <term>1</term>
    ///     <description>isOK: RsltString OK and matching.</description>
    ///   </item>
    /// </list>
    /// </returns>
    protected Rslt writeValNode2DB(ref string p_parentUID, ref string p_aVal) {
      Rslt wRslt;
      QuerySet wQSet = new QuerySet(2);
      wQSet.m_TableName = "NodeVal";
      // There is one value row per node, keyed on that node's UID; writing again overwrites the
      // previous value.
      wQSet.addKeyCol("UIDpNode", p_parentUID);
      wQSet.addQCol("Value", p_aVal);
      wRslt = m_DB.insertUpdate2(ref wQSet);
      if (wRslt.notOK()) {
        wRslt.addRsltAddInfo("'RG.XMLDB.XMLDBbasics.writeValNode2DB(..)' failed.");
      }
      return wRslt;
    }

    /// <summary>Constructor takes the data base connection and connects to 
    /// the unique-ID server on the passed host.
    /// </summary>
    protected XMLDBbasics(RGSQL2 p_DB, string p_UIDservHostName) : base() {
      setOK();
      m_DB = p_DB;
      // The UID client is created only when the database object reports OK.
      if (checkRslt(m_DB)) {
        m_UIDServ = new UIDClient(p_UIDservHostName);
        checkRslt(m_UIDServ);
      }
      if (notOK()) {
        addRsltAddInfo("'RG.XMLDB.XMLDBbasics.XMLDBbasics([1])' failed.");
      }  
    }

    /// <summary>Copies essential fields from another such class object 
    /// to the new one.</summary>
    protected XMLDBbasics(ref XMLDBbasics p_xDB) : base(){
      // The copy shares the database connection and the UID client with the source object; they
      // are not duplicated.
      setRsltStat(p_xDB);
      m_DB = p_xDB.m_DB;
      m_UIDServ = p_xDB.m_UIDServ;
    }

  }

}
