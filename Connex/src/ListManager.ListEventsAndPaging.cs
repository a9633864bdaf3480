/*
 * Drives navigation over the hit-list windows that are MDI children of the parent window. It
 * decides whether next and previous moves are available, performs them, pages host result sets,
 * reacts to list activation, highlight, selection and paging events, and applies constant data
 * from a list to a target. Record fetches go from GetNextRecord or OnListEvent into ListGetItem,
 * which sends online lists to the host session (GLIMIR lists through GlimirListGetItem) and other
 * lists to the local database UI. m_bPauseMacroRecording and RecordManager.MacroRecordingPaused
 * are set and cleared together around composite operations. m_bSkipActivationSelection keeps a
 * pending activation selection from being applied while a programmatic move is fetching.
 */
using System;
using System.Collections.Specialized;
using System.Resources;
using System.Windows.Forms;
using DataLib;
using ListLib;
using CatRecordLib;
using UtilityLib;

namespace Connex
{
	internal partial class ListManager
	{

    #region public methods

    #region List Events

    /// <summary>
    /// Scans every MDI child, and each child whose type name is a known list type and whose
    /// ListType equals eType can set the result. The loop does not stop at a match, so the result
    /// is true if any matching window is not yet at its end. With several rows selected, the end is
    /// the last selected row; otherwise it is the last master row.
    /// </summary>
    public bool IsGetNextActive( HitList.ListType eType)
    {
      // return whether the letter N is visible on a  GetNext button in the Action toolbar

      bool bResult = false;

      // IsGroupListSelectionSingle returns false for every type, so in practice only an undefined
      // type or a missing parent window makes the result false.
      if( eType != HitList.ListType.undefined && m_ParentWnd != null && !IsGroupListSelectionSingle( eType))
      {
        Form[] formArray = m_ParentWnd.MdiChildren;

        if( formArray != null)
        {
          string sName= "";

          for( int i = 0; i < formArray.Length; ++i)
          {
            // The type name is checked before the cast below, so MDI children that are not lists
            // are skipped instead of causing an InvalidCastException.
            sName = formArray[i].GetType().Name;

            if( IsKnownListType( sName))
            {
                
              ListBase list = (ListBase) formArray[i];

              if( list != null && list.ListType == (int) eType)
              {
                // More than one selected row means navigation walks the selection rather than
                // every row, so the end test follows the selection.
                if( list.GetSelectedCount() > 1)
                {
                  // not on the last selected row
                  if( !list.IsLastSelected())
                    bResult = true;
                }
                else
                {
                  // not on the last master row
                  if( !list.IsLastMasterRow( list.CurrentRow ))
                    bResult = true;
                }
              }
            }
          }
        }
      }

      return bResult;
    }

    /// <summary>
    /// Mirrors IsGetNextActive for the backward direction. Without a multi-row selection, only row
    /// 0 disables the move, because any CurrentRow above 0 has a row before it.
    /// </summary>
    public bool IsGetPrevActive( HitList.ListType eType)
    {
      // return whether the letter N is visible on a  GetPrevious button in the Action toolbar

      bool bResult = false;


      if( eType != HitList.ListType.undefined && m_ParentWnd != null && !IsGroupListSelectionSingle( eType))
      {

        Form[] formArray = m_ParentWnd.MdiChildren;
        if( formArray != null)
        {

          string sName= "";

          for( int i = 0; i < formArray.Length; ++i)
          {
            sName = formArray[i].GetType().Name;

            if( IsKnownListType( sName))
            {
                
              ListBase list = (ListBase) formArray[i];

              if( list != null && list.ListType == (int) eType)
              {
                if( list.GetSelectedCount() > 1)
                {
                  // not on the first selected row
                  if( !list.IsFirstSelected())
                    bResult = true;
                }
                else
                {
                  // not on the first master row
                  if( list.CurrentRow > 0)
                    bResult = true;
                }
              }
            }
          }
        }
      }

      return bResult;
    }

    /// <summary>
    /// Returns false for any type, so the negated call in the two availability checks never
    /// excludes a type.
    /// </summary>
    private bool IsGroupListSelectionSingle( HitList.ListType eType)
    {
      return false;
    }

    /// <summary>
    /// Chooses which lists to close from the runtime Type.Name of obj, which ignores the namespace,
    /// together with the database id. An object whose type name matches none of the six names, or a
    /// null object, closes nothing.
    /// </summary>
    public void CloseOldWorldCatLists( object obj, ConnexionUISchema.databaseId nDatabaseId)
    {

      if (obj != null) 
      {
        Type myType = obj.GetType();

        if (myType != null)
        {
          // check for OLUC source term
          string sType = myType.Name;

          // For example, a CDFRecType with MCSCat closes the online MCSCat lists, and a CDFRecType
          // with any other id closes the OLUC lists.
          if (sType == "CDFRecType")
          {
            switch( nDatabaseId)
            {
              case ConnexionUISchema.databaseId.MCSCat:
                CloseAllOnlineMCSCatLists();
                break;
              default:
                CloseAllOlucLists();
                break;
            }
          }
          else if (sType == "CDFRecType1")
          {
            switch( nDatabaseId)
            {
              case ConnexionUISchema.databaseId.zendatraSave:
                CloseAllOnlineHPBSFLists();
                break;
              default:
                CloseAllSFLists();
                break;
            }
          }
          else if (sType == "CDFRecType2")
          {
            switch( nDatabaseId)
            {
              default:
                CloseAllCDLists();
                break;
            }
          }
          else if (sType == "CDFRecType3")
          {
            // This switch has no default, so a CDFRecType3 with an id other than these three
            // closes nothing.
            switch( nDatabaseId)
            {
              case ConnexionUISchema.databaseId.fennebex:
                CloseAllFenneBexLists();
                break;
              case ConnexionUISchema.databaseId.AuthHistory:
                CloseAllAuthHistoryLists();
                break;
              case ConnexionUISchema.databaseId.CorcAuthDB:
                CloseAllAuthLists();
                break;
            }
          }
          else if (sType == "CDFRecType4")
          {
            switch( nDatabaseId)
            {
              default:
                CloseAllAuthSaveLists();
                break;
            }
          }
          else if (sType == "CDFRecType5")
          {
            switch( nDatabaseId)
            {
              default:
                CloseAllAuthCDLists();
                break;
            }
          }

        }
      }
    }


