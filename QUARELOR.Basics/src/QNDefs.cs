using System;

namespace QUARELOR.Basics
{
    /// <summary>
    /// Constant definitions for the QN application
    /// </summary>
    public class QNDefs
    {
        #region public const string applApplsPth = "/QNProjDat/Appls/Def";
        /// <summary>
        ///  = "/QNProjDat/Appls/Def";
        /// </summary>
        public const string applApplsPth = "/QNProjDat/Appls/Def";
        #endregion public const string applApplsPth = "/QNProjDat/Appls/Def";

        #region public const string applApplRelPth = "/QNProjDat/ApplRel/Def";
        /// <summary>
        ///  = "/QNProjDat/ApplRel/Def";
        /// </summary>
        public const string applApplRelPth = "/QNProjDat/ApplRel/Def";
        #endregion public const string applApplRelPth = "/QNProjDat/ApplRel/Def";

        #region public const string applSectnsPth = "/QNProjDat/Sections/Def";
        /// <summary>
        ///  = "/QNProjDat/Sections/Def";
        /// </summary>
        public const string applSectnsPth = "/QNProjDat/Sections/Def";
        #endregion public const string applSectnsPth = "/QNProjDat/Sections/Def";

        #region public const string applSoftRelPth = "/QNProjDat/SoftRel/Def";
        /// <summary>
        ///  = "/QNProjDat/SoftRel/Def";
        /// </summary>
        public const string applSoftRelPth = "/QNProjDat/SoftRel/Def";
        #endregion public const string applSoftRelPth = "/QNProjDat/SoftRel/Def";

        #region public const string applTstSysPth = "/QNProjDat/TstSys/Def";
        /// <summary>
        ///  = "/QNProjDat/TstSys/Def"
        /// </summary>
        public const string applTstSysPth = "/QNProjDat/TstSys/Def";
        #endregion public const string applTstSysPth = "/QNProjDat/TstSys/Def";

        #region public const string applTstSysConfPth = "/QNProjDat/TstSysConfig/Def";
        /// <summary>
        ///  = "/QNProjDat/TstSysConfig/Def"
        /// </summary>
        public const string applTstSysConfPth = "/QNProjDat/TstSysConfig/Def";
        #endregion public const string applTstSysConfPth = "/QNProjDat/TstSysConfig/Def";

        #region public const string attrAppl = "Appl";
        /// <summary>
        /// Application
        ///  = "Appl";
        /// </summary>
        public const string attrAppl = "Appl";
        #endregion public const string attrAppl = "Appl";

        #region public const string attrAssignd = "Assignd";
        /// <summary>
        ///  = "Assignd";
        /// </summary>
        public const string attrAssignd = "Assignd";
        #endregion public const string attrAssignd = "Assignd";

        #region public const string attrAuthor = "Author";
        /// <summary>
        ///  = "Author";
        /// </summary>
        public const string attrAuthor = "Author";
        #endregion public const string attrAuthor = "Author";

        #region public const string attrBrnch = "Branch";
        /// <summary>
        /// Branch
        /// = "Branch";
        /// </summary>
        public const string attrBrnch = "Branch";
        #endregion public const string attrBrnch = "Branch";

        #region public const string attrCmnt = "Cmnt";
        /// <summary>
        /// Comment
        ///  = "Cmnt";
        /// </summary>
        public const string attrCmnt = "Cmnt";
        #endregion public const string attrCmnt = "Cmnt";

        #region public const string attrCRNum = "CRNum";
        /// <summary>
        ///  = "CRNum";
        /// </summary>
        public const string attrCRNum = "CRNum";
        #endregion public const string attrCRNum = "CRNum";

        #region public const string attrCRProcStat = "CRProcStat";
        /// <summary>
        ///  = "CRProcStat"
        /// </summary>
        public const string attrCRProcStat = "CRProcStat";
        #endregion public const string attrCRProcStat = "CRProcStat";

        #region public const string attrCRStat = "CRStat";
        /// <summary>
        ///  = "CRStat"
        /// </summary>
        public const string attrCRStat = "CRStat";
        #endregion public const string attrCRStat = "CRStat";

        #region public const string attrCType = "ContentType";
        /// <summary>
        /// = "ContentType";
        /// </summary>
        public const string attrCType = "ContentType";
        #endregion public const string attrCType = "ContentType";

        #region public const string attrDateTime = "DateTime";
        /// <summary>
        /// DateTime
        /// = "DateTime";
        /// </summary>
        public const string attrDateTime = "DateTime";
        #endregion public const string attrDateTime = "DateTime";

        #region public const string attrDateTimeShip = "DateTimeShip";
        /// <summary>
        ///  = "DateTimeShip";
        /// </summary>
        public const string attrDateTimeShip = "DateTimeShip";
        #endregion public const string attrDateTimeShip = "DateTimeShip";

