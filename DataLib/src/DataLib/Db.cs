/*
 * Defines the data shapes and list classes used to talk to the host catalog databases. Db groups
 * the batch and report records, the database-type and status enumerations, and two static
 * functions that map between the host's databaseId values and Db.Type. HostRecordData carries one
 * fetched record with its holdings, lock and validation-level details. HitList is the abstract
 * base for result lists: it holds the list's host identity (list id, database, session, query) and
 * locally cached rows in m_Data. OnlineBibGroupList and OnlineWCMiniRecList fetch from the host
 * the same way: build a fetchRequest, wrap it in a connexionRequest, log it, send it through
 * HTTPConnect to HostUI.m_sConnexionURI plus the session id, and pass any searchResponse to
 * HostUI.ProcessSearchResponse, which fills the caller's out values.
 */
using ConnexionUISchema;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using UtilityLib;

namespace DataLib
{
    /// <summary>
    /// Has no instance state; it serves as a container for nested types, constants and static
    /// mapping helpers.
    /// </summary>
    public class Db
    {
        /// <summary>
        /// A structure to return delete status by type and count.
        /// </summary>

        public class byStatusDouble
        {
            /// <summary>
            /// Each outcome (success, failed, ready, not set) pairs a display label with a count,
            /// all under the single final action held in action.
            /// </summary>
            public Utility.FinalActions action;
            public string successLabel;
            public int successNum;
            public string failedLabel;
            public int failedNum;
            public string readyLabel;
            public int readyNum;
            public string notSetLabel;
            public int notSetNum;
        }

        /// <summary>
        /// Count of the bib action statuses; the ZENDATRA and authority lists are shorter.
        /// </summary>
        public const int BibActionStatusCount = 8;
        public const int ZENDATRAActionStatusCount = 6;
        public const int AuthActionStatusCount = 5;

        /// <summary>
        /// Option set for a batch search run; scSearchKeys starts as an empty collection so callers
        /// can add keys without a null check.
        /// </summary>
        public class BatchSearchInfo
        {
            public bool bOnlineRecordDownload;
            public bool bDownloadSubmit;
            public bool bDownloadNonSubmit;
            public bool bDeleteDownloaded;
            public string sMyStatus;
            public StringCollection scSearchKeys = new StringCollection();
        }

        public class BatchAltProduce
        {
            public int nExtraCards;
            public bool bAllProduce;
            public bool bAdProduce;
        }

        public class BatchLabels
        {
            /// <summary>
            /// Starts at 1 rather than 0, so an instance whose count is never set still asks for
            /// one copy.
            /// </summary>
            public int nCopies = 1;
            public string sConstant1;
            public string sNumbers1;
            public string sConstant2;
            public string sNumbers2;
            public string sSpine;
            public string sCallNumber1;
            public string sAuthor1;
            public string sTitle1;
            public string sAuthor2;
        }

        /// <summary>
        /// Despite their s prefixes, sStartTime holds a DateTime and sDuration a TimeSpan, not
        /// strings.
        /// </summary>
        public class BatchReportInfo
        {
            public string sSessionID;
            public DateTime sStartTime;
            public TimeSpan sDuration;
            /// <summary>
            /// Starts at undefined (-1) so a report whose kind was never set can be told apart from
            /// Search, which is 0.
            /// </summary>
            public BatchReportType Type = BatchReportType.undefined;
            public int nBibsExported;
            public int nAuthExported;
        }
        /// <summary>
        /// One row of a batch search report; Result starts at undefined (-1), and nTotalRecords and
        /// sError sit alongside it for the matching and failing cases.
        /// </summary>
        public class BatchSearchReportInfo
        {
            public string sSearchKey;
            public int nSavefileNum;
            public string sControlNum;
            public string sTitle;
            public BatchSearchResult Result = BatchSearchResult.undefined;
            public int nTotalRecords;
            public string sError;
        }

        /// <summary>
        /// One row of a batch transaction report; Result starts at undefined and Transaction at
        /// FinalActions.NotSet until the row is filled in.
        /// </summary>
        public class BatchTranReportInfo
        {
            public string sFilePath;
            public int nSavefileNum;
            public string sControlNum;
            public string sTitle;
            public int nNewSavefileNum;
            public BatchTranResult Result = BatchTranResult.undefined;
            public Utility.FinalActions Transaction = Utility.FinalActions.NotSet;
            public string sError;
        };

        /// <summary>
        /// Values 0 through 15 are the online databases, with 13 unused, and 16 through 21 are
        /// local ones. GetDbType yields only online values or undefined, and GetHostDbType folds
        /// each local value onto an online database id.
        /// </summary>
        public enum Type
        {
            undefined = -1,
            onlineBibOluc = 0,
            onlineAuth = 1,
            onlineBibSave = 2,
            onlineBibCD = 3,
            onlineAuthSave = 4,
            onlineAuthCD = 5,
            onlineNews = 6,
            onlineCorc = 7,
            onlineBibReview = 8,
            onlineAuthReview = 9,
            onlineFENNEBEX = 10,
            onlineMCSCat = 11,
            onlineAuthHistory = 12,
            onlineBibZENDATRA = 14,
            onlineBibZENDATRASave = 15,
            localBib = 16,
            localAuth = 17,
            localBibCD = 18,
            localAuthCD = 19,
            localBibMCS = 20,
            localBibZENDATRA = 21
        };