    /// <summary>
    /// Gets the previous record based on the specified hit list
    /// </summary>
    /// <param name="eType">The hit list type</param>
    /// <returns>Whether the previous record is successfully obtained and displayed in the destination</returns>
    public bool GetPreviousRecord( HitList.ListType eType, HitList.ListType ePrevType)
    {
      // Both pause flags are set before the move and cleared before RecordListEvent. The inner
      // GetListItem recording in ListGetItem therefore runs while paused, and the macro gets a
      // single GetPrevItem step recorded after recording resumes.
      bool bResult = false;
      m_bPauseMacroRecording = true;
      m_ParentWnd.m_RecordManager.MacroRecordingPaused = true;

      bResult = GetNextRecord( true, eType, ePrevType);

      m_bPauseMacroRecording = false;
      m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;

      RecordListEvent( "GetPrevItem", -1,  false);

      return bResult;
    }

    /// <summary>
    /// Gets the next record based on the specified hit list
    /// </summary>
    /// <param name="eType">The hit list type</param>
    /// <returns>Whether the next record is successfully obtained and displayed in the destination</returns>
    public bool GetNextRecord( HitList.ListType eType, HitList.ListType ePrevType)
    {
      // Same pattern as GetPreviousRecord, but with the forward direction and a GetNextItem event.
      bool bResult = false;

      m_bPauseMacroRecording = true;
      m_ParentWnd.m_RecordManager.MacroRecordingPaused = true;

      bResult = GetNextRecord( false, eType, ePrevType);

      m_bPauseMacroRecording = false;
      m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;

      RecordListEvent( "GetNextItem", -1,  false);


      return bResult;
    }

    /// <summary>
    /// Works in two phases: it first computes the target row nIdx on the list for eType, or for
    /// ePrevType when that is defined, and then fetches that row through ListGetItem. CurrentRow
    /// moves to nIdx only after the fetch and only if RecordManager.CloseWindowsCanceled is false.
    /// Example: single selection, CurrentRow 4, RowCount 10, forward gives nIdx 5; on an authority
    /// brief list where row 5 is a see-also reference, the loop advances to 6.
    /// </summary>
    private bool GetNextRecord( bool bPrevious, HitList.ListType eType, HitList.ListType ePrevType)
    {
      int  nIdx = 0; 
      bool bResult = false;  

      
      if( ePrevType != HitList.ListType.undefined)
        eType = ePrevType;

      ListBase list = GetList( eType);


      if( list != null)
      {
        // get next or previous row
        if( bPrevious)
        {
          // With a multi-row selection, SetPreviousSelectedRow moves CurrentRow itself, so nIdx is
          // read back from the list afterwards.
          if( list.GetSelectedCount() > 1)
          {
            // move to previous selected row
            if( list.SetPreviousSelectedRow())
            {
              bResult = true;
              nIdx = list.CurrentRow;
            }
          }
          else
          {
            // move to previous master row
            if( list.CurrentRow > 0)
            {
              bResult = true;
              nIdx = list.CurrentRow;
              nIdx--;

              // Authority brief lists interleave see-also reference rows, and these are stepped
              // over so that navigation lands on a real record row.
              if( eType == HitList.ListType.onlineAuthBrief || eType == HitList.ListType.onlineAuthHistoryBrief)
              {
                // skip see also listing
                for( HitList hitList = m_HitLists.Get( eType); hitList.IsSeeAlsoRef( nIdx); nIdx--)
                {
                }
              }

              // Set before the host fetch so that activation events raised during the fetch do not
              // apply a pending activation selection on top of this move.
              m_bSkipActivationSelection = true;
            }
          }
        }
        else
        {
          // Get Next
          if( list.GetSelectedCount() > 1)
          {
            // move to next selected row
            if( list.SetNextSelectedRow())
            {
              bResult = true;
              nIdx = list.CurrentRow;
            }
          }
          else
          {
            // move to next master row
            if( list.CurrentRow < list.RowCount - 1)
            {
              bResult = true;
              nIdx = list.CurrentRow;
              nIdx++;

              if( eType == HitList.ListType.onlineAuthBrief || eType == HitList.ListType.onlineAuthHistoryBrief)
              {
                // skip see also listing
                for( HitList hitList = m_HitLists.Get( eType); hitList.IsSeeAlsoRef( nIdx); nIdx++)
                {
                }
              }

              m_bSkipActivationSelection = true;
            }
          }

        }
      }

      // get item from host
      if( list != null && m_HostSession != null && bResult)
      {
        // Translates the visual row to the host's search index; the visual row itself is passed
        // separately as the display position.
        int nSearchIndex = list.GetSearchIndex( nIdx);

        HitList hitList = m_HitLists.Get( eType);

        // OLUC brief and GLIMIR brief lists pass the full-record index in place of the visual row,
        // matching how OnListEvent fetches these list types.
        if( eType == HitList.ListType.onlineBibOlucBrief || eType == HitList.ListType.onlineBibOlucGLIMIRBrief)
        {
          int nFullRecordIndex = list.GetFullRecordIndex( nIdx);

          ListGetItem( hitList, nSearchIndex, nFullRecordIndex, list.RowCount, true);
        }        
        else
        {
          ListGetItem( hitList, nSearchIndex,  nIdx, list.RowCount, true);
        }

        // set list as current list only if the server request was successful
        if( !m_ParentWnd.m_RecordManager.CloseWindowsCanceled) 
          list.CurrentRow = nIdx;
      }

      // Cleared on every path, including when no move happened, so the flag never outlives this
      // call.
      m_bSkipActivationSelection = false;

      return bResult;
    }