        #region public const string attrDescr = "Descr";
        /// <summary>
        ///  = "Descr";
        /// </summary>
        public const string attrDescr = "Descr";
        #endregion public const string attrDescr = "Descr";

        #region public const string attrEstDate = "EstDate";
        /// <summary>
        ///  = "EstDate";
        /// </summary>
        public const string attrEstDate = "EstDate";
        #endregion public const string attrEstDate = "EstDate";

        #region public const string attrExtDT = "ExtDT";
        /// <summary>
        ///  = "ExtDT";
        /// </summary>
        public const string attrExtDT = "ExtDT";
        #endregion public const string attrExtDT = "ExtDT";

        #region public const string attrExtID = "ExtID";
        /// <summary>
        ///  = "ExtID";
        /// </summary>
        public const string attrExtID = "ExtID";
        #endregion public const string attrExtID = "ExtID";

        #region public const string attrExtSrc = "ExtSrc";
        /// <summary>
        ///  = "ExtSrc";
        /// </summary>
        public const string attrExtSrc = "ExtSrc";
        #endregion public const string attrExtSrc = "ExtSrc";

        #region public const string attrFctn = "Fctn";
                ///<summary>
        /// Function
        ///</summary>
        public const string attrFctn = "Fctn";
        #endregion public const string attrFctn = "Fctn";

        #region public const string attrFixStat = "FixStat";
        /// <summary>
        ///  = "FixStat";
        /// </summary>
        public const string attrFixStat = "FixStat";
        #endregion public const string attrFixStat = "FixStat";

        #region public const string attrFixTstDate = "FixTstDate";
        /// <summary>
        ///  = "FixTstDate";
        /// </summary>
        public const string attrFixTstDate = "FixTstDate";
        #endregion public const string attrFixTstDate = "FixTstDate";

        #region public const string attrFixTstSys = "FixTstSys";
        /// <summary>
        ///  = "FixTstSys";
        /// </summary>
        public const string attrFixTstSys = "FixTstSys";
        #endregion public const string attrFixTstSys = "FixTstSys";

        #region public const string attrIsCR = "IsCR";
        /// <summary>
        /// = "IsCR";
        /// </summary>
        public const string attrIsCR = "IsCR";
        #endregion public const string attrIsCR = "IsCR";

        #region public const string attrIssNum = "IssNum";
        /// <summary>
        ///  = "IssNum";
        /// </summary>
        public const string attrIssNum = "IssNum";
        #endregion public const string attrIssNum = "IssNum";

        #region public const string attrIssType = "IssType";
        /// <summary>
        ///  = "IssType";
        /// </summary>
        public const string attrIssType = "IssType";
        #endregion public const string attrIssType = "IssType";

        #region public const string attrIssProcStat = "IssProcStat"
        /// <summary>
        /// = "IssProcStat";
        /// </summary>
        public const string attrIssProcStat = "IssProcStat";
        #endregion public const string attrIssProcStat = "IssProcStat";

        #region public const string attrIssStat = "IssStat";
        /// <summary>
        ///  = "IssStat";
        /// </summary>
        public const string attrIssStat = "IssStat";
        #endregion public const string attrIssStat = "IssStat";

        #region public const string attrLbl = "Label";
                ///<summary>
        /// Label
        ///</summary>
        public const string attrLbl = "Label";
        #endregion public const string attrLbl = "Label";

        #region public const string attrName = "Name";
        /// <summary>
        /// Name
        /// = "Name";
        /// </summary>
        public const string attrName = "Name";
        #endregion public const string attrName = "Name";

        #region public const string attrNStat = "NStat";
        /// <summary>
        ///  = "NStat"
        /// </summary>
        public const string attrNStat = "NStat";
        #endregion public const string attrNStat = "NStat";

        #region public const string attrPath = "Path";
        /// <summary>
        /// Path
        /// = "Path";
        /// </summary>
        public const string attrPath = "Path";
        #endregion public const string attrPath = "Path";

        #region public const string attrPrio = "Prio";
        /// <summary>
        ///  = "Prio";
        /// </summary>
        public const string attrPrio = "Prio";
        #endregion public const string attrPrio = "Prio";

        #region public const string attrProbClass = "ProbClass";
                /// <summary>
        /// Problem Class
        /// = "ProbClass";
        /// </summary>
        public const string attrProbClass = "ProbClass";
        #endregion public const string attrProbClass = "ProbClass";

        #region public const string attrProbCode = "ProbCode";
                /// <summary>
        /// Problem Code
        /// = "ProbCode";
        /// </summary>
        public const string attrProbCode = "ProbCode";
        #endregion public const string attrProbCode = "ProbCode";

