using System;
using System.Collections;

namespace RG.Basics {

	/// <summary> This class is a simple container for a result status
	/// code (int) and a list of additiona Information of type string.
	/// Whenever a caller calls a method, which might fail due to a number
	/// of reasons, he should request such an object in advance. The method
	/// will set it accordingly, so that the caller can handle this situation
	/// properly.
	/// </summary>
	public class Rslt : IRslt {
		
		/// <summary>container for evironment dependent data</summary>
		protected ArrayList			m_ResInfo;		
		/// <summary>a return status code</summary>
		protected int				m_ResStat;		

		#region contructors

		/// <summary>Contructs a Rslt object.</summary>
		public Rslt() {
			init();
		}
		
		/// <summary>Contructs a Rslt object.</summary>
		/// <param name="p_isOK">about status of return code</param>
		public Rslt(bool p_isOK) {
			// The flag only chooses between isOK and inError; no messages are added, so the info
			// list stays null until the first message arrives.
			init();
			if (p_isOK) {
				m_ResStat = RsltStatVal.isOK;
			} else {
				m_ResStat = RsltStatVal.inError;
			}
		}
	
		/// <summary>Contructs a Rslt object.</summary>
		public Rslt(IRslt p_aRes) {
			init();
			// Takes the status of the source and appends copies of its message references, so
			// later additions to either list do not show up in the other.
			setRsltStat(p_aRes);	
		}

		/// <summary>Contructs a Rslt object.</summary>
		public Rslt(ref Rslt p_aRes) {
			init();
			setRsltStat(p_aRes);	
		}

		/// <summary>Contructs a Rslt object.</summary>
		public Rslt(int p_aResStat) {
			init();
			setRsltStat(p_aResStat);
		}

		/// <summary>Contructs a Rslt object.</summary>
		public Rslt(int p_aResStat, string p_LastMsg) {
			init();
			setRsltStat(p_aResStat, p_LastMsg);
		}
		#endregion

		#region methods

		/// <summary>
		/// Appends an additional string entry. This method is used
		/// to generate messages with containers.
		/// <b>Method may</b> be used by clients. 
		/// </summary>
		/// <param name="p_Info">message which desribes problem on an unnormal return
		/// of a methods for reported reasons</param>
		public void addRsltAddInfo(string p_Info) {
			// Null and empty strings are ignored, so a null message passed to setRsltStat or
			// setInError changes the status without leaving a blank entry.
			if (p_Info!=null) {
				if (p_Info.Length>0) {
					// The list is created lazily; a fresh object keeps m_ResInfo null until the
					// first real message is added.
					if (m_ResInfo==null) {
						m_ResInfo  = new ArrayList();
					}
					m_ResInfo.Add(p_Info);
				}
			}
		}

		/// <summary>
		/// Copies the AddInfos from an IRslt implementation to 
		/// this object. This method can be used to forward
		/// error messages from one container to an other. They
		/// have to be of the same type (IRslt). <b>Method may</b>
		/// be used by clients.
		/// </summary>
		/// <param name="p_Res">Container with AddInfo set</param>
		public void addRsltAddInfo(IRslt p_Res) {
			// The source's getRsltAddInfo may create an empty list inside the source as a side
			// effect; an empty list adds nothing here.
			ArrayList aArr      = p_Res.getRsltAddInfo();
			this.addRsltAddInfo(ref aArr);
		}

		/// <summary>
		/// Copies the AddInfos from a ArrayList to an RsltObject. <b>Method may</b>
		/// be used by clients.
		/// </summary>
		/// <param name="p_Res">Container with AddInfo set</param>
		protected void addRsltAddInfo(ref ArrayList p_Res) {
			if (p_Res!=null) {
				if (p_Res.Count>0) {
					if (m_ResInfo==null) {
						m_ResInfo  = new ArrayList();
					}
					// AddRange copies element references, so both containers end up holding the
					// same string objects while their lists stay separate.
					m_ResInfo.AddRange(p_Res);
				}
			}
		}

		/// <summary>
		/// Check a result status and messages of an execution of a method, which
		/// may fail in some way. In this case <paramref name="p_Res"/> would tell
		/// error message and what kind of problem occured. This method might be
		/// used to simply check the status code. 
		/// <b>Method may</b> be used by clients.
		/// </summary>
		/// <param name="p_Res">querying Container of result status code and messages</param>
		public bool checkRslt(IRslt p_Res) {
			// Only a failing source is copied in. An OK source leaves this object unchanged, so an
			// earlier error here survives and the result still reports it.
			if (p_Res.notOK()) {
				setRsltStat(p_Res);
			}
			return isOK();
		}

		/// <summary>
		/// Check a result status and messages of an execution of a method, which
		/// may fail in some way. In this case <paramref name="p_Res"/> would tell
		/// error message and what kind of problem occured. <b>Method may</b>
		/// be used by clients.
		/// </summary>
		/// <param name="p_Res">querying Container of result status code and messages</param>
		public bool emptyIsOK(IRslt p_Res) {
			// isEmpty counts as notOK for a plain Rslt, so it has to be filtered out here;
			// otherwise an empty source would overwrite this status with isEmpty.
			if (p_Res.getRsltStatVal()!=RsltStatVal.isEmpty) {
				checkRslt(p_Res);
			}
			return isOK();
		}

		/// <summary>returns a reference of informations which are enveloped in this container.</summary>
		/// <returns>ArrayList [string] </returns>
		public ArrayList getRsltAddInfo() {
			// Never returns null. Callers get the live list, so adding to or clearing the returned
			// list changes this object's messages.
			if (m_ResInfo==null) {
				m_ResInfo  = new ArrayList();
			}
			return m_ResInfo;
		}

		/// <summary>returns a reference of informations which are enveloped in this container.</summary>
		/// <returns>Rslt a clone of this object</returns>
		public Rslt getRslt() {
			// The copy starts from notInit and then takes this status and messages, so its message
			// list is separate from this one.
			Rslt aRslt = new Rslt();
			aRslt.setRsltStat(this);
			return aRslt;
		}

		/// <summary>returns the encapsulated status code</summary>
		/// <returns>int</returns>
		public int getRsltStatVal() {
			return m_ResStat;
		}

		/// <summary>returns the last Information message of this Rslt object</summary>
		public virtual string getRsltLastMsg() {
			string sMsg   = "";
			int iLast;
			if (m_ResInfo!=null) {
				// An empty list gives -1, which is caught by the next test, so "" is returned both
				// when there are no messages and when the list is null.
				iLast       = m_ResInfo.Count -1;
				if (iLast>-1) {
					sMsg = (string) m_ResInfo[iLast];
				}				
			}
			return sMsg;
		}