    /// <summary>
    /// Fetches a GLIMIR list row in one of three ways. An entry not marked FetchFromHost is fetched
    /// by its 1-based position. A host entry with at most one record version gets a plain GetItem.
    /// A host entry with more versions runs a version search through SearchItem. A null
    /// manifestation count counts as 0, and a non-numeric count makes Int32.Parse throw.
    /// </summary>
    private long GlimirListGetItem( HitList hitList, int nSearchIndex, int nVisualIndex, int nListTotal, bool bDisplayMessages)
    {
      // handle pseudo pages and record versions for GLIMIR
      long lResult = 0;

      // Converts to a 1-based view row: visual index 0 is shown as row 1.
      int nCurViewRow = nVisualIndex + 1;

      if( ((OLUCGlimirBriefTruncListEntry)hitList.Data[ nVisualIndex]).FetchFromHost)
      {
        // manifesting a Bib record version

        ConnexionUISchema.CDFRecType rec = (ConnexionUISchema.CDFRecType) ((OLUCGlimirBriefTruncListEntry)hitList.Data[ nVisualIndex]).CDFRecord;

        int nManifestationCount = 0;

        // get number of record versions for this record
        if( rec.Admin.SaveFile.GlimirManifestationCount != null)
          nManifestationCount = Int32.Parse( rec.Admin.SaveFile.GlimirManifestationCount);


        // For example, a count of "3" leads to the version search, while "1" or a missing count
        // leads to a plain fetch.
        if( nManifestationCount <= 1)
        {
          // just get the record and display it
          lResult = m_HostSession.GetItem( hitList, nSearchIndex, nCurViewRow, nListTotal, bDisplayMessages);
        }
        else
        {
          // perform a GLIMIR version search
          CatRecord rec0 = null;
          HitList hitlist0 = null;

          int nBrowseIdx = 0; 

          // The version search starts at browse index 0; the record and hit list it returns
          // through rec0 and hitlist0 are not used here.
          lResult = m_HostSession.SearchItem((OnlineWCGlimirRecList)hitList, nVisualIndex, nCurViewRow, nBrowseIdx, true, bDisplayMessages, out rec0, ref hitlist0);
        }
      }
      else
      {
        // pseudo-result - just get it
        nSearchIndex = nVisualIndex + 1;
        // For pseudo entries, the passed search index is replaced by the 1-based position, so
        // visual index 7 is requested as item 8.
        lResult = m_HostSession.GetItem( hitList, nSearchIndex, nCurViewRow, nListTotal, bDisplayMessages);
      }


      return lResult;
    }

    /// <summary>
    /// Central fetch for a single row. Online see-also rows become a new authority search, GLIMIR
    /// lists go to GlimirListGetItem, other online lists go to GetItem with a possibly adjusted
    /// search index, and local lists go to the local database UI. The method returns true only when
    /// the fetch result is positive. Exceptions are logged and shown in a message box, and the
    /// method then returns false.
    /// </summary>
    private bool ListGetItem( HitList hitList, int nSearchIndex, int nVisualIndex, int nListTotal, bool bDisplayMessages)
    {
      bool  bResult  = false;
      
      if( hitList != null)
      {
        m_ParentWnd.Cursor = Cursors.WaitCursor;

        // Records the list type of the selection before the fetch, so it is set even if the fetch
        // fails.
        m_eListTypeSelection = hitList.Type;

        try
        {
          long lResult = 0;
          int nCurViewRow = nVisualIndex + 1;

          if( hitList.IsOnlineList() )
          {
            if( hitList.IsSeeAlsoRef( nVisualIndex))
            {
              // we must get the authority record
              string strRef = hitList.GetSeeAlsoRef( nVisualIndex);

              // A see-also row carries a reference string instead of a record, so the authority
              // record is reached by a fresh host search built from that reference.
              HostQuery hostQuery = new HostQuery();
              hostQuery.InitializeAFSeeAlso( strRef);
              ConnexionUISchema.databaseId eDBIdAuth = Db.GetHostDbType(hitList.DatabaseType);

              // Authority history lists search the CorcAuthDB database instead of the database
              // mapped from the list's own type.
              if (hitList.DatabaseType == Db.Type.onlineAuthHistory)
                eDBIdAuth = ConnexionUISchema.databaseId.CorcAuthDB;
                  
              lResult = m_HostSession.Search(eDBIdAuth, hostQuery, bDisplayMessages);
            }
            else
            {
              if( hitList.Type == HitList.ListType.onlineBibOlucGLIMIRBrief)
              {
                lResult = GlimirListGetItem( hitList, nSearchIndex, nVisualIndex, nListTotal, bDisplayMessages);
              }
              else
              {
                // you need to specify full index for mini-records because we are using
                // number of full records within other groups to offset index
                if( hitList.Type == HitList.ListType.onlineBibOlucBrief && !((OLUCBriefTruncListEntry)hitList.Data[nVisualIndex]).FetchFromHost)
                {
                  //Invalid index value we need to ignore it - get the value of search index
                   nSearchIndex = nVisualIndex + 1;
                }
                else if (hitList.Type == HitList.ListType.onlineFENNEBEXBrief && ((FENNEBEXBriefListEntry)hitList.Data[nVisualIndex]).CDFRecord != null)
                {
                  // FENNEBEX entries that already carry a CDFRecord are requested by their 1-based
                  // position instead of the passed search index.
                  nSearchIndex = nVisualIndex + 1;
                }
                else if (hitList.Type == HitList.ListType.onlineBibMCSTrunc && !((MCSCatTruncListEntry)hitList.Data[nVisualIndex]).FetchFromHost)
                {
                  nSearchIndex = nVisualIndex + 1;
                }

                lResult = m_HostSession.GetItem( hitList, nSearchIndex, nCurViewRow, nListTotal, bDisplayMessages);
              }
            }

          }
          else
          {
            lResult = m_ParentWnd.m_LocalDbUI.GetItem( hitList, nSearchIndex, nCurViewRow, bDisplayMessages);
          }


          // The cursor is reset here before the event is recorded, and again in the finally block
          // so that it is also reset after an exception.
          m_ParentWnd.Cursor = Cursors.Default;

          // Recorded with the 1-based row whether or not the fetch result was positive.
          RecordListEvent( "GetListItem", nVisualIndex + 1, true); 

          if( lResult > 0)
          {
            bResult = true;
          }

        }
        catch (Exception e)
        {
          _macroLogger.LogError("Run Macro error on Record Number- " + nVisualIndex.ToString(), e);

          MessageBox.Show( m_ParentWnd, e.Message, Client.app.AppName);
        }
        finally
        {
          m_ParentWnd.Cursor = Cursors.Default;
        }
      }  
       
      return bResult;
    }


