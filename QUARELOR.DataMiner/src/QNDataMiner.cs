/*
 * Reads and updates an XML document store for its callers. It lists node UIDs by parent, by
 * attribute or by date range, follows RefUID attributes between linked nodes, sets the "Assignd"
 * attribute and appends timestamped ProcLog entries, and imports or merges whole XML documents.
 * Every call goes through the XMLDB passed to the constructor. User lookups use a QNDBSrvc built
 * on that store's m_DB, and messages come from a set of local phrases. Several methods chain
 * lookups by passing each result to checkRslt, so a failed step shows up in the returned status.
 */
using System;
using System.Xml;
using RG.Basics;
using RG.XMLDB;
using QUARELOR.Basics;
using RG.SQL;

namespace QUARELOR.DataMiner
{
    /// <summary>
    /// Holds no state beyond the three fields set in the constructor, and no method changes them,
    /// so its methods can be called in any order once it exists.
    /// </summary>
    public class QNDataMiner
    {
        private QNphrase                m_QNphrase;
        public QNDBSrvc                 m_DBSrvc;
		private XMLDB                   m_xDB;


        // {{CODING

		public  QNDataMiner( XMLDB p_xDB )
       { 
            // The phrases are loaded once here. They supply the texts for the assignment message,
            // the import outcomes and the merge outcome.
            m_QNphrase  = QNphrase.getLocalPhrases(); 
	        m_xDB       = p_xDB;
	        // p_xDB is dereferenced here, so it must not be null. The user service is built over
	        // the same m_DB that the XML store holds.
	        m_DBSrvc    = new QNDBSrvc( m_xDB.m_DB ); 
       }

 
        /// <summary>
        /// Looks up users of type "sp", takes the first column of the first returned row as the
        /// login, and passes node p_PRUid to assignTo with a message built from that login and the
        /// system label. With no such user, nothing is written and the result carries the
        /// "Supervisor not found." error.
        /// </summary>
        public Rslt             assignFixBack
        ( 
            string      p_PRUid,
            ref string  p_User
        )
        {
            RsltTable   sReply;
            string      aSupvLogin;
            string      aMsg;
            string[]    aUserTypes;
            Rslt        aRslt   = new Rslt( true );
            
            aUserTypes      = new string[1];
            aUserTypes[0]   = "sp";
            sReply      = m_DBSrvc.getUserLst( aUserTypes );
            if ( sReply.Count < 1 )
            {
                aRslt.setInError( "Supervisor not found." );
            }
            else
            {
                // When several users of that type exist, only the first row is used, so the choice
                // follows the row order the service returns.
                aSupvLogin  = ((Rslt2DArray)sReply)[0][0];
                aMsg        = string.Format( m_QNphrase.msgInstAsgnToBy, aSupvLogin, m_QNphrase.lblSys );
     
                aRslt       = assignTo( ref p_PRUid, ref aSupvLogin, ref p_User, ref aMsg );
            }    

            return  aRslt;
        }


        /// <summary>
        /// The returned status is that of the attribute write. The log entry is appended only after
        /// that write succeeds, and the append's own status is not passed on.
        /// </summary>
        public Rslt             assignTo
        ( 
            ref string  p_Uid, 
            ref string  p_Assignee,
            ref string  p_User,
            ref string  p_Msg
        )
        {
            Rslt                aRslt;
            
            // Overwrites the "Assignd" attribute of node p_Uid with the assignee value.
            aRslt   = m_xDB.setAttrVal( p_Uid, "Assignd", p_Assignee );
            if ( aRslt.isOK() )
            {
                appProcLog( ref p_Uid, "ad", ref p_Msg );
            }
            
            return aRslt;
        }


        /// <summary>
        /// Builds a ProcLog element with the current ISO date-time in its DateTime attribute and
        /// p_Txt as its text, then appends it under node p_Uid. The returned status is that of the
        /// append.
        /// </summary>
        public Rslt             appProcLog
        (
            ref string  p_Uid,
            string      p_Type,
            ref string  p_Txt
        )
        {
            Rslt            aRslt;
            RsltXMLNode     aProcLogNode = new RsltXMLNode( "ProcLog" );
            aProcLogNode.addAttrib( "DateTime", BTools.getNowISODateTime() );
            aProcLogNode.appTxt( p_Txt );
            
            aRslt = m_xDB.appendSubTree( aProcLogNode.m_xNode , p_Uid  );
            return aRslt;
        }


