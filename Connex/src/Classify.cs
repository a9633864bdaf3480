using System;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using CatRecordLib;
using OptionsLib;
using UtilityLib;
using System.Resources;
using System.Web;
using System.IO;
using System.Text;

namespace Connex
{
    /// <summary>
    /// This class uses the VELTARIX Classify Service to give the user Dewey and LC classification
    /// recommendations based on the standard numbers in a bib record.  It can be launched as
    /// a modeless browser window.  If the use chooses to do so, the best results can be
    /// inserted into the bib record as a 084v.
    /// </summary>
    internal class Classify
    {
        private AppDesktop m_app;
        private XmlNamespaceManager m_nsmgr;
        private ArrayList m_AllStdNumbers;

        // statics
        private static string classifyURL;

        // consts
        public const string m_sVELTARIXIdx = "veltarix";
        public const string m_sStdnbrIdx = "stdnbr";
        internal const string m_sIsbnIdx = "isbn";
        internal const string m_sIssnIdx = "issn";
        internal const string m_sLccnIdx = "lccn";
        internal const string m_sUpcIdx = "upc";

        internal const string ddc = "ddc";
        internal const string lcc = "lcc";
        internal const string sfa = "sfa";
        internal const string nsfa = "nsfa";
        internal const string m_sMostPopular = "mostPopular";
        internal const string m_sMostFrequent = "mostFrequent";

        public const string CS_Status_Success = "0";
        public const string CS_Status_Detailed = "2";
        public const string CS_Status_Multi_Hits = "4";
        public const string CS_Status_No_Input_Sent = "100";
        public const string CS_Status_Invalid_Input = "101";
        public const string CS_Status_Not_Found = "102";
        public const string CS_Status_Unexpected_Error = "200";
        public const string CS_Status_NoStdNums = "700";

        /// <summary>
        /// Reads the service address from options at construction, so an options change takes
        /// effect only for a Classify built afterwards.
        /// </summary>
        public Classify( AppDesktop app )
        {
            m_app = app;
            classifyURL = m_app.m_Options.AccessPageClassifyServiceURL;
        }