    /// <summary>
    /// Moves the active list one page forward on the host when another page exists. For OLUC brief
    /// lists built from a group, the start index is first made relative to the group by subtracting
    /// OffsetWithinGroups. Example: start 51, offset 50, 100 rows, total 250 gives 1 + 100 = 101
    /// &lt; 250, so paging goes ahead.
    /// </summary>
    public bool ListPageDown( bool bMessages)
    {
      bool bResult = false;

      ListBase list = GetActiveList();

      if( list != null)
      {

        HitList.ListType eType = (HitList.ListType) list.ListType;

        if( IsPagingType( eType))
        {
          HitList hitList = m_HitLists.Get( eType);

          if( list.ListType == (int) HitList.ListType.onlineBibOlucBrief && hitList.IsFromGroupList)
          {
            // because the display count starts with 1, we need to subtract 1 to get the zero based current offset
            // but we need to display the page size, so we use index formula + 1 as page size
            bResult = ((list.StartSearchIndex - ((OnlineWCMiniRecList) hitList).OffsetWithinGroups + list.RowCount) < list.TotalDataSetCount);
          }
          else
          {
            // Plain lists page when start plus rows does not exceed the total: start 101, 100
            // rows, total 250 gives 201 <= 250, which is true, while start 151 gives 251, which is
            // false.
            bResult = ((list.StartSearchIndex + list.RowCount) <= list.TotalDataSetCount);
          }

          if( bResult)
          {
            try
            {
              m_ParentWnd.Cursor = Cursors.WaitCursor;
              // The second argument false selects the forward direction; a GetNext100Records event
              // is recorded after the call.
              bResult = m_HostSession.BrowseNext( hitList, false, bMessages);
              RecordListEvent( "GetNext100Records", -1, false); 
            } 
            catch
            {
              // Failures are reported with a generic message tagged (l-6), which distinguishes
              // this call site from the other paging handlers.
              MessageBox.Show( m_ParentWnd,  GetMsg("GenericError") + " (l-6)", Client.app.AppName);
            }
            finally
            {
              m_ParentWnd.Cursor = Cursors.Default;
            }
          }
        }
      }

      return bResult;
    }

    /// <summary>
    /// A previous page exists only when the start index is past the first page: start 101 with 100
    /// rows pages back, while start 1 or start 100 does not. The second BrowseNext argument true
    /// selects the backward direction.
    /// </summary>
    public bool ListPageUp( bool bMessages)
    {
      bool bResult = false;

      ListBase list = GetActiveList();

      if( list != null)
      {
        HitList.ListType eType = (HitList.ListType) list.ListType;

        if( IsPagingType( eType) && list.StartSearchIndex > list.RowCount)
        {
          HitList hitList = m_HitLists.Get( eType);

          try
          {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            bResult = m_HostSession.BrowseNext( hitList, true, bMessages);
            RecordListEvent( "GetPrevious100Records", -1,  false); 
          }
          catch
          {
            MessageBox.Show( m_ParentWnd,  GetMsg("GenericError") + " (l-7)", Client.app.AppName);
          }
          finally
          {
            m_ParentWnd.Cursor = Cursors.Default;
          }
        }
      }

      return bResult;
    }

    /// <summary>
    /// Unlike ListPageDown, this also pages scan lists, does not test whether more data exists,
    /// records no macro event and returns nothing. It also skips the call when there is no host
    /// session. Messages from BrowseNext are turned off.
    /// </summary>
    public void PageDown()
    {

      ListBase list = GetActiveList();

      if( list != null)
      {
        HitList.ListType eType = (HitList.ListType) list.ListType;

        HitList hitList = m_HitLists.Get( eType);

          if( IsPagingType( eType) || eType == HitList.ListType.onlineBibOlucScanTitle ||
            eType == HitList.ListType.onlineAuthRootScan ||
            eType == HitList.ListType.onlineAuthExpandedScan ||
            eType == HitList.ListType.onlineBibZENDATRAScanList)
        {
          if( m_HostSession != null)
          {
            try
            {
              m_ParentWnd.Cursor = Cursors.WaitCursor;
              m_HostSession.BrowseNext( hitList, false, false);
            } 
            catch
            {
              MessageBox.Show( m_ParentWnd,  GetMsg("GenericError") + " (l-2)", Client.app.AppName);
            }
            finally
            {
              m_ParentWnd.Cursor = Cursors.Default;
            }
          }
        }
      }

    }

