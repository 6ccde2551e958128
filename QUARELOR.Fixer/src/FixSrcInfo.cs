namespace QUARELOR.Fixer {
  using QUARELOR.Basics;
  using RG.Basics;

  /// <summary>
  /// One source entry of a fix (a FixEntry element): the file name is the title.
  /// </summary>
  public class FixSrcInfo : BaseContainer {
    // ISO date and time of the source version (DateTime)
    public string m_DateTime;
    // Path of the source file (Path)
    public string m_Path;
    // Version of the source file (Rel)
    public string m_Rel;
    // Source server holding the file (SrcSrv)
    public string m_Server;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Title">
    /// A <see cref="System.String"/>: The file name
    /// </param>
    public FixSrcInfo(string p_Title) : base(p_Title) {
      this.m_DateTime = "";
      this.m_Path = "";
      this.m_Rel = "";
      this.m_Server = "";
    }
  } // endClass FixSrcInfo

  /// <summary>
  /// The source entries of a fix, in the order of the list box showing them.
  /// </summary>
  public class FixSrcInfoLst : BaseContLst {
    /// <summary>
    /// Retrieves an item form the list
    /// </summary>
    /// <param name="p_index">
    /// A <see cref="int"/>: The index
    /// </param>
    /// <returns>
    /// A <see cref="FixSrcInfo"/>: The instance
    /// </returns>
    public new FixSrcInfo this[int p_index] {
      get {
        return (FixSrcInfo)getItem(p_index);
      }
      set {
        setItem(p_index, value);
      }
    }
  } // endClass FixSrcInfoLst
}