        /// <summary>
        /// Wraps the single name/value pair in a one-row Rslt2DArray, the shape the store's
        /// attribute search takes, and returns the p_ElemType nodes the store reports for it.
        /// </summary>
        public SetList          getAllMatchSets( string p_ElemType, string p_AttrType, string p_AttrVal )
        {
            Rslt2DArray     anAttr  = new Rslt2DArray(1);
            string[]        aStringArray;
            SetList         aSrchoutRslt;

            aStringArray    = new string[2];
            aStringArray[0] = p_AttrType;
            aStringArray[1] = p_AttrVal;
            anAttr.Add( aStringArray );                  

            aSrchoutRslt    = m_xDB.getNodesByAttr( p_ElemType, anAttr );
            return aSrchoutRslt;
        }


        /// <summary>
        /// Collects references in two hops. getSubList gathers the CmpgnTCSet entries under the
        /// node's TCSList, then the RefCTC children of each set are joined into one list. A set
        /// whose lookup fails is skipped, the remaining sets are still read, and checkRslt records
        /// the failure on the reply.
        /// </summary>
        public SetList          getCmpgnTCsLst( ref string p_CmpgnUID )
        {
            int             i;
            int             aCount;
            SetList         aReplyList          = new SetList();
            string          aCTCSUID;
            SetList         aCTCRefUIDs;
            SetList         aCTCTCSUIDs;

            // The reply is marked OK first, so only a failing sub-lookup can change its status.
            aReplyList.setOK();

            aCTCTCSUIDs = getSubList( p_CmpgnUID, "TCSList", "CmpgnTCSet" );
            if ( aReplyList.checkRslt( aCTCTCSUIDs ) )
            {
                aCount  = aCTCTCSUIDs.Count;
                for( i=0; i < aCount; i++ )
                {
                    aCTCSUID     = aCTCTCSUIDs[i];
                    aCTCRefUIDs  = getSubList( aCTCSUID, "RefCTC" );
                    if ( aReplyList.checkRslt( aCTCRefUIDs ) )
                    {
                        aReplyList.join( aCTCRefUIDs );
                    }
                }
            }

            return aReplyList;
        }


        /// <summary>
        /// An empty p_sDat turns range filtering off. With p_sDat "" every node named p_NodeName is
        /// returned and p_eDat is ignored. With any start date, the store filters attribute p_Attr
        /// between p_sDat and p_eDat.
        /// </summary>
        public SetList          getLstFor( string p_NodeName, string p_Attr, ref string p_sDat,  ref string p_eDat )
        {
            SetList         aRslt;

            if ( p_sDat.Length > 0 )
            {
                aRslt   = m_xDB.getNodeLstByRange( p_NodeName, p_Attr, p_sDat, p_eDat );
            }
            else
            {
                aRslt   = m_xDB.getNodes( p_NodeName );
            }

            return aRslt;
        }


        /// <summary>
        /// Gives the same list as getSubList(p_UID, p_NodeName): the UIDs of p_NodeName children
        /// directly under p_UID.
        /// </summary>
        public SetList          getLstFor( string p_UID, string p_NodeName )
        {
            SetList         aRslt;
            
            aRslt   = m_xDB.getUIDLstByParent( p_NodeName, p_UID );
            return aRslt;
        }