        /// <summary>
        /// Insert a 084 to the bib record
        /// </summary>
        /// <param name="rec">Current bibliographic record</param>
        public bool InsertClassificationField(BibRecord rec, ClassifyScheme eScheme, bool bDisplayMsgs)
        {
            // error if we don't have a base classifyURL path from options
            bool bRetVal = false;
            // The missing-address check runs only when messages are shown. Without messages, a
            // null address makes GetMostPopular return the unexpected-error code instead.
            if(bDisplayMsgs) { 
                if((classifyURL == null) || (classifyURL.Length == 0))
                {
                    MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString("ClassifyErrorUnexpectedError", AppDesktop.m_ci),
                                                       m_app.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return bRetVal;
                }
            }

            if (rec != null)
            {
                string sClassification = "";
                string sReturnCode = GetClassNumber(rec, eScheme, bDisplayMsgs, ref sClassification);

                // A success code with an empty class number is not possible here, because
                // HandleResponse turns that case into not-found.
                if(sReturnCode == Classify.CS_Status_Success && sClassification != null && sClassification.Length > 0)
                {
                    // get the user's choice of which field to insert the 084
                    VarField classifyField = new VarField(m_app.m_Options.ClassifyVarFieldToInsert,
                                                                                        sClassification, ' ', ' ', false);

                    // need a way to force the subfields to put the subfield markers in before
                    //  putting it in edit box
                    classifyField.IsModified = true;

                    // IsModified is set before GetTextForEditor so that the editor text carries
                    // the subfield markers.
                    rec.editor.AddVarField(classifyField.GetTextForEditor(), false);
                    rec.Reformat(true);
                    rec.Modified = true;
                }
                else if(sReturnCode == Classify.CS_Status_Not_Found || sReturnCode == Classify.CS_Status_NoStdNums)
                {
                    // Defaults to Yes, so when messages are suppressed the manual-search window
                    // still opens on not-found or no-numbers.
                    DialogResult res = DialogResult.Yes;
                    if(bDisplayMsgs)
                    {
                        string sStrMessage;
                        if(sReturnCode == Classify.CS_Status_NoStdNums)
                        {
                            sStrMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyNoneFound", AppDesktop.m_ci);
                        }
                        else
                        {
                            sStrMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyNoHits", AppDesktop.m_ci);
                        }

                        // Shown modal to the main window; the browser opens only on Yes.
                        res = MessageBox.Show(m_app, sStrMessage, m_app.AppName, MessageBoxButtons.YesNo);
                    }
                    if(res == DialogResult.Yes)
                    {
                        // Display the nodal interface in case the user wants to manually search
                        LaunchClassifyModeless(rec);
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Main entry point for obtaining a classify recommendation
        /// </summary>
        /// <param name="bibRecord">The current bibliographic record</param>
        /// <param name="eScheme">DDC / LCC == ClassifyScheme</param>
        /// <param name="bDisplayMsgs">Whether to display any error messages to the user</param>
        /// <param name="sClassification">Return the class number to the caller</param>
        /// <returns>String status</returns>
        internal string GetClassNumber(BibRecord bibRecord, ClassifyScheme eScheme, bool bDisplayMsgs, ref string sClassification)
        {
            // Stays at the unexpected-error code when the record is null, and then no message is
            // shown.
            string sReturnCode = Classify.CS_Status_Unexpected_Error;
            sClassification = "";
            if (bibRecord != null)
            {
                string sErrMsg = "";

                // create a list of standard numbers from this record
                // this list allows us to loop through all found standard numbers until a classification
                // number is found
                PullAllStandardNumbers(bibRecord);
                StdNumber stdNbr;
                bool bFound = false;
                if (m_AllStdNumbers.Count == 0)
                {
                    sReturnCode = Classify.CS_Status_NoStdNums;
                }
                else
                {
                    // Stops at the first success, multi-hit or error. Only not-found moves on to
                    // the next number, so the code returned is the one for the last number tried.
                    for (int i = 0; ((!bFound) && (i < m_AllStdNumbers.Count)); ++i)
                    {
                        stdNbr = (StdNumber)m_AllStdNumbers[i];
                        // Asks for a summary response, which is what carries the recommendations
                        // element.
                        sReturnCode = GetMostPopular(stdNbr.Index, stdNbr.Value, true, eScheme, ref sClassification, out sErrMsg);

                        if (sReturnCode == Classify.CS_Status_Success)
                        {
                            // a recommendation was found
                            bFound = true;
                        }
                        else
                        {
                            switch (sReturnCode)
                            {
                                case Classify.CS_Status_Multi_Hits:
                                    // let the user see whether any of the choices are appropriate
                                    // this will display a browser w/ Class details for this stdnbr
                                    if (bDisplayMsgs)
                                    {
                                        string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyMultipleFound", AppDesktop.m_ci);
                                        if (MessageBox.Show(m_app, sMessage, m_app.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            // Opens the browser on the standard number that
                                            // produced multiple hits, with no author or title.
                                            m_app.LaunchClassifyModeless( stdNbr.Index, stdNbr.Value, "", ""); 
                                        }
                                    }

                                    // quit looping since we would have had a recommendation if there had been one
                                    bFound = true;
                                    break;
                                case Classify.CS_Status_Not_Found:
                                    // continue looping here since the std num we tested wasn't in the Class db
                                    break;
                                // Any other code, including an empty response or a parse failure,
                                // ends the loop after one message.
                                default:
                                    // some error occurred, fall through and break
                                    HandleError(sReturnCode, sErrMsg);
                                    bFound = true;
                                    break;
                            }
                        }
                    }
                }
            }
            return sReturnCode;
        }

        /// <summary>
        /// Gets the most popular recommendation for the bib record by passing the
        /// class service the best standard number or VELTARIX number that we currently
        /// have in the bib.
        /// </summary>
        /// <param name="paramType">one of 5 index parameter names (i.e. isbn)</param>
        /// <param name="paramValue">actual standard number to pass to Classify engine</param>
        /// <param name="bSummaryInd">true to request a summary response</param>
        /// <param name="eScheme">DDC or LCC scheme</param>
        /// <param name="sClassification">returns the recommended class number</param>
        /// <param name="sErrMsg">returns any error raised in the Classify processing</param>
        /// <returns>String status</returns>
        public string GetMostPopular(string paramType, string paramValue, bool bSummaryInd,
                                                                OptionsLib.ClassifyScheme eScheme, ref string sClassification, out string sErrMsg)
        {
            string sReturnCode = Classify.CS_Status_Unexpected_Error;
            sClassification = "";
            sErrMsg = "";
            // A null type, value or service address returns the unexpected-error code without any
            // request.
            if (paramType != null && classifyURL != null && paramValue != null)
            {
                string sRespXML = GetResponse(paramType, paramValue, bSummaryInd, out sErrMsg);
                if (sRespXML != null)
                {
                    sReturnCode = HandleResponse(sRespXML, paramValue, eScheme, out sClassification);
                }
            }
            return sReturnCode;
        }

        // do the GET here
        private string GetResponse(string paramType, string paramValue, bool bSummaryInd, out string sErrMsg)
        {
            string sRespXML = "";
            sErrMsg = "";
            try
            {

                // Only the value is encoded. The base address must already end with the query
                // separator, e.g. base + "isbn" + "=" + "0306406152" + "&summary=true".
                string encodedValue = HttpUtility.UrlEncode(paramValue, Encoding.UTF8);
                string url = classifyURL + paramType + "=" + encodedValue;
                if(bSummaryInd) { url += "&summary=true"; }
                System.Uri uri = new Uri(url);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                // Non-success HTTP statuses and network failures throw and end up in the catch
                // below.
                HttpWebResponse httpResp = (HttpWebResponse)request.GetResponse();

                if (httpResp != null)
                {
                    // use a StreamReader for easier read function
                    sRespXML = new StreamReader(httpResp.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                    httpResp.Close();
                }
            }
            catch (Exception e)
            {
                // Returns empty rather than null, so HandleResponse still runs and reports the
                // unexpected-error code, while the exception text goes back as sErrMsg.
                sRespXML = "";
                sErrMsg = e.Message;
            }
            return sRespXML;
        }

        private string HandleResponse(string sRespXML, string stdNumber, OptionsLib.ClassifyScheme eScheme, out string sClassification)
        {
            string sReturnCode = Classify.CS_Status_Unexpected_Error;
            sClassification = "";

            // Empty input means a failed request, so it yields the unexpected-error code.
            if (sRespXML == null || sRespXML.Length == 0) { return sReturnCode; }

            XmlNode nodeRoot = GetRoot(sRespXML);
            if (nodeRoot != null)
            {
                // get the response code from the top level <response code="something" />
                sReturnCode = GetResponseCode(nodeRoot);
                if (sReturnCode != null && sReturnCode == Classify.CS_Status_Success)
                {
                    sClassification = HandleSuccess(nodeRoot, eScheme);
                    if (sClassification == null || sClassification.Length == 0)
                    {
                        // A success code with no class number for the chosen scheme is reported as
                        // not-found, so the caller keeps trying further numbers.
                        sReturnCode = Classify.CS_Status_Not_Found;
                    }
                }
            }
            return sReturnCode;
        }

        private XmlNode GetRoot(string sRespXML)
        {
            // load the xml into a DOM - handle an exception
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities named in the
            // response.
            xdoc.XmlResolver = null;
            try
            {
                xdoc.LoadXml(sRespXML);
                // The namespace manager is bound to this document's name table, so it is rebuilt
                // for every response. GetRoot must run before any XPath query that uses m_nsmgr.
                m_nsmgr = new XmlNamespaceManager(xdoc.NameTable);
                m_nsmgr.AddNamespace("cls", @"http://classify.veltarix.org");
            }
            catch (XmlException e)
            {
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyBadResponse", AppDesktop.m_ci);
                sMessage = sMessage + "  " + e.Data.ToString();

                // Parse failures are always shown, even when the caller asked for silence.
                MessageBox.Show(m_app, sMessage, m_app.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                xdoc = null;
            }
            return (xdoc != null) ? xdoc.DocumentElement : null;
        }

        private string GetResponseCode(XmlNode root)
        {
            string sCode = Classify.CS_Status_Unexpected_Error;
            if (root != null)
            {
                // get the Classify response code from the one child we care about
                XmlNode node = root.SelectSingleNode("descendant::cls:response", m_nsmgr);
                if (node != null && node.Attributes != null)
                {
                    XmlNode attrib = node.Attributes.GetNamedItem("code");
                    if ((attrib != null) && (attrib.InnerText != null))
                    {
                        sCode = attrib.InnerText;
                    }
                }
            }
            return sCode;
        }

        /// <summary>
        /// Maps the scheme option to a child element name: DEWEY gives ddc, and every other value
        /// gives lcc.
        /// </summary>
        private string HandleSuccess(XmlNode root, ClassifyScheme eScheme)
        {
            string sClassification;

            // This UI is only concerned about mostPopular responses.
            string sRecommended, sScheme;
            if (eScheme == ClassifyScheme.eDDC)
            {
                sScheme = ddc;
            }
            else
            {
                sScheme = lcc;
            }
            sRecommended = GetRecommendation(root, sScheme, m_sMostPopular);

            sClassification = sRecommended;
            return sClassification;
        }

        // Gets the single most popular class number for the given scheme
        private string GetRecommendation(XmlNode root, string sScheme, string sNode)
        {
            string recClass = "";

            // first find the scheme
            if (root != null)
            {
                XmlNode nodeRec = root.SelectSingleNode("descendant::cls:recommendations", m_nsmgr);
                if (nodeRec != null && nodeRec.ChildNodes != null && nodeRec.ChildNodes.Count > 0)
                {
                    XmlNodeList nodeListRec = nodeRec.ChildNodes;
                    // Takes the first child named after the scheme; any further ones are ignored.
                    XmlNode wayToGo = GetFirstNode(nodeListRec, sScheme);
                    if (wayToGo != null && wayToGo.ChildNodes != null)
                    {
                        XmlNodeList nodeListDesired = wayToGo.ChildNodes;
                        XmlNode desiredNode = null;
                        int mostPopSize = GetNodeCount(nodeListDesired, m_sMostPopular);
                        int mostFreqSize = GetNodeCount(nodeListDesired, m_sMostFrequent);
                        // mostPopular is preferred, and mostFrequent is the fallback. The counts
                        // are only tested for being greater than zero.
                        if (mostPopSize > 0)
                        {
                            desiredNode = GetFirstNode(nodeListDesired, m_sMostPopular);
                        }
                        else if (mostFreqSize > 0)
                        {
                            desiredNode = GetFirstNode(nodeListDesired, m_sMostFrequent);
                        }
                        if (desiredNode != null)
                        {
                            // The class number is read from the sfa attribute. A missing attribute
                            // gives an empty string, which later becomes not-found.
                            recClass = GetNamedItemInnerText(desiredNode, sfa);
                        }
                    }
                }
            }
            return recClass;
        }

        private int GetNodeCount(XmlNodeList nodeList, string sNodeName)
        {
            int nCount = 0;
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    // Name is the qualified name, so a prefixed element such as "x:ddc" would not
                    // match.
                    if (node != null && node.Name.Equals(sNodeName))
                    {
                        ++nCount;
                    }
                }
            }
            return nCount;
        }

        private XmlNode GetFirstNode(XmlNodeList nodeList, string sNodeName)
        {
            XmlNode wayToReturn = null;
            if (nodeList != null && nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    if (node != null && node.Name.Equals(sNodeName))
                    {
                        wayToReturn = node;
                        break;
                    }
                }
            }
            return wayToReturn;
        }

        private string GetNamedItemInnerText(XmlNode desiredNode, string sAttrib)
        {
            string sReturnText = "";

            if (desiredNode != null)
            {
                XmlAttributeCollection attribs = desiredNode.Attributes;
                if (attribs != null)
                {
                    XmlNode foundNode = attribs.GetNamedItem(sAttrib);
                    if (foundNode != null)
                    {
                        sReturnText = foundNode.InnerText;
                    }
                }
            }
            return sReturnText;
        }

        private void HandleError(string sCode, string sErrFromServer)
        {
            // Not-found and empty codes are silent so that the caller's loop can go on quietly.
            if (sCode != null && sCode != "" && sCode != Classify.CS_Status_Not_Found)
            {
                // create a message string from resources
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("ClassifyReturnedErrorCode", AppDesktop.m_ci);
                sMessage = sMessage + sCode + ".  ";

                // Codes without a case here, such as multi-hit or the no-numbers code, get only
                // the generic prefix and the code itself.
                switch (sCode)
                {
                    case CS_Status_Detailed:
                        sMessage += AppDesktop.m_MessageResourceMgr.GetString("ClassifyReturnedDetailedResponse", AppDesktop.m_ci);
                        break;
                    case CS_Status_No_Input_Sent:
                        sMessage += AppDesktop.m_MessageResourceMgr.GetString("ClassifyProgrammingErrorNoInput", AppDesktop.m_ci);
                        break;
                    case CS_Status_Invalid_Input:
                        sMessage += AppDesktop.m_MessageResourceMgr.GetString("ClassifyErrorBadStandardNumber", AppDesktop.m_ci);
                        break;
                    case CS_Status_Unexpected_Error:
                        sMessage += AppDesktop.m_MessageResourceMgr.GetString("ClassifyErrorUnexpectedError", AppDesktop.m_ci);
                        break;
                }
                if (sErrFromServer != null && sErrFromServer.Length > 0)
                {
                    sMessage = sMessage + " " + sErrFromServer;
                }

                MessageBox.Show(m_app, sMessage, m_app.AppName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills m_AllStdNumbers with this record's numbers only; the list is made anew for each
        /// record.
        /// </summary>
        internal void PullAllStandardNumbers(BibRecord rec)
        {
            if (rec != null)
            {
                // a new list for each record, so no earlier record's numbers are queried
                m_AllStdNumbers = new ArrayList();

                // get the Std Numbers that are the most well searched with Classify
                long lVELTARIX = rec.GetVELTARIXNumber();
                // The VELTARIX number goes first, so it is queried before every standard number. Zero
                // or negative values are skipped.
                if (lVELTARIX > 0)
                {
                    StdNumber num = new StdNumber(m_sVELTARIXIdx, lVELTARIX.ToString());
                    if (num != null) m_AllStdNumbers.Add(num);
                }
                // The order of these calls sets the query priority. Field 019 subfield a is sent
                // under the isbn index.
                PullStandardNumber(rec, "019", 'a', m_sIsbnIdx);
                PullStandardNumber(rec, "020", 'a', m_sIsbnIdx);
                PullStandardNumber(rec, "020", 'z', m_sIsbnIdx);
                PullStandardNumber(rec, "022", 'a', m_sIssnIdx);
                PullStandardNumber(rec, "022", 'z', m_sIssnIdx);
                PullStandardNumber(rec, "024", 'a', m_sUpcIdx);
                PullStandardNumber(rec, "010", 'a', m_sLccnIdx);
                PullStandardNumber(rec, "010", 'z', m_sLccnIdx);
            }
        }

        internal void PullStandardNumber(BibRecord rec, string sFieldTag, char chSubfld, string sIdx)
        {
            if (m_AllStdNumbers != null && rec != null && sFieldTag != null && sFieldTag.Length > 0)
            {
                Field[] fields = rec.GetFields(sFieldTag);
                if (fields != null && fields.Length > 0)
                {
                    VarField field = null;
                    string sStdNbr = "";

                    for (int i = 0; i < fields.GetLength(0); ++i)
                    {
                        field = ((VarField)fields[i]);
                        // For 024, only fields whose first indicator is '1' are used; every other
                        // tag takes all its fields.
                        if (sFieldTag != "024" ||
                              (sFieldTag == "024" && field.Indicator1 == '1'))
                        {
                            Subfield[] subfields = field.GetAllSubfields(chSubfld);
                            if (subfields != null)
                            {
                                foreach (Subfield subfield in subfields)
                                {
                                    if (subfield != null && subfield.Data != null && subfield.Data.Length > 0)
                                    {
                                        // Each non-empty subfield adds one entry, so repeated
                                        // fields or subfields produce several queries, duplicates
                                        // included.
                                        sStdNbr = Trim(subfield.Data, sFieldTag);
                                        StdNumber num = new StdNumber(sIdx, sStdNbr);

                                        if (num != null)
                                        {
                                            m_AllStdNumbers.Add(num);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private string Trim(string sInput, string sFieldTag)
        {
            string sReturn = "";

            // For 020 only the leading token is kept, e.g. "0306406152 (pbk.)" becomes
            // "0306406152". Other tags are only trimmed.
            if (sFieldTag != "020")
            {
                sReturn = sInput.Trim();
            }
            else
            {
                int i = 0;
                sInput = sInput.Trim();
                while (i < sInput.Length && sInput[i] != ' ')
                {
                    sReturn += sInput[i].ToString();
                    ++i;
                }
            }

            return sReturn;
        }

        private void LaunchClassifyModeless(BibRecord rec)
        {
            string sAuthor = "";
            string sTitle = "";

            if (rec != null)
            {
                try
                {
                    // Any failure along this chain, such as no 1XX field or no subfield a, falls
                    // back to an empty author.
                    sAuthor = rec.Get1XXfield().GetSubfield('a').Data;
                }
                catch
                {
                    sAuthor = "";
                }
                try
                {
                    sTitle = ((VarField)rec.GetFirstField("245")).GetSubfield('a').Data;
                }
                catch
                {
                    sTitle = "";
                }
            }

            // The index and number are passed empty, so the browser searches by author and title
            // only.
            m_app.LaunchClassifyModeless("", "", sAuthor, sTitle);
        }
    } // class Classify

    /// <summary>
    /// Contains a single Std number and its index
    /// </summary>
    internal class StdNumber
    {
        // members
        private string m_sIndex;
        private string m_sValue;

        public StdNumber(string sIdx, string sValue)
        {
            m_sIndex = sIdx;
            m_sValue = sValue;
        }

        public string Index
        {
            get { return m_sIndex; }
        }

        public string Value
        {
            get { return m_sValue; }
        }
    }
} // namespace Connex