    /// <summary>
    /// Backward counterpart of PageDown, with the same list types and the same error handling.
    /// </summary>
    public void PageUp()
    {

      ListBase list = GetActiveList();

      if( list != null)
      {
        HitList.ListType eType = (HitList.ListType) list.ListType;

        HitList hitList = m_HitLists.Get( eType);

        if( IsPagingType( eType) || eType == HitList.ListType.onlineBibOlucScanTitle ||
          eType == HitList.ListType.onlineAuthRootScan ||
          eType == HitList.ListType.onlineAuthExpandedScan ||
          eType == HitList.ListType.onlineBibZENDATRAScanList)
        {
          
          if( m_HostSession != null)
          {
            try
            {
              m_ParentWnd.Cursor = Cursors.WaitCursor;
              m_HostSession.BrowseNext( hitList, true, false);
            } 
            catch
            {
              MessageBox.Show( m_ParentWnd,  GetMsg("GenericError") + " (l-2)", Client.app.AppName);
            }
            finally
            {
              m_ParentWnd.Cursor = Cursors.Default;
            }
          }
        }
      }

    }


    /// <summary>
    /// Applies the same test as ListPageDown without calling the host, and also covers ZENDATRA
    /// brief lists built from a group, using that list's own OffsetWithinGroups.
    /// </summary>
    public bool CanGetNextListGroup()
    {
      bool bResult = false;

      ListBase list = GetActiveList();

      if( list != null && IsPagingType( (HitList.ListType) list.ListType))
      {
        HitList hitList = m_HitLists.Get( (HitList.ListType) list.ListType);

        if( (list.ListType == (int) HitList.ListType.onlineBibOlucBrief) && hitList.IsFromGroupList)
        {
          // because the display count starts with 1, we need to subtract 1 to get the zero based current offset
          // but we need to display the page size, so we use index formula + 1 as page size
          bResult = ((list.StartSearchIndex - ((OnlineWCMiniRecList) hitList).OffsetWithinGroups + list.RowCount) < list.TotalDataSetCount);
        }
        else if( (list.ListType == (int) HitList.ListType.onlineBibZENDATRABriefList) && hitList.IsFromGroupList)
        {
          // because the display count starts with 1, we need to subtract 1 to get the zero based current offset
          // but we need to display the page size, so we use index formula + 1 as page size
          bResult = ((list.StartSearchIndex - ((OnlineZENDATRABriefList) hitList).OffsetWithinGroups + list.RowCount) < list.TotalDataSetCount);
        }
        else
        {
          bResult = ((list.StartSearchIndex + list.RowCount) <= list.TotalDataSetCount);
        }
      }

      return bResult;
    }

    /// <summary>
    /// For group lists, the start index made relative to the group plus one must exceed the row
    /// count. Example: start 151, offset 50, 100 rows gives 102 &gt; 100, so a previous group
    /// exists; start 51 gives 2, so none exists. Other lists use the plain start &gt; rows test.
    /// </summary>
    public bool CanGetPreviousListGroup()
    {
      bool bResult = false;

      ListBase list = GetActiveList();

      if( list != null && IsPagingType( (HitList.ListType) list.ListType))
      {
        HitList hitList = m_HitLists.Get( (HitList.ListType) list.ListType);

        if( (list.ListType == (int) HitList.ListType.onlineBibOlucBrief) && hitList.IsFromGroupList)
        {
          // because the display count starts with 1, the condition is greater than row
          // but we need to display the page size, so we use index formula + 1 as page size
          bResult = (( list.StartSearchIndex - ((OnlineWCMiniRecList)hitList).OffsetWithinGroups + 1) > list.RowCount);
        }
        else if( (list.ListType == (int) HitList.ListType.onlineBibZENDATRABriefList) && hitList.IsFromGroupList)
        {
          // because the display count starts with 1, the condition is greater than row
          // but we need to display the page size, so we use index formula + 1 as page size
          bResult = (( list.StartSearchIndex - ((OnlineZENDATRABriefList)hitList).OffsetWithinGroups + 1) > list.RowCount);
        }
        else
        {
          bResult = ( list.StartSearchIndex > list.RowCount);
        }
      }

      return bResult;
    }