        /// <summary>
        /// Reads attribute p_AttrName from each UID in order and stops at the first read that
        /// fails. Example: for UIDs A, B and C where the read of B fails, the list holds only A's
        /// value and takes B's failed status through setRsltStat. If p_UIDLst is not OK, the new
        /// list is returned untouched.
        /// </summary>
        public SetList          getLstForAll( SetList p_UIDLst, string p_AttrName )
        {
            int             i;
            int             aCount;
            SetList         aRsltLst = new SetList(); 
            RsltString      aValue;
            
            if ( p_UIDLst.isOK() )
            {

                aCount      = p_UIDLst.Count;
                aValue      = new RsltString("");
                for( i=0; i < aCount; i++ )
                {
                    aValue  = m_xDB.getAttrVal( p_UIDLst[i], p_AttrName );
                    if ( aValue.notOK() )
                    {
                        // Setting the index to the count ends the loop after this pass, so it acts
                        // as a break.
                        i   = aCount;
                    }
                    else
                    {
                        aRsltLst.Add( aValue.theString );
                    }
                }
                
                aRsltLst.setRsltStat( aValue );
            }

            return aRsltLst;
        }


        public SetList          getLstWhereAttr( string p_NodeName, string p_Attr, string p_AttrVal )
        {
            SetList         aRslt;
            // Wraps the single name/value pair as the attribute table the store's multi-attribute
            // search takes. The store's answer is cast to SetList.
            Rslt2DArray     attrs   = new Rslt2DArray(2,1);
            string[]        reqAttr = new string[2];
            reqAttr[0]  = p_Attr;
            reqAttr[1]  = p_AttrVal;
            attrs.Add( reqAttr );
            aRslt   = (SetList)m_xDB.getNodeLstByAttrs( p_NodeName, attrs );

            return aRslt;
        }


        /// <summary>
        /// Returns the UIDs of elements named pChildElementName directly under pParentUID.
        /// </summary>
        public SetList          getSubList( string  pParentUID, string  pChildElementName )
        {
            SetList     aRslt   = m_xDB.getUIDLstByParent( pChildElementName, pParentUID );
            return aRslt;
        }


        /// <summary>
        /// Walks two levels down. For each pChildElemName child of the parent, it collects that
        /// child's pChildChildElemName children and joins them into one flat list. getCmpgnTCsLst
        /// uses it with TCSList and then CmpgnTCSet.
        /// </summary>
        public SetList          getSubList
        ( 
            string  pParentUID, 
            string  pChildElemName,
            string  pChildChildElemName
        )
        {
            int         i;
            int         aCount;
            SetList     aRsltList       = new SetList();
            SetList     aChildChildList;
            SetList     aChildUIDList;

            aChildUIDList = m_xDB.getUIDLstByParent( pChildElemName, pParentUID );
            if ( aChildUIDList.isOK() )
            {
                aCount = aChildUIDList.Count;
                for ( i=0; i < aCount; i++ )
                {
                    aChildChildList = m_xDB.getUIDLstByParent( pChildChildElemName, aChildUIDList[i] );
                    // Unlike getCmpgnTCsLst, the first failing child stops the walk; the error is
                    // recorded on the child list and passed on with the returned one below.
                    if ( aChildUIDList.checkRslt( aChildChildList ) )
                    {
                        aRsltList.join( aChildChildList );
                    }
                    else
                    {
                        i = aCount;          
                    }
                }
            }
            // A failed lookup, of the children or of theirs, marks the returned list failed.
            if ( aChildUIDList.notOK() )
            {
                aRsltList.setRsltStat( aChildUIDList );
            }

            return aRsltList;

        }


        /// <summary>
        /// Reads the RefUID attribute of the given node, finds the TestProcData children of the
        /// node it names, and returns the FileName attribute of the first of them. If there are no
        /// such children, the returned text stays empty.
        /// </summary>
        public RsltString       getTCProcFromRef( ref string p_rTCUID )
        {
            RsltString      aRsltTCUID;
            SetList         requiredLst; 
            RsltString      aRslt   = new RsltString("");
            
            aRsltTCUID  = m_xDB.getAttrValFromHtml( p_rTCUID, "RefUID" );
            if ( aRslt.checkRslt( aRsltTCUID ) )
            {
                requiredLst = m_xDB.getUIDLstByParent( "TestProcData", aRsltTCUID.theString );
                if ( aRslt.checkRslt( requiredLst ) && requiredLst.Count > 0 )
                {
                    aRslt   = m_xDB.getAttrValFromHtml( requiredLst[ 0 ], "FileName" );
                }
            }

            return aRslt;
        }