        #region public const string attrProbProcStat = "ProbProcStat";
        /// <summary>
        /// Problem Process Status
        ///  = "ProbProcStat";
        /// </summary>
        public const string attrProbProcStat = "ProbProcStat";
        #endregion public const string attrProbProcStat = "ProbProcStat";

        #region public const string attrProbStat = "ProbStat";
        /// <summary>
        ///  = "ProbStat";
        /// </summary>
        public const string attrProbStat = "ProbStat";
        #endregion public const string attrProbStat = "ProbStat";

        #region public const string attrProj = "Proj";
        /// <summary>
        ///  = "Proj";
        /// </summary>
        public const string attrProj = "Proj";
        #endregion public const string attrProj = "Proj";

        #region public const string attrPSource = "PSource"
        /// <summary>
        /// = "PSource"
        /// </summary>
        public const string attrPSource = "PSource";
        #endregion public const string attrPSource = "PSource";

        #region public const string attrRefUID = "RefUID";
        /// <summary>
        /// = "RefUID";
        /// </summary>
        public const string attrRefUID = "RefUID";
        #endregion public const string attrRefUID = "RefUID";

        #region public const string attrRel = "Rel";
        /// <summary>
        ///  = "Rel";
        /// </summary>
        public const string attrRel = "Rel";
        #endregion public const string attrRel = "Rel";

        #region public const string attrReqstr = "Reqstr";
        /// <summary>
        /// = "Reqstr";
        /// </summary>
        public const string attrReqstr = "Reqstr";
        #endregion public const string attrReqstr = "Reqstr";

        #region public const string attrSect = "Section";
        /// <summary>
        ///  = "Section";
        /// </summary>
        public const string attrSect = "Section";
        #endregion public const string attrSect = "Section";

        #region public const string attrShipRel = "ShipRel"
        /// <summary>
        /// = "ShipRel";
        /// </summary>
        public const string attrShipRel = "ShipRel";
        #endregion public const string attrShipRel = "ShipRel";

        #region public const string attrSoftRel = "SoftRel";
        /// <summary>
        ///  = "SoftRel";
        /// </summary>
        public const string attrSoftRel = "SoftRel";
        #endregion public const string attrSoftRel = "SoftRel";

        #region public const string attrSrcSrv = "SrcSrv";
        /// <summary>
        ///  = "SrcSrv";
        /// </summary>
        public const string attrSrcSrv = "SrcSrv";
        #endregion public const string attrSrcSrv = "SrcSrv";

        #region public const string attrTicket = "Ticket";
        /// <summary>
        /// = "Ticket";
        /// </summary>
        public const string attrTicket = "Ticket";
        #endregion public const string attrTicket = "Ticket";

        #region public const string attrTitle = "Title";
        /// <summary>
        /// Title
        /// = "Title";
        /// </summary>
        public const string attrTitle = "Title";
        #endregion public const string attrTitle = "Title";

        #region public const string attrTName = "TName";
        /// <summary>
        ///   = "TName";
        /// </summary>
        public const string attrTName = "TName";
        #endregion public const string attrTName = "TName";

        #region public const string attrUseCase = "UseCase";
        /// <summary>
        /// = "UseCase";
        /// </summary>
        public const string attrUseCase = "UseCase";
        #endregion public const string attrUseCase = "UseCase";

        #region public const string attrUID = "UID";
                ///<summary>
        /// UID
        ///</summary>
        public const string attrUID = "UID";
        #endregion public const string attrUID = "UID";

        #region public const string colMail = "Mail";
        /// <summary>
        /// = "Mail";
        /// </summary>
        public const string colMail = "Mail";
        #endregion public const string colMail = "Mail";

        #region public const string colName = "Name";
        /// <summary>
        /// = "Name";
        /// </summary>
        public const string colName = "Name";
        #endregion public const string colName = "Name";

        #region public const string colRole = "Role";
        /// <summary>
        /// = "Role";
        /// </summary>
        public const string colRole = "Role";
        #endregion public const string colRole = "Role";

        #region public const string confAuthorPth = "/QNConfig/Author";
        /// <summary>
        /// = "/QNConfig/Author"
        /// </summary>
        public const string confAuthorPth = "/QNConfig/Author";
        #endregion public const string confAuthorPth = "/QNConfig/Author";

        #region public const string confApplPth = "/QNConfig/Appl";
        /// <summary>
        ///  = "/QNConfig/Appl";
        /// </summary>
        public const string confApplPth = "/QNConfig/Appl";
        #endregion public const string confApplPth = "/QNConfig/Appl";

        #region public const string confDBNamePth = "/QNConfig/DB/Name";
        /// <summary>
        /// = "/QNConfig/DB/Name";
        /// </summary>
        public const string confDBNamePth = "/QNConfig/DB/Name";
        #endregion public const string confDBNamePth = "/QNConfig/DB/Name";