    /// <summary>
    /// Dispatches list events by type: activation and highlight update the X-of-X count display,
    /// selection fetches the chosen row, paging goes to OnPageEvent, constant data goes to
    /// OnApplyCDEvent, and expanded scan goes to OnAuthExpandedScan. The sender is cast to
    /// ListBase, so it must be a list window.
    /// </summary>
    public  void OnListEvent( object sender, MacroEventLib.ListEventArgs e)
    {
      int  nVisual   = e.Item;
      int  nTotal    = 0;

      HitList.ListType eType = (HitList.ListType) e.ListType;
      ListBase list = (ListBase) sender;

      // the only time a dataset count is correct is when you are in mini record
      // because it doesn't care about records within other records
      if( IsPagingType( eType))
      {
        // Paging lists report the whole data set size, so the count display shows that instead of
        // the rows currently loaded.
        nTotal = e.DataSetcount;
      }
      else
      {
        nTotal = e.ListCount;
      }
      
      HitList hitList = m_HitLists.Get( eType);

      // when a list is activated, we need to get the record from the target
      if( e.Type == MacroEventLib.ListEventArgs.ListEventType.Activation )
      {
        if( e.Activated)
        {
          FireWindowActivationEvent( true);

          // A pending activation selection is applied only while no programmatic move is running
          // (m_bSkipActivationSelection). The pending pair is always reset to -1, so it is used at
          // most once.
          if( m_nRecordActivationType != -1 && m_nRecordActivationIndex != -1)
          {
            
            if( !m_bSkipActivationSelection)
            {
              SelectListItem( m_nRecordActivationType, m_nRecordActivationIndex);
            }

            m_nRecordActivationType = -1;
            m_nRecordActivationIndex = -1;
          }

          // Turns the zero-based item into the number shown to the user, which can be a search
          // index instead of a row number.
          nVisual = GetXofXRecordNumber( list, nVisual);

          SetCountDisplay( nVisual, nTotal);
          
          FireWindowActivationEvent( true);
        }
        else
        {
          // On deactivation, the count display is cleared to 0 of 0.
          SetCountDisplay( 0, 0);
          FireWindowActivationEvent( false);
        }
      }
      else if( e.Type == MacroEventLib.ListEventArgs.ListEventType.Highlight)
      {
        // update X of X
        nVisual = GetXofXRecordNumber( list, nVisual);
        SetCountDisplay( nVisual, nTotal);
      }

      else if( e.Type == MacroEventLib.ListEventArgs.ListEventType.Selection)
      {
        // The OLUC selection flag is reset on every selection and set again only for OLUC list
        // types. The authority and ZENDATRA flags below are only ever set here.
        m_bOlucListSelection = false;

        if( eType == HitList.ListType.onlineBibOlucGLIMIRBrief  || 
          eType == HitList.ListType.onlineBibOlucBrief || 
          eType == HitList.ListType.onlineBibOlucGroup || 
          eType == HitList.ListType.onlineBibOlucScanTitle)
        {
          m_bOlucSrcFromList = false;
          m_bOlucListSelection = true;
        }

        if( eType == HitList.ListType.onlineAuthRootScan  || 
          eType == HitList.ListType.onlineAuthQuickView || 
          eType == HitList.ListType.onlineAuthBrief ||
          eType == HitList.ListType.onlineAuthExpandedScan   ||
          eType == HitList.ListType.onlineAuthHistoryBrief)
        {

          m_bAuthSrcFromList = false;
          m_bAuthListSelection = true;
        }

        if( eType == HitList.ListType.onlineBibZENDATRAScanList || 
          eType == HitList.ListType.onlineBibZENDATRAGroupList || 
          eType == HitList.ListType.onlineBibZENDATRABriefList)
        {

          m_bZENDATRASrcFromList = false;
          m_bZENDATRAListSelection = true;
        }


        if( m_HostSession != null)
        {
          // Taken from CurrentRow, not from e.Item, so the fetch follows the list's current row.
          int nSearchIndex = list.GetSearchIndex( list.CurrentRow);

          if( eType == HitList.ListType.onlineAuthRootScan)
          {
            // The third string of the row's StringCollection is parsed as a count. A value above
            // 1, such as "3", opens an expanded scan, while "1" fetches the record directly. A
            // non-numeric value makes Int32.Parse throw.
            if( Int32.Parse( ((StringCollection) hitList.Data[list.CurrentRow])[2] ) > 1 )
            {
              //Item refrence greater the 1, this should be treted as an expand scan
              OnAuthExpandedScan((AuthListRootBrowse) list, hitList, list.CurrentRow, e.AuthExpandedBrowseTerm, true);
            }
            else
            {
              ListGetItem( hitList, nSearchIndex,  list.CurrentRow, list.RowCount, true);
            }
          }
          else if( eType == HitList.ListType.onlineBibOlucBrief || 
            eType == HitList.ListType.onlineBibOlucGLIMIRBrief 	|| 
            eType == HitList.ListType.onlineFENNEBEXBrief  || 
            eType == HitList.ListType.onlineBibMCSTrunc || 
            eType == HitList.ListType.onlineBibZENDATRABriefList)
          {
            // These list types fetch by full-record index instead of the visual row, so rows
            // nested within groups are counted correctly.
            int nFullRecordIndex = list.GetFullRecordIndex( list.CurrentRow);
            ListGetItem( hitList, nSearchIndex, nFullRecordIndex, list.RowCount, true);

          }
          else
          {
            ListGetItem( hitList, nSearchIndex,  list.CurrentRow, list.RowCount, true);
          }
        }
      }



      else if( e.Type == MacroEventLib.ListEventArgs.ListEventType.PageUp)
      {
          // The direction flag is false for PageUp and true for PageDn; the raw list count is
          // passed alongside the computed total.
          OnPageEvent( list, hitList, nVisual, nTotal,  false, e.ListCount);
      }

      else if( e.Type == MacroEventLib.ListEventArgs.ListEventType.PageDn)
      {
          OnPageEvent( list, hitList, nVisual, nTotal,  true,  e.ListCount);
      }

      else if( e.Type == MacroEventLib.ListEventArgs.ListEventType.ApplyCD)
      {
        OnApplyCDEvent( (CatListCD) list, hitList, nVisual, (UtilityLib.Utility.ApplyConstantDataFields) e.CDFieldsToApply, true);
      }

      else if( e.Type == MacroEventLib.ListEventArgs.ListEventType.AuthExpandedScan)
      {
        if( !OnAuthExpandedScan( (AuthListRootBrowse) list, hitList, list.CurrentRow, e.AuthExpandedBrowseTerm, true))
        {
          MessageBox.Show( m_ParentWnd,  "Expanded scan failed", Client.app.AppName);
        }
      }
    }
    #endregion List Events

    /// <summary>
    /// Maps a zero-based visual row to the number shown in the count display. Local lists and
    /// unlisted types show row + 1. Authority brief lists show the row's search index. Save,
    /// constant-data and similar lists show StartSearchIndex + row, so start 101 and row 4 give
    /// 105. A null list gives row + 1.
    /// </summary>
    private int GetXofXRecordNumber( ListBase list, int nVisual)
    {
      int  nResult = nVisual + 1;

      if( list != null)
      {
        HitList.ListType eType = (HitList.ListType) list.ListType;


        if( eType == HitList.ListType.localBibMCS  || 
          eType == HitList.ListType.localBib ||
          eType == HitList.ListType.localAuth || 
          eType == HitList.ListType.localBibZENDATRA ||
          eType == HitList.ListType.localBibConstantData ||
          eType == HitList.ListType.localAuthConstantData )
        {
          // X count  = current selection (+ scroll offset )
          nResult = nVisual + 1;
        }
        else if( eType == HitList.ListType.onlineAuthBrief || eType == HitList.ListType.onlineAuthHistoryBrief)
        {
          // browse lists: display index = search index
          nResult = list.GetSearchIndex( nVisual);
        }
        else if( 
          eType == HitList.ListType.onlineAuthSave ||
          eType == HitList.ListType.onlineBibCatSave ||
          eType == HitList.ListType.onlineBibConstantData  ||
          eType == HitList.ListType.onlineAuthConstantData ||
          eType == HitList.ListType.onlineAuthReview ||
          eType == HitList.ListType.onlineFENNEBEXBrief ||
          eType == HitList.ListType.onlineBibMCSTrunc ||
          eType == HitList.ListType.onlineNews ||
          eType == HitList.ListType.onlineBibOlucGLIMIRBrief)
        {
          // use search index instead of visual row number
          nResult = list.StartSearchIndex + nVisual;
        }
        else
        {
          // default is row number + 1
          nResult = nVisual + 1;
        }

        

      }

      return nResult;
    }
    
