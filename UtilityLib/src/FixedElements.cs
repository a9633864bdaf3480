/*
 * Maps short lowercase keys to display labels for fixed fields, with one table for bibliographic
 * items and one for authority items. Each table is a two-column string array: column 0 is the
 * lookup key and column 1 is the label. The count properties work out the row total from the array
 * size, so rows can be added without updating anything else. GetBibItem and GetAuthItem scan their
 * table row by row and return the label of the first exact key match, or null when nothing
 * matches.
 */
using System;
using System.IO;

namespace UtilityLib
{
    /// <summary>
    /// This class contains the collection of fixed fields used in various 
    /// Encore panes, and exposes methods to help fetch the strings from
    /// the collections
    /// </summary>
    public class FixedElements
    {

        /// <summary>
        /// This function returns a count of the Bib fixed items
        /// </summary>
        /// <returns>long</returns>
        public static long BibCount
        {
            get
            {
                // Length on a two-dimensional array counts every element, not rows, so halving it
                // gives the row count because each row holds two strings. The Bib table has 86
                // rows, so Length is 172 and BibCount is 86. The value is recomputed on each call.
                return m_BibFixedElements.Length / 2;
            }
        }

        /// <summary>
        /// This function returns a count of the Auth fixed items
        /// </summary>
        /// <returns>long</returns>
        public static long AuthCount
        {
            get
            {
                // The 22 Auth rows hold 44 strings, so AuthCount returns 22. A rectangular array
                // literal forces every row to have exactly two entries, so the halving stays exact
                // whatever rows are added.
                return m_AuthFixedElements.Length / 2;
            }
        }

        /// <summary>
        /// This function fetches the string number of the supplied element 
        /// name from the Bib fixed item collection
        /// </summary>
        /// <param name="sName">string element]</param>
        /// <returns>string</returns>
        public static string GetBibItem( string sName )
        {
            // Null marks "not found yet" and also serves as the loop's stop signal, so it is what
            // the caller gets when no key matches.
            string sRetVal = null;

            // The loop ends at the first match, so if two rows ever shared a key the earlier row's
            // label would win. The int index compared with the long count is widened implicitly,
            // so no cast is needed.
            for ( int i = 0; i < FixedElements.BibCount && sRetVal == null; i++ )
            {
                // String == is an ordinal, case-sensitive comparison, so "Format" or " format"
                // finds nothing. A null sName never equals any key, because every key is a
                // non-null literal, so it yields null.
                if ( sName == m_BibFixedElements[ i, 0 ] )
                {
                    // Column 1 is the label; for example, the key "date1" gives "Date1
                    // (008|07-10)". Keys for the 006 entries carry a leading 6 ("6ills" versus
                    // "ills"), so labels shared between the two positions still have distinct
                    // keys.
                    sRetVal = m_BibFixedElements[ i, 1 ];
                }
            }

            // An unknown key produces null rather than an exception, so callers must handle null.
            return sRetVal;
        }
        /// <summary>
        /// This function fetches the string number of the supplied element 
        /// name from the Auth fixed item collection
        /// </summary>
        /// <param name="sName">string element]</param>
        /// <returns>string</returns>
        public static string GetAuthItem( string sName )
        {
            // Same search as GetBibItem, but against the Auth table with its own keys; a Bib-only
            // key such as "format" returns null here.
            string sRetVal = null;

            // Stops at the first matching row; a miss compares all 22 keys before the loop ends.
            for ( int i = 0; i < FixedElements.AuthCount && sRetVal == null; i++ )
            {
                // Exact, case-sensitive match, so "RecStat" does not find "recstat".
                if ( sName == m_AuthFixedElements[ i, 0 ] )
                {
                    // For example, "enclvl" gives "Enc lvl (Leader|17)", while the Bib table keys
                    // the same Leader position as "elvl".
                    sRetVal = m_AuthFixedElements[ i, 1 ];
                }
            }

            // Returns null for an unknown or null key, which leaves the caller to choose a
            // fallback label.
            return sRetVal;
        }