        #region public const string confDBLocPth = "/QNConfig/DB/Loc";
        /// <summary>
        ///  = "/QNConfig/DB/Loc"
        /// </summary>
        public const string confDBLocPth = "/QNConfig/DB/Loc";
        #endregion public const string confDBLocPth = "/QNConfig/DB/Loc";

        #region public const string confDBUserPth = "/QNConfig/DB/User";
        /// <summary>
        /// = "/QNConfig/DB/User";
        /// </summary>
        public const string confDBUserPth = "/QNConfig/DB/User";
        #endregion public const string confDBUserPth = "/QNConfig/DB/User";

        #region public const string confDBPWPth = "/QNConfig/DB/PW";
        /// <summary>
        ///  = "/QNConfig/DB/PW";
        /// </summary>
        public const string confDBPWPth = "/QNConfig/DB/PW";
        #endregion public const string confDBPWPth = "/QNConfig/DB/PW";

        #region public const string confExpPthPth = "/QNConfig/ExpPth";
        /// <summary>
        /// = "/QNConfig/ExpPth";
        /// </summary>
        public const string confExpPthPth = "/QNConfig/ExpPth";
        #endregion public const string confExpPthPth = "/QNConfig/ExpPth";

        #region public const string confLaFPth = "/QNConfig/LaF";
        /// <summary>
        ///  = "/QNConfig/LaF"
        /// </summary>
        public const string confLaFPth = "/QNConfig/LaF";
        #endregion public const string confLaFPth = "/QNConfig/LaF";

        #region public const string confQNWebSrvcExpl = "/QNConfig/QNWebSrvc/Expl";
        /// <summary>
        ///  = "/QNConfig/QNWebSrvc/Expl"
        /// </summary>
        public const string confQNWebSrvcExpl = "/QNConfig/QNWebSrvc/Expl";
        #endregion public const string confQNWebSrvcExpl = "/QNConfig/QNWebSrvc/Expl";

        #region public const string confQNWebSrvcPrm = "/QNConfig/QNWebSrvc/Prm";
        /// <summary>
        ///  = "/QNConfig/QNWebSrvc/Prm"
        /// </summary>
        public const string confQNWebSrvcPrm = "/QNConfig/QNWebSrvc/Prm";
        #endregion public const string confQNWebSrvcPrm = "/QNConfig/QNWebSrvc/Prm";

        #region public const string confQNWebSrvcPth = "/QNConfig/QNWebSrvc/SrvcPth";
        /// <summary>
        ///  = "/QNConfig/QNWebSrvc/SrvcPth"
        /// </summary>
        public const string confQNWebSrvcPth = "/QNConfig/QNWebSrvc/SrvcPth";
        #endregion public const string confQNWebSrvcPth = "/QNConfig/QNWebSrvc/SrvcPth";

        #region public const string confStatsPthPth = "/QNConfig/StatsPth";
        /// <summary>
        ///  = "/QNConfig/StatsPth"
        /// </summary>
        public const string confStatsPthPth = "/QNConfig/StatsPth";
        #endregion public const string confStatsPthPth = "/QNConfig/StatsPth";

        #region public const string confUIDLocPth = "/QNConfig/UIDsrvHost/Loc";
        /// <summary>
        /// = "/QNConfig/UIDsrvHost/Loc";
        /// </summary>
        public const string confUIDLocPth = "/QNConfig/UIDsrvHost/Loc";
        #endregion public const string confUIDLocPth = "/QNConfig/UIDsrvHost/Loc";

        #region public const string confVSSDBIniPthPth = "/QNConfig/VSSDB/IniPath";
        /// <summary>
        /// = "/QNConfig/VSSDB/IniPath"
        /// </summary>
        public const string confVSSDBIniPthPth = "/QNConfig/VSSDB/IniPath";
        #endregion public const string confVSSDBIniPthPth = "/QNConfig/VSSDB/IniPath";

        #region public const string defCmpgnStatPth = "/QNDefs/QNCmpgnStat/Def"
        /// <summary>
        /// = "/QNDefs/QNCmpgnStat/Def"
        /// </summary>
        public const string defCmpgnStatPth = "/QNDefs/QNCmpgnStat/Def";
        #endregion public const string defCmpgnStatPth = "/QNDefs/QNCmpgnStat/Def";

        #region public const string defExCodesPth = "/QNDefs/QNExCodes/Def";
                ///<summary>
        /// Exception Codes
        /// = "/QNDefs/QNExCodes/Def";
        ///</summary>
        public const string defExCodesPth = "/QNDefs/QNExCodes/Def";
        #endregion public const string defExCodesPth = "/QNDefs/QNExCodes/Def";

