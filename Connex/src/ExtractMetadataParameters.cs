/*
 * Holds one set of metadata-extraction settings as public fields with starting defaults. CopyTo
 * builds an independent copy, so a caller can change one set without affecting the other.
 */
using Remoting;

namespace Connex
{ 
   class ExtractMetadataParameters
   {
      /// <summary>
      /// Static and returning a new instance, so it writes into no existing object. A null source
      /// throws NullReferenceException. Any field added to the class must also be added here, or
      /// copies will silently keep its default.
      /// </summary>
      public static ExtractMetadataParameters CopyTo(ExtractMetadataParameters source)
      {
         return new ExtractMetadataParameters
         {
            m_sPath = source.m_sPath,
            m_bShowRecsWithMatchingURLs = source.m_bShowRecsWithMatchingURLs,
            m_bCreateMultiRecs = source.m_bCreateMultiRecs,
            m_nMaxRecordsToCreate = source.m_nMaxRecordsToCreate,
            m_nStartCreatingFromLink = source.m_nStartCreatingFromLink,
            m_eSaveRecords = source.m_eSaveRecords,
            m_sLocalFile = source.m_sLocalFile,
            m_bCreateDeweyNumbers = source.m_bCreateDeweyNumbers,
            m_bApplyCD = source.m_bApplyCD,
            m_sCDName = source.m_sCDName,
            m_eMyStatus = source.m_eMyStatus,
            m_sUserMyStatus = source.m_sUserMyStatus,
            m_eHandleRedirects = source.m_eHandleRedirects,
            m_bUseOriginalURLIn856 = source.m_bUseOriginalURLIn856,
            m_nMaxWaitTime = source.m_nMaxWaitTime

         };
      }
      public string m_sPath = "";
      public bool m_bShowRecsWithMatchingURLs = true;
      public bool m_bCreateMultiRecs = false;
      public int m_nMaxRecordsToCreate = 100;
      public int m_nStartCreatingFromLink = 1;
      /// <summary>
      /// Has no initializer, so it starts as the enum's zero value.
      /// </summary>
      public EMSaveCreatedRecords m_eSaveRecords;
      public string m_sLocalFile = "";
      public bool m_bCreateDeweyNumbers = false;
      public bool m_bApplyCD = false;
      public string m_sCDName = "";
      public EMMyStatus m_eMyStatus = EMMyStatus.eUseURL;
      public string m_sUserMyStatus = "";
      /// <summary>
      /// Likewise has no initializer and starts as the enum's zero value.
      /// </summary>
      public RemotingOptions.RedirectChoice m_eHandleRedirects;
      public bool m_bUseOriginalURLIn856 = true;
      public int m_nMaxWaitTime = 1;
   }
}