        /// <summary>
        /// UNDEFINED is -1 and SUCCESS is 0, so a zero-initialised Status reads as success rather
        /// than as unset.
        /// </summary>
        public enum Status
        {
            UNDEFINED = -1,
            SUCCESS = 0,
            BADMESSAGEFORMAT = 1,
            SYSTEMERROR = 2,
            NOTAUTHORIZED = 3,
            INTERNALERROR = 4,
            INVALIDREQUEST = 5,
            NOHITS = 6,
            QUERYERROR = 7,
            TOOMANYHITS = 8,
            NOTFOUND = 9,
            FILENOTFOUND = 10,
            RECORDTOOLARGE = 11,
            UNLOCKERROR = 12,
            INVALIDDATABASE = 13,
            UNKNOWNRESPONSESTATUS = 14,
            UNKNOWNCDNAME = 15,
            UNKNOWNSAVEFILESLOTNUM = 16,
            ERRORONDELETE = 17,
            MAXRECORDS = 18,
            NOEXCLUSIVEMODE = 19,
            BADCONNECTION = 20,
            LOCKERROR = 21,
            BADCDNAME = 22,
            CANNOTDELETEDEFAULTCD = 23,
            ACCESSDENIED = 24,
            ACTIONNOTSUPPORTED = 25,
            DUPLICATEID = 26,
            COMPACTINGERROR = 27
        };

        /// <summary>
        /// Chooses which kind of batch report a BatchReportInfo describes; undefined (-1) is the
        /// starting value there.
        /// </summary>
        public enum BatchReportType
        {
            undefined = -1,
            Search = 0,
            Transaction = 1,
            Export = 2,
            Labels = 3,
            HoldingsByVELTARIXNum = 4
       }

        /// <summary>
        /// Per-key outcome stored in BatchSearchReportInfo.Result; undefined is the starting value
        /// there.
        /// </summary>
        public enum BatchSearchResult
        {
            undefined = -1,
            SUCCESS = 0,
            NOTFOUND = 1,
            TOOMANYMATCHES = 2,
            ERROR = 3,
            NOTPROCESSED = 4
        }

        /// <summary>
        /// Per-record outcome stored in BatchTranReportInfo.Result; undefined is the starting value
        /// there.
        /// </summary>
        public enum BatchTranResult
        {
            undefined = -1,
            SUCCESS = 0,
            BIBMISMATCH = 1,
            VALIDATIONERROR = 2, // validation error in CorcWeb
            ERROR = 3, // any other error
            NOTPROCESSED = 4
        }

      
        /// <summary>
        /// Describes one uploaded file. A non-empty sSIP is what WasUploaded treats as the mark
        /// that the upload finished; MD5 holds the digest as raw bytes.
        /// </summary>
        public class UploadContentInfo
        {
            public string sFilePath;
            public long lFileSize;
            public string sUploadFileAlias;
            public string sSIP;
            public byte[] MD5;
            public DateTime uploadStartTime;
            public DateTime uploadEndTime;
            public string sCollection;
            public string sCollectionAlias;
            public string sCollectionServer;
        }

        /// <summary>
        /// Returns true only when the list is non-null, has at least one element, and every element
        /// is non-null with a non-empty sSIP. sSIP receives the last non-empty value seen, even
        /// when the result is false. For example, with three items where only items 0 and 2 have an
        /// SIP, nCount ends at 2, which is not 3, so the result is false and sSIP holds item 2's
        /// value. A null or empty list gives false with sSIP null.
        /// </summary>
        public static bool WasUploaded(UploadContentInfo[] list, out string sSIP)
        {
            bool bUploaded = false;
            sSIP = null;

            // Guards both the null case and the empty case; without the Length check an empty
            // array would satisfy nCount == Length with 0 == 0 and report true.
            if (list != null && list.Length > 0)
            {
                int nCount = 0;
                foreach (UploadContentInfo item in list)
                {
                    if (item != null && item.sSIP!= null && item.sSIP != "")
                    {
                        sSIP = item.sSIP;
                        nCount++;
                    }
                }

                // Requires every element to count, not just one, so a partly uploaded set reads as
                // not uploaded.
                if (nCount == list.Length)
                {
                    bUploaded = true;
                }
            }

            return bUploaded;
        }

        /// <summary>
        /// Maps a host databaseId to its online Db.Type. Any id without a case, including ids with
        /// no online counterpart listed here, yields Type.undefined, and no local Type value is
        /// ever produced.
        /// </summary>
        public static Type GetDbType(databaseId databaseId)
        {
            Type eType = Type.undefined;

            switch (databaseId)
            {
                case databaseId.oluc:
                    eType = Db.Type.onlineBibOluc;
                    break;
                case databaseId.CorcAuthDB:
                    eType = Db.Type.onlineAuth;
                    break;
                 case databaseId.corc3Save:
                    eType = Db.Type.onlineBibSave;
                    break;
                case databaseId.corc3constantData:
                    eType = Db.Type.onlineBibCD;
                    break;
                case databaseId.CorcAuthDBSave:
                    eType = Db.Type.onlineAuthSave;
                    break;
                case databaseId.corcauthconstantData:
                    eType = Db.Type.onlineAuthCD;
                    break;
                case databaseId.news:
                    eType = Db.Type.onlineNews;
                    break;
                case databaseId.corc3:
                    eType = Db.Type.onlineCorc;
                    break;
                case databaseId.BibReview:
                    eType = Db.Type.onlineBibReview;
                    break;
                case databaseId.AuthReview:
                    eType = Db.Type.onlineAuthReview;
                    break;
                case databaseId.fennebex:
                    eType = Db.Type.onlineFENNEBEX;
                    break;
                case databaseId.MCSCat:
                    eType = Db.Type.onlineMCSCat;
                    break;
                case databaseId.AuthHistory:
                    eType = Db.Type.onlineAuthHistory;
                    break;
                case databaseId.zendatra:
                    eType = Db.Type.onlineBibZENDATRA;
                    break;
                case databaseId.zendatraSave:
                    eType = Db.Type.onlineBibZENDATRASave;
                    break;
                default:
                    break;
            }

            return eType;
        }