    /// <summary>
    /// Runs an expanded authority browse for row nIdx under a wait cursor and returns the host's
    /// result. The cursor reset is not in a finally block, so an exception skips it.
    /// </summary>
    private bool OnAuthExpandedScan( AuthListRootBrowse list, HitList hitList, int nIdx, string sExpandedTerm, bool bDisplayMessages)
    {
      m_ParentWnd.Cursor = Cursors.WaitCursor;
      
      bool bResult = m_HostSession.BrowseAuthorityExpanded( hitList, nIdx, sExpandedTerm, bDisplayMessages);
      
      m_ParentWnd.Cursor = Cursors.Default;

      return bResult;
    }

    #region public toolbar methods
    /// <summary>
    /// Applies online constant data from the current list.
    /// </summary>
    /// <returns>Whethe the method was successful.</returns>
    public  bool ApplyOnlineCDFromList( int nListIdx, int nOption, bool bDisplayMessages)
    {
      // Parses the current list's numeric ListType and nOption back into their enums through their
      // string forms. Enum.Parse accepts numeric strings even when they match no named value. The
      // current list is cast to CatListCD, so it must be a constant-data list.
      bool bResult = false;
      UtilityLib.Utility.ApplyConstantDataFields eApplyFields = UtilityLib.Utility.ApplyConstantDataFields.All;
      
      if( m_HitLists != null && m_currentList != null)
      {
        

        HitList.ListType eType = (HitList.ListType) System.Enum.Parse( typeof( HitList.ListType), m_currentList.ListType.ToString(), true);
        HitList hitList = m_HitLists.Get( eType);

        if( hitList != null)
        {
          eApplyFields = (UtilityLib.Utility.ApplyConstantDataFields) System.Enum.Parse( typeof( UtilityLib.Utility.ApplyConstantDataFields), nOption.ToString(), true);

          bResult = OnApplyCDEvent( (CatListCD) m_currentList, hitList, nListIdx, eApplyFields, bDisplayMessages);
        }
      }

      return bResult;
    }

    #endregion public toolbar methods

    #region statusbar methods
    /// <summary>
    /// Raises m_WindowActivationEvent synchronously with bActivate and a fixed true second
    /// argument.
    /// </summary>
    private void FireWindowActivationEvent( bool bActivate)
    {
      MacroEventLib.ActivationEventArgs activationEvent =  new MacroEventLib.ActivationEventArgs( bActivate, true);  
      m_WindowActivationEvent( this, activationEvent);
    }
    #endregion