        #region public const string defFixStatPth = "/QNDefs/QNFixStat/Def"
        /// <summary>
        /// = "/QNDefs/QNFixStat/Def"
        /// </summary>
        public const string defFixStatPth = "/QNDefs/QNFixStat/Def";
        #endregion public const string defFixStatPth = "/QNDefs/QNFixStat/Def";

        #region public const string defPriosPth = "/QNDefs/QNPrios/Def";
        /// <summary>
        ///  = "/QNDefs/QNPrios/Def"
        /// </summary>
        public const string defPriosPth = "/QNDefs/QNPrios/Def";
        #endregion public const string defPriosPth = "/QNDefs/QNPrios/Def";

        #region public const string defProbStatPth = "/QNDefs/QNProbStat/Def";
        /// <summary>
        ///  = "/QNDefs/QNProbStat/Def"
        /// </summary>
        public const string defProbStatPth = "/QNDefs/QNProbStat/Def";
        #endregion public const string defProbStatPth = "/QNDefs/QNProbStat/Def";

        #region public const string defReqsPth = "/QNReqDat/Reqs/Def";
                ///<summary>
        /// Requirements
        /// = "/QNReqDat/Reqs/Def";
        ///</summary>
        public const string defReqsPth = "/QNReqDat/Reqs/Def";
        #endregion public const string defReqsPth = "/QNReqDat/Reqs/Def";

        #region public const string defTCTypsPth = "/QNDefs/QNTCTypes/Def";
        /// <summary>
        ///  = "/QNDefs/QNTCTypes/Def"
        /// </summary>
        public const string defTCTypsPth = "/QNDefs/QNTCTypes/Def";
        #endregion public const string defTCTypsPth = "/QNDefs/QNTCTypes/Def";

        #region public const string dtdNameCm = "QN.CmpgnV01.dtd";
        /// <summary>
        /// Campaign
        /// = "QN.CmpgnV01.dtd";
        /// </summary>
        public const string dtdNameCm = "QN.CmpgnV01.dtd";
        #endregion public const string dtdNameCm = "QN.CmpgnV01.dtd";

        #region public const string dtdNameFX = "QN.FixV01.dtd";
        /// <summary>
        /// Fix
        /// = "QN.FixV01.dtd";
        /// </summary>
        public const string dtdNameFX = "QN.FixV01.dtd";
        #endregion public const string dtdNameFX = "QN.FixV01.dtd";

        #region public const string dtdNameTC = "QN.TestCaseV01.dtd";
        /// <summary>
        /// = "QN.TestCaseV01.dtd";
        /// </summary>
        public const string dtdNameTC = "QN.TestCaseV01.dtd";
        #endregion public const string dtdNameTC = "QN.TestCaseV01.dtd";

        #region public const string dtdNameTCExe = "QN.TCExecV01.dtd";
                ///<summary>
        /// Test Case Execution
        /// = "QN.TCExecV01.dtd";
        ///</summary>
        public const string dtdNameTCExe = "QN.TCExecV01.dtd";
        #endregion public const string dtdNameTCExe = "QN.TCExecV01.dtd";

        #region public const string dtdNameTCS = "QN.TCSetV01.dtd";
        /// <summary>
        /// = "QN.TCSetV01.dtd";
        /// </summary>
        public const string dtdNameTCS = "QN.TCSetV01.dtd";
        #endregion public const string dtdNameTCS = "QN.TCSetV01.dtd";

        #region public const string exeTCEdit = "QN.TCEdit.exe";
        /// <summary>
        /// = "QN.TCEdit.exe";
        /// </summary>
        public const string exeTCEdit = "QN.TCEdit.exe";
        #endregion public const string exeTCEdit = "QN.TCEdit.exe";

        #region public const string exeTCExer = "QN.TCExer.exe";
        /// <summary>
        /// = "QN.TCExer.exe";
        /// </summary>
        public const string exeTCExer = "QN.TCExer.exe";
        #endregion public const string exeTCExer = "QN.TCExer.exe";

        #region public const string exeTCSEdit = "QN.TCSetComp.exe";
        /// <summary>
        /// = "QN.TCSetComp.exe";
        /// </summary>
        public const string exeTCSEdit = "QN.TCSetComp.exe";
        #endregion public const string exeTCSEdit = "QN.TCSetComp.exe";

        #region public const string fileConfig = "QNConfig.xml";
                ///<summary>
        /// File Config
        /// = "QNConfig.xml";
        ///</summary>
        public const string fileConfig = "QNConfig.xml";
        #endregion public const string fileConfig = "QNConfig.xml";

        #region public const string fileDef = "QNDefs.xml";
        /// <summary>
        /// = "QNDefs.xml";
        /// </summary>
        public const string fileDef = "QNDefs.xml";
        #endregion public const string fileDef = "QNDefs.xml";