        /// <summary>
        /// Two reads: the RefUID attribute of the given node, then the Title attribute of the node
        /// that RefUID names. If the first read fails, the result carries that failure and the
        /// second read is skipped.
        /// </summary>
        public RsltString       getTCTitleFromRef( ref string p_rTCUID )
        {
            RsltString      aRsltTCUID;
            RsltString      aRslt   = new RsltString("");
            
            aRsltTCUID  = m_xDB.getAttrValFromHtml( p_rTCUID, "RefUID" );
            if ( aRslt.checkRslt( aRsltTCUID ) )
            {
                aRslt   = m_xDB.getAttrValFromHtml( aRsltTCUID.theString, "Title" );
            }

            return aRslt;
        }


        /// <summary>
        /// Asks the store for top "Fix" nodes whose "RefProbRep" entry carries RefUID equal to
        /// p_PRUID.
        /// </summary>
        public SetList          getFix4PR( ref string p_PRUID )
        {
            Rslt2DArray     attrArray;
            string[]        nameValue;
            SetList         aRslt;
            
            attrArray   = new Rslt2DArray(1);
            nameValue   = new string[2];
            nameValue[0]= "RefUID";
            nameValue[1]= p_PRUID;
            attrArray.Add( nameValue );                  
            aRslt       = m_xDB.getTopNodesByAttr( "Fix", "RefProbRep", attrArray );

            return aRslt;
        }


        /// <summary>
        /// Uses the same lookup shape as getFix4PR, here for "ProbReport" nodes whose "RefTCEx"
        /// entry carries RefUID equal to p_TCExUID.
        /// </summary>
        public SetList          getPR4TCEx( ref string p_TCExUID )
        {
            Rslt2DArray     attrArray;
            string[]        nameValue;
            SetList         aRslt;
            
            attrArray   = new Rslt2DArray(1);
            nameValue   = new string[2];
            nameValue[0]= "RefUID";
            nameValue[1]= p_TCExUID;
            attrArray.Add( nameValue );                  
            aRslt       = m_xDB.getTopNodesByAttr( "ProbReport", "RefTCEx", attrArray );

            return aRslt;
        }


        /// <summary>
        /// Does the reverse of getFix4PR: it searches "ProbReport" nodes whose "RefFix" entry
        /// carries RefUID equal to p_FxUid. Only the first match is returned. An empty match list
        /// is turned into an error rather than left as an empty text.
        /// </summary>
        public RsltString       getPRUID4Fix( ref string p_FxUid )
        {
            RsltString      aRslt   = new RsltString( "" );
            Rslt2DArray     attrArray;
            string[]        nameValue;
            SetList         aPRList;
            
            attrArray   = new Rslt2DArray(1);
            nameValue   = new string[2];
            nameValue[0]= "RefUID";
            nameValue[1]= p_FxUid;
            attrArray.Add( nameValue );                  
            aPRList     = m_xDB.getTopNodesByAttr( "ProbReport", "RefFix", attrArray );
            if ( aRslt.checkRslt( aPRList ) )
            {
                if ( aPRList.Count > 0 )
                {
                    aRslt.theString = aPRList[0]; 
                }
                else
                {
                    aRslt.setInError( "'getPRUID4Fix(...)' failed." );
                }
            }

            return aRslt;
        }