        /// <summary>
        /// A collection of Bib fixed items used in various Encore panes
        /// </summary>
        private static string[ , ] m_BibFixedElements = 
            {
                {"format", "Format - combination of Type (Leader|06) and Blvl (Leader|07)"},            
                {"recstat", "Rec stat (Leader|05)"},                           
                {"type", "Type (Leader|06)"},                               
                {"blvl", "BLvl (Leader|07)"},                               
                {"ctrl", "Ctrl (Leader|08)"},                               
                {"elvl", "ELvl (Leader|17)"},                               
                {"desc", "Desc (Leader|18)"},                               
                {"entered", "Entered (008|00-05)"},                            
                {"dtst", "DtSt (008|06)"},                               
                {"date1", "Date1 (008|07-10)"},                              
                {"date2", "Date2 (008|11-14)"},                              
                {"ctry", "Ctry (008|15)"},                                
                {"lang", "Lang (008|35)"},                                
                {"mrec", "MRec (008|38)"},                               
                {"srce", "Srce (008|39)"},                                
                {"ills", "Ills (008|18-21)"},                              
                {"audn", "Audn (008|22)"},                                
                {"form", "Form (008|23)"},                                
                {"contbks", "Cont (008|24-27)"},                              
                {"gpub", "GPub (008|28)"},                                
                {"conf", "Conf (008|29)"},                                
                {"fest", "Fest (008|30)"},                                
                {"indx", "Indx (008|31)"},                                
                {"litf", "LitF (008|33)"},                                
                {"biog", "Biog (008|34)"},                                
                {"file", "File (008|26)"},                                
                {"relf", "Relf (008|18-21)"},                              
                {"proj", "Proj (008|22-23)"},                              
                {"crtp", "CrTp (008|25)"},                               
                {"formmap", "Form (008|29)"},                               
                {"spfm", "SpFm (008|33-34)"},                              
                {"comp", "Comp (008|18-19)"},                              
                {"fmus", "FMus (008|20)"},                               
                {"accmmus", "AccM (008|24-29)"},                             
                {"ltxt", "LTxt (008|30-31)"},                              
                {"freq", "Freq (008|18)"},                               
                {"regl", "Regl (008|19)"},                               
                {"issn", "ISSN (008|20)"},                               
                {"srtp", "SrTp (008|21)"},                               
                {"orig", "Orig (008|22)"},                               
                {"entw", "EntW (008|24)"},                               
                {"contser", "Cont (008|25-27)"},                              
                {"alph", "Alph (008|33)"},                               
                {"s-l", "S|L (008|34)"},                                 
                {"time", "Time (008|18-20)"},                              
                {"formvis", "Form (008|29)"},                               
                {"tmat", "TMat (008|33)"},                               
                {"tech", "Tech (008|34)"},                               
                {"part", "Part (008|21)"},                               
                {"trar", "TrAr (008|33)"},                               
                {"6ills", "Ills (006|01-04)"},                             
                {"6audn", "Audn (006|05)"},                               
                {"6form", "Form (006|06)"},                               
                {"6contbks", "Cont (006|07-10)"},                             
                {"6gpub", "GPub (006|11)"},                               
                {"6conf", "Conf (006|12)"},                               
                {"6fest", "Fest (006|13)"},                               
                {"6indx", "Indx (006|14)"},                               
                {"6litf", "LitF (006|16)"},                               
                {"6biog", "Biog (006|17)"},                               
                {"6file", "File (006|26)"},                               
                {"6relf", "Relf (006|01-04)"},                             
                {"6proj", "Proj (006|05-06)"},                             
                {"6crtp", "CrTp (006|08)"},                               
                {"6formmap", "Form (006|12)"},                              
                {"6spfm", "SpFm (006|16-17)"},                             
                {"6comp", "Comp (006|01-02)"},                             
                {"6fmus", "FMus (006|03)"},                               
                {"6accmmus", "AccM (006|07-12)"},                            
                {"6ltxt", "LTxt (006|13-14)"},                             
                {"6freq", "Freq (006|01)"},                               
                {"6regl", "Regl (006|02)"},                               
                {"6issn", "ISSN (006|03)"},                               
                {"6srtp", "SrTp (006|04)"},                               
                {"6orig", "Orig (006|05)"},                               
                {"6entw", "EntW (006|07)"},                               
                {"6contser", "Cont (006|08-10)"},                             
                {"6alph", "Alph (006|16)"},                               
                {"6s-l", "S|L (006|17)"},                                
                {"6time", "Time (006|01-03)"},                             
                {"6formvis", "Form (006|12)"},                              
                {"6tmat", "TMat (006|16)"},                               
                {"6tech", "Tech (006|17)"},                               
                {"6type", "T006 (006|00)"},                               
                {"6part", "Part (006|04)"},                               
                {"6trar", "TrAr (006|16)"}                                
            };

        /// <summary>
        /// A collection of Auth fixed items used in various Encore panes
        /// </summary>
        private static string[ , ] m_AuthFixedElements = 
            {
                {"recstat", "Rec stat (Leader|05)"},                        
                {"type", "Type (Leader|06)"},                            
                {"enclvl", "Enc lvl (Leader|17)"},                          
                {"entered", "Entered (008|00-05)"},                         
                {"geosubd", "Geo subd (008|06)"},                           
                {"roman", "Roman (008|07)"},                             
                {"authref", "Auth|ref (008|09)"},                           
                {"rules", "Rules (008|10)"},                             
                {"subj", "Subj (008|11)"},                               
                {"series", "Series (008|12)"},                            
                {"sernum", "Ser num (008|13)"},                            
                {"nameuse", "Name use (008|14)"},                           
                {"subjuse", "Subj use (008|15)"},                           
                {"seruse", "Ser use (008|16)"},                            
                {"subdtype", "Subdiv tp (008|17)"},                          
                {"govtagn", "Govt agn (008|28)"},                           
                {"refstatus", "Ref status (008|29)"},                         
                {"updstatus", "Upd status (008|31)"},                         
                {"name", "Name (008|32)"},                              
                {"authstatus", "Auth status (008|33)"},                        
                {"modrec", "Mod rec (008|38)"},                           
                {"source", "Source (008|39)"}                             
            };

    }
}