		/// <summary> initializes the variables</summary>
		protected void init() {
			// Every constructor runs this first. The object starts as notInit, which is neither OK
			// nor empty, so an unset Rslt reports notOK.
			m_ResStat = RsltStatVal.notInit;
			m_ResInfo = null;
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <param name="p_Stat">status code int</param>/
		public virtual bool isInStat(int p_Stat) {
			bool bret = false;
			if (m_ResStat == p_Stat) {
				bret = true;
			}
			return bret;
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <returns>true, if the return status equals RsltStatVal.isOK,
		/// else false.</returns> 
		public virtual bool isOK() {
			bool bret = true;
			// Strict check: only isOK passes. isEmpty, isInit and notInit all count as failure in
			// the base class.
			if (m_ResStat != RsltStatVal.isOK) {
				bret = false;
			}
			return bret;
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <param name="p_emptyIsOK">if set to yes, then RsltStatVal.isOK 
		/// and RsltStatVal.isEmpty will be compared</param>
		/// <returns>true, if the return status was set appropriate</returns> 
		public virtual bool isOK(bool p_emptyIsOK) {
			bool bret = true;
			if ((m_ResStat != RsltStatVal.isOK) && (!p_emptyIsOK || m_ResStat != RsltStatVal.isEmpty)) {
				bret = false;
			}
			return bret;
		}

		/// <summary>Brings this object in an error state and sets appropriate resource message.</summary>
		/// <param name="p_ErrMsg">string a error message</param>
		public void setInError(string p_ErrMsg) {
			setRsltStat(RsltStatVal.inError,p_ErrMsg);
		}

		/// <summary>Brings this object in a state which tells: everything ok.
		/// 
		/// This method let the object to live with its current additional
		/// messages</summary>
		public void setOK() {
			m_ResStat = RsltStatVal.isOK;
		}
		/// <summary>
		/// Simple method to prepare an Rslt based on an exception handling
		/// in a catch routine as following:
		/// 
		/// <code>
		/// try {
		///     // something really stupid
		///     n = 1/0; 
		///  } catch (Exception ex1) {
		///     // handle it nice
		///     res.setRsltByExcp(ex1);
		///  }
		/// </code>
		/// </summary>
		/// <param name="p_Excp">Exception - the exception to handle</param>

		public void setRsltByExcp(Exception p_Excp) {
			// Three messages are appended in a fixed order: stack, message, then type and site.
			// getRsltLastMsg therefore returns the type/site line, not the exception message.
			m_ResStat = RsltStatVal.inError;
			this.addRsltAddInfo("Stack: "+p_Excp.StackTrace);
			this.addRsltAddInfo("Message: '"+p_Excp.Message+"'");
			this.addRsltAddInfo("Exception '"+p_Excp.GetType()+"' occured at '"+p_Excp.TargetSite+"'");
		}

		/// <summary>
		/// copys a result status
		/// </summary>
		/// <param name="p_aRes">IRslt a report coupled with a parameter</param>
		/// <pre>p_aRes!=null</pre>
		/// <post>getRsltStatVal()==@p_aRes.getRsltStatVal()</post>
		/// <post>infos of @p_aRes have been appended to the existing infos</post>
		public void setRsltStat(IRslt p_aRes) {
			// The status is replaced, not merged: an inError here becomes isOK if the source is
			// OK. Messages are appended, never replaced.
			m_ResStat = p_aRes.getRsltStatVal();
			ArrayList aArr   =  p_aRes.getRsltAddInfo();
			// A source's getRsltAddInfo can return null only if it is not a Rslt; a Rslt source
			// always returns a list, possibly empty.
			if (aArr!=null) {
				if (m_ResInfo==null) {
					m_ResInfo = new ArrayList();
				}
				m_ResInfo.AddRange(aArr);
			}
		}

		/// <summary>Sets the object status and an appropriate return message.</summary>
		/// <param name="p_aRes">IRslt a report coupled with a parameter</param>
		/// <param name="p_Err">string a report message about state</param>
		/// <pre>p_aRes!=null</pre>
		public void setRsltStat(IRslt p_aRes, string p_Err) {
			setRsltStat(p_aRes);
			this.addRsltAddInfo(p_Err);
		}

		/// <summary>Sets the object status and an appropriate return message.</summary>
		/// <param name="p_aResStat">int a return status. It should be one of the predefined
		/// status codes.</param>
		/// <param name="p_LastMsg">string a report message about state.
		/// This string might be overwritten by messages from further calls.
		/// So, this message should be gathered, if required by another
		/// call, gathering addition info.</param>
		/// <pre>p_aResStat!= 0</pre>
		public void setRsltStat(int p_aResStat, string p_LastMsg) {
			m_ResStat = p_aResStat;
			this.addRsltAddInfo             ( p_LastMsg );
		}

		/// <summary>Sets the object status 
		/// <b>If you need a report about unnormal state use in addition the methods
		/// mentioned above. </b></summary>
		/// <param name="p_aResStat">int a return status. It should be one of the predefined
		/// status codes.</param>
		public void setRsltStat(int p_aResStat) {
			// Any int is stored as given. Values outside RsltStatVal are kept but count as notOK.
			m_ResStat = p_aResStat;
		}

		/// <summary>Compares the return status against appropriate status codes.</summary>
		/// <returns>true, if the return status was NOT set appropriate</returns> 
		public virtual bool notOK() {
			bool bret = true;
			// Exact opposite of isOK(): isEmpty also counts as not OK here.
			if (m_ResStat == RsltStatVal.isOK) {
				bret = false;
			}
			return bret;
		}

		/// <summary>
		/// Just empties the information store and sets the status of
		/// this object to OK.
		/// </summary>
		public void resetRslt() {
			// The list object is kept and emptied rather than replaced, so any caller holding the
			// reference from getRsltAddInfo sees it empty too.
			if (null != m_ResInfo) {
				m_ResInfo.Clear();
			}
			setOK();
		}
		#endregion resources
	}

	#region Rslt-collections

	/// <summary>
	/// This class is a specialized collection, which also returns status if something
	/// goes wrong when getting data from a sql-database.
	/// 
	/// Additionally it inherits from <b> ArrayList </b> and offers all its methods.
	/// </summary>
	/// <see cref="ArrayList"/>
	public class RsltLst : ArrayList, IRslt {

		/// <summary>
		/// Every IRslt call on the list is forwarded to this helper. It is created in init(), so it
		/// must exist before any status method is called.
		/// </summary>
		protected Rslt	m_Rslt;

		#region constructors

		/// <summary>
		/// Empty constructor
		/// </summary>
		public RsltLst() {
			// The new list is left in notInit, which this class's isOK treats as a failure.
			init();
		}

		/// <summary>
		/// Fills the collection from a an exiting collection like List, ...
		/// and initializes the result class.
		/// </summary>
		/// <param name="p_Coll">an existing collection</param>
		public RsltLst(System.Collections.ICollection p_Coll) : base(p_Coll) {
			init();
			// A list built from an existing collection starts as OK even if that collection is
			// empty.
			setOK();
		}

		/// <summary>
		/// Constructor creates the collection with a specified capacity.
		/// </summary>
		/// <param name="p_Size">Capacity of the inner list</param>
		public RsltLst(int p_Size) : base(p_Size) {
			init();
		}
		#endregion contructors

		#region overrides 

		/// <summary>
		/// Appends an additional string entry. This method is used
		/// to generate messages with containers. <b>Method may</b> be used by clients. 
		/// </summary>
		/// <param name="p_Info">Message which desribes problem on an unnormal return
		/// of a methods for reported reasons</param>
		public void addRsltAddInfo(string p_Info) {
			m_Rslt.addRsltAddInfo(p_Info);
		}

		/// <summary>
		/// Copies the AddInfos from an IRslt implementation to 
		/// this object. This method can be used to forward
		/// error messages from one container to an other. They
		/// have to be of the same type (IRslt). <b>Method may</b> be used by clients.
		/// </summary>
		/// <param name="p_Res">Container with AddInfo set</param>
		public void addRsltAddInfo(IRslt p_Res) {
			m_Rslt.addRsltAddInfo(p_Res);
		}

		/// <summary>
		/// Check a result status and messages of an execution of a method, which
		/// may fail in some way. In this case <paramref name="p_Res"/> would tell
		/// error message and what kind of problem occured. This method might be
		/// used to simply check the status code. <b>Method may</b> be used by clients.
		/// </summary>
		/// <param name="p_Res">querying Container of result status code and messages</param>
		public bool checkRslt(IRslt p_Res) {
			// Uses the source's own notOK. A source list in isEmpty state counts as OK and is
			// therefore not copied.
			if (p_Res.notOK()) {
				setRsltStat(p_Res);
			}
			return isOK();
		}

		/// <summary>
		/// Check a result status and messages of an execution of a method, which
		/// may fail in some way. In this case <paramref name="p_Res"/> would tell
		/// error message and what kind of problem occured. <b>Method may</b> be used by clients.
		/// </summary>
		/// <param name="p_Res">querying Container of result status code and messages</param>
		public bool emptyIsOK(IRslt p_Res) {
			// This list's isOK already accepts isEmpty, so empty sources are skipped twice over:
			// by this test and by the source's notOK.
			if (p_Res.getRsltStatVal()!=RsltStatVal.isEmpty) {
				checkRslt(p_Res);
			}
			return isOK();
		}

		/// <summary>returns a reference of informations which are enveloped in this container.</summary>
		/// <returns>ArrayList [string]</returns>
		public ArrayList getRsltAddInfo() {
			return m_Rslt.getRsltAddInfo();
		}

		/// <summary>returns the last information message of the encapsulated Rslt object</summary>
		/// <returns>string the last message</returns>
		public string getRsltLastMsg() {
			return m_Rslt.getRsltLastMsg();
		}

		/// <summary>returns the encapsulated status code</summary>
		/// <returns>int</returns>
		public int getRsltStatVal() {
			return m_Rslt.getRsltStatVal();
		}

		/// <summary>returns a reference of informations which are enveloped in this container.</summary>
		/// <returns>Rslt a clone of the encapsulated Rslt object</returns>
		public Rslt getRslt() {
			return m_Rslt.getRslt();
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <param name="p_Stat">status code int</param>/
		public bool isInStat(int p_Stat) {
			bool bret = false;
			int status= m_Rslt.getRsltStatVal();
			if (status == p_Stat) {
				bret = true;
			}
			return bret;
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <returns>true, if the return status equals RsltStatVal.isOK
		/// or RsltStatVal.isEmpty, else false.</returns> 
		public bool isOK() {
			int i;
			bool bret = false;
			i = m_Rslt.getRsltStatVal();
			// an empty list is treated as ok as well
			if ((i == RsltStatVal.isEmpty) || (i == RsltStatVal.isOK)) {
				bret = true;
			}
			return bret;
		}

		/// <summary>Compares the return status against appropriate status codes.</summary>
		/// <returns>true, if the return status was NOT set appropriate</returns> 
		public bool notOK() {
			// Must stay consistent with isOK above, so isEmpty is not "notOK" for a list, unlike
			// the base Rslt.
			return (!isOK());
		}

		/// <summary>
		/// Just empties the information store and sets the status of
		/// this object to OK.
		/// </summary>
		public void resetRslt() {
			m_Rslt.resetRslt();
		}

		/// <summary>Brings this object in an error state and sets appropriate resource message.</summary>
		/// <param name="p_ErrMsg">string a error message</param>
		public void setInError(string p_ErrMsg) {
			m_Rslt.setInError(p_ErrMsg);
		}

		/// <summary>Brings this object in a state which tells: everything ok.
		/// 
		/// This method let the object to live with its current additional
		/// messages</summary>
		public void setOK() {
			m_Rslt.setOK();
		}

		/// <summary>
		/// Converts an exception in a result status and appends the message
		/// to the addRsltAddInfo list.
		/// </summary>
		/// <param name="p_Excp">a n exception being retrieved</param>
		public void setRsltByExcp(Exception p_Excp) {
			m_Rslt.setRsltByExcp(p_Excp);
		}

		/// <summary>
		/// copys a result status
		/// </summary>
		/// <param name="p_aRes">IRslt a report coupled with a parameter</param>
		/// <pre>p_aRes!=null</pre>
		/// <post>getRsltStatVal()==@p_aRes.getRsltStatVal()</post>
		/// <post>infos of @p_aRes have been appended to the existing infos</post>
		public void setRsltStat(IRslt p_aRes) {
			m_Rslt.setRsltStat(p_aRes);
		}

		/// <summary>Sets the object status and an appropriate return message.</summary>
		/// <param name="p_aRes">IRslt a report coupled with a parameter</param>
		/// <param name="p_Err">string a report message about state</param>
		/// <pre>p_aRes!=null</pre>
		public void setRsltStat(IRslt p_aRes, string p_Err) {
			m_Rslt.setRsltStat(p_aRes,p_Err);
		}

		/// <summary>Sets the object status 
		/// <b>If you need a report about unnormal state use in addition the methods
		/// mentioned above. </b></summary>
		/// <param name="p_aResStat">int a return status. It should be one of the predefined
		/// status codes.</param>
		public void setRsltStat(int p_aResStat) {
			m_Rslt.setRsltStat(p_aResStat);
		}

		/// <summary>Sets the object status and an appropriate return message.</summary>
		/// <param name="p_aResStat">int a return status. It should be one of the predefined
		/// status codes.</param>
		/// <param name="p_LastMsg">String a report message about state.
		/// This string might be overwritten by messages from further calls.
		/// So, this message should be gathered, if required by another
		/// call, gathering addition info.</param>
		/// <pre>p_aResStat!= 0</pre>
		public void setRsltStat(int p_aResStat, string p_LastMsg) {
			m_Rslt.setRsltStat(p_aResStat,p_LastMsg);
		}
		#endregion overrides

		#region methods

		/// <summary>
		/// returns true, if the Status is OK and the RowNumber is greater
		/// than 0.
		/// </summary>
		/// <returns>true, if not null or Null, if Rslt is in error</returns>
		public bool isNotEmpty() {
			bool bret      = false;
			int iRslt = m_Rslt.getRsltStatVal();
			// Needs strict isOK and at least one element; a list in isEmpty state returns false
			// even if elements were added afterwards.
			if (RsltStatVal.isOK==iRslt) {
				if (Count>0) {
					bret = true;
				}
			}
			return bret;
		}

		/// <summary>
		/// returns false, if the Status is OK and the RowNumber is greater
		/// than 0.
		/// </summary>
		/// <returns>true, if Rslt is in error or empty</returns>
		public bool notOKorEmpty() {
			// The isOK test is repeated inside isNotEmpty; the result is true unless the status is
			// OK and Count > 0.
			bool bret      = true;
			int iRslt = m_Rslt.getRsltStatVal();
			if (RsltStatVal.isOK==iRslt) {
				if (isNotEmpty()) {
					bret = false;
				}
			}
			return bret;
		}

		/// <summary>
		/// Adds an other collection to this one and sets the status object to isOK.
		/// This means, after adding, this object has to be checked for errors.
		/// </summary>
		/// <param name="p_Col">collection to add</param>
		public override void AddRange(ICollection p_Col) {
			// base.AddRange runs ArrayList's constructor path before init(), when m_Rslt is still
			// null; the guard avoids a crash there. Any later AddRange marks the list OK even when
			// the added collection is empty.
			base.AddRange(p_Col);
			if (null!=m_Rslt) {
				setOK();
			}
		}
		#endregion methods

		#region internal handling

		/// <summary>
		///  Initializes the helper class.
		/// </summary>
		protected void init() {
			m_Rslt    = new Rslt();
		}
		
		#endregion internal handling
	}

	/// <summary>
	/// This is a specialization of Rslt and offers Strings most of the times
	/// you find it combined with objects
	/// of the Rslt-Hierarchy. It holds a flag for encoding issues.
	/// </summary>
	internal class RsltHTMLString : Rslt {

		private bool		m_isEncoded;
		private string		m_theString;

		#region constructors
		/// <summary> Constructor</summary>
		public RsltHTMLString() {
			// Starts as isEmpty with "" marked as encoded, so the first appended text is converted
			// to encoded form.
			init();
		}

		/// <summary> Constructor</summary>
		/// <param name="p_IsOK">status can be set to OK</param>
		public RsltHTMLString(bool p_IsOK) {
			init();
			// false keeps the isEmpty state set by init; it does not put the object into error.
			if (p_IsOK) {
				setOK();
			}
		}

		/// <summary> Constructor</summary>
		/// <param name="p_String">string - text to set in the string container</param>
		/// <param name="p_isEncoded">bool - weather the text is encoded already</param>
		public RsltHTMLString(string p_String, bool p_isEncoded) {
			// init() is not called: the base Rslt constructor left the status notInit, and setOK
			// then replaces it. The message list stays null.
			m_theString    = p_String;
			m_isEncoded    = p_isEncoded;
			setOK();
		}
		#endregion constructors

		#region methods
		/// <summary>
		/// Appends a string with respect to already harmonized encoding within
		/// the internal string. If encoding is different, the encoding of the
		/// new string is changed and then appended.
		/// </summary>
		/// <param name="p_Str">the string to append</param>
		/// <param name="p_isEncoded">is the string encoded</param>
		public void appString(string p_Str, bool p_isEncoded) {
			// isOK(true) accepts isOK and isEmpty; in any error state appending silently does
			// nothing.
			if (isOK(true)) {
				// The stored text keeps its current encoding; the incoming piece is converted to
				// match before concatenation. For example, if the stored text is encoded and the
				// incoming text is plain, the incoming text is encoded first.
				if (m_isEncoded==p_isEncoded) {
					m_theString += p_Str;
				} else if (p_isEncoded && !m_isEncoded) {
					m_theString += SFormatter.decodeHTML(p_Str);
				} else if(!p_isEncoded && m_isEncoded) {
					m_theString += SFormatter.encodeHTML(p_Str);
				}
				// Appending even an empty string moves the object from isEmpty to OK.
				setOK();
			} 
		}

		/// <summary>
		/// Decodes an encoded part of the internal string. Encoded strings
		/// can be saved to databases with unconventional characters, which
		/// would lead to html errors.
		/// </summary>
		/// <returns>bool whether the internal string is encoded</returns>
		public bool decString() {
			if (m_isEncoded) {
				m_theString = SFormatter.decodeHTML(m_theString);
				m_isEncoded = false;
			}
			// Always returns false after the call; the status is not changed.
			return m_isEncoded;
		}

		/// <summary>
		/// Recodes the internal encoded string
		/// </summary>
		/// <returns>bool whether the internal string is encoded</returns>
		public bool encString() {
			if (!m_isEncoded) {
				m_theString = SFormatter.encodeHTML(m_theString);
				m_isEncoded = true;
			}
			return m_isEncoded;
		}

		/// <summary>
		/// Returns the internal string encoded or decoded as requested
		/// </summary>
		/// <returns>string - encoded or decoded html</returns>
		public string getString(bool p_encoded) {
			string sRet = "";
			// Converts a copy only. The stored text and flag stay as they were, so repeated calls
			// convert again each time.
			if (p_encoded==m_isEncoded) {
				sRet = m_theString;
			} else if (p_encoded && !m_isEncoded) {
				sRet = SFormatter.encodeHTML(m_theString);
			} else if(!p_encoded && m_isEncoded) {
				sRet = SFormatter.decodeHTML(m_theString);
			}
			return sRet;
		}

		/// <summary>
		/// Inits the container from Rslt and sets it empty.
		/// </summary>
		protected void init() {
			// Calls Rslt.init explicitly, because this init hides the base method instead of
			// overriding it.
			base.init();
			m_theString = "";
			m_isEncoded = true;
			this.setRsltStat(RsltStatVal.isEmpty);
		}

		/// <summary>
		/// Tests whether the internal string is empty.
		/// </summary>
		/// <returns>bool true, if empty</returns>
		public bool isEmpty() {
			bool bret = false;
			// Reports empty either by status or by zero length, so an OK object holding "" is also
			// empty.
			if (m_ResStat == RsltStatVal.isEmpty) {
				bret = true;
			} else if (m_theString.Length<1) {
				bret = true;
			}
			return bret;
		}

		/// <summary>
		/// Sets the internal values of a string encapsulated by a Rslt-Object.
		/// </summary>
		/// <param name="p_String">the string to save</param>
		/// <param name="p_isEncoded">is the string saved in encoded form</param>
		public void setString(string p_String, bool p_isEncoded) {
			if (null==p_String) {
				// A null string clears the content and goes back to the init state: isEmpty and
				// marked as encoded. The flag argument is ignored in this case.
				setRsltStat(RsltStatVal.isEmpty);
				m_isEncoded   = true;
				m_theString    = "";
			} else {
				m_theString    = p_String;
				m_isEncoded    = p_isEncoded;
				setOK();
			}
		}
		#endregion methods
	}

	/// <summary>
	/// This is a specialization of Rslt and offers the string type, which is not
	/// provided by the basic language. This string is automatically filled with
	/// empty value ""
	/// </summary>
	public class RsltString : Rslt {
		#region constants

		#endregion constants

		#region variables

		// contains the result
		private string		m_hiddenString;	
		
		#endregion variables

		#region properties
		/// <summary>
		/// Setting the value, even to null or "", marks the object OK; the isEmpty state is left
		/// only through this setter or setOK.
		/// </summary>
		public string theString {
			get {
				return m_hiddenString;
			}
			set {
				m_hiddenString   = value;
				setOK();
			}
		}
		#endregion properties

		#region operators

		/// <summary>
		/// Makes possible the use of this class like a c-type string
		/// </summary>
		/// <param name="p_RStr">RsltString the casted object</param>
		public static implicit operator string(RsltString p_RStr) {
			// A null RsltString reference throws here rather than converting to null.
			return p_RStr.m_hiddenString;
		}
		#endregion operators

		#region constructors

		/// <summary>standard constructor, initializes the object</summary>
		public RsltString() {
			init();
		}


		/// <summary>initializes the object with a given string</summary>
		public RsltString(string p_String) {
			init();
			// Goes through the setter, so even new RsltString(null) ends up OK with a null string.
			this.theString = p_String;
		}
		#endregion constructors

		#region methods

		/// <summary>
		/// set the object to empty status and the string to empty ""
		/// </summary>
		private void init() {
			m_hiddenString   = "";
			this.setRsltStat(RsltStatVal.isEmpty);
		}


		/// <summary>
		/// decode all entities in the string
		/// </summary>
		public void decodeHTML() {
			// Neither conversion changes the status.
			m_hiddenString   = SFormatter.decodeHTML(m_hiddenString);
		}

		/// <summary>
		/// encode special characters in the string
		/// </summary>
		public void encodeHTML() {
			m_hiddenString   = SFormatter.encodeHTML(m_hiddenString);
		}
		#endregion methods
	}
	/// <summary>
	/// This class enhances a normal ArrayList of String. It additionally returns status if something
	/// goes wrong. It is mainly used as on way of understanding
	/// the results of a sql query, where results are always a list of
	/// records with a number of attributes. It is handled as a two
	/// dimensional array, of cause.
	/// 
	/// It additionally inherits from <b> ArrayList </b> and is a native
	/// type to the .Net and NOT TO the XML-Framework.
	/// </summary>
	public class Rslt2DArray : ArrayList, IRslt {

		#region variables
		
		/// <summary>
		/// -1 marks "no size set". It stays -1 for the parameterless constructor, and no column
		/// count is enforced when rows are added.
		/// </summary>
		private int				m_ColSize    = -1;			// Number of attributes per row

		/// <summary>
		/// Stored but never read; the row count always comes from Count.
		/// </summary>
		private int				m_RowSize    = -1;			// Number of records

		protected Rslt			m_Rslt;
		#endregion variables

		#region constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Rslt2DArray() {
			init();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="p_Cols">the colums size of the table</param>
		public Rslt2DArray(int p_Cols) {
			init();
			// setSize also sets the status to isInit, which isOK treats as failure until setOK or
			// AddRange is called.
			setSize(p_Cols,0);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="p_Cols">the colums size of the table</param>
		/// <param name="p_Rows">Initial capacity in row dimension</param>
		public Rslt2DArray(int p_Cols, int p_Rows) : base(p_Rows) {
			// The rows argument is used twice: as the initial ArrayList capacity and as the stored
			// row size. No rows are created.
			init();
			setSize(p_Cols,p_Rows);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="p_Coll">an existing collection</param>
		/// <param name="p_Cols">the colums size of the table</param>
		public Rslt2DArray(ICollection p_Coll, int p_Cols) : base(p_Coll) {
			// base(p_Coll) copies the rows before init runs; AddRange is not used in that path, so
			// the status set here comes only from the setOK below.
			init();

			int size = base.Count;
			setSize(p_Cols,size);
			// Must come after setSize, which leaves the status at isInit.
			setOK();
		}

		#endregion constructors

		#region properties as arrays

		/// <summary>
		/// Index operator to this Moduls
		/// </summary>
		/// <param name="p_index">int</param>
		/// <returns>string[]</returns>
		public string[] this[int p_index] {
			get {
				string[] ret;
				// Each element is expected to be a string[] row; any other element type throws
				// InvalidCastException on read.
				object o =  base[p_index];
				ret      = (string[]) o;
				return ret;
			}
			set {
				// No length check against the column count; the row is stored as given.
				base[p_index] = value;
			}
		}
		#endregion properties as arrays

		#region methods

		//==================================================================
		/// <summary>Adds an additional infotext</summary>
		/// <param name="p_Info"></param>
		public void            addRsltAddInfo ( string p_Info ) {
			m_Rslt.addRsltAddInfo(p_Info);
		}

		//==================================================================
		/// <summary>Copies all RsltAddInfos from a other IRslt object into this</summary>
		/// <param name="p_Res">object of type IRslt</param>
		public void            addRsltAddInfo ( IRslt p_Res ) {
			m_Rslt.addRsltAddInfo(p_Res);
		}

		/// <summary>
		/// Check a result status and messages of an execution of a method, which
		/// may fail in some way. In this case <paramref name="p_Res"/> would tell
		/// error message and what kind of problem occured. This method might be
		/// used to simply check the status code. 
		/// <b>Method may</b> be used by clients. 
		/// </summary>
		/// <param name="p_Res">querying Container of result status code and messages</param>
		public bool checkRslt(IRslt p_Res) {
			if (p_Res.notOK()) {
				setRsltStat(p_Res);
			}
			return isOK();
		}

		/// <summary>
		/// Check a result status and messages of an execution of a method, which
		/// may fail in some way. In this case <paramref name="p_Res"/> would tell
		/// error message and what kind of problem occured. <b>Method may</b> be used by clients.
		/// </summary>
		/// <param name="p_Res">querying Container of result status code and messages</param>
		public bool emptyIsOK(IRslt p_Res) {
			if (p_Res.getRsltStatVal()!=RsltStatVal.isEmpty) {
				checkRslt(p_Res);
			}
			return isOK();
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <param name="p_Stat">status code int</param>/
		public bool isInStat(int p_Stat) {
			bool bret = false;
			int status= m_Rslt.getRsltStatVal();
			if (status == p_Stat) {
				bret = true;
			}
			return bret;
		}

		/// <summary> Compares the return status against a given status code. </summary>
		/// <returns>true, if the return status equals RsltStatVal.isOK
		/// or RsltStatVal.isEmpty, else false.</returns> 
		public bool isOK() {
			int i;
			bool bret = false;
			i = m_Rslt.getRsltStatVal();
			// an empty result is treated as ok as well
			if ((i == RsltStatVal.isEmpty) || (i == RsltStatVal.isOK)) {
				bret = true;
			}
			return bret;
		}

		/// <summary>Compares the return status against appropriate status codes.</summary>
		/// <returns>true, if the return status was NOT set appropriate</returns> 
		public bool notOK() {
			return (!this.isOK());
		}

		/// <summary>returns a reference of informations which are enveloped in this container</summary>
		/// <returns>ArrayList [string] </returns>
		public ArrayList           getRsltAddInfo ( ) {
			return m_Rslt.getRsltAddInfo();
		}

		//==================================================================
		/// <summary>returns the last information message</summary>
		/// <returns>string</returns>
		public string           getRsltLastMsg ( ) {
			return m_Rslt.getRsltLastMsg();
		}

		//==================================================================
		/// <summary>returns the encapsulated status code</summary>
		/// <returns>int</returns>
		public int             getRsltStatVal ( )	 {
			return m_Rslt.getRsltStatVal();
		}

		/// <summary>returns a reference of informations which are enveloped in this container.</summary>
		/// <returns>Rslt a clone of this object</returns>
		public Rslt            getRslt ( ) {
			return m_Rslt.getRslt();
		}

		/// <summary>
		/// Just empties the information store and sets the status of
		/// this object to OK.
		/// </summary>
		public void            resetRslt ( ) {
			m_Rslt.resetRslt();
		}

		/// <summary>
		/// Brings this object in an error state and sets appropriate resource message.
		/// </summary>
		/// <param name="p_ErrMsg">a error message</param>
		public void            setInError ( string p_ErrMsg ) {
			m_Rslt.setInError(p_ErrMsg);
		}

		//==================================================================
		/// <summary>
		/// Brings this object in a state which tells: everything ok.
		/// This method let the object to live with its current additional
		/// messages
		/// </summary>
		public void            setOK ( ) {
			m_Rslt.setOK();
		}

		/// <summary>
		/// Converts an exception in a result status and appends the message
		/// to the addRsltAddInfo list.
		/// </summary>
		/// <param name="p_Excp">a n exception being retrieved</param>
		public void           setRsltByExcp ( Exception p_Excp ) {
			m_Rslt.setRsltByExcp(p_Excp);

		}

		/// <summary>
		/// copys a result status
		/// </summary>
		/// <param name="p_aRes">IRslt a report coupled with a parameter</param>
		/// <pre>p_aRes!=null</pre>
		/// <post>getRsltStatVal()==@p_aRes.getRsltStatVal()</post>
		/// <post>infos of @p_aRes have been appended to the existing infos</post>
		public void        setRsltStat ( IRslt p_aRes ) {
			m_Rslt.setRsltStat(p_aRes);
		}

		/// <summary>
		/// Sets the object status and an appropriate return message.
		/// </summary>
		/// <param name="p_aRes">IRslt a report coupled with a parameter</param>
		/// <param name="p_Err">a report message about state</param>
		/// <pre>p_aRes!=null</pre>
		public void        setRsltStat ( IRslt p_aRes, string p_Err ) {
			m_Rslt.setRsltStat(p_aRes,p_Err);
		}

		//==================================================================
		/// <summary>
		/// Sets the object status 
		/// <b>If you need a report about unnormal state use in addition the methods
		/// mentioned above. </b>
		/// </summary>
		/// <param name="p_aResStat">int a return status. It should be one of the predefined
		/// status codes.</param>
		public void        setRsltStat ( int p_aResStat ) {
			m_Rslt.setRsltStat(p_aResStat);
		}
		
		//==================================================================
		/// <summary>Sets the object status and an appropriate return message.</summary>
		/// <param name="p_aResStat">int a return status. It should be one of the predefined
		/// status codes.</param>
		/// <param name="p_LastMsg">a report message about state.
		/// This string might be overwritten by messages from further calls.
		/// So, this message should be gathered, if required by another
		/// call, gathering addition info.</param>
		/// <pre>p_aResStat!= 0</pre>
		public void        setRsltStat ( int p_aResStat, string p_LastMsg ) {
			m_Rslt.setRsltStat(p_aResStat,p_LastMsg);
		}

		/// <summary>
		/// returns true, if the Status is OK and the RowNumber is greater
		/// than 0.
		/// </summary>
		/// <returns>true, if not null or Null, if Rslt is in error</returns>
		public bool isNotEmpty() {
			bool bret = false;
			int iRslt = m_Rslt.getRsltStatVal();
			if (RsltStatVal.isOK==iRslt) {
				// For example, an OK table with 3 rows gives true, while an isEmpty table with 3
				// rows gives false.
				if (this.getRowNum()>0) {
					bret = true;
				}
			}
			return bret;
		}

		/// <summary>
		/// returns false, if the Status is OK, else true.
		/// </summary>
		/// <returns>true, if Rslt is not in the OK state</returns>
		public bool notOKorEmpty() {
			bool bret = true;
			int iRslt = m_Rslt.getRsltStatVal();
			// Despite its name this only tests the status; an OK table with zero rows returns
			// false here, unlike RsltLst.notOKorEmpty.
			if (RsltStatVal.isOK==iRslt) {
				bret = false;
			}
			return bret;
		}
		#endregion methods

		#region ArrayList overrides

		/// <summary>
		///  Adds an other collection to this one and sets the status object to isOK.
		/// This means, after adding, this object has to be checked for errors.
		/// </summary>
		/// <param name="p_Col">collection to add as ICollection</param>
		public override void AddRange(ICollection p_Col) {
			base.AddRange(p_Col);
			// Marks the table OK after any merge, even if the added collection is empty.
			if (null!=m_Rslt) {
				setOK();
			}
		}
		#endregion ArrayList overrides

		#region public dataservices

		/// <summary>
		/// returns the value of a cell within the array
		/// representing a 2-D grid of strings as a RsltString
		/// </summary>
		/// <param name="p_col">the collumnumber</param>
		/// <param name="p_row">the rownumber</param>
		/// <returns>RsltString the cell as an OK or Error state</returns>
		public RsltString getCell(int p_col, int p_row) {
			// The cell is read without bounds checks; a bad row or column index throws
			// ArgumentOutOfRangeException or IndexOutOfRangeException, and a null cell yields an
			// OK RsltString holding null.
			RsltString ret        = new RsltString();
			string[] sArr;
			sArr                  = (string[]) base[p_row];
			ret.theString         = sArr[p_col];
			ret.setOK();
			return ret;
		}
		#endregion public dataservices

		#region privates

		/// <summary>
		/// This method returns false on actually changing any content of the String-Arrays,
		/// which have been previously stored rows. This is necessary on exchanging two rows
		/// in the sort.
		/// </summary>
		/// <param name="p_SrtCol">int the column to sort for </param>
		/// <param name="p_IdxLst">int[] the index list, which is changed while sorting </param>
		/// <param name="p_Desc">bool - sort descending</param>
		/// <param name="p_Numeric">bool - data should be interpreted as numeric</param>
		/// <returns>bool</returns>
		protected bool getOrder(int p_SrtCol, int [] p_IdxLst, bool p_Desc, bool p_Numeric) {

			/*
				There is still a potential optimization problem within
				this method, because it is not know up front, wether
				a compare on text or a compare on numerics should
				be performed.

				At the moment it is checked during each iteration.
			*/

			bool bRet = true;
			// Returns false when sorting completes and true on any exception, so "true" means
			// failure to the caller.
			bool bCheck;
			string sa,sb;
			int i,j,srtlen,sc1,sc2;
			int ai=0;
			int bi=0;

			// sc1 is the fixed sort column; sc2 tracks the row id currently carried along the
			// pass.
			sc1 = p_SrtCol;

			srtlen=p_IdxLst.Length;

			// bubble sort on the index list
			bRet = true;
			try {
				while (bRet) {
				
					// Bubble sort: passes repeat until one makes no swap. Rows are never moved
					// here; only p_IdxLst entries change. The worst case is n*(n-1) cell reads per
					// pass.
					bRet = false;
					// With 0 or 1 rows the loop ends after one pass and reports success.
					if (srtlen>1) {
						sc2 = p_IdxLst[0];
						sa = (string)getCell(sc1,sc2);
						if (p_Numeric) {
							if (sa.Length==0) {
								// An empty cell sorts as Int32.MinValue, so it comes first
								// ascending and last descending. Non-numeric text throws and
								// aborts the sort.
								ai = Int32.MinValue;
							} else {
								ai = Convert.ToInt32(sa);
							}
						}
					
						// now iterate over the ids, which will 
						// be changed in index, not in content
						for (i=1; i<srtlen; i++) {
							j = p_IdxLst[i];
							sb = (string)getCell(sc1,j);
							if (p_Numeric) {
								if (sb.Length==0) {
									bi = Int32.MinValue;
								} else {
									bi = Convert.ToInt32(sb);
								}
								if (p_Desc) {
									bCheck = (ai<bi);
								} else {
									bCheck = (ai>bi);
								}
							} else {
								if (p_Desc) {
									// Text compare is culture-sensitive String.CompareTo, not
									// ordinal.
									bCheck = (sa.CompareTo(sb)<0);
								} else {
									bCheck = (sa.CompareTo(sb)>0);
								}
							}
					
							// now more in detail
							if (bCheck) {
								// After a swap the carried values stay the same because the larger
								// (or smaller when descending) element keeps moving right.
								p_IdxLst[i-1]=j;
								p_IdxLst[i]=sc2;
								bRet = true;
							} else {
								sa = sb;
								sc2=j;
								ai = bi;
							}
	
						}					
					}
				}
			} catch(Exception) {
				// Any failure, such as a bad column, a non-numeric value or a short row, ends the
				// sort and reports failure; the index list may be partly reordered at that point.
				bRet = true;
			}
			return bRet;
		}

		/// <summary>
		/// returns the NUmber of rows held by the table instance.
		/// </summary>
		/// <returns>int the rownumber </returns>
		public int getRowNum() {
			int iRet = this.Count;
			return iRet;
		}

		/// <summary>
		/// retuns the number of columns in the table instance
		/// </summary>
		/// <returns>int the number of cols</returns>
		public int getColSize() {
			int iRet = m_ColSize;
			return iRet;
		}

		/// <summary>
		/// Sets the private variables to init status
		/// </summary>
		protected void init() {
			m_ColSize    = -1;
			m_RowSize    = -1;
			m_Rslt       = new Rslt();
		}

		/// <summary>
		/// Set the dimensions of the table
		/// </summary>
		/// <param name="p_Cols">int - number of columns</param>
		/// <param name="p_Rows">int - number of rows</param>
		protected void setSize(int p_Cols, int p_Rows) {
			m_ColSize    = p_Cols;
			m_RowSize    = p_Rows;
			m_Rslt.setRsltStat(RsltStatVal.isInit);
		}

		/// <summary>
		/// Sorts a RsltTable for a specified column index. If not successful,
		/// the pre existing table order is kept and error code is returned.
		/// </summary>
		/// <param name="p_SortCol">the column to sort</param>
		/// <param name="p_Desc">direction, if true, descending</param>
		/// <param name="p_Numeric">bool - values are numeric</param>
		/// <returns>false, if sort was ok</returns>
		public bool sort(int p_SortCol, bool p_Desc, bool p_Numeric) {
			bool bret;
			int i;                                      // looping
            // The row count is taken once; the table must not change while sorting.
            int rsize = getRowNum();
			string[] strArr;
			// A shallow copy of row references: rows are rebuilt from it, and the same string[]
			// objects are reused.
			ArrayList vStored  = new ArrayList(this);   // a backup in case of errors
			int[] idxLst       = new int[rsize];

			for(i=0; i<rsize; i++) {
				idxLst[i]=i;
			}
			bret          = getOrder(p_SortCol, idxLst, p_Desc, p_Numeric);

			// If getOrder was successful, then we hold an index list, which
			// describes in which order the content has to be put into the
			// existing RsltTable. This is actually done this way
			if (!bret) {

				// copy back from the stored backup
				RemoveRange(0,Count);
				for(i=0; i<rsize; i++) {
					strArr   = (string[]) vStored[idxLst[i]];
                    // base.Add is used so the status stays as before the sort.
                    base.Add(strArr);
				}
			}

			vStored      = null;
			return bret;
		}
		#endregion privates
	}

	/// <summary>
	/// This class is a specialization of the Rslt2DArray and holds additional
	/// column names as it is used for typical database tables. This allows the
	/// usage of the ArrayList functions in special cases.
	/// </summary>
	public class RsltTable : Rslt2DArray {
		/// <summary>
		/// Null for the parameterless constructor, where init(int) is never called; column-name
		/// methods then throw NullReferenceException.
		/// </summary>
		public string[]			m_ColNames;


		#region constructors
		/// <summary>
		/// Constructor required for implicit casts within the Methods of the
		/// SqlAgent - Class. It avoids problems using its internal ArrayList
		/// functionality.
		/// </summary>
		public RsltTable() {

		}

		/// <summary>
		/// Constructor with a number of initial columns and
		/// a number of initial rows. Column Names still have to be defined.
		/// </summary>
		/// <param name="p_Cols">int - column size of the table</param>
		/// <param name="p_Rows">int - initial capacity of the row size</param>
		public RsltTable(int p_Cols, int p_Rows) :
			base(p_Cols,p_Rows) {
			init(p_Cols);
		}

		/// <summary>
		/// Constructor with a an already defined set of column-names.
		/// Used for creation of Support tables within the Mappings-system.
		/// </summary>
		/// <param name="p_ColNames">string[] an array of column explanation as result</param>
		public RsltTable(string[] p_ColNames) :
			base(p_ColNames.GetUpperBound(0)+1) {
			// GetUpperBound(0)+1 equals Length for a one-dimensional array; for example, 4 names
			// give 4 columns.
			init(p_ColNames.GetUpperBound(0)+1);
			this.setColNames(p_ColNames);
		}

		/// <summary>
		/// Constructor with a an already defined set of column-names.
		/// Used only in support routines for convenience. Column Size
		/// is taken as p_Cols.
		/// </summary>
		/// <param name="p_Cols">int - column size of the table</param>
		/// <param name="p_ColNames">string[] an array of column explanation as result</param>
		public RsltTable(int p_Cols, string[] p_ColNames) : base(p_Cols) {
			// The name count is not checked against p_Cols; more names than columns throws
			// IndexOutOfRangeException in setColNames.
			init(p_Cols);
			this.setColNames(p_ColNames);
		}

		/// <summary>
		/// Constructor with a an already defined set of column-names.
		/// Used only in support routines for convenience.
		/// </summary>
		/// <param name="p_Cols">int - column size of the table</param>
		/// <param name="p_Rows">int - number of rows into the table</param>
		/// <param name="p_ColNames">string[] an array of column explanation as result</param>
		public RsltTable(int p_Cols, int p_Rows, string[] p_ColNames) :
			base(p_Cols, p_Rows) {
			init(p_Cols);
			this.setColNames(p_ColNames);
		}
		#endregion constructors

		#region methods
		/// <summary>
		/// Sets the column names of an empty column array. This could
		/// be either an array created within the constructor of this
		/// RsltTable or an array previously emptied.
		/// </summary>
		/// <param name="p_ColNames">string [] array of column Names </param>
		public void setColNames(string[] p_ColNames) {
			int i,il;
			// Copies into the existing array by position; names beyond p_ColNames.Length keep
			// their old values.
			il=p_ColNames.Length;
			for (i=0; i<il; i++) {
				this.m_ColNames[i] = p_ColNames[i];
			}
		}

		/// <summary>
		/// returns the header/name of the requested column.
		/// </summary>
		/// <param name="p_col"> int index</param>
		/// <returns>string the explanation</returns>
		public string getColName(int p_col) {
			return this.m_ColNames[p_col];
		}

		/// <summary>
		/// Tries to merge in an additional RsltTable. It returns
		/// an exception, if The colum sizes are not fitting. It
		/// also loads emtpy results, where the status states this..
		/// </summary>
		/// <param name="p_Tbl">RsltTable a table to merge</param>
		public void merge(RsltTable p_Tbl) {
			int iLocRow      = p_Tbl.getRowNum();
			int iLocCol;

			// An empty source is skipped before any status check, so its error state is never
			// copied in.
			if (iLocRow>0) {
				// A failing source copies its status and messages into this table and merges no
				// rows; a table freshly built with a column count (isInit) takes the rows.
				if (checkRslt(p_Tbl) || isInStat(RsltStatVal.isInit)) {
					iLocCol = p_Tbl.getColSize();
					// Column counts must match exactly; a table without a set size has -1, which
					// only matches another unsized table.
					if (iLocCol == this.getColSize()) {
						// This AddRange override sets the table status to OK after merging.
						this.AddRange(p_Tbl);
					} else {
						throw (new ApplicationException("Attempt to merge Tables of different column size. This is not supported!"));
					}
				}
			}
		}

		/// <summary>
		/// sets the header/name of the requested column.
		/// </summary>
		/// <param name="p_col"> int index</param>
		/// <param name="p_ColName"> String name of the column</param>
		public void setColName(int p_col, string p_ColName) {
			this.m_ColNames[p_col] = p_ColName;
		}

		/// <summary>
		/// Init routine set ups the required data in case of
		/// constructor with initial column size.
		/// </summary>
		/// <param name="p_Cols">int - number of columns in the table</param>
		protected void init(int p_Cols) {
			// Replaces any earlier names with an array of nulls.
			m_ColNames   = new String[p_Cols];
		}
		#endregion methods
	}
	#endregion Rslt-collections

	#region constants
	/// <summary>
	/// Declaration of constants, which are used to hold an Status of Resulkts. It is
	/// used schematically all over the place. It might for instance become helpfull
	/// to bring some kind of mnemonical code to tell the reason why a method was
	/// not succeeding its job.
	/// </summary>
	public class RsltStatVal {
		/// <summary>the object is within an ok state</summary>
		public static int		isOK = 0;
		/// <summary>the object is within an error state</summary>
		public static int		inError = 1;
		/// <summary>the object is within an initialise state</summary>
		public static int		isInit = 2;
		/// <summary>the object is within a non initialised state</summary>
		public static int		notInit = 3;
		/// <summary>the requested item was not found</summary>
		public static int		notFound = 4;
		/// <summary>current result is emtpy</summary>
		public static int		isEmpty = 5;
		/// <summary>a lookup was not unique by the primary key - duplicates</summary>
		public static int		isDupli = 6;
		/// <summary>a lookup yeilded ambiguos results </summary>
		public static int		isAmbig = 7;

		/// <summary>
		/// Indexed by status code, so the order must match the values 0 to 7 above.
		/// </summary>
		public static string[]	label = {"isOK","inError","isInit","notInit","notFound","isEmpty","IsDuplicate","isAmbiguous"};
	}
	#endregion constants
}