        /// <summary>
        /// Reverse of GetDbType, except that local types collapse onto the online database they
        /// share: localBib and onlineBibOluc both give oluc. A round trip is therefore not exact,
        /// since GetDbType(GetHostDbType(localBib)) is onlineBibOluc. Every named value except
        /// undefined has a case.
        /// </summary>
        public static databaseId GetHostDbType(Type type)
        {
            // Also the result for Type.undefined or any value outside the switch, because no
            // default branch changes it.
            databaseId eId = databaseId.oluc;
            switch (type)
            {
                case Db.Type.onlineBibOluc:
                case Db.Type.localBib:
                    eId = databaseId.oluc;
                    break;

                case Db.Type.onlineAuth:
                case Db.Type.localAuth:
                    eId = databaseId.CorcAuthDB;
                    break;
                case Db.Type.onlineBibSave:
                    eId = databaseId.corc3Save;
                    break;
                case Db.Type.onlineBibCD:
                case Db.Type.localBibCD:
                    eId = databaseId.corc3constantData;
                    break;
                case Db.Type.onlineAuthSave:
                    eId = databaseId.CorcAuthDBSave;
                    break;
                case Db.Type.onlineAuthCD:
                case Db.Type.localAuthCD:
                    eId = databaseId.corcauthconstantData;
                    break;
                case Db.Type.onlineNews:
                    eId = databaseId.news;
                    break;
                case Db.Type.onlineCorc:
                    eId = databaseId.corc3;
                    break;
                case Db.Type.onlineBibReview:
                    eId = databaseId.BibReview;
                    break;
                case Db.Type.onlineAuthReview:
                    eId = databaseId.AuthReview;
                    break;
                case Db.Type.onlineFENNEBEX:
                    eId = databaseId.fennebex;
                    break;
                case Db.Type.onlineMCSCat:
                case Db.Type.localBibMCS:
                    eId = databaseId.MCSCat;
                    break;
                case Db.Type.onlineAuthHistory:
                    eId = databaseId.AuthHistory;
                    break;
                case Db.Type.onlineBibZENDATRA:
                case Db.Type.localBibZENDATRA:
                    eId = databaseId.zendatra;
                    break;
                case Db.Type.onlineBibZENDATRASave:
                    eId = databaseId.zendatraSave;
                    break;
            }

            return eId;
        }
    }

    /// <summary>
    /// Carries one record fetched from the host together with its holdings counts, lock and
    /// modification flags, master record and upload details. lRecordNumber uses -1 for "not set",
    /// and the Glimir fields stay null until filled.
    /// </summary>
    public class HostRecordData
    {
        public object record;
        public Utility.RecordMediaType type;
        public string sEditSessionID;
        public string sCheckSum;
        public string sDateReplaced;
        public string sInstSymbol;
        public int nHoldings;
        public bool bHeld;
        public bool bHasLocalHoldings;
        public bool bHasIRs;
        public bool bLocked;
        public bool bModified;
        public bool bCheckDateReplaced;
        public object masterRecord;
        public bool bMasterRecReturned;
        public StringCollection scLinkingInfo;
        public StringCollection scMasterRecordChunks;
        public Db.UploadContentInfo[] uploadInfo = null;
        public long lRecordNumber = -1;
        public string sGlimirManifestationId = null;
        public string sGlimirManifestationCount = null;
        public string sGlimirMyTotalHoldingCount = null;
        public string sGlimirTotalHoldingCount = null;
        
        #region copy level values
    
        /// <summary>
        /// Starts at validationLevel's zero value until set through either ValLevel or ValLevelStr.
        /// </summary>
        private validationLevel m_ValLevel;