        #region public const string fileProj = "QNProjDat.xml";
        /// <summary>
        ///  = "QNProjDat.xml";
        /// </summary>
        public const string fileProj = "QNProjDat.xml";
        #endregion public const string fileProj = "QNProjDat.xml";

        #region public const string fileReqs = "QNReqDat.xml";
        /// <summary>
        ///  = "QNReqDat.xml";
        /// </summary>
        public const string fileReqs = "QNReqDat.xml";
        #endregion public const string fileReqs = "QNReqDat.xml";

        #region public const string fixStatAssgnd = "as";
        /// <summary>
        ///  = "as"
        /// </summary>
        public const string fixStatAssgnd = "as";
        #endregion public const string fixStatAssgnd = "as";

        #region public const string logTypeAdmin = "ad";
        /// <summary>
        /// Log Admin
        ///  = "ad";
        /// </summary>
        public const string logTypeAdmin = "ad";
        #endregion public const string logTypeAdmin = "ad";

        #region public const string LogTypeEdit = "ed";
                ///<summary>
        /// Log Edit
        /// = "ed";
        ///</summary>
        public const string LogTypeEdit = "ed";
        #endregion public const string LogTypeEdit = "ed";

        #region public const string lstOperExpand = "+";
                ///<summary>
        /// TreeView Expansion Operator
        ///  = "+";
        ///</summary>
        public const string lstOperExpand = "+";
        #endregion public const string lstOperExpand = "+";

        #region public const string lstOperCollapse = "-";
                ///<summary>
        /// TreeView Collapse Operator
        ///  = "-";
        ///</summary>
        public const string lstOperCollapse = "-";
        #endregion public const string lstOperCollapse = "-";

        #region public const string lstOperSub = ">";
                ///<summary>
        /// TreeView Subordinate Operator
        ///  = ">";
        ///</summary>
        public const string lstOperSub = ">";
        #endregion public const string lstOperSub = ">";

        #region public const string manQN = "QNManual.html";
        /// <summary>
        /// = "QNManual.html";
        /// </summary>
        public const string manQN = "QNManual.html";
        #endregion public const string manQN = "QNManual.html";

        #region public const string nodeCmpgn = "Cmpgn";
        /// <summary>
        ///  = "Cmpgn";
        /// </summary>
        public const string nodeCmpgn = "Cmpgn";
        #endregion public const string nodeCmpgn = "Cmpgn";

        #region public const string nodeCRReport = "ChgReq";
        /// <summary>
        /// Change Request Report
        /// = "ChgReq";
        /// </summary>
        public const string nodeCRReport = "ChgReq";
        #endregion public const string nodeCRReport = "ChgReq";

        #region public const string nodeDesc = "Desc";
        /// <summary>
        /// Description
        /// = "Desc";
        /// </summary>
        public const string nodeDesc = "Desc";
        #endregion public const string nodeDesc = "Desc";

        #region public const string nodeExpctd = "Expctd";
        /// <summary>
        ///  = "Expctd";
        /// </summary>
        public const string nodeExpctd = "Expctd";
        #endregion public const string nodeExpctd = "Expctd";

        #region public const string nodeExtTxt = "ExtTxt";
        /// <summary>
        /// Extra Text
        /// = "ExtTxt";
        /// </summary>
        public const string nodeExtTxt = "ExtTxt";
        #endregion public const string nodeExtTxt = "ExtTxt";

        #region public const string nodeFileUp = "FileUpload";
        /// <summary>
        /// FileUpload
        /// = "FileUpload";
        /// </summary>
        public const string nodeFileUp = "FileUpload";
        #endregion public const string nodeFileUp = "FileUpload";

        #region public const string nodeFix = "Fix";
        /// <summary>
        ///  = "Fix";
        /// </summary>
        public const string nodeFix = "Fix";
        #endregion public const string nodeFix = "Fix";

        #region public const string nodeFixEnt = "FixEntry";
                ///<summary>
        /// Fix Entry
        /// = "FixEntry";
        ///</summary>
        public const string nodeFixEnt = "FixEntry";
        #endregion public const string nodeFixEnt = "FixEntry";

        #region public const string nodeFixLst = "FixLst";
        /// <summary>
        ///  = "FixLst";
        /// </summary>
        public const string nodeFixLst = "FixLst";
        #endregion public const string nodeFixLst = "FixLst";

        #region public const string nodeIssReport = "IssReport";
        /// <summary>
        /// Issue Report
        /// = "IssReport";
        /// </summary>
        public const string nodeIssReport = "IssReport";
        #endregion public const string nodeIssReport = "IssReport";

        #region public const string nodeLogEntry = "LogEntry";
                ///<summary>
        /// Log Entry
        /// = "LogEntry";
        ///</summary>
        public const string nodeLogEntry = "LogEntry";
        #endregion public const string nodeLogEntry = "LogEntry";

