namespace QUARELOR.Basics {
  using System;
  using System.Xml;
  using System.Windows.Forms;
  using RG.Basics;

  /// <summary>
  /// Base for all list entries: a UID and a title, both never null after construction unless set to
  /// null afterwards.
  /// </summary>
  public class BaseContainer {
    protected string m_UID;
    protected string m_Title;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    public BaseContainer(string p_Title) {
      // Runs before the title is assigned, so the UID stays an empty string when only a title is
      // given.
      this.init();
      this.m_Title = p_Title;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_UID">
    /// A <see cref="System.String"/>: The UID
    /// </param>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    public BaseContainer(string p_UID, string p_Title) {
      this.init();
      this.m_UID = p_UID;
      this.m_Title = p_Title;
    }

    /// <summary>
    /// The title
    /// </summary>
    public string Title {
      get {
        return m_Title;
      }
      set {
        m_Title = value;
      }
    }

    /// <summary>
    /// The UID
    /// </summary>
    public string UID {
      get {
        return m_UID;
      }
      set {
        m_UID = value;
      }
    }

    /// <summary>
    /// Initialiazes all class variables to empty strings
    /// </summary>
    private void init() {
      this.m_Title = "";
      this.m_UID = "";
    }
  } // endClass BaseContainer

  /// <summary>
  /// Base simple list of containers
  /// </summary>
  public class BaseContLst : RsltLst {
    #region construction
    /// <summary>
    /// Constructor
    /// </summary>
    public BaseContLst() {
      // Starts in the OK state, so a list that is never loaded, or one whose load succeeds,
      // reports no error.
      base.setOK();
    }
    #endregion construction

    #region access
    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index
    /// </param>
    /// <returns>
    /// A <see cref="System.Object"/>: The container instance
    /// </returns>
    public object getItem(int p_index) {
      object rslt = base[p_index];
      return rslt;
    } // endAccess

    /// <summary>
    /// Stores a given item in the list at a specified position
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index where the new item should be stored
    /// </param>
    /// <param name="p_Obj">
    /// A <see cref="System.Object"/>: The container instance
    /// </param>
    public void setItem(int p_index, object p_Obj) {
      base[p_index] = p_Obj;
    } // endAccess
    #endregion access

    #region manipulation
    /// <summary>
    /// Sets all UIDs within the list to empty strings
    /// </summary>
    /// <remarks>
    /// Required for reloading the list from source.
    /// </remarks>
    public virtual void resetUIDs() {
      BaseContainer cDoc;
      int ctDoc = this.Count;
      for (int i = 0; i < ctDoc; i++) {
        cDoc = (BaseContainer)base[i];
        // With empty UIDs the entries no longer point at their stored nodes, so the next write-out
        // treats them as new.
        cDoc.UID = "";
      }
    }
    #endregion manipulation
  } // endClass BaseContLst