        /// <summary>
        /// String view of m_ValLevel. The setter parses case-insensitively, and any null or
        /// unrecognised string is swallowed by the empty catch, so the previous level is kept and
        /// no error reaches the caller.
        /// </summary>
        public String ValLevelStr
        {
            get
            {
                return(m_ValLevel.ToString());
            }
            set
            {
                try
                {
                    m_ValLevel = (validationLevel)Enum.Parse(typeof(validationLevel), value, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Separate level for the IR copy, with the same string and typed access pattern as
        /// m_ValLevel.
        /// </summary>
        private validationLevel m_IRValLevel;

        /// <summary>
        /// Same parse-or-ignore behaviour as ValLevelStr: a bad string leaves m_IRValLevel
        /// unchanged.
        /// </summary>
        public String IRValLevelStr
        {
            get
            {
                return (m_IRValLevel.ToString());
            }
            set
            {
                try
                {
                    m_IRValLevel = (validationLevel)Enum.Parse(typeof(validationLevel), value, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Typed access to the same field that ValLevelStr reads and writes, so a change through
        /// either one is seen by both.
        /// </summary>
        public validationLevel ValLevel
        {
            get
            {
                return (m_ValLevel);
            }
            set
            {
                m_ValLevel = value;
            }
        }
        public validationLevel IRValLevel
        {
            get
            {
                return (m_IRValLevel);
            }
            set
            {
                m_IRValLevel = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Subclasses must supply AddItem, which turns one host element into a row, and GetItem, which
    /// turns a row position into a record or a deeper list. The virtual members return
    /// statusCode.UNKNOWNRESPONSESTATUS, empty strings or false, and callers see those values when
    /// a list type does not support the action.
    /// </summary>
    public abstract class HitList
    {
        #region private members
        /// <summary>
        /// Row index of recordStart in the four-string rows that OnlineBibGroupList.AddItem builds
        /// (bibFormat, publicationDateRange, recordCount, recordStart).
        /// </summary>
        internal const int m_nGroupListRecordOffsetIdx = 3;
        /// <summary>
        /// Row index of recordCount in the same group-list rows.
        /// </summary>
        internal const int m_nGroupListItemCountIdx = 2;
        internal const int m_nGroupListFullRecordCount = 1; 
        /// <summary>
        /// A single space that stands in for a null element value, so displayed columns stay
        /// non-null.
        /// </summary>
        internal const string m_sMissingElement = " ";
        internal string m_sId;
        /// <summary>
        /// Host database id for this list; every constructor here derives m_DbType from it through
        /// Db.GetDbType.
        /// </summary>
        internal databaseId m_DatabaseId;
        internal string m_sSessionID;
        internal string m_sQuery;
        internal string m_sIndex;
        internal int m_nClosestMatchId;
        internal bool m_bShowSeeRef = false;
        internal bool m_bShowSeeAlsoRef = false;
        internal bool m_bIsFromGroupList = false;
        internal Db.Type m_DbType = Db.Type.undefined;
        /// <summary>
        /// Empty string rather than null, so OriginalQuery is non-null until a constructor assigns
        /// it.
        /// </summary>
        internal string m_sOriginalQuery = "";
        /// <summary>
        /// Rows cached for this list. The element type depends on the subclass: StringCollection
        /// rows in OnlineBibGroupList and OLUCBriefTruncListEntry rows in OnlineWCMiniRecList.
        /// </summary>
        internal ArrayList m_Data = new ArrayList();
        /// <summary>
        /// List size reported by the host at construction time; it can differ from Count, which is
        /// the number of rows held locally.
        /// </summary>
        protected long m_lDataSetSize;
        protected ListType m_Type = ListType.undefined;
        public TruncListType m_eTruncListType = TruncListType.eTLNotTrunc;
        #endregion
        #region protected methods
        /// <summary>
        /// Protected so that only subclasses can create a list.
        /// </summary>
        protected HitList() { }
        #endregion
        /// <summary>
        /// Values for OnlineWCMiniRecList.CurrentView.
        /// </summary>
        public enum WCMiniRecListView
        {
            eBrief = 0,
            eTruncated = 1
        };
        /// <summary>
        /// The values are not in numeric order: onlineBibOlucGLIMIRBrief is 40 and sits before 35
        /// to 39, and 34 has no name.
        /// </summary>
        public enum ListType
        {
            undefined = -1,
            localBib = 0,
            localAuth = 1,
            onlineBibConstantData = 2,
            onlineAuthConstantData = 3,
            localBibConstantData = 4,
            localAuthConstantData = 5,
            collection = 6,
            onlineBibOlucGroup = 7,
            onlineBibOlucBrief = 8,
            onlineBibOlucScanTitle = 9,
            onlineBibCatSave = 10,
            onlineBibPcat = 11,
            onlineBibPcatScanTitle = 12,
            onlineBibnote = 13,
            onlineBibnoteScanTitle = 14,
            onlineAuthQuickView = 15,
            onlineAuthBrief = 16,
            onlineAuthRootScan = 17,
            onlineAuthExpandedScan = 18,
            onlineNews = 19,
            onlineKeyword = 20,
            onlineBibCatSaveError = 21,
            onlineAuthResponded = 22,
            onlineByStatus = 23,
            onlineAuthSave = 24,
            onlineAuthByStatus = 25,
            onlineBibReview = 26,
            onlineAuthReview = 27,
            onlineLinkedBibs = 28,
            onlineFENNEBEXBrief = 29,
            onlineBibMCSTrunc = 30,
            localBibMCS = 31,
            onlineAuthHistoryBrief = 32,
            onlineAuthHistoryRootScan = 33,
            onlineBibOlucGLIMIRBrief = 40,
            onlineBibZENDATRAGroupList = 35,
            onlineBibZENDATRABriefList = 36,
            onlineBibZENDATRAScanList = 37,
            localBibZENDATRA = 38,
            onlineBibZENDATRASaveList = 39
        };
        #region public properties
        public abstract void AddItem(object element);
        /// <summary>
        /// nRecOffset picks the row. Results come back only through the out parameters, and the
        /// statusCode reports success or the failure kind.
        /// </summary>
        public abstract statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record,
                                            out int nHoldings, out bool bHeld, out bool bLocalHoldings,
                                            out string sDateReplaced, out string sCheckSum,
                                                out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate,
                                                out string sEditSessionID, out StringCollection scErrList,
                                                out bool bFetchedFromHost);
        /// <summary>
        /// Default for lists that cannot browse expanded terms: clears the outs and reports
        /// UNKNOWNRESPONSESTATUS.
        /// </summary>
        public virtual statusCode BrowseExpanded(int nRecOffset, string sExpandedTerm, out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            return (statusCode.UNKNOWNRESPONSESTATUS);
        }

        /// <summary>
        /// This overload ignores bWCSearchGlimir and forwards to the abstract GetItem, so the flag
        /// only matters in subclasses that override it.
        /// </summary>
        public virtual statusCode GetItem(int nRecOffset, bool bWCSearchGlimir, out int nHits, out HitList hitList, out object record,
                                            out int nHoldings, out bool bHeld, out bool bLocalHoldings,
                                            out string sDateReplaced, out string sCheckSum,
                                                out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate,
                                                out string sEditSessionID, out StringCollection scErrList,
                                                out bool bFetchedFromHost)
        {
            return ( GetItem(nRecOffset, out nHits, out hitList, out record, 
                                            out nHoldings, out bHeld, out bLocalHoldings,
                                            out sDateReplaced, out sCheckSum,
                                                out bMasterRecordLocked, out dtMasterLockExpireDate,
                                                out sEditSessionID, out scErrList,
                                                out bFetchedFromHost));
        }
        
        /// <summary>
        /// Default for lists without paging: all outs cleared and UNKNOWNRESPONSESTATUS returned.
        /// </summary>
        public virtual statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            return ( statusCode.UNKNOWNRESPONSESTATUS);
        }
        public virtual statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            return (statusCode.UNKNOWNRESPONSESTATUS);
        }
        /// <summary>
        /// Maps null to m_sMissingElement (" ") and returns every other value unchanged, including
        /// "". For example, null becomes " " while "1998-2001" stays "1998-2001".
        /// </summary>
        public virtual string GetElementData(string sDataIn)
        {
            string sReturn = sDataIn;
            if(sReturn == null)
            {
                sReturn = HitList.m_sMissingElement;
            }
            return (sReturn);
        }
        /// <summary>
        /// Number of rows held locally; see DataSetSize for the size the host reported.
        /// </summary>
        public int Count
        {
            get
            {
                return (m_Data.Count);
            }
        }
        public long DataSetSize
        {
            get
            {
                return (m_lDataSetSize);
            }
        }
        public ListType Type
        {
            get
            {
                return (m_Type);
            }
        }
        public string Id
        {
            get
            {
                return (m_sId);
            }
        }
        public ArrayList Data
        {
            get
            {
                return (m_Data);
            }
        }
        /// <summary>
        /// Returns null in every case, and it is not virtual.
        /// </summary>
        public string ColumnHeadings
        {
            get
            {
                return (null);
            }
        }

        /// <summary>
        /// Default is true; neither subclass here overrides it.
        /// </summary>
        public virtual bool IsOnlineList()
        {
            return (true);
        }
        /// <summary>
        /// Default reports UNKNOWNRESPONSESTATUS and leaves m_Data untouched.
        /// </summary>
        public virtual statusCode RemoveItem(int nRecOffet) 
        {
            return (statusCode.UNKNOWNRESPONSESTATUS);
        }
        public int ClosestMatchId
        {
            get
            {
                return (m_nClosestMatchId);
            }
        }
        public Db.Type DatabaseType
        {
            get
            {
                return (m_DbType);
            }
        }

        /// <summary>
        /// Defaults for lists without see-also references: false here and "" from GetSeeAlsoRef,
        /// whatever the index.
        /// </summary>
        public virtual bool IsSeeAlsoRef(int nIdx)
        {
            return (false);
        }

        public virtual string GetSeeAlsoRef(int nIdx)
        {
            return ("");
        }

        public bool ShowSeeRef
        {
            get
            {
                return (m_bShowSeeRef);
            }
        }

        public bool ShowSeeAlsoRef
        {
            get
            {
                return (m_bShowSeeAlsoRef);
            }
        }

        public string OriginalQuery
        {
            get
            {
                return (m_sOriginalQuery);
            }
        }

        /// <summary>
        /// The one settable flag here. It is set on a list reached by drilling into a group, and
        /// OnlineWCMiniRecList copies it onto the pages it fetches next.
        /// </summary>
        public bool IsFromGroupList
        {
            get
            {
                return (m_bIsFromGroupList);
            }
            set
            {
                m_bIsFromGroupList = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Result list of record groups. Each row is four strings built by AddItem, and GetItem fetches
    /// the brief list for one group rather than a single record.
    /// </summary>
    public class OnlineBibGroupList:HitList
    {
        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="sSessionID">machine + designated service component</param>
        /// <param name="nDatabaseId">asynchonous db enum() partially constructed in URI</param>
        /// <param name="lListSize">expected size of list </param>
        /// <param name="sListId">iacc provided id for BlockRead</param>
        public OnlineBibGroupList(string sSessionID, databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery)
        {
            m_Type = ListType.onlineBibOlucGroup;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            // Derived from the database id, so it is Db.Type.undefined for any id without a case
            // in GetDbType.
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sId = sListId;
            m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
        }
        #endregion
        #region public properties
        /// <summary>
        /// The cast requires a ConnexionUISchema.groupList and throws InvalidCastException for any
        /// other element. The add order fixes the row indices that m_nGroupListItemCountIdx and
        /// m_nGroupListRecordOffsetIdx point at.
        /// </summary>
        public override void AddItem(object elementIn)
        {
            StringCollection item = new StringCollection();
            ConnexionUISchema.groupList element = (ConnexionUISchema.groupList)elementIn;
            item.Add(GetElementData(element.bibFormat.ToString()));
            item.Add(GetElementData(element.publicationDateRange));
            item.Add(GetElementData(element.recordCount));
            item.Add(GetElementData(element.recordStart));
            m_Data.Add(item);
        }
        /// <summary>
        /// Sends nRecOffset as the group number with a briefList fetch type, so a successful result
        /// arrives mainly in hitList, which is marked IsFromGroupList.
        /// </summary>
        public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record,
                                            out int nHoldings, out bool bHeld, out bool bLocalHoldings,
                                            out string sDateReplaced, out string sCheckSum,
                                                out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate,
                                                out string sEditSessionID, out StringCollection scErrList, out bool bFetchedFromHost )
        {
            // Stays UNKNOWNRESPONSESTATUS when GetResponse fails or returns a type that is neither
            // searchResponse nor BadResponse.
            statusCode stReturn = statusCode.UNKNOWNRESPONSESTATUS;
            bMasterRecordLocked = false;
            dtMasterLockExpireDate = DateTime.MinValue;
            nHits = 0;
            hitList = null;
            record = null;
            nHoldings = 0;
            bHeld = false;
            bLocalHoldings = false;
            bLocalHoldings = false;
            sDateReplaced = null;
            sCheckSum = null;
            sEditSessionID = null;
            // Created up front so callers always get a non-null collection, even when nothing is
            // added.
            scErrList = new StringCollection();

            ConnexionUISchema.componentPostings[] foundRecordCPs = null;
            ConnexionUISchema.searchResponse searchResponse = null;
            fetchRequest fetchRequest = new fetchRequest();
            fetchRequest.databaseId = m_DatabaseId;
            fetchRequest.hitListID = m_sId;
            // The group is named by nRecOffset's decimal text, for example 4 becomes "4".
            fetchRequest.groupNumber = nRecOffset.ToString();
            fetchRequest.fetchRecordTypeSpecified = true;
            fetchRequest.fetchRecordType = ConnexionUISchema.fetchRecordType.briefList;

            connexionRequest request = new connexionRequest();
            request.RequestType = RequestType.fetchRequest;
            request.useGenericResponse = true;
            request.useGenericResponseSpecified = true;
            request.Item = fetchRequest;
            // Batch and list modes are read from HostUI's static state at the time of the call, so
            // a mode change affects later requests only.
            request.isBatch = HostUI.BatchMode;
            request.isBatchSpecified = true;
            request.isList = HostUI.ListMode;
            request.isListSpecified = true;
            // The request is logged before the HTTP round trip, so it appears in the log even if
            // the response never arrives.
            HostUI.LogTransactionRequest(request, m_sSessionID);

            // The session id is appended straight onto the base Connexion URI with no separator
            // added here.
            string sConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
            DataLib.HTTPConnect httpConn = new DataLib.HTTPConnect(HostUI.m_sBaseURI, sConnexionURI, request,
                m_DatabaseId, HostUI.LogOnlineResponseStats,
                HostUI.LogOnlineResponseStatsThreshold);
            if (httpConn != null)
            {
                object responseObject = null;
                // Passed by ref as the expected type; the test below shows GetResponse may replace
                // it with BadResponse, and that changed value decides the branch.
                System.Type responseType = typeof(ConnexionUISchema.searchResponse);

                if (httpConn.GetResponse(ref responseType, out responseObject) == true)
                {
                    // log the response if enabled
                    HostUI.LogTransactionResponse(responseObject, responseType);

                    if (responseType == typeof(ConnexionUISchema.searchResponse))
                    {
                        searchResponse = (ConnexionUISchema.searchResponse)responseObject;
                    }
                    else if (responseType == typeof(ConnexionUISchema.BadResponse))
                    {
                        // The shell timed out or some error in processing the request
                        stReturn = statusCode.SYSTEMERROR;

                        // errors returned to calling applicaion in diag message, set for user display
                        scErrList.Add(((ConnexionUISchema.BadResponse)responseObject).diagnosticMessage);
                    }
                }

                if (searchResponse != null)
                {
                    // ProcessSearchResponse sets the status and fills every ref argument,
                    // including the new hitList and any errors added to scErrList.
                    stReturn = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, ref nHits,
                                                                ref hitList, ref record, ref nHoldings, ref bHeld,
                                                                ref bLocalHoldings, ref sDateReplaced, ref sCheckSum,
                                                                ref sEditSessionID, ref scErrList, ref foundRecordCPs );
                }

                // the use of this object is going to be the basis for all NavigationItem hitlist accesses 
                // (Collection, HiddenList) that can be invalidated by a connexion deleteCollection request
                if (searchResponse != null)
                {
                    // Takes the host's current list id so later requests on this object address
                    // the list the host now holds.
                    if (searchResponse.findData != null && searchResponse.findData.hitListID != null)
                    {
                        m_sId = searchResponse.findData.hitListID.ToString();
                    }
                }

                // Marks the new list as opened from a group; OnlineWCMiniRecList.PageDown and
                // PageUp carry this flag onto later pages.
                if (hitList != null)
                {
                    hitList.IsFromGroupList = true;
                }

                // Closed only after the response has been fully processed and the list id updated.
                httpConn.Close();
            }
            // Set to true whatever the outcome, since this method has no cached path.
            bFetchedFromHost = true;
            return (stReturn);
        }

        #endregion

    }

    /// <summary>
    /// Brief or truncated result list whose rows are OLUCBriefTruncListEntry objects, each holding
    /// a CDF record converted from the search response. GetItem returns that cached record when it
    /// is usable and otherwise fetches the full record from the host. PageDown and PageUp fetch
    /// neighbouring result sets through HostUI.FetchNextResultSet.
    /// </summary>
    public class OnlineWCMiniRecList : HitList
    {
        #region constructor
        // Hold All Database Common Data


        // data structure for locally stored information about the results list
        private bool m_bIsMiniRecords;
        /// <summary>
        /// Only stored here and copied onto the next page's list when paging inside a group; it is
        /// not computed in this class.
        /// </summary>
        private int m_nOffsetWithinGroups;
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it to decide behaviour.
        /// </summary>
        private WCMiniRecListView m_eCurrentView;

        public int OffsetWithinGroups
        {
            get
            {
                return (m_nOffsetWithinGroups);
            }
            set
            {
                m_nOffsetWithinGroups = value;
            }
        }

        public bool IsMiniRecords
        {
            get
            {
                return (m_bIsMiniRecords);
            }

        }

        public WCMiniRecListView CurrentView
        {
            get
            {
                return (m_eCurrentView);
            }
            set
            {
                m_eCurrentView = value;
            }
        }

        /// <summary>
        /// ListType is onlineBibOlucBrief whatever bIsMiniRecords says. That flag is fixed here and
        /// has no setter, and it decides whether GetItem may use cached records.
        /// </summary>
        public OnlineWCMiniRecList(string sSessionID, databaseId nDatabaseId, long lListSize, string sListId, string sOriginalQuery,
            bool bIsMiniRecords)
        {
            m_Type = ListType.onlineBibOlucBrief;
            m_sSessionID = sSessionID;
            m_DatabaseId = nDatabaseId;
            m_DbType = Db.GetDbType(m_DatabaseId);
            m_sId = sListId;
            m_lDataSetSize = lListSize;
            m_sOriginalQuery = sOriginalQuery;
            m_bIsMiniRecords = bIsMiniRecords;
        }
        #endregion
        #region public properties
        /// <summary>
        /// An entry is added even when the mini record cannot be converted to a CDF record (record
        /// is null then), so the list keeps one row per host element and later positions do not
        /// shift.
        /// </summary>
        public override void AddItem(object elementIn)
        {
            OLUCBriefList element = (OLUCBriefList)elementIn;
            object record = element.XMLMiniRecord;
            if (!HTTPConnect.ConvertRecordToCDFType(databaseId.oluc, ref record))
            {
                record = null;
            }
            OLUCBriefTruncListEntry item = new OLUCBriefTruncListEntry(GetElementData(element.relativeRecordNumber),
                                            GetElementData(element.matchingTagpath),
                                            record, m_bIsMiniRecords);
            m_Data.Add(item);
        }
        // If this flag is set, the instance of OnlineWCMiniRecList represents 
        // the hit list contained within a particular OLUC record group.
        public override statusCode PageDown(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            // The outs are cleared first, so a caller sees nulls and zero if FetchNextResultSet
            // leaves them unset.
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] foundRecordCPs = null;
            // Passes this list with direction.next, so the host call identifies the current list
            // and page from this object.
            statusCode stReturn = HostUI.FetchNextResultSet(this, direction.next, out nHits, out hitList, 
                out scErrList, out foundRecordCPs);
            if (hitList != null)
            {
                // Copies the group flag forward; when it is set, the cast below requires the new
                // page to be an OnlineWCMiniRecList and throws InvalidCastException otherwise.
                hitList.m_bIsFromGroupList = m_bIsFromGroupList;
                if (m_bIsFromGroupList == true)
                {
                    ((OnlineWCMiniRecList)hitList).OffsetWithinGroups = OffsetWithinGroups;
                }
            }
            return (stReturn);
        }
        /// <summary>
        /// Mirror of PageDown using direction.previous, with the same carrying of the group flag
        /// and OffsetWithinGroups.
        /// </summary>
        public override statusCode PageUp(out int nHits, out HitList hitList, out StringCollection scErrList)
        {
            nHits = 0;
            hitList = null;
            scErrList = null;
            ConnexionUISchema.componentPostings[] foundRecordCPs = null;
            statusCode stReturn = HostUI.FetchNextResultSet(this, direction.previous, out nHits, out hitList, 
                out scErrList, out foundRecordCPs);
            if (hitList != null)
            {
                hitList.m_bIsFromGroupList = m_bIsFromGroupList;
                if (m_bIsFromGroupList == true)
                {
                    ((OnlineWCMiniRecList)hitList).OffsetWithinGroups = OffsetWithinGroups;
                }
            }
            return (stReturn);
        }

        /// <summary>
        /// Takes a zero-based index and silently ignores any index outside 0 to Count-1. An entry
        /// whose cached record can no longer be used makes GetItem fetch from the host.
        /// </summary>
        public void InvalidateRecordInList(int nHitListIndex)
        {
            if ((nHitListIndex >= 0) && (nHitListIndex < m_Data.Count))
            {
                ((OLUCBriefTruncListEntry)m_Data[nHitListIndex]).InvalidateRecord();
            }
        }

        /// <summary>
        /// nRecOffset is one-based: offset 3 reads m_Data[2]. Mini-record lists always go to the
        /// host. Other lists use the cached entry when its record has Admin, SaveFile and
        /// ReplacedDate and FetchFromHost is false. The last check can turn any result, cached or
        /// fetched, into SYSTEMERROR when the record lacks its data arrays.
        /// </summary>
        public override statusCode GetItem(int nRecOffset, out int nHits, out HitList hitList, out object record,
                                            out int nHoldings, out bool bHeld, out bool bLocalHoldings,
                                            out string sDateReplaced, out string sCheckSum, 
                                                out bool bMasterRecordLocked, out DateTime dtMasterLockExpireDate, 
                                                out string sEditSessionID, out StringCollection scErrList,
                                                out bool bFetchedFromHost)
        {
            UtilityLib.Utility.StartLogEvent("OnlineWCMiniRecList.GetItem() from WC Brief/Truncated List");
            statusCode stReturn = statusCode.UNKNOWNRESPONSESTATUS;
            bMasterRecordLocked = false;
            dtMasterLockExpireDate = DateTime.MinValue;
            nHits = 0;
            hitList = null;
            record = null;
            nHoldings = 0;
            bHeld = false;
            bLocalHoldings = false;
            sDateReplaced = null;
            sCheckSum = null;
            sEditSessionID = null;
            scErrList = new StringCollection();
            // Stays false on the cached path; only the host fetch below sets it to true.
            bFetchedFromHost = false;

            // try to used cached CDFRec fetched with search response
            if (m_bIsMiniRecords == false)
            {
                // clumsy, but make sure that we aren't getting a page 0 item...should be "1" based!
                if (nRecOffset <= m_Data.Count)
                {
                    OLUCBriefTruncListEntry item = (OLUCBriefTruncListEntry)m_Data[nRecOffset - 1];
                    record = item.CDFRecord;
                    if (record != null && item.FetchFromHost == false)
                    {
                        // All three must be present before the cache is trusted; if any is null,
                        // nHits stays 0 and the host fetch below runs instead.
                        if (((CDFRecType)record).Admin != null && ((CDFRecType)record).Admin.SaveFile != null && ((CDFRecType)record).Admin.ReplacedDate != null)
                        {
                            nHits = 1; // ie 1 record was successfully fetched - have to report it as such
                            // HoldCount must be integer text; Int32.Parse throws FormatException
                            // on anything else, and ArgumentNullException if it is null.
                            nHoldings = Int32.Parse(((CDFRecType)record).Admin.SaveFile.HoldCount);
                            bHeld = ((CDFRecType)record).Admin.SaveFile.HeldFlag;
                            sDateReplaced = ((CDFRecType)record).Admin.ReplacedDate;
                            sCheckSum = ((CDFRecType)record).Admin.SaveFile.RecCheckSum;
                            stReturn = statusCode.SUCCESS;
                            // Only the exact string "Y" sets local holdings; any other value,
                            // including "y" or null, leaves the flag false.
                            if (((CDFRecType)record).Admin.SaveFile.LHRHeldFlag == "Y")
                            {
                                bLocalHoldings = true;
                            }
                        }
                    }
                }
            }
            // posibilities are:
            // a. truncated entry or invalided brief entry will force a fetch here
            // b. items is not there in the list filled by search response, get it now
            if ((nHits == 0) || (m_bIsMiniRecords == true))
            {
                UtilityLib.Utility.StartLogEvent("OnlineWCMiniRecList.GetItem() fetching from host");
                ConnexionUISchema.componentPostings[] foundRecordCPs = null;
                ConnexionUISchema.searchResponse searchResponse = null;
                fetchRequest fetchRequest = new fetchRequest();
                fetchRequest.databaseId = m_DatabaseId;
                fetchRequest.hitListID = m_sId;
                fetchRequest.fetchRecordTypeSpecified = true;
                // Asks for the full record at the same one-based position, so fetchNumber "3"
                // matches m_Data[2] on the cached path.
                fetchRequest.fetchRecordType = ConnexionUISchema.fetchRecordType.fullRecord;
                fetchRequest.fetchNumber = nRecOffset.ToString();

                connexionRequest request = new connexionRequest();
                request.RequestType = RequestType.fetchRequest;
                request.useGenericResponse = true;
                request.useGenericResponseSpecified = true;
                request.Item = fetchRequest;
                request.isBatch = HostUI.BatchMode;
                request.isBatchSpecified = true;
                request.isList = HostUI.ListMode;
                request.isListSpecified = true;
                HostUI.LogTransactionRequest(request, m_sSessionID);

                string sConnexionURI = HostUI.m_sConnexionURI + m_sSessionID;
                DataLib.HTTPConnect httpConn = new DataLib.HTTPConnect(HostUI.m_sBaseURI, sConnexionURI, request,
                    m_DatabaseId, HostUI.LogOnlineResponseStats,
                    HostUI.LogOnlineResponseStatsThreshold);

                if (httpConn != null)
                {
                    object responseObject = null;
                    System.Type responseType = typeof(ConnexionUISchema.searchResponse);

                    if (httpConn.GetResponse(ref responseType, out responseObject) == true)
                    {
                        // log the response if enabled
                        HostUI.LogTransactionResponse(responseObject, responseType);

                        if (responseType == typeof(ConnexionUISchema.searchResponse))
                        {
                            searchResponse = (ConnexionUISchema.searchResponse)responseObject;
                        }
                        else if (responseType == typeof(ConnexionUISchema.BadResponse))
                        {
                            // The shell timed out or some error in processing the request
                            stReturn = statusCode.SYSTEMERROR;

                            // errors returned to calling applicaion in diag message, set for user display
                            scErrList.Add(((ConnexionUISchema.BadResponse)responseObject).diagnosticMessage);
                        }
                    }

                    if (searchResponse != null)
                    {
                        // Overwrites record, nHits and the holdings and check-sum outs with the
                        // host's values; the cached path's values are not used here.
                        stReturn = HostUI.ProcessSearchResponse(searchResponse, m_sSessionID, m_DatabaseId, false, false, ref nHits,
                                                                    ref hitList, ref record, ref nHoldings, ref bHeld,
                                                                    ref bLocalHoldings, ref sDateReplaced, ref sCheckSum,
                                                                    ref sEditSessionID, ref scErrList, ref foundRecordCPs );
                    }
                    httpConn.Close();
                }
                // Set to true once the fetch has been attempted, whether or not it succeeded.
                bFetchedFromHost = true;
                UtilityLib.Utility.StopLogEvent("OnlineWCMiniRecList.GetItem() fetching from host", ""); 
            }

            // finally we need to check to see if we didn't get some bad data back
            if (record == null || ((CDFRecType) record).Items == null || ((CDFRecType) record).Items1 == null ||
                ((CDFRecType) record).Items1ElementName == null || ((CDFRecType) record).ItemsElementName == null ||
                ((CDFRecType) record).Items.GetLength(0) == 0 || ((CDFRecType) record).Items1.GetLength(0) == 0)
            {
                stReturn = statusCode.SYSTEMERROR;
            }

            // Closes the log event opened at the start of the method; the host-fetch event inside
            // has its own start and stop pair.
            UtilityLib.Utility.StopLogEvent("OnlineWCMiniRecList.GetItem() from WC Brief/Truncated List", ""); 
            return (stReturn);
        }
        #endregion
        #region event handlers
        #endregion
    }
}