        #region public const string nodeObserv = "Observ";
        /// <summary>
        /// Observation
        /// = "Observ";
        /// </summary>
        public const string nodeObserv = "Observ";
        #endregion public const string nodeObserv = "Observ";

        #region public const string nodeProcLog = "ProcLog";
                ///<summary>
        /// Process Log
        /// = "ProcLog";
        ///</summary>
        public const string nodeProcLog = "ProcLog";
        #endregion public const string nodeProcLog = "ProcLog";

        #region public const string nodeRefFix = "RefFix";
        /// <summary>
        /// = "RefFix";
        /// </summary>
        public const string nodeRefFix = "RefFix";
        #endregion public const string nodeRefFix = "RefFix";

        #region public const string nodeRefTCEx = "RefTCEx";
        /// <summary>
        /// = "RefTCEx";
        /// </summary>
        public const string nodeRefTCEx = "RefTCEx";
        #endregion public const string nodeRefTCEx = "RefTCEx";

        #region public const string nodeRefProbRep = "RefProbRep";
        /// <summary>
        ///  = "RefProbRep";
        /// </summary>
        public const string nodeRefProbRep = "RefProbRep";
        #endregion public const string nodeRefProbRep = "RefProbRep";

        #region public const string nodeShpDoc = "ShpDoc";
        /// <summary>
        /// Shipping Document
        ///  = "ShpDoc";
        /// </summary>
        public const string nodeShpDoc = "ShpDoc";
        #endregion public const string nodeShpDoc = "ShpDoc";

        #region public const string nodeShpFixEnt = "ShpFixEntry";
        /// <summary>
        /// Shipping Fix Entry
        /// = "ShpFixEntry";
        /// </summary>
        public const string nodeShpFixEnt = "ShpFixEntry";
        #endregion public const string nodeShpFixEnt = "ShpFixEntry";

        #region public const string nodeShpPRRef = "ShpPRRef";
        /// <summary>
        ///  = "ShpPRRef";
        /// </summary>
        public const string nodeShpPRRef = "ShpPRRef";
        #endregion public const string nodeShpPRRef = "ShpPRRef";

        #region public const string nodeShpFixRef = "ShpFixRef";
        /// <summary>
        ///  = "ShpFixRef";
        /// </summary>
        public const string nodeShpFixRef = "ShpFixRef";
        #endregion public const string nodeShpFixRef = "ShpFixRef";

        #region public const string nodeShpLst = "ShpLst";
        /// <summary>
        ///  = "ShpLst";
        /// </summary>
        public const string nodeShpLst = "ShpLst";
        #endregion public const string nodeShpLst = "ShpLst";

        #region public const string nodeSolEntry = "SolEntry";
        /// <summary>
        /// Solution Entry
        /// = "SolEntry";
        /// </summary>
        public const string nodeSolEntry = "SolEntry";
        #endregion public const string nodeSolEntry = "SolEntry";

        #region public const string nodeTC = "TestCase";
        /// <summary>
        /// Test Case
        ///  = "TestCase";
        /// </summary>
        public const string nodeTC = "TestCase";
        #endregion public const string nodeTC = "TestCase";

        #region public const string nodeTCExec = "TCExec";
        /// <summary>
        ///  = "TCExec";
        /// </summary>
        public const string nodeTCExec = "TCExec";
        #endregion public const string nodeTCExec = "TCExec";

        #region public const string nodeTCSet = "TCSet";
        /// <summary>
        ///  = "TCSet";
        /// </summary>
        public const string nodeTCSet = "TCSet";
        #endregion public const string nodeTCSet = "TCSet";

        #region public const string nodeTechReport = "ProbReport";
        /// <summary>
        /// Technical Problem Report
        /// = "ProbReport";
        /// </summary>
        public const string nodeTechReport = "ProbReport";
        #endregion public const string nodeTechReport = "ProbReport";

        #region public const string nodeTxt = "Text";
        /// <summary>
        ///  = "Text";
        /// </summary>
        public const string nodeTxt = "Text";
        #endregion public const string nodeTxt = "Text";

        #region public const string nodeURProd = "UserRegProd";
                ///<summary>
        /// User Registration Product
        /// = "UserRegProd";
        ///</summary>
        public const string nodeURProd = "UserRegProd";
        #endregion public const string nodeURProd = "UserRegProd";

        #region public const string nodeUserRegD = "UserRegData";
        /// <summary>
        ///  = "UserRegData"
        /// </summary>
        public const string nodeUserRegD = "UserRegData";
        #endregion public const string nodeUserRegD = "UserRegData";

        #region public const string nodeWDYD = "WDYD";
        /// <summary>
        /// = "WDYD";
        /// </summary>
        public const string nodeWDYD = "WDYD";
        #endregion public const string nodeWDYD = "WDYD";