  /// <summary>
  /// A titled entry that points at another document through RefUID.
  /// </summary>
  public class Ref2Doc : BaseContainer {
    // The UID of the referenced document
    protected string m_RefUID;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    public Ref2Doc(string p_Title)
      : base(p_Title) {
      // Runs after the base constructor, so RefUID is empty here and set only by the constructors
      // that take it.
      this.init();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_RefUID">
    /// A <see cref="System.String"/>: The UID of the referenced document
    /// </param>
    public Ref2Doc(string p_Title, string p_RefUID) :
      base (p_Title) {
      this.init();
      this.m_RefUID = p_RefUID;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_UID">
    /// A <see cref="System.String"/>: The UID
    /// </param>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_RefUID">
    /// A <see cref="System.String"/>: The UID of the referenced document
    /// </param>
    public Ref2Doc(string p_UID, string p_Title, string p_RefUID) :
      base (p_UID, p_Title) {
      this.init();
      this.m_RefUID = p_RefUID;
    }

    public string RefUID {
      get {
        return m_RefUID;
      }
      set {
        m_RefUID = value;
      }
    }

    /// <summary>
    /// Initialiazes all class variables to empty strings
    /// </summary>
    private void init() {
      this.m_RefUID = "";
    }
  } // endClass Ref2Doc

  /// <summary>
  /// List based on BaseContLst to hold instances of Ref2Doc
  /// </summary>
  public class Ref2DocLst : BaseContLst {
    /// <summary>
    /// Element name of the child nodes this list reads and writes; it must be the same for loading
    /// and saving, or saved entries are not found again.
    /// </summary>
    protected string m_XType;

    #region construction
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_XType">
    /// A <see cref="System.String"/>: The type of sub node
    /// </param>
    public Ref2DocLst(string p_XType) {
      m_XType = p_XType;
    }
    #endregion construction

    #region access
    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index
    /// </param>
    /// <returns>
    /// A <see cref="Ref2Doc"/>: The instance
    /// </returns>
    public new Ref2Doc this[int p_index] {
      get {
        Ref2Doc rslt = (Ref2Doc)getItem(p_index);
        return rslt;
      }
      set {
        setItem(p_index, value);
      }
    }
    #endregion access

    #region YAMLsupport
    /// <summary>
    /// Loads the instance from a YAML document
    /// </summary>
    /// <param name="p_XNode">
    /// A <see cref="RsltXMLNode"/>: Node to be processed
    /// </param>
    /// <param name="p_LstBox">
    /// A <see cref="ListBox"/>: Associated list box to display names of assigned TS
    /// </param>
    public void loadYSDown(RsltXMLNode p_XNode, ListBox p_LstBox) {
      XmlNodeList xNl;
      int ctTCs, i;
      Ref2Doc newRef;
      RsltXMLNode curNd;
      string refUID, title;
      // check if document is ok
      xNl = p_XNode.m_xNode.SelectNodes("./" + m_XType);
      ctTCs = xNl.Count;
      for (i = 0; i < ctTCs; i++) {
        curNd = (RsltXMLNode)xNl.Item(i);
        refUID = (string)curNd.getAttrVal("RefUID");
        title = (string)curNd.getAttrValFromHtml("Title");
        newRef = new Ref2Doc(curNd.UID, title, refUID);
        this.Add(newRef);
        // The list box gets the titles in the same order as the list, so a list box index equals
        // the list index.
        p_LstBox.Items.Add(title);
      } // endLoop reqs
    } // endMethod loadYSDown

    /// <summary>
    /// Writes the complete contents of this instance to the YAML doc
    /// </summary>
    /// <param name="p_Node">
    /// A <see cref="RsltXMLNode"/>: The node to write to
    /// </param>
    /// <remarks>
    /// The node will be expanded to accommodate all necessary sub nodes
    /// </remarks>
    public virtual void loadYSUp(RsltXMLNode p_Node) {
      Ref2Doc lstDoc;
      RsltXMLNode subNd;
      int ctDoc = this.Count;
      for (int i = 0; i < ctDoc; i++) {
        lstDoc = this[i];
        subNd = p_Node.appNode(m_XType);
        subNd.addUID(lstDoc.UID);
        subNd.addAttribAsHtml("Title", lstDoc.Title);
        subNd.addAttrib("RefUID", lstDoc.RefUID);
      }
    } // endMethod loadYSUp
    #endregion YAMLsupport
  } // endClass Ref2DocLst

  /// <summary>
  /// Instance type containing the UID of a document referenced an additional value
  /// </summary>
  public class Ref2DocVal : Ref2Doc {
    protected string m_Val;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    public Ref2DocVal(string p_Title) :base(p_Title) {
      this.init();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_RefUID">
    /// A <see cref="System.String"/>: The UID of the referenced document
    /// </param>
    public Ref2DocVal(string p_Title, string p_RefUID) :
      base (p_Title, p_RefUID) {
      this.init();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_UID">
    /// A <see cref="System.String"/>: The UID
    /// </param>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_RefUID">
    /// A <see cref="System.String"/>: The UID of the referenced document
    /// </param>
    /// <param name="p_Val">
    /// A <see cref="System.String"/>: The value
    /// </param>
    public Ref2DocVal(string p_UID, string p_Title, string p_RefUID, 
                      string p_Val) :
      base (p_UID, p_Title, p_RefUID) {
      this.init();
      this.m_Val = p_Val;
    }

    public string Val {
      get {
        return m_Val;
      }
      set {
        m_Val = value;
      }
    }

    /// <summary>
    /// Initialiazes all class variables to empty strings
    /// </summary>
    private void init() {
      this.m_Val = "";
    }
  } // endClass Ref2DocVal

  /// <summary>
  /// List based on BaseContLst to hold instances of Ref2DocVal
  /// </summary>
  public class Ref2DocValLst : Ref2DocLst {

    #region construction
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_XType">
    /// A <see cref="System.String"/>: The type of sub node
    /// </param>
    public Ref2DocValLst(string p_XType) : base(p_XType) {
    }
    #endregion construction

    #region access
    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index
    /// </param>
    /// <returns>
    /// A <see cref="Ref2DocVal"/>: The instance
    /// </returns>
    public new Ref2DocVal this[int p_index] {
      get {
        Ref2DocVal rslt = (Ref2DocVal)getItem(p_index);
        return rslt;
      }
      set {
        setItem(p_index, value);
      }
    }
    #endregion access

    #region YAMLsupport

      /// <summary>
      /// Writes the complete contents of this instance to the YAML doc
      /// </summary>
      /// <param name="p_Node">
      /// A <see cref="RsltXMLNode"/>: The node to write to
      /// </param>
      /// <remarks>
      /// The node will be expanded to accommodate all necessary sub nodes
      /// </remarks>
      public override void loadYSUp(RsltXMLNode p_Node) {
      Ref2DocVal lstDoc;
      RG.Basics.RsltXMLNode subNd;
      int ctDoc = this.Count;
      for (int i = 0; i < ctDoc; i++) {
        lstDoc = this[i];
        subNd = p_Node.appNode(m_XType);
        subNd.addUID(lstDoc.UID);
        subNd.addAttrib("RefUID", lstDoc.RefUID);
        subNd.addAttribAsHtml("Title", lstDoc.Title);
        // The Location attribute is written only for a non-empty value, so an empty Val leaves no
        // attribute in the document.
        if (lstDoc.Val.Length > 0) {
          subNd.addAttribAsHtml("Location", lstDoc.Val);
        }
      } // endLoop adding documents
    } // endMethod loadYSUp

    /// <summary>
    /// Loads the instance from a YAML document
    /// </summary>
    /// <param name="p_XNode">
    /// A <see cref="RsltXMLNode"/>: Node to be processed
    /// </param>
    /// <param name="p_LstBox">
    /// A <see cref="ListBox"/>: Associated list box to display names of assigned TS
    /// </param>
    public void loadYSDown(RsltXMLNode p_XNode, ListBox p_LstBox) {
      XmlNodeList xNl;
      int ctTCs, i;
      Ref2DocVal newRef;
      RsltXMLNode curNd;
      string val, refUID, title;
      // check if document is ok
      xNl = p_XNode.m_xNode.SelectNodes("./" + m_XType);
      ctTCs = xNl.Count;
      for (i = 0; i < ctTCs; i++) {
        curNd = (RsltXMLNode)xNl.Item(i);
        val = (string)curNd.getAttrValFromHtml("Location");
        refUID = (string)curNd.getAttrVal("RefUID");
        title = (string)curNd.getAttrValFromHtml("Title");
        newRef = new Ref2DocVal(curNd.UID, title, refUID, val);
        this.Add(newRef);
        p_LstBox.Items.Add(title);
      } // endLoop reqs
    } // endMethod loadYSDown
    #endregion YAMLsupport
  } // endClass Ref2DocValLst

  /// <summary>
  /// Instance type containing the UID of a BLOB in addition to file description
  /// </summary>
  public class Ref2File : Ref2Doc {
    protected string m_CType;
    protected string m_DT;
    protected string m_FName;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_BlobUID">
    /// A <see cref="System.String"/>: The UID of the referenced BLOB
    /// </param>
    /// <param name="p_Ctype">
    /// A <see cref="System.String"/>: The content type
    /// </param>
    /// <param name="p_DT">
    /// A <see cref="System.String"/>: The date when the file was uploaded
    /// </param>
    /// <param name="p_FName">
    /// A <see cref="System.String"/>: The file name
    /// </param>
    public Ref2File(string p_Title, string p_BlobUID, string p_Ctype,
                    string p_DT, string p_FName) :
      base (p_Title, p_BlobUID) {
      this.init(p_Ctype, p_DT, p_FName);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_UID">
    /// A <see cref="System.String"/>: The UID
    /// </param>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_BlobUID">
    /// A <see cref="System.String"/>: The UID of the referenced BLOB
    /// </param>
    /// <param name="p_Ctype">
    /// A <see cref="System.String"/>: The content type
    /// </param>
    /// <param name="p_DT">
    /// A <see cref="System.String"/>: The date when the file was uploaded
    /// </param>
    /// <param name="p_FName">
    /// A <see cref="System.String"/>: The file name
    /// </param>
    public Ref2File(string p_UID, string p_Title, string p_BlobUID, 
                    string p_Ctype, string p_DT, string p_FName) :
      base (p_UID, p_Title, p_BlobUID) {
        this.init(p_Ctype, p_DT, p_FName);
    }

    public string CType {
      get {
        return m_CType;
      }
      set {
        m_CType = value;
      }
    }
    public string DT {
      get {
        return m_DT;
      }
      set {
        m_DT = value;
      }
    }
    public string FName {
      get {
        return m_FName;
      }
      set {
        m_FName = value;
      }
    }

    /// <summary>
    /// Initialiazes all class variables
    /// </summary>
    private void init(string p_Ctype, string p_DT, string p_FName) {
      this.m_CType = p_Ctype;
      this.m_DT = p_DT;
      this.m_FName = p_FName;
    }
  } // endClass Ref2File

  /// <summary>
  /// List based on BaseContLst to hold instances of Ref2File
  /// </summary>
  public class Ref2FileLst : Ref2DocLst {
    
    #region construction
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_XType">
    /// A <see cref="System.String"/>: The type of sub node
    /// </param>
    public Ref2FileLst(string p_XType) : base(p_XType) {
    }
    #endregion construction

    #region access
    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index
    /// </param>
    /// <returns>
    /// A <see cref="Ref2File"/>: The instance
    /// </returns>
    public new Ref2File this[int p_index] {
      get {
        Ref2File rslt = (Ref2File)getItem(p_index);
        return rslt;
      }
      set {
        setItem(p_index, value);
      }
    }
    #endregion access

    #region YAMLsupport

      /// <summary>
      /// Loads the instance from a YAML document
      /// </summary>
      /// <param name="p_XNode">
      /// A <see cref="RsltXMLNode"/>: Node to be processed
      /// </param>
      /// <param name="p_LstBox">
      /// A <see cref="ListBox"/>: Associated list box to display names of assigned TS
      /// </param>
    public void loadYSDown(RsltXMLNode p_XNode, ListBox p_LstBox) {
      try {
        int ctTCs, idx, curIx, sx, ix;
        Ref2File newRef;
        RsltXMLNode curNd;
        IdexdNode idxNode;
        IdexdNodeLst idxNl = new IdexdNodeLst();
        string blobUID, ctype, dt, fname, ix1, title;
        // ordering the files (bad conceived intrinsically as files are simple string arrays)
        XmlNodeList xNl = p_XNode.m_xNode.SelectNodes("./" + m_XType);
        // check if document is ok
        ctTCs = xNl.Count;
        // With no child nodes, nothing is added and the result state stays as it was.
        if (ctTCs > 0) {
          curNd = (RsltXMLNode)xNl.Item(0);
          // A sentinel with index 9999 always sits at the end, so every index below it finds an
          // insertion point; it carries the first node only as filler and is not read when all
          // indexes are below 9999.
          idxNode = new IdexdNode(9999, curNd);
          idxNl.Add(idxNode);
          sx = 1;
          for (idx = 0; idx < ctTCs; idx++) {
            curNd = (RsltXMLNode)xNl.Item(idx);
            ix1 = (string)curNd.getAttrVal("Idx");
            // Convert.ToInt32 turns a missing attribute (null) into 0 and throws FormatException
            // on non-numeric text; that exception is recorded by the catch below.
            curIx = System.Convert.ToInt32(ix1);
            for (ix = 0; ix < sx; ix++) {
              idxNode = idxNl[ix];
              // A node goes in front of the first entry with a strictly larger index, so equal
              // indexes keep their document order. For example, Idx 2, 0, 1 gives [2, 9999], then
              // [0, 2, 9999], then [0, 1, 2, 9999].
              if (curIx < idxNode.ix) {
                idxNode = new IdexdNode(curIx, curNd);
                idxNl.Insert(ix, idxNode);
                // Ends the inner scan after the one insertion, so each node is inserted at most
                // once.
                ix = sx;
              }
            }
            // The scan limit grows with the list, so later nodes are compared against every entry
            // inserted so far.
            sx = idxNl.Count;
          }
          // reading the files in the proper order
          for (idx = 0; idx < ctTCs; idx++) {
            idxNode = idxNl[idx];
            curNd = idxNode.node;
            blobUID = (string)curNd.getAttrVal("BlobUID");
            ctype = (string)curNd.getAttrValFromHtml("ContentType");
            dt = (string)curNd.getAttrValFromHtml("DateTime");
            fname = (string)curNd.getAttrValFromHtml("FileName");
            title = (string)curNd.getAttrValFromHtml("Title");
            newRef = new Ref2File(curNd.UID, title, blobUID, ctype, dt, fname);
            this.Add(newRef);
            p_LstBox.Items.Add(title);
          } // endLoop reqs
        } // endif at least one entry
      } catch (Exception e) {
        // Any failure is stored in the list's result state instead of thrown; entries added before
        // the failure stay in the list and in the list box.
        base.setRsltByExcp(e);
      }

    } // endMethod loadYSDown

    /// <summary>
    /// Writes the complete contents of this instance to the YAML doc
    /// </summary>
    /// <param name="p_Node">
    /// A <see cref="RsltXMLNode"/>: The node to write to
    /// </param>
    /// <remarks>
    /// The node will be expanded to accommodate all necessary sub nodes
    /// </remarks>
    public override void loadYSUp(RsltXMLNode p_Node) {
      Ref2File lstDoc;
      RsltXMLNode subNd;
      int ctDoc = this.Count;
      for (int i = 0; i < ctDoc; i++) {
        lstDoc = this[i];
        subNd = p_Node.appNode(m_XType);
        subNd.addUID(lstDoc.UID);
        // The referenced BLOB UID goes to the attribute "BlobUID", which is the name the loader
        // reads.
        subNd.addAttrib("BlobUID", lstDoc.RefUID);
        subNd.addAttrib("ContentType", lstDoc.CType);
        subNd.addAttrib("DateTime", lstDoc.DT);
        // Idx is the position in this list, so loading sorts the files back into the same order.
        subNd.addAttrib("Idx", System.Convert.ToString(i));
        subNd.addAttribAsHtml("FileName", lstDoc.FName);
        subNd.addAttribAsHtml("Title", lstDoc.Title);
      } // endLoop adding documents
    } // endMethod loadYSUp
    #endregion YAMLsupport
  } // endClass Ref2FileLst

  /// <summary>
  /// Instance type containing the UID to a TC/TS file in addition plus extra 
  /// properties
  /// </summary>
  public class RefTCInfo : Ref2Doc {
    private bool m_IsSet;
    private string m_Type;
    // The expected duration to execute the test case/test case set (minutes)
    public string m_ExpDur;
    // The total number of test cases
    public string m_TotTCs;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    public RefTCInfo(string p_Title) :base(p_Title) {
      this.init();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_RefUID">
    /// A <see cref="System.String"/>: The UID of the referenced test case
    /// </param>
    /// <param name="p_Type">
    /// A <see cref="System.String"/>: The type of the referenced test case (tcs/tc)
    /// </param>
    public RefTCInfo(string p_Title, string p_RefUID, string p_Type) :
      base (p_Title, p_RefUID) {
      this.init();
      // Goes through setType so IsSet always matches Type.
      this.setType(ref p_Type);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_UID">
    /// A <see cref="System.String"/>: The UID
    /// </param>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The title
    /// </param>
    /// <param name="p_RefUID">
    /// A <see cref="System.String"/>: The UID of the referenced test case
    /// </param>
    /// <param name="p_Type">
    /// A <see cref="System.String"/>: The type of the referenced test case (tcs/tc)
    /// </param>
    public RefTCInfo(string p_UID, string p_Title, string p_RefUID, 
                    string p_Type) :
      base (p_UID, p_Title, p_RefUID) {
      this.init();
      this.setType(ref p_Type);
    }

    /// <summary>
    /// Type information (tcs/tc)
    /// </summary>
    public string Type {
      get {
        return m_Type;
      }
      set {
        // Setting Type also recomputes IsSet; a null value throws NullReferenceException in
        // setType.
        this.setType(ref value);
      }
    }

    /// <summary>
    /// Test case Set info (true only if Type = tcs)
    /// </summary>
    public bool IsSet {
      get {
        return m_IsSet;
      }
    }

    /// <summary>
    /// Initialiazes all class variables
    /// </summary>
    private void init() {
      this.m_ExpDur = "";
      this.m_TotTCs = "";
      this.m_Type = "";
      this.m_IsSet = false;
    }

    /// <summary>
    /// Sets the test case type
    /// </summary>
    /// <param name="p_Type">
    /// A <see cref="System.String"/>: The type
    /// </param>
    /// <remarks>
    /// Also sets the IsSet attribute accordingly
    /// </remarks>
    private void setType(ref string p_Type) {
      this.m_Type = p_Type;
      // Only the exact lowercase "tcs" counts as a set; "TCS" or "tc" leave IsSet false.
      this.m_IsSet = (m_Type.CompareTo("tcs")== 0);
    }
  } // endClass RefTCInfo

  /// <summary>
  /// List based on BaseContLst to hold instances of RefTCInfo
  /// </summary>
  public class RefTCInfoLst : Ref2DocLst {
    
    #region construction
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_XType">
    /// A <see cref="System.String"/>: The type of sub node
    /// </param>
    public RefTCInfoLst(string p_XType) : base(p_XType) {
    }
    #endregion construction

    #region access
    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index
    /// </param>
    /// <returns>
    /// A <see cref="RefTCInfo"/>: The instance
    /// </returns>
    public new RefTCInfo this[int p_index] {
      get {
        RefTCInfo rslt = (RefTCInfo)getItem(p_index);
        return rslt;
      }
      set {
        setItem(p_index, value);
      }
    }
    #endregion access
  } // endClass RefTCInfoLst

  /// <summary>
  /// Node with Index for sorting
  /// </summary>
  public class IdexdNode {
    // index
    private int m_ix;
    // node
    private RsltXMLNode m_Node;
    
    public IdexdNode(int p_Ix, RsltXMLNode p_Node) {
      this.m_ix = p_Ix;
      this.m_Node = p_Node;
    }

    /// <summary>
    /// Index
    /// </summary>
    public int ix {
      get {
        return m_ix;
      }
    }
    /// <summary>
    /// Associated node
    /// </summary>
    public RsltXMLNode node {
      get {
        return m_Node;
      }
    }
  } // endClass IdexdNode

  /// <summary>
  /// List of Indexed nodes
  /// </summary>
  public class IdexdNodeLst : System.Collections.ArrayList {
    public IdexdNodeLst() {
    }

    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index of the instance to return
    /// </param>
    /// <returns>
    /// A <see cref="IdexdNode"/>: The instance
    /// </returns>
    public new IdexdNode this[int p_index] {
      get {
        IdexdNode rslt = (IdexdNode)base[p_index];
        return rslt;
      }
      set {
        base[p_index] = value;
      }
    }
  }
} // endNamespace
