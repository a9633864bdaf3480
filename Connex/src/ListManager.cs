/*
 * Builds the on-screen lists for Glimir search results and holds the setting key names and default
 * column layouts that list windows use. OpenGlimirBriefTruncList reads the first hit's relative
 * record number into the hit list's offset. It then picks the brief or truncated view from the
 * desktop's result-list choice, or from the hit count when no explicit choice applies.
 * OpenGlimirBriefList creates a two-column list and fills one row per non-null entry through
 * BuildGlimirBriefEntry. That method converts each entry's record into a BibRecord and joins its
 * brief-list fields into the display text. The desktop window, host session and hit lists are
 * static, so every ListManager instance shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ListLib;
using MacroEventLib;
using UtilityLib;
using CatRecordLib;
using Z3950SearchLib;
using DataLib;
using Microsoft.Win32;
using TemplateEditor;

namespace Connex
{
    internal partial class ListManager
    {
        /// <summary>
        /// Hit lists with this many entries or fewer open in brief view under the count-based rule;
        /// for example a Count of 5 opens brief and a Count of 6 opens truncated.
        /// </summary>
        const int m_nBriefListLimit = 5;
        /// <summary>
        /// Static, so it is shared by all instances; the shown methods use it for the wait cursor,
        /// the result-list choice, the record manager and as the message box owner, so it must be
        /// set before any list is opened.
        /// </summary>
        static AppDesktop m_ParentWnd = null;
        static HostSession m_HostSession = null;
        static HitListArray m_HitLists = null;

        bool m_bSuppressCountDisplay = false;
        bool m_bOlucSrcFromList = false;
        bool m_bOlucListSelection = false;
        bool m_bAuthSrcFromList = false;
        bool m_bAuthListSelection = false;
        bool m_bZENDATRASrcFromList = false;
        bool m_bZENDATRAListSelection = false;
        bool m_bPauseMacroRecording = false;
        bool m_bSkipActivationSelection = false;
        /// <summary>
        /// Receivers for macro events raised by list selection, window closing, forwarded keys and
        /// window activation.
        /// </summary>
        MacroEventLib.ListEventReceiver m_ListSelectionClickedHandler = null;
        MacroEventLib.WindowClosingEventReceiver m_ListClosingHandler = null;
        MacroEventLib.ForwardKeyEvent m_ForwardKeyEvent = null;
        MacroEventLib.WindowActivationEventReceiver m_WindowActivationEvent = null;
        private Font m_ListFont = null;
        ListLib.ListBase m_currentList = null;

		// constants to support Brief Lists:
		const short m_cnBRIEFLIST_LINE_HEIGHT = 3;

		/// <summary>
		/// Default width, height and position for a list window, kept as short values.
		/// </summary>
		const short m_cnLIST_DEFAULT_WIDTH = 550;
        const short m_cnLIST_DEFAULT_HEIGHT = 300;
		const short m_cnLIST_DEFAULT_X = 5;
		const short m_cnLIST_DEFAULT_Y = 5;

        // Constants to be used for access of Translation and List Settings
		const string m_sLIST_SETTINGS_KEY = "ListSettings";

		// constants to handle close request:
		const string m_sFORCECLOSE = "FORCE";

        #region Column Headers Key Strings
        // constants to handle the Column Headers Settings (for the Column View in the Blue Background) :
        const string m_sCOL_SW_GROUP_KEY		= "ColSHGroup";
		/// <summary>
		/// Each list type uses the same suffix in the SH, OR, SZ and FRM groups, e.g. Brief gives
		/// ColSHBrief, ColORBrief, ColSzBrief and FrmSzBrief. Some stored strings differ from the
		/// constant names (the SH key for AUTHB is ColSHBref, FENNEBEX is stored as HKCAN), so
		/// match stored settings by the string values.
		/// </summary>
		const string m_sCOL_SW_BRIEF_KEY		= "ColSHBrief";
        const string m_sCOL_SW_BROWS_KEY		= "ColSHTitle";
        const string m_sCOL_SW_CONST_KEY		= "ColSHConst";
        const string m_sCOL_SW_SAVEF_KEY		= "ColSHCSave";
        const string m_sCOL_SW_AUTHB_KEY		= "ColSHBref";
        const string m_sCOL_SW_ASAVE_KEY		= "ColSHASave";
        const string m_sCOL_SW_AUTCD_KEY		= "ColSHAutCD";
        const string m_sCOL_SW_QUCKV_KEY		= "ColSHQckVw";
        const string m_sCOL_SW_ABRWS_KEY		= "ColSHABrws";
        const string m_sCOL_SW_AXBRW_KEY		= "ColSHAXBrw";
        const string m_sCOL_SW_ONEWS_KEY		= "ColSHONews";
        const string m_sCOL_SW_LFBIB_KEY		= "ColSHLFBib";
        const string m_sCOL_SW_LFBCD_KEY		= "ColSHLFBCD";
        const string m_sCOL_SW_LFATH_KEY		= "ColSHLFAth";
        const string m_sCOL_SW_LFACD_KEY		= "ColSHLFACD";
        const string m_sCOL_SW_AREVW_KEY		= "ColSHARevw";
        const string m_sCOL_SW_BREVW_KEY		= "ColSHBRevw";
        const string m_sCOL_SW_TRMAI_KEY		= "ColSHTRMai";
        const string m_sCOL_SW_TRGOV_KEY		= "ColSHTRGov";
        const string m_sCOL_SW_TRPUB_KEY		= "ColSHTRPub";
        const string m_sCOL_SW_TRTTL_KEY		= "ColSHTRTtl";
        const string m_sCOL_SW_TRAUT_KEY		= "ColSHTRAut";
        const string m_sCOL_SW_FENNEBEX_KEY		= "ColSHHKCAN";
        const string m_sCOL_SW_TRMCS_KEY		= "ColTRMCS";
        const string m_sCOL_SW_LFMCS_KEY		= "ColLFMCS";
        const string m_sCOL_SW_AHBRF_KEY		= "ColSHAHBrf";
        const string m_sCOL_SW_AHRBR_KEY		= "ColSHAHRBR";
        const string m_sCOL_SW_BIRBR_KEY		= "ColSHBIRBR";
        const string m_sCOL_SW_TRSCI_KEY		= "ColSHTRSCI";
        const string m_sCOL_SW_GRHPB_KEY		= "ColSHGRHPB";
        const string m_sCOL_SW_TTHPB_KEY		= "ColSHTTHPB";
        const string m_sCOL_SW_TAHPB_KEY		= "ColSHTAHPB";
        const string m_sCOL_SW_TMHPB_KEY		= "ColSHTMHPB";
        const string m_sCOL_SW_BRHPB_KEY		= "ColSHBRHPB";
        const string m_sCOL_SW_LOHPB_KEY		= "ColSHLOHPB";
        const string m_sCOL_SW_BWHPB_KEY		= "ColSHBWHPB";
        const string m_sCOL_SW_HPBSV_KEY		= "ColSHHPBSV";
        const string m_sCOL_SW_GLBRF_KEY		= "ColSHGLBrf";
        const string m_sCOL_SW_TRGLM_KEY		= "ColSHTRGLM";
        const string m_sCOL_SW_TRGLG_KEY		= "ColSHTRGLG";
        const string m_sCOL_SW_TRGLP_KEY		= "ColSHTRGLP";
        const string m_sCOL_SW_TRGLT_KEY		= "ColSHTRGLT";
        const string m_sCOL_SW_TRGLA_KEY		= "ColSHTRGLA";
        const string m_sCOL_SW_TRGLS_KEY		= "ColSHTRGLS";

        // constants to handle the Column Headers Order (for the Column View in the Blue Background) :
        const string m_sCOL_OR_GROUP_KEY		= "ColORGroup";
		/// <summary>
		/// Same suffixes as the SH group, but with the ColOR prefix, giving a second key per list
		/// type.
		/// </summary>
		const string m_sCOL_OR_BRIEF_KEY		= "ColORBrief";
        const string m_sCOL_OR_BROWS_KEY		= "ColORTitle";
        const string m_sCOL_OR_CONST_KEY		= "ColORConst";
        const string m_sCOL_OR_SAVEF_KEY		= "ColORCSave";
        const string m_sCOL_OR_AUTHB_KEY		= "ColORBref";
        const string m_sCOL_OR_ASAVE_KEY		= "ColORASave";
        const string m_sCOL_OR_AUTCD_KEY		= "ColORAutCD";
        const string m_sCOL_OR_QUCKV_KEY		= "ColORQckVw";
        const string m_sCOL_OR_ABRWS_KEY		= "ColORABrws";
        const string m_sCOL_OR_AXBRW_KEY		= "ColORAXBrw";
        const string m_sCOL_OR_ONEWS_KEY		= "ColORONews";
        const string m_sCOL_OR_LFBIB_KEY		= "ColORLFBib";
        const string m_sCOL_OR_LFBCD_KEY		= "ColORLFBCD";
        const string m_sCOL_OR_LFATH_KEY		= "ColORLFAth";
        const string m_sCOL_OR_LFACD_KEY		= "ColORLFACD";
        const string m_sCOL_OR_AREVW_KEY		= "ColORARevw";
        const string m_sCOL_OR_BREVW_KEY		= "ColORBRevw";
        const string m_sCOL_OR_TRMAI_KEY		= "ColORTRMai";
        const string m_sCOL_OR_TRGOV_KEY		= "ColORTRGov";
        const string m_sCOL_OR_TRPUB_KEY		= "ColORTRPub";
        const string m_sCOL_OR_TRTTL_KEY		= "ColORTRTtl";
        const string m_sCOL_OR_TRAUT_KEY		= "ColORTRAut";
        const string m_sCOL_OR_FENNEBEX_KEY		= "ColORHKCAN";
        const string m_sCOL_OR_TRMCS_KEY		= "ColORTRMCS";
        const string m_sCOL_OR_LFMCS_KEY		= "ColORLFMCS";
        const string m_sCOL_OR_AHBRF_KEY		= "ColORAHBRF";
        const string m_sCOL_OR_AHRBR_KEY		= "ColORAHRBR";
        const string m_sCOL_OR_BIRBR_KEY		= "ColORBIRBR";
        const string m_sCOL_OR_TRSCI_KEY		= "ColORTRSCI";
        const string m_sCOL_OR_GRHPB_KEY		= "ColORGRHPB";
        const string m_sCOL_OR_TTHPB_KEY		= "ColORTTHPB";
        const string m_sCOL_OR_TAHPB_KEY		= "ColORTAHPB";
        const string m_sCOL_OR_TMHPB_KEY		= "ColORTMHPB";
        const string m_sCOL_OR_BRHPB_KEY		= "ColORBRHPB";
        const string m_sCOL_OR_LOHPB_KEY		= "ColORLOHPB";
        const string m_sCOL_OR_BWHPB_KEY		= "ColORBWHPB";
        const string m_sCOL_OR_HPBSV_KEY		= "ColORHPBSV";
        const string m_sCOL_OR_GLBRF_KEY		= "ColORGLBrf";
        const string m_sCOL_OR_TRGLM_KEY		= "ColORTRGLM";
        const string m_sCOL_OR_TRGLG_KEY		= "ColORTRGLG";
        const string m_sCOL_OR_TRGLP_KEY		= "ColORTRGLP";
        const string m_sCOL_OR_TRGLT_KEY		= "ColORTRGLT";
        const string m_sCOL_OR_TRGLA_KEY		= "ColORTRGLA";
        const string m_sCOL_OR_TRGLS_KEY		= "ColORTRGLS";

        // constants to handle the Column Headers Size (for the Column View in the Blue Background) :
        const string m_sCOL_SZ_GROUP_KEY        = "ColSzGroup";
		/// <summary>
		/// Size keys mix ColSz and ColSZ casing, so two list types can differ only in case; keep
		/// each string exactly as written.
		/// </summary>
		const string m_sCOL_SZ_BRIEF_KEY		= "ColSzBrief";
        const string m_sCOL_SZ_BROWS_KEY        = "ColSzTitle";
        const string m_sCOL_SZ_CONST_KEY		= "ColSzConst";
        const string m_sCOL_SZ_SAVEF_KEY		= "ColSzCSave";
        const string m_sCOL_SZ_AUTHB_KEY		= "ColSzABref";
        const string m_sCOL_SZ_ASAVE_KEY		= "ColSzASave";
        const string m_sCOL_SZ_AUTCD_KEY		= "ColSzAutCD";
        const string m_sCOL_SZ_QUCKV_KEY		= "ColSzQckVw";
        const string m_sCOL_SZ_ABRWS_KEY		= "ColSzABrws";
        const string m_sCOL_SZ_AXBRW_KEY		= "ColSzAXBrw";
        const string m_sCOL_SZ_ONEWS_KEY		= "ColSzONews";
        const string m_sCOL_SZ_LFBIB_KEY		= "ColSzLFBib";
        const string m_sCOL_SZ_LFBCD_KEY		= "ColSzLFBCD";
        const string m_sCOL_SZ_LFATH_KEY		= "ColSzLFAth";
        const string m_sCOL_SZ_LFACD_KEY		= "ColSzLFACD";
        const string m_sCOL_SZ_AREVW_KEY		= "ColSzARevw";
        const string m_sCOL_SZ_BREVW_KEY		= "ColSzBRevw";
        const string m_sCOL_SZ_TRMAI_KEY		= "ColSZTRMai";
        const string m_sCOL_SZ_TRGOV_KEY		= "ColSZTRGov";
        const string m_sCOL_SZ_TRPUB_KEY		= "ColSZTRPub";
        const string m_sCOL_SZ_TRTTL_KEY		= "ColSZTRTtl";
        const string m_sCOL_SZ_TRAUT_KEY		= "ColSZTRAut";
        const string m_sCOL_SZ_FENNEBEX_KEY		= "ColSZHKCAN";
        const string m_sCOL_SZ_TRMCS_KEY		= "ColSZTRMCS";
        const string m_sCOL_SZ_LFMCS_KEY		= "ColSZLFMCS";
        const string m_sCOL_SZ_AHBRF_KEY		= "ColSZAHBRF";
        const string m_sCOL_SZ_AHRBR_KEY		= "ColSZAHRBR";
        const string m_sCOL_SZ_BIRBR_KEY		= "ColSZBIRBR";
        const string m_sCOL_SZ_TRSCI_KEY		= "ColSZTRSCI";
        const string m_sCOL_SZ_GRHPB_KEY		= "ColSZGRHPB";
        const string m_sCOL_SZ_TTHPB_KEY		= "ColSZTTHPB";
        const string m_sCOL_SZ_TAHPB_KEY		= "ColSZTAHPB";
        const string m_sCOL_SZ_TMHPB_KEY		= "ColSZTMHPB";
        const string m_sCOL_SZ_BRHPB_KEY		= "ColSZBRHPB";
        const string m_sCOL_SZ_LOHPB_KEY		= "ColSZLOHPB";
        const string m_sCOL_SZ_BWHPB_KEY		= "ColSZBWHPB";
        const string m_sCOL_SZ_HPBSV_KEY		= "ColSZHPBSV";
        const string m_sCOL_SZ_GLBRF_KEY		= "ColSzGLBrf";
        const string m_sCOL_SZ_TRGLM_KEY		= "ColSZTRGLM";
        const string m_sCOL_SZ_TRGLG_KEY		= "ColSZTRGLG";
        const string m_sCOL_SZ_TRGLP_KEY		= "ColSZTRGLP";
        const string m_sCOL_SZ_TRGLT_KEY		= "ColSZTRGLT";
        const string m_sCOL_SZ_TRGLA_KEY		= "ColSZTRGLA";
        const string m_sCOL_SZ_TRGLS_KEY		= "ColSZTRGLS";

        // constants to handle the Form Size:
        const string m_sFRM_SZ_GROUP_KEY = "FrmSzGroup";
        /// <summary>
        /// One form-size key per list type. Unlike the column groups, FENNEBEX keeps its own name
        /// in the stored string here.
        /// </summary>
        const string m_sFRM_SZ_BRIEF_KEY = "FrmSzBrief";
        const string m_sFRM_SZ_BROWS_KEY = "FrmSzTitle";
        const string m_sFRM_SZ_CONST_KEY = "FrmSzConst";
        const string m_sFRM_SZ_SAVEF_KEY = "FrmSzCSave";
        const string m_sFRM_SZ_AUTHB_KEY = "FrmSzABref";
        const string m_sFRM_SZ_ASAVE_KEY = "FrmSzASave";
        const string m_sFRM_SZ_AUTCD_KEY = "FrmSzAutCD";
        const string m_sFRM_SZ_QUCKV_KEY = "FrmSzQckVw";
        const string m_sFRM_SZ_ABRWS_KEY = "FrmSzABrws";
        const string m_sFRM_SZ_AXBRW_KEY = "FrmSzAXBrw";
        const string m_sFRM_SZ_ONEWS_KEY = "FrmSzONews";
        const string m_sFRM_SZ_LFBIB_KEY = "FrmSzLFBib";
        const string m_sFRM_SZ_LFBCD_KEY = "FrmSzLFBCD";
        const string m_sFRM_SZ_LFATH_KEY = "FrmSzLFAth";
        const string m_sFRM_SZ_LFACD_KEY = "FrmSzLFACD";
        const string m_sFRM_SZ_AREVW_KEY = "FrmSzARevw";
        const string m_sFRM_SZ_BREVW_KEY = "FrmSzBRevw";
        const string m_sFRM_SZ_TRMAI_KEY = "FrmSzTRMai";
        const string m_sFRM_SZ_TRGOV_KEY = "FrmSzTRGov";
        const string m_sFRM_SZ_TRPUB_KEY = "FrmSzTRPub";
        const string m_sFRM_SZ_TRTTL_KEY = "FrmSzTRTtl";
        const string m_sFRM_SZ_TRAUT_KEY = "FrmSzTRAut";
        const string m_sFRM_SZ_FENNEBEX_KEY = "FrmSzFENNEBEX";
        const string m_sFRM_SZ_TRMCS_KEY = "FrmSzTRMCS";
        const string m_sFRM_SZ_LFMCS_KEY = "FrmSzLFMCS";
        const string m_sFRM_SZ_AHBRF_KEY = "FrmSzAHBRF";
        const string m_sFRM_SZ_AHRBR_KEY = "FrmSzAHRBR";
        const string m_sFRM_SZ_BIRBR_KEY = "FrmSzBIRBR";
        const string m_sFRM_SZ_TRSCI_KEY = "FrmSzTRSCI";
        const string m_sFRM_SZ_GRHPB_KEY = "FrmSzGRHPB";
        const string m_sFRM_SZ_TTHPB_KEY = "FrmSzTTHPB";
        const string m_sFRM_SZ_TAHPB_KEY = "FrmSzTAHPB";
        const string m_sFRM_SZ_TMHPB_KEY = "FrmSzTMHPB";
        const string m_sFRM_SZ_BRHPB_KEY = "FrmSzBRHPB";
        const string m_sFRM_SZ_LOHPB_KEY = "FrmSzLOHPB";
        const string m_sFRM_SZ_BWHPB_KEY = "FrmSzBWHPB";
        const string m_sFRM_SZ_HPBSV_KEY = "FrmSzHPBSV";
        const string m_sFRM_SZ_GLBRF_KEY = "FrmSzGLBrf";
        const string m_sFRM_SZ_TRGLM_KEY = "FrmSzTRGLM";
        const string m_sFRM_SZ_TRGLG_KEY = "FrmSzTRGLG";
        const string m_sFRM_SZ_TRGLP_KEY = "FrmSzTRGLP";
        const string m_sFRM_SZ_TRGLT_KEY = "FrmSzTRGLT";
        const string m_sFRM_SZ_TRGLA_KEY = "FrmSzTRGLA";
        const string m_sFRM_SZ_TRGLS_KEY = "FrmSzTRGLS";

        /// <summary>
        /// Each default is a pipe-separated list of column widths, one per column in display order;
        /// "60|898" gives two columns of 60 and 898. The number of widths has to match the number
        /// of columns that list type creates.
        /// </summary>
        const string m_sCOL_DEFAULT_SZ_AUTCD = "290";
        const string m_sCOL_DEFAULT_SZ_QUCKV = "49|727";
        const string m_sCOL_DEFAULT_SZ_ONEWS = "490|100|100";
        /// <summary>
        /// Twenty-two widths. m_sCOL_DEFAULT_SZ_LFMCS and m_sCOL_DEFAULT_SH_LFMCS also hold
        /// twenty-two entries each, so a column added to one of these layouts needs an entry in
        /// each matching string.
        /// </summary>
        const string m_sCOL_DEFAULT_SZ_LFBIB = "44|187|313|76|36|141|141|47|50|84|58|90|55|105|50|50|63|64|111|65|50|350";
        const string m_sCOL_DEFAULT_SZ_LFATH = "44|313|76|141|47|50|141|90|50|50|50|50|50|350";
        const string m_sCOL_DEFAULT_SZ_LFCD = "350|350";
		const string m_sCOL_DEFAULT_SZ_GROUP = "195|105|72";
		const string m_sCOL_DEFAULT_SZ_BRIEF = "60|898";
        const string m_sCOL_DEFAULT_SZ_SAVEF = "55|201|251|71|53|67|63|99|45|39|53|103|57|266|57|100";
        const string m_sCOL_DEFAULT_SZ_AUTHB = "60|745";
        const string m_sCOL_DEFAULT_SZ_BROWS = "479|63";
        const string m_sCOL_DEFAULT_SZ_CONST = "144|290";
        const string m_sCOL_DEFAULT_SZ_ABRWS = "550|63";
        const string m_sCOL_DEFAULT_SZ_AXBRW = "550|63";
        const string m_sCOL_DEFAULT_SZ_ASAVE = "55|250|58|98|57|100";
        const string m_sCOL_DEFAULT_SZ_AREVW = "55|490|71|116|281";
        const string m_sCOL_DEFAULT_SZ_BREVW = "55|532|55|117|250";
        const string m_sCOL_DEFAULT_SZ_TRMAI = "55|275|380|237|37|19|48|65|80|50";
        const string m_sCOL_DEFAULT_SZ_TRGOV = "55|240|659|49|19|48|65|80|50";
        const string m_sCOL_DEFAULT_SZ_TRPUB = "55|139|237|385|143|41|19|48|65|80|50";
        const string m_sCOL_DEFAULT_SZ_TRTTL = "55|335|334|237|38|19|48|65|80|50";
        const string m_sCOL_DEFAULT_SZ_TRAUT = "55|271|349|282|35|15|48|65|80|50";
        const string m_sCOL_DEFAULT_SZ_FENNEBEX = "60|745";
        const string m_sCOL_DEFAULT_SZ_TRMCS = "55|335|334|237|38|19|39|65|80|39";
        const string m_sCOL_DEFAULT_SZ_LFMCS = "44|187|313|76|36|141|141|47|50|84|58|90|55|105|50|50|63|64|111|65|350|50";
        const string m_sCOL_DEFAULT_SZ_AHBRF = "55|745";
        const string m_sCOL_DEFAULT_SZ_AHRBR = "479|63";
        const string m_sCOL_DEFAULT_SZ_BIRBR = "55|62|86|207|65|130|95|109|169|75";
        const string m_sCOL_DEFAULT_SZ_TRSCI = "49|219|358|70|86|15|42|59|80";
        const string m_sCOL_DEFAULT_SZ_GRHPB = "195|105|72";
        const string m_sCOL_DEFAULT_SZ_TTHPB = "49|313|275|154|36|19|74|80";
        const string m_sCOL_DEFAULT_SZ_TAHPB = "49|313|275|154|36|19|74|80";
        const string m_sCOL_DEFAULT_SZ_TMHPB = "49|313|275|154|36|19|74|80";
        const string m_sCOL_DEFAULT_SZ_BRHPB = "60|898";
        const string m_sCOL_DEFAULT_SZ_LOHPB = "44|187|313|76|36|141|141|47|50|84|58|90|55|105|50|50|63|64|111|65|50|350";
        const string m_sCOL_DEFAULT_SZ_BWHPB = "479|63";
        const string m_sCOL_DEFAULT_SZ_HPBSV = "55|201|251|71|53|67|63|99|45|39|53|103|100";
        const string m_sCOL_DEFAULT_SZ_GLBRF = "60|898";
        const string m_sCOL_DEFAULT_SZ_TRGLM = "55|275|380|237|57|19|48|65|65|100|50";
        const string m_sCOL_DEFAULT_SZ_TRGLG = "55|240|659|49|19|48|65|65|88|50";
        const string m_sCOL_DEFAULT_SZ_TRGLP = "55|139|237|385|143|41|19|48|65|65|80|50";
        const string m_sCOL_DEFAULT_SZ_TRGLT = "55|335|334|237|47|19|89|65|65|80|50";
        const string m_sCOL_DEFAULT_SZ_TRGLA = "55|271|349|282|45|15|48|65|65|99|50";
        const string m_sCOL_DEFAULT_SZ_TRGLS = "49|219|358|70|86|15|42|59|65|80";

        /// <summary>
        /// One flag per column position, in the same order as the matching size default. TRMAI has
        /// ten flags and ten widths, and its eighth and ninth flags (widths 65 and 80) are 0 while
        /// the rest are 1.
        /// </summary>
        const string m_sCOL_DEFAULT_SH_TRMAI  = "1|1|1|1|1|1|1|0|0|1";
        const string m_sCOL_DEFAULT_SH_TRGOV  = "1|1|1|1|1|1|0|0|1";
        const string m_sCOL_DEFAULT_SH_TRPUB  = "1|1|1|1|1|1|1|1|0|0|1";
        const string m_sCOL_DEFAULT_SH_TRTTL  = "1|1|1|1|1|1|1|0|0|1";
        const string m_sCOL_DEFAULT_SH_TRAUT  = "1|1|1|1|1|1|1|0|0|1";
        const string m_sCOL_DEFAULT_SH_BIRBR  = "1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRSCI  = "1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRMCS  = "1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_LFMCS  = "1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_GRHPB  = "1|1|1";
        const string m_sCOL_DEFAULT_SH_TTHPB  = "1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TAHPB  = "1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TMHPB  = "1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_BRHPB  = "1|1";
        const string m_sCOL_DEFAULT_SH_HPBSV  = "1|1|1|1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_GLBRF  = "1|1";
        const string m_sCOL_DEFAULT_SH_TRGLM  = "1|1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRGLG  = "1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRGLP  = "1|1|1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRGLT  = "1|1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRGLA  = "1|1|1|1|1|1|1|1|1|1|1";
        const string m_sCOL_DEFAULT_SH_TRGLS  = "1|1|1|1|1|1|1|1|1|1";

        // Constants used to handle the list version data
        const string m_sLISTVERSION_KEY = "List Version";
        /// <summary>
        /// Values stored under the List Version key to tell the two saved list-settings formats
        /// apart.
        /// </summary>
        const string m_sLISTVERSION120DATA = "List-1.20";
        const string m_sLISTVERSION130DATA = "List-1.30";
        #endregion

        private IMacroLogger _macroLogger;



        /// <summary>
        /// Expects hitList to be an OnlineWCGlimirRecList whose first Data item is an
        /// OLUCGlimirBriefTruncListEntry. An empty list or a different type throws before any
        /// window opens, and a non-numeric RelativeRecNumber makes Int32.Parse throw. For example,
        /// "21" sets OffsetWithinGroups to 21.
        /// </summary>
        internal void OpenGlimirBriefTruncList(DataLib.HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            string sSearchIndex = ((OLUCGlimirBriefTruncListEntry)hitList.Data[0]).RelativeRecNumber;
            ((OnlineWCGlimirRecList)hitList).OffsetWithinGroups = Int32.Parse(sSearchIndex);

            // An explicit brief or truncated preference wins whatever the hit count; each branch
            // returns, so only one list is opened per call.
            switch (m_ParentWnd.m_eWCSearchResultsListChoice)
            {
                case AppDesktop.WCSearchResultListType.eBriefList:
                    OpenGlimirBriefList(hitList, bMaximized, bDisplayMessages);
                    return;
                case AppDesktop.WCSearchResultListType.eTruncatedList:
                    OpenGlimirTruncatedList(hitList, bMaximized, bDisplayMessages);
                    return;
                case AppDesktop.WCSearchResultListType.eSystemDefaultList:
                // System default, full record and any other value fall through to the count rule.
                case AppDesktop.WCSearchResultListType.eFullRecord:
                default:
                    // Compares the number of hits held in the list, not the data set size, against
                    // m_nBriefListLimit: 3 hits open brief and 12 open truncated.
                    if (hitList.Count <= m_nBriefListLimit)
                    {
                        OpenGlimirBriefList(hitList, bMaximized, bDisplayMessages);
                        return;
                    }
                    else
                    {
                        OpenGlimirTruncatedList(hitList, bMaximized, bDisplayMessages);
                        return;
                    }
            }
        }

        /// <summary>
        /// Marks the hit list as brief before the rows are built, then creates the list, adds one
        /// row per entry, applies the stored settings for hitList.Type, updates the count and shows
        /// the window. A message follows when the server reported more hits than were loaded.
        /// </summary>
        internal void OpenGlimirBriefList(DataLib.HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            ((OnlineWCGlimirRecList)hitList).CurrentView = DataLib.HitList.WCMiniRecListView.eBrief;
            // The cursor is set back to default only after all rows are built and the settings
            // applied.
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            // Create list:
            ListBase listBase = CreateGenericList(hitList, "GlimirSearchListType", "ListTitleGlimirBrief");
            // Single selection only, so one record is picked at a time.
            listBase.MultiSelect = false;
            listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
            listBase.AddColumn(GetMsg("ListHeadingDescription"), false);
            // Casts back to HitList to reach Data, the entry array the rows are built from.
            System.Collections.ArrayList searchResults = ((HitList)(OnlineWCGlimirRecList)hitList).Data;

            // The first entry seeds StartSearchIndex through ParseNumber, so it needs at least one
            // entry, just as OpenGlimirBriefTruncList does.
            OLUCGlimirBriefTruncListEntry truncListEntry = (OLUCGlimirBriefTruncListEntry)searchResults[0]; // intiialize for search
            listBase.StartSearchIndex = ParseNumber(truncListEntry.RelativeRecNumber);

            // Set before any row is added, letting a row span up to four lines; rows from
            // BuildGlimirBriefEntry may hold a newline between their two parts.
            listBase.MaxLineHeight = 4;
            // The row tag is the entry's index in Data, so a selected row maps straight back to
            // its entry.
            for (int lineNumber = 0; lineNumber < searchResults.Count; lineNumber++)
            {

                truncListEntry = (OLUCGlimirBriefTruncListEntry)searchResults[lineNumber];
                // A null slot passes the cast and is skipped, so no row carries its index. With
                // entries 0 and 2 present and 1 null, the rows carry tags 0 and 2.
                if (truncListEntry != null)
                {
                    StringBuilder displayRow = new StringBuilder();

                    displayRow.Append(BuildGlimirBriefEntry(truncListEntry));
                    listBase.AddRow(displayRow.ToString(), lineNumber);
                }
            }

            // Settings are applied after all rows exist, so stored column widths and order act on
            // the full column set.
            SetListSettings(listBase, hitList.Type, bMaximized);
            m_ParentWnd.Cursor = Cursors.Default;

            // Passes 1 and the length of Data, which counts null slots too.
            SetCountDisplay(1, searchResults.Count);

            ((Control)listBase).Show();

            // Check against Data Set Size rather than Data Set Maximum
            if (bDisplayMessages && (hitList.Count < (int)hitList.DataSetSize))
            {
                string message = String.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
                MessageBox.Show(m_ParentWnd, message, Client.app.AppName);
            }
        }

        /// <summary>
        /// Returns the row text as the relative record number and a tab, then the header values and
        /// a newline, then the descriptive fields. If conversion gives null, the result is just the
        /// record number and a tab.
        /// </summary>
        internal string BuildGlimirBriefEntry(OLUCGlimirBriefTruncListEntry listEntry)
        {
            StringBuilder displayRow = new StringBuilder();
            StringBuilder tabFields = new StringBuilder();
            StringBuilder entryFields = new StringBuilder();
            string value = "";

            // Converts the entry's CDF record against the oluc database id. The cast passes null
            // through but throws if a different record type comes back.
            CatRecordLib.BibRecord bibRecord = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
            if (bibRecord != null)
            {
                // Called on the record before any of the brief-list getters below.
                bibRecord.CreateXMLNodes();
                // Main Entry
                entryFields.Append(bibRecord.GetBriefListMainEntry(ref value));
                // Each of these getters returns text that goes to entryFields, and also fills
                // value through ref, which goes to tabFields. The header pieces are joined with no
                // separator, and value carries over from the previous call whenever a getter
                // leaves it unchanged.
                if (value != "")
                    tabFields.Append(value);

                // Title Statment
                entryFields.Append(bibRecord.GetBriefListUniformTitle(ref value));
                if (value != "")
                    tabFields.Append(value);

                entryFields.Append(bibRecord.GetBriefListTitle(ref value));
                if (value != "")
                    tabFields.Append(value);

                // Edition Statement
                entryFields.Append(bibRecord.GetBriefListEditionStatement(ref value));
                if (value != "")
                    tabFields.Append(value);

                // Publication Statement
                entryFields.Append(bibRecord.GetBriefListPublication(ref value));
                if (value != "")
                    tabFields.Append(value);

                // Physical Description
                entryFields.Append(bibRecord.GetBriefListDescription(ref value));
                if (value != "")
                    tabFields.Append(value);

                // Type of record
                value = bibRecord.GetBriefListTypeOfRecord();
                // Codes after the main text are separated by one space, so "a" and "m" give " a
                // m".
                if (value != "")
                    entryFields.Append(" " + value);

                // Bibliographic Level:
                value = bibRecord.GetBriefListBibLvl();
                if (value != "")
                    entryFields.Append(" " + value);

                // Form (Language/Visual)
                value = bibRecord.GetBriefListForm();
                if (value != "")
                    entryFields.Append(" " + value);

                // Encoding level
                value = bibRecord.GetBriefListCatL();
                if (value != "")
                    entryFields.Append(" " + value);

                // Descriptive cataloging form
                value = bibRecord.GetBriefListCtrl();
                if (value != "")
                    entryFields.Append(" " + value);

                // Contributing Library code
                value = bibRecord.GetBriefListContributingLibCode();
                if (value != "")
                    entryFields.Append(" " + value);

                //  Holdings
                value = bibRecord.GetBriefListVELTARIXNumber();
                if (value != "")
                    entryFields.Append(" " + value);

                // Holdings-related values switch to a comma separator.
                value = bibRecord.GetBriefListHeld();
                if (value != "")
                    entryFields.Append(", " + value);

                value = bibRecord.GetBriefListHasIRs();
                if (value != "")
                    entryFields.Append(", " +  value);

                value = bibRecord.GetBriefListOtherIRCount();
                if (value != "")
                    entryFields.Append(", " + value);

                // Local holdings attach with a slash to whatever value came just before. If the
                // other-IR count gives "4" and local holdings gives "2", the text ends ", 4/2".
                value = bibRecord.GetBriefLocalHoldings();
                if (value != "")
                    entryFields.Append("/" + value);
                
                value = bibRecord.GetBriefListHoldings();
                if (value != "")
                    entryFields.Append(", " + value);

                // The three cluster values come last, each after a comma.
                value = bibRecord.GetBriefListGlimirHeldInCluster();
                if (value != "")
                    entryFields.Append(", " + value);
                

                value = bibRecord.GetBriefListGlimirHoldingsInCluster();
                if (value != "")
                    entryFields.Append(", " + value);

                value = bibRecord.GetBriefListGlimirClusterCount();
                if (value != "")
                    entryFields.Append(", " + value);
           }


            // Adding a char to a string gives a string, so record number "12" becomes "12\t".
            displayRow.Append(listEntry.RelativeRecNumber + '\t');
            // A newline follows only when header values exist. "12\tA\nB" splits into two lines,
            // while an empty header gives "12\tB" on one line.
            if (tabFields.Length > 0)
                displayRow.Append(tabFields.ToString() + '\n');
            displayRow.Append(entryFields.ToString());


            return displayRow.ToString();
        }
      
	}
}