        #region public const string phrGenBy = "Generated by ";
        /// <summary>
        ///  = "Generated by ";
        /// </summary>
        public const string phrGenBy = "Generated by ";
        #endregion public const string phrGenBy = "Generated by ";

        #region public const string roleAdmin = "adm";
        /// <summary>
        /// Role - Administrator
        ///  = "adm";
        /// </summary>
        public const string roleAdmin = "adm";
        #endregion public const string roleAdmin = "adm";

        #region public const string roleCoord = "co";
                ///<summary>
        /// Co-ordinator
        /// = "co";
        ///</summary>
        public const string roleCoord = "co";
        #endregion public const string roleCoord = "co";

        #region public const string roleDev = "dev";
                ///<summary>
        /// Developer
        /// = "dev";
        ///</summary>
        public const string roleDev = "dev";
        #endregion public const string roleDev = "dev";

        #region public const string roleClient = "cl";
        /// <summary>
        /// Client
        ///  = "cl";
        /// </summary>
        public const string roleClient = "cl";
        #endregion public const string roleClient = "cl";

        #region public const string roleLvl1 = "lvl1";
        /// <summary>
        /// Level 1
        /// = "lvl1";
        /// </summary>
        public const string roleLvl1 = "lvl1";
        #endregion public const string roleLvl1 = "lvl1";

        #region public const string roleLvl2 = "lvl2";
        /// <summary>
        /// Level 2
        /// = "lvl2";
        /// </summary>
        public const string roleLvl2 = "lvl2";
        #endregion public const string roleLvl2 = "lvl2";

        #region public const string roleLvl3 = "lvl3";
        /// <summary>
        /// Level 3
        /// = "lvl3";
        /// </summary>
        public const string roleLvl3 = "lvl3";
        #endregion public const string roleLvl3 = "lvl3";

        #region public const string roleSuper = "sp";
        /// <summary>
        /// Role Super
        /// = "sp";
        /// </summary>
        public const string roleSuper = "sp";
        #endregion public const string roleSuper = "sp";

        #region public const string roleTest = "tst";
        /// <summary>
        /// Tester
        /// = "tst";
        /// </summary>
        public const string roleTest = "tst";
        #endregion public const string roleTest = "tst";

        #region public const string tblUserProds = "UserProds";
        /// <summary>
        ///  = "UserProds";
        /// </summary>
        public const string tblUserProds = "UserProds";
        #endregion public const string tblUserProds = "UserProds";

        #region public const string tblUserRoles = "UserRoles";
        /// <summary>
        ///  = "UserRoles";
        /// </summary>
        public const string tblUserRoles = "UserRoles";
        #endregion public const string tblUserRoles = "UserRoles";

        #region public const string tblUsers = "Users";
        /// <summary>
        ///  = "Users";
        /// </summary>
        public const string tblUsers = "Users";
        #endregion public const string tblUsers = "Users";

        #region public const string xlsCmpgnDoc = "QN.CmpgnDocV01";
        /// <summary>
        /// Campaign
        ///   = "QN.CmpgnDocV01";
        /// </summary>
        public const string xlsCmpgnDoc = "QN.CmpgnDocV01";
        #endregion public const string xlsCmpgnDoc = "QN.CmpgnDocV01";

        #region public const string xlsFixDoc = "QN.FixDocV01";
        /// <summary>
        /// Fix
        ///  = "QN.FixDocV01";
        /// </summary>
        public const string xlsFixDoc = "QN.FixDocV01";
        #endregion public const string xlsFixDoc = "QN.FixDocV01";

        #region public const string xlsProbRep = "QN.ProbRepV01";
                ///<summary>
        /// Problem Report
        ///  = "QN.ProbRepV01";
        ///</summary>
        public const string xlsProbRep = "QN.ProbRepV01";
        #endregion public const string xlsProbRep = "QN.ProbRepV01";

        #region public const string xlsTCExec = "QN.TCExecV01";
        /// <summary>
        /// Test Case Execution
        /// = "QN.TCExecV01";
        /// </summary>
        public const string xlsTCExec = "QN.TCExecV01";
        #endregion public const string xlsTCExec = "QN.TCExecV01";

        #region public const string xlsTCSet = "QN.TCSetV01";
        /// <summary>
        /// Test Case Set
        /// = "QN.TCSetV01";
        /// </summary>
        public const string xlsTCSet = "QN.TCSetV01";
        #endregion public const string xlsTCSet = "QN.TCSetV01";

        #region public const string xlsTestCase = "QN.TestCaseV01";
                ///<summary>
        /// Test Case
        /// = "QN.TestCaseV01";
        ///</summary>
        public const string xlsTestCase = "QN.TestCaseV01";
        #endregion public const string xlsTestCase = "QN.TestCaseV01";

    }
}