        /// <summary>
        /// Loads the file and routes it by its root element name. A "Cmpgn" root goes to mergeCmpgn
        /// without its head section. Any other document is imported whole, unless three things
        /// hold: the store already has that UID, the incoming root carries a nonempty Lock, and the
        /// stored copy has none.
        /// </summary>
        public RsltString       importDoc( string p_FileName )
        {
            bool            aCanI;
            bool            isThere;
            RsltString      aLockResult;
            RsltString      aRslt   = new RsltString("");
            RsltXMLDoc      aRsltXMLDoc = new RsltXMLDoc( p_FileName );
            RsltXMLNode     aDocElement = aRsltXMLDoc.m_xDoc.DocumentElement; 
            string          aDocName;
            string          aDocUID;

            if ( aRslt.checkRslt( aRsltXMLDoc ) )
            {
                aDocName    = aRsltXMLDoc.m_xDoc.DocumentElement.Name;
                if ( aDocName.CompareTo( "Cmpgn" ) == 0 )
                {
                    aRslt       = mergeCmpgn( aDocElement, false );
                }
                else
                {
                    aCanI       = true;
                    aDocUID     = aDocElement.UID;
                    isThere     = m_xDB.hasDoc( ref aDocUID );
                    if ( isThere )
                    {
                        // Only an incoming Lock is checked against the stored copy, so an incoming
                        // document without a Lock is never refused.
                        aLockResult = aDocElement.getAttrVal( "Lock" );                                                                   
                        if ( aLockResult.theString.Length > 0 )
                        {
                            aLockResult = m_xDB.getAttrVal( aDocUID, "Lock" );                                                                   
                            if ( aLockResult.theString.Length == 0 )
                            {
                                // A refused import only sets the refusal text. Nothing is written
                                // to the store.
                                aRslt.theString = m_QNphrase.msgNotImpdLock;
                                aCanI           = false;
                            }
                        }
                    }

                    if ( aCanI )
                    {
                        aRslt       = m_xDB.importXML( ref aRsltXMLDoc.m_xDoc );
                        // The text is replaced by the imported message only when the store
                        // reports OK, so a failed import keeps its error status.
                        if ( aRslt.isOK() ) aRslt.theString = m_QNphrase.msgDocImpd;
                    }
                }
            }

            return aRslt;
        }


        /// <summary>
        /// If the store holds no subtree with the root's UID, the whole document is imported.
        /// Otherwise, when p_WithHead is set, the first /Cmpgn/Desc section is written and then the
        /// root's attributes. After that the single /Cmpgn/TCSList is written, whether or not a
        /// head was merged.
        /// </summary>
        public RsltString       mergeCmpgn( RsltXMLNode p_CmpgnNode, bool p_WithHead ) 
        {
            Rslt            aWriteRslt;
            RsltString      aRslt   = new RsltString( "" );
            // The UID is taken from the root element of the node's owning document, not from
            // p_CmpgnNode itself.
            RsltXMLNode     aDocElem = p_CmpgnNode.m_xDoc.DocumentElement;
            string          rCmpgnUID;
            XMLDBNode       aDBNode;
            XmlNodeList     mergSection;   
            RsltXMLNode     mergNode;

            rCmpgnUID   = aDocElem.UID;
            aDBNode     = m_xDB.getXMLsubTree( ref rCmpgnUID );
            if ( aDBNode.notOK() )
            {
                aRslt = m_xDB.importXML( ref p_CmpgnNode.m_xDoc );
                if ( aRslt.checkRslt( aRslt ) )
                {
                    aRslt.theString = m_QNphrase.msgDocImpd;
                }
            }
            else
            {
                if ( p_WithHead )
                {
                    mergSection     = p_CmpgnNode.m_xDoc.SelectNodes( "/Cmpgn/Desc" );
                    if ( mergSection.Count > 0 )
                    {
                        mergNode    = (RsltXMLNode)mergSection.Item( 0 );
                        aWriteRslt = m_xDB.writeSubNodes( ref mergNode );
                        if ( aRslt.checkRslt( aWriteRslt ) )
                        {
                            m_xDB.writeNodeAttrs( aDocElem );
                        }
                    }
                }
                
                mergSection     = p_CmpgnNode.m_xDoc.SelectNodes( "/Cmpgn/TCSList" );
                // Exactly one TCSList is required. With 0 or 2 such nodes, the result is an error
                // whose text ends in "(0)" or "(2)", and no list is written; a Desc section
                // written just before stays in place.
                if ( mergSection.Count != 1 )
                {
                    aRslt.setInError( "Inappropriate number of nodes found. (" + mergSection.Count + ")" ); 
                }
                else
                {
                    mergNode    = (RsltXMLNode)mergSection.Item( 0 );
                    aWriteRslt = m_xDB.writeSubNodes( ref mergNode );
                    if ( aRslt.checkRslt( aWriteRslt ) )
                    {
                        aRslt.theString = m_QNphrase.msgCmpgnMrgd;
                    }
                }
            }
            return aRslt;
       }


        // CODING}}


    } // class end
}
