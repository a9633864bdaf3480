/*
 * Builds the help link for a MARC field tag from the "FieldHelpLinks" section of the settings file
 * at sFieldHelpPath, which is opened anew on every call. Authority records choose a key by numeric
 * tag range and append the tag. Bibliographic tags use fixed keys for 006 and 007 and a format
 * string otherwise. Tags that fail validation get the matching index page key.
 */
using System;

namespace UtilityLib
{
    ///
    /// This static class facilitates help for fields in various MARC records
    ///
    static public class MARCFieldHelp
    {
        /// <summary>
        /// This method fetches the help link based on supplied criteria
        /// </summary>
        /// <param name="sFieldTag">string</param>
        /// <param name="eMediaType">Utility.RecordMediaType</param>
        /// <param name="sFieldHelpPath">string</param>
        /// <returns>string</returns>
        static public string GetVariableFieldHelpLink(string sFieldTag, Utility.RecordMediaType eMediaType, string sFieldHelpPath)
        {
            ProfileSettings ProfileSettings = new ProfileSettings(sFieldHelpPath);
            string sTag = sFieldTag;
            TagFieldHelp TagHelp = new TagFieldHelp();
            string sPageQualifierUrl = "";

            // Only the two authority media types take this branch; every other type is treated as
            // bibliographic.
            if (eMediaType == Utility.RecordMediaType.NameAuthority || eMediaType == Utility.RecordMediaType.SubjectAuthority)
            {
                if (TagHelp.IsValidAuthTag(sTag))
                {
                    // For example, "150" becomes 150 and falls in the 100 to 199 range, giving the
                    // Head key's value followed by "150".
                    int iTag = Convert.ToInt32(sTag);

                    // Tags 000 to 009 use the Cntr key. The ranges leave gaps, such as 91 to 99,
                    // 600 to 639, 650 to 662, 690 to 699, and 900 and up. If a tag in a gap passes
                    // validation, the empty string stays and the result is the bare tag.
                    if (iTag < 10)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathCntr");
                    }
                    else if (iTag >= 10 && iTag <= 90)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathNumb");
                    }
                    else if (iTag >= 100 && iTag <= 199)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathHead");
                    }
                    else if (iTag >= 200 && iTag <= 399)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathSubj");
                    }
                    else if (iTag >= 400 && iTag <= 499)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathSees");
                    }
                    else if (iTag >= 500 && iTag <= 599)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathAlso");
                    }
                    else if (iTag >= 640 && iTag <= 649)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathSert");
                    }
                    else if (iTag >= 663 && iTag <= 666)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathName");
                    }
                    else if (iTag >= 667 && iTag <= 689)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathNote");
                    }
                    else if (iTag >= 700 && iTag <= 799)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathLink");
                    }
                    else if (iTag >= 800 && iTag <= 899)
                    {
                        sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathOther");
                    }
                    // The tag is appended for every valid authority tag, whichever key supplied
                    // the base.
                    sPageQualifierUrl += sTag;
                }
                else
                {
                    sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathIndex");
                }
            }
            else if (TagHelp.IsValidBibTag(sTag))
            {
                if (sTag == "006")
                {
                    sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath006");
                }
                else if (sTag == "007")
                {
                    sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath007");
                }
                else
                {
                    string sFieldTagFormat = ProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath");

                    // Both helpers take the tag by reference and may rewrite it before formatting,
                    // so the format receives the rewritten value.
                    TagHelp.Get8xx(ref sTag);
                    TagHelp.Get9xx(ref sTag);
                    // {0} receives the tag's first character and {1} the whole tag; for "245"
                    // these are '2' and "245".
                    sPageQualifierUrl = String.Format(sFieldTagFormat, sTag[0], sTag);

                }
            }
            else
            {
                // Invalid bibliographic tags, for non-authority media types, lead to the
                // bibliographic index page.
                sPageQualifierUrl = ProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpIndex");
            }

            return sPageQualifierUrl;
        }
    } // end of MARCFieldHelp class

}