    /// <summary>
    /// Applies constant data to either the top most CD-enabled window in focus, or
    /// to specified target window
    /// </summary>
    /// <param name="cdList">The constant data list</param>
    /// <param name="hitList">The hit list of the constant data list</param>
    /// <param name="nIdx">The index of the constant data record</param>
    /// <param name="eFieldsToApply">The fields to apply</param>
    /// <param name="bDisplayMessages">Whether messages are displayed</param>
    /// <returns>Whether the constant data record was obtained</returns>
    private  bool OnApplyCDEvent( CatListCD cdList, HitList hitList, 
                                    int nIdx, UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply,
                                    bool bDisplayMessages)
    {
      // Fetches the constant-data record at nIdx and applies it to the top-most target. If the
      // target is a list, each selected row is fetched, updated and saved. If the target is a
      // record, it is updated directly. The result is true once the constant-data record is
      // obtained, whatever the outcome of applying it.
      bool bResult = false;

      if( hitList != null && m_ParentWnd.m_RecordManager != null)
      {
        m_ParentWnd.Cursor = Cursors.WaitCursor;
        bool bPaused = false;

        try
        {
          CatRecord cdRec = null;
          long lResult = 0;

          // get CD data record
          if( hitList.IsOnlineList())
          {
            // pass in an extra argument so that we can get the CD-specific column data
            int nRowCurrent =((ListBase) cdList).GetVisualIndex(nIdx);
            // The online fetch passes the 1-based visual row and the row count, so the host can
            // return the columns specific to constant data.
            lResult = m_HostSession.GetItem( hitList, nIdx, nRowCurrent + 1, ((ListBase) cdList).RowCount, false, bDisplayMessages, out cdRec);
         }
          else
          {
            lResult = m_ParentWnd.m_LocalDbUI.GetItem( hitList, nIdx, bDisplayMessages, out cdRec);
            // The local constant-data record is only read, so it is unlocked right after the
            // fetch.
            m_ParentWnd.m_LocalDbUI.UnlockRecord(cdRec);
          }

          // Only a result of exactly 1 with a non-null record counts as a successful fetch.
          if( lResult == 1 && cdRec != null)
          {
            bResult = true;

            if( m_ParentWnd != null && 
              m_ParentWnd.m_Oml != null && 
              m_ParentWnd.m_Oml.Recording == (int) UtilityLib.Utility.MacroKeyMapState.RECORDING &&
              m_ParentWnd.m_RecordManager != null)
            {
              // Recording is paused only when macro recording is on. It is lifted again in finally.
              m_ParentWnd.m_RecordManager.MacroRecordingPaused = true;
              m_bPauseMacroRecording = true;
              // bPaused remembers whether recording was paused here, so the finally block resumes
              // recording only when this call paused it.
              bPaused = true;
            }

            ListBase listTarget = null;
            CatRecord destRec = null;

            // GetTopMostCDTarget fills exactly one of the two outputs in the branches below; if
            // both or neither are set, nothing is applied.
            GetTopMostCDTarget( ref listTarget, ref destRec);

            // The list-target path also requires the local database UI, even when the destination
            // list is online.
            if( listTarget != null && destRec == null && m_ParentWnd.m_LocalDbUI != null)
            {
              HitList.ListType eType = (HitList.ListType) listTarget.ListType;
              int[] nSelItems = listTarget.GetSelectedSearchIndexs();

              HitList destHit = m_HitLists.Get( eType);

              if( nSelItems != null && destHit != null)
              {
                bool bResult1 = true;
                CatRecord destRec1= null;
                int nTemp = 0;
                int nTemp1 = 0;
                int lResult1 = 0;

                // The loop stops once bResult1 is false, which happens only after a failed apply
                // whose prompt returns false. Example: with three selected rows, a failure on the
                // second row and a declined prompt leave the third row unprocessed. A row whose
                // fetch fails is skipped without a prompt.
                for( int i = 0; i < nSelItems.GetLength( 0) && bResult1 != false; i++)
                {
                  if( destHit.IsOnlineList())
                  {
                    // GetListItemInfo provides the zero-based visual position and the list total
                    // for this search index; the position is made 1-based for the host.
                    GetListItemInfo( nSelItems[i], out nTemp, out nTemp1);
                    lResult1 = (int) m_ParentWnd.m_HostSession.GetItem( destHit, nSelItems[i], nTemp + 1, nTemp1, false, bDisplayMessages, out destRec1);
                  }
                  else
                  {
                    lResult1 = m_ParentWnd.m_LocalDbUI.GetItem( destHit, nSelItems[i], false, out destRec1);
                  }

                  if( lResult1 > 0 && destRec1 != null)
                  {
                    // Bibliographic constant data applies only to bibliographic records, and
                    // authority data only to authority records. A mismatch counts as a failed
                    // apply and leads to the prompt.
                    if( cdRec.IsBibRecord() && destRec1.IsBibRecord())
                      bResult1 = ApplyCDToBibRec( nIdx, cdRec, destRec1, false , eFieldsToApply);
                    else if( cdRec.IsAuthRecord() && destRec1.IsAuthRecord())
                      bResult1 = ApplyCDToAuthRec( nIdx, cdRec, destRec1, false, eFieldsToApply);
                    else
                    {
                      bResult1 = false;
                    }


                    if( bResult1)
                    {
                      // Online records are saved back to the host. Local records are saved and
                      // then unlocked, because the local fetch locks them.
                      if( destHit.IsOnlineList())
                        m_ParentWnd.m_HostSession.SaveOnline( destRec1, bDisplayMessages, false);
                      else
                      {
                        m_ParentWnd.m_LocalDbUI.SaveRecord( destRec1, false);
                        m_ParentWnd.m_LocalDbUI.UnlockRecord(destRec1);
                      }
                        
                     
                    }
                    else
                    {
                      // if get record failed prompt for continue and handle action with final actions
                      // if destination is offline cataloging the record should already be unlocked at this point

                      bResult1 = m_ParentWnd.m_FinalActions.RecordGetFailedPrompt( nSelItems[i], hitList);

                      // After a failed apply, a local destination record is unlocked.
                      if (!destHit.IsOnlineList())
                        m_ParentWnd.m_LocalDbUI.UnlockRecord(destRec1);

                    }
                  }
                }
              }
            }
            else if( listTarget == null && destRec != null)
            {
              // In the record-target mode, messages follow bDisplayMessages. A type mismatch shows
              // a resource message only when messages are on, and otherwise nothing is applied.
              bool bApplied = false;

              // we are targeting a record - record is unlocked after this operation
              if( cdRec.IsBibRecord())
              {
                if( destRec.IsBibRecord())
                  bApplied = ApplyCDToBibRec( nIdx, cdRec, destRec, bDisplayMessages, eFieldsToApply);
                else if( bDisplayMessages)
                {
                  string sMsg = AppDesktop.m_MessageResourceMgr.GetString( "ApplyCDTargetNotBib", AppDesktop.m_ci);
                  MessageBox.Show( m_ParentWnd, sMsg, m_ParentWnd.AppName);
                }
              }
              else if( cdRec.IsAuthRecord() )
              {
                if( destRec.IsAuthRecord())
                  bApplied = ApplyCDToAuthRec( nIdx, cdRec, destRec, bDisplayMessages, eFieldsToApply);
                else if( bDisplayMessages)
                {
                  string sMsg = AppDesktop.m_MessageResourceMgr.GetString( "ApplyCDTargetNotAuth", AppDesktop.m_ci);
                  MessageBox.Show( m_ParentWnd, sMsg, m_ParentWnd.AppName);
                }
              }
            }

          }
        }
        catch (Exception e)
        {
          // Exceptions are shown with a generic message tagged (l-1); a fetch that succeeded
          // before the exception still returns true.
          Utility.DisplayExceptionMsg( e, m_ParentWnd, m_ParentWnd.AppName, GetMsg("GenericError") + " (l-1)");
        }
        finally
        {
          // Restores the cursor on every path, and resumes macro recording only when it was paused
          // above.
          m_ParentWnd.Cursor = Cursors.Default;
          if( bPaused)
          {
            m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;
            m_bPauseMacroRecording = false;
          }
        }
      }  

      return bResult;
    }

		#endregion public methods
	}
}
