/*
 * Loads the display text of the main form's menu items from localized resources for the form's
 * current culture, then shows or hides four optional top-level menus from the options object, and
 * finally passes the menu strip to the keymap object so it can refresh shortcuts. All of this
 * happens in LoadMenuLabels, which reads shared form state: m_ResourceMgr, m_ci, m_Options and
 * m_Keymaps. The resource manager, the options object and the menu item fields have to exist
 * before it is called. Because it only overwrites Text and Visible, it can be called again after
 * m_ci or the options change to relabel the menus in place.
 */
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Management;
using System.Runtime.Remoting;
using System.Text;




namespace Connex
{
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		#region Menu helper methods
		/// <summary>
		/// Set menu item label text based on ResourceManager and CultureInfo
		/// </summary>
		private void LoadMenuLabels()
		{
			// Every statement in this block follows one rule: the resource key is the menu field's
			// own name followed by ".Text". For example, the field FileLogonMenu reads the key
			// "FileLogonMenu.Text". If a menu field is renamed without renaming its key in each
			// resource file, or the other way round, that one lookup no longer finds its string.
			// Keep the two in step when editing either.
			FileMenu.Text = m_ResourceMgr.GetString(@"FileMenu.Text", m_ci);
			// The same m_ci is passed to every lookup, so all labels come from one culture.
			// ResourceManager falls back through parent cultures. With m_ci set to fr-CA, a key is
			// looked for in the fr-CA resources, then fr, then the neutral resources, and the
			// first match is used. If m_ci is null, the thread's current UI culture is used
			// instead.
			FileLogonMenu.Text = m_ResourceMgr.GetString(@"FileLogonMenu.Text", m_ci);
			// When no resource set along that fallback chain holds the key, GetString returns null
			// rather than throwing. A missing key therefore does not stop this method, and the
			// remaining assignments still run.
			FileLogoffMenu.Text = m_ResourceMgr.GetString(@"FileLogoffMenu.Text", m_ci);
			// m_ResourceMgr must be assigned before this method runs. If it is null, the very
			// first statement throws a NullReferenceException and none of the labels below are
			// set. The same applies to each menu field, which must already have been created.
			FilePrintMenu.Text = m_ResourceMgr.GetString(@"FilePrintMenu.Text", m_ci);
			// The print submenu and each of its items look up separate keys. A parent menu's label
			// is never derived from its children, so every parent needs its own resource entry in
			// every language.
			FilePrintListMenu.Text = m_ResourceMgr.GetString(@"FilePrintListMenu.Text", m_ci);
			FilePrintLabelsMenu.Text = m_ResourceMgr.GetString(@"FilePrintLabelsMenu.Text", m_ci);
			FilePrintAccessionsListMenu.Text = m_ResourceMgr.GetString(@"FilePrintAccessionsListMenu.Text", m_ci);
			// Each assignment touches only its own item's Text, so the order of statements here
			// has no effect on the result. Items can be added, moved or regrouped in this list
			// freely, as long as each key matches its field name.
			FileLocalFileManagerMenu.Text = m_ResourceMgr.GetString(@"FileLocalFileManagerMenu.Text", m_ci);
			FileImportRecordsMenu.Text = m_ResourceMgr.GetString(@"FileImportRecordsMenu.Text", m_ci);
			FileExitMenu.Text = m_ResourceMgr.GetString(@"FileExitMenu.Text", m_ci);
			// The Cataloging block covers the top menu, its Search, Browse, Create and Show
			// submenus, and their items. Adding an item to any of these means adding a field, a
			// key in each resource file, and a line in this list.
			CatalogingMenu.Text = m_ResourceMgr.GetString(@"CatalogingMenu.Text", m_ci);
			CatalogingSearchMenu.Text = m_ResourceMgr.GetString(@"CatalogingSearchMenu.Text", m_ci);
			CatalogingSearchWorldCatMenu.Text = m_ResourceMgr.GetString(@"CatalogingSearchWorldCatMenu.Text", m_ci);
			// ResourceManager caches the resource set it loads for a culture. The many lookups in
			// this method therefore read the same loaded set rather than reopening resources for
			// each label.
			CatalogingSearchOnlineSaveFileMenu.Text = m_ResourceMgr.GetString(@"CatalogingSearchOnlineSaveFileMenu.Text", m_ci);
			CatalogingSearchOnlineConstantDataMenu.Text = m_ResourceMgr.GetString(@"CatalogingSearchOnlineConstantDataMenu.Text", m_ci);
			CatalogingSearchLocalSaveFileMenu.Text = m_ResourceMgr.GetString(@"CatalogingSearchLocalSaveFileMenu.Text", m_ci);
			CatalogingSearchLocalConstantDataMenu.Text = m_ResourceMgr.GetString(@"CatalogingSearchLocalConstantDataMenu.Text", m_ci);
			CatalogingBrowseMenu.Text = m_ResourceMgr.GetString(@"CatalogingBrowseMenu.Text", m_ci);
			CatalogingBrowseWorldCatMenu.Text = m_ResourceMgr.GetString(@"CatalogingBrowseWorldCatMenu.Text", m_ci);
			CatalogingCreateMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateMenu.Text", m_ci);
			// The eight material-type items under Create Single Record each have their own key.
			// The Insert006 items under Guided Entry and the HandPressBook Create items list the
			// same eight types, but use different keys. The three sets can therefore be worded
			// independently, and all three must be translated.
			CatalogingCreateSingleRecordMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordMenu.Text", m_ci);
			CatalogingCreateSingleRecordBooksMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordBooksMenu.Text", m_ci);
			CatalogingCreateSingleRecordComputerFilesMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordComputerFilesMenu.Text", m_ci);
			CatalogingCreateSingleRecordMapsMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordMapsMenu.Text", m_ci);
			CatalogingCreateSingleRecordMixedMaterialsMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordMixedMaterialsMenu.Text", m_ci);
			CatalogingCreateSingleRecordScoresMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordScoresMenu.Text", m_ci);
			CatalogingCreateSingleRecordContinuingResourcesMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordContinuingResourcesMenu.Text", m_ci);
			CatalogingCreateSingleRecordSoundRecordingsMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordSoundRecordingsMenu.Text", m_ci);
			CatalogingCreateSingleRecordVisualMaterialsMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateSingleRecordVisualMaterialsMenu.Text", m_ci);
			CatalogingCreateConstantDataMenu.Text = m_ResourceMgr.GetString(@"CatalogingCreateConstantDataMenu.Text", m_ci);
			// The Show submenu pairs online and local items with separate keys. A translation must
			// supply both, even where the two labels differ by a single word.
			CatalogingShowMenu.Text = m_ResourceMgr.GetString(@"CatalogingShowMenu.Text", m_ci);
			CatalogingShowByOnlineSaveFileStatusMenu.Text = m_ResourceMgr.GetString(@"CatalogingShowByOnlineSaveFileStatusMenu.Text", m_ci);
			CatalogingShowByLocalSaveFileStatusMenu.Text = m_ResourceMgr.GetString(@"CatalogingShowByLocalSaveFileStatusMenu.Text", m_ci);
			CatalogingShowDefaultOnlineConstantDataMenu.Text = m_ResourceMgr.GetString(@"CatalogingShowDefaultOnlineConstantDataMenu.Text", m_ci);
			CatalogingShowDefaultLocalConstantDataMenu.Text = m_ResourceMgr.GetString(@"CatalogingShowDefaultLocalConstantDataMenu.Text", m_ci);
			// The Authorities menu repeats the Search, Browse, Create and Show layout of
			// Cataloging. Its keys all carry the Authorities prefix, so a word shared with the
			// Cataloging menu can still be translated differently here.
			AuthoritiesMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesMenu.Text", m_ci);
			AuthoritiesSearchMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchMenu.Text", m_ci);
			AuthoritiesSearchLCNamesAndSubjectsMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchLCNamesAndSubjectsMenu.Text", m_ci);
			AuthoritiesSearchLCNamesAndSubjectsHistoryMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchLCNamesAndSubjectsHistoryMenu.Text", m_ci);
			AuthoritiesSearchOnlineSaveFileMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchOnlineSaveFileMenu.Text", m_ci);
			AuthoritiesSearchOnlineConstantDataMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchOnlineConstantDataMenu.Text", m_ci);
			AuthoritiesSearchLocalSaveFileMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchLocalSaveFileMenu.Text", m_ci);
			AuthoritiesSearchLocalConstantDataMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesSearchLocalConstantDataMenu.Text", m_ci);
			AuthoritiesBrowseMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesBrowseMenu.Text", m_ci);
			AuthoritiesBrowseLCNamesAndSubjectsMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesBrowseLCNamesAndSubjectsMenu.Text", m_ci);
			AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu.Text", m_ci);
			AuthoritiesCreateMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateMenu.Text", m_ci);
			// Under Authorities Create Single Record, the items are heading types rather than
			// material types, so they share no keys with the Cataloging create items above.
			AuthoritiesCreateSingleRecordMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordBlankRecordMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordBlankRecordMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordConferenceNameMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordConferenceNameMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordCorporateNameMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordCorporateNameMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordFamilyMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordFamilyMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordGeographicsMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordGeographicsMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordNameTitleMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordNameTitleMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordPersonalNameMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordPersonalNameMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordSeriesMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordSeriesMenu.Text", m_ci);
			AuthoritiesCreateSingleRecordUniformTitleMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateSingleRecordUniformTitleMenu.Text", m_ci);
			AuthoritiesCreateConstantDataMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesCreateConstantDataMenu.Text", m_ci);
			AuthoritiesShowMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowMenu.Text", m_ci);
			AuthoritiesShowByOnlineSaveFileStatusMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowByOnlineSaveFileStatusMenu.Text", m_ci);
			// Here the Show items are assigned in a different order than in the Cataloging block,
			// with online default before local status. Since every line is independent, this order
			// means nothing, and it need not match the order of the items on screen.
			AuthoritiesShowDefaultOnlineConstantDataMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowDefaultOnlineConstantDataMenu.Text", m_ci);
			AuthoritiesShowByLocalSaveFileStatusMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowByLocalSaveFileStatusMenu.Text", m_ci);
			AuthoritiesShowDefaultLocalConstantDataMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowDefaultLocalConstantDataMenu.Text", m_ci);
			AuthoritiesShowLCDistributedVersionMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowLCDistributedVersionMenu.Text", m_ci);
			AuthoritiesShowLCSupersededVersionsMenu.Text = m_ResourceMgr.GetString(@"AuthoritiesShowLCSupersededVersionsMenu.Text", m_ci);
			// The HandPressBook menu has its own Batch submenu with its own View Reports items.
			// These are separate fields and keys from the main Batch menu's report items further
			// down, so both sets of strings must exist in each resource file.
			HandPressBookSearchMenu.Text = m_ResourceMgr.GetString(@"HandPressBookSearchMenu.Text", m_ci);
			HandPressBookSearchHandPressBookDatabaseMenu.Text = m_ResourceMgr.GetString(@"HandPressBookSearchHandPressBookDatabaseMenu.Text", m_ci);
			HandPressBookSearchOnlineSaveFileMenu.Text = m_ResourceMgr.GetString(@"HandPressBookSearchOnlineSaveFileMenu.Text", m_ci);
			HandPressBookSearchLocalSaveFileMenu.Text = m_ResourceMgr.GetString(@"HandPressBookSearchLocalSaveFileMenu.Text", m_ci);
			HandPressBookBrowseMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBrowseMenu.Text", m_ci);
			HandPressBookCreateMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateMenu.Text", m_ci);
			HandPressBookCreateBooksMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateBooksMenu.Text", m_ci);
			HandPressBookCreateComputerFilesMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateComputerFilesMenu.Text", m_ci);
			HandPressBookCreateContinuingResourcesMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateContinuingResourcesMenu.Text", m_ci);
			HandPressBookCreateMapsMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateMapsMenu.Text", m_ci);
			HandPressBookCreateMixedMaterialsMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateMixedMaterialsMenu.Text", m_ci);
			HandPressBookCreateScoresMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateScoresMenu.Text", m_ci);
			HandPressBookCreateSoundRecordingsMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateSoundRecordingsMenu.Text", m_ci);
			HandPressBookCreateVisualMaterialsMenu.Text = m_ResourceMgr.GetString(@"HandPressBookCreateVisualMaterialsMenu.Text", m_ci);
			HandPressBookShowMenu.Text = m_ResourceMgr.GetString(@"HandPressBookShowMenu.Text", m_ci);
			HandPressBookShowByOnlineSaveFileStatusMenu.Text = m_ResourceMgr.GetString(@"HandPressBookShowByOnlineSaveFileStatusMenu.Text", m_ci);
			HandPressBookShowByLocalSaveFileStatusMenu.Text = m_ResourceMgr.GetString(@"HandPressBookShowByLocalSaveFileStatusMenu.Text", m_ci);
			HandPressBookDeriveNewHandPressBookRecordMenu.Text = m_ResourceMgr.GetString(@"HandPressBookDeriveNewHandPressBookRecordMenu.Text", m_ci);
			HandPressBookAddToHandPressBookDatabaseMenu.Text = m_ResourceMgr.GetString(@"HandPressBookAddToHandPressBookDatabaseMenu.Text", m_ci);
			// The Batch parent, its View Reports parent and each report item all take separate
			// keys, three levels deep. The label of a nested parent is looked up exactly like a
			// leaf item's label.
			HandPressBookBatchMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchMenu.Text", m_ci);
			HandPressBookBatchEnterSearchKeysMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchEnterSearchKeysMenu.Text", m_ci);
			HandPressBookBatchProcessBatchMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchProcessBatchMenu.Text", m_ci);
			HandPressBookBatchViewReportsMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchViewReportsMenu.Text", m_ci);
			HandPressBookBatchViewReportsSearchReportMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchViewReportsSearchReportMenu.Text", m_ci);
			HandPressBookBatchViewReportsRecordActionReportMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchViewReportsRecordActionReportMenu.Text", m_ci);
			HandPressBookBatchViewReportsExportReportMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchViewReportsExportReportMenu.Text", m_ci);
			HandPressBookBatchViewReportsLabelPrintReportMenu.Text = m_ResourceMgr.GetString(@"HandPressBookBatchViewReportsLabelPrintReportMenu.Text", m_ci);
			// The Edit block is the largest in this method. Its statements are mostly grouped by
			// submenu, but a few sit among the items of other submenus. The statement for
			// EditCutCopyPasteCancelChangesMenu appears before the Transliterate items, and
			// EditFindReplaceMenu appears among the insert and move items. Position in this list
			// says nothing about where an item appears in the menu.
			EditMenu.Text = m_ResourceMgr.GetString(@"EditMenu.Text", m_ci);
			EditValidateMenu.Text = m_ResourceMgr.GetString(@"EditValidateMenu.Text", m_ci);
			// Only the captions of the character-set items are set here. Whether an item is
			// enabled for the current record is not touched by this method, so relabelling leaves
			// that state as it was.
			EditMARC8CharactersMenu.Text = m_ResourceMgr.GetString(@"EditMARC8CharactersMenu.Text", m_ci);
			EditMARC8CharactersVerifyMenu.Text = m_ResourceMgr.GetString(@"EditMARC8CharactersVerifyMenu.Text", m_ci);
			EditMARC8CharactersClearMenu.Text = m_ResourceMgr.GetString(@"EditMARC8CharactersClearMenu.Text", m_ci);
			EditMARC8CharactersConvertToMARC8CJKMenu.Text = m_ResourceMgr.GetString(@"EditMARC8CharactersConvertToMARC8CJKMenu.Text", m_ci);
			EditInsertFromCitedRecordMenu.Text = m_ResourceMgr.GetString(@"EditInsertFromCitedRecordMenu.Text", m_ci);
			EditControlHeadingsMenu.Text = m_ResourceMgr.GetString(@"EditControlHeadingsMenu.Text", m_ci);
			EditControlHeadingsAllMenu.Text = m_ResourceMgr.GetString(@"EditControlHeadingsAllMenu.Text", m_ci);
			EditControlHeadingsSingleMenu.Text = m_ResourceMgr.GetString(@"EditControlHeadingsSingleMenu.Text", m_ci);
			EditControlHeadingsUncontrolSingleMenu.Text = m_ResourceMgr.GetString(@"EditControlHeadingsUncontrolSingleMenu.Text", m_ci);
			EditControlHeadingsUncontrolAllMenu.Text = m_ResourceMgr.GetString(@"EditControlHeadingsUncontrolAllMenu.Text", m_ci);
			EditLinkingFieldsMenu.Text = m_ResourceMgr.GetString(@"EditLinkingFieldsMenu.Text", m_ci);
			EditLinkingFieldsLinkFieldsMenu.Text = m_ResourceMgr.GetString(@"EditLinkingFieldsLinkFieldsMenu.Text", m_ci);
			EditLinkingFieldsUnlinkFieldsMenu.Text = m_ResourceMgr.GetString(@"EditLinkingFieldsUnlinkFieldsMenu.Text", m_ci);
			// This item belongs by name to the cut, copy and paste group, yet it is assigned
			// before its parent EditCutCopyPasteMenu. This is harmless, because setting a child's
			// Text does not depend on the parent's label having been loaded.
			EditCutCopyPasteCancelChangesMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteCancelChangesMenu.Text", m_ci);
			EditTransliterateMenu.Text = m_ResourceMgr.GetString(@"EditTransliterateMenu.Text", m_ci);
			EditTransliterateArabicMenu.Text = m_ResourceMgr.GetString(@"EditTransliterateArabicMenu.Text", m_ci);
			EditTransliteratePersianMenu.Text = m_ResourceMgr.GetString(@"EditTransliteratePersianMenu.Text", m_ci);
			EditCutCopyPasteMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteMenu.Text", m_ci);
			EditCutCopyPasteUndoMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteUndoMenu.Text", m_ci);
			EditCutCopyPasteCutMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteCutMenu.Text", m_ci);
			EditCutCopyPasteCopyMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteCopyMenu.Text", m_ci);
			EditCutCopyPasteCopyAsTextMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteCopyAsTextMenu.Text", m_ci);
			EditCutCopyPastePasteMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPastePasteMenu.Text", m_ci);
			EditCutCopyPastePasteUnformattedMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPastePasteUnformattedMenu.Text", m_ci);
			EditCutCopyPasteDeleteFieldMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteDeleteFieldMenu.Text", m_ci);
			EditCutCopyPasteCopyFieldMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteCopyFieldMenu.Text", m_ci);
			EditCutCopyPasteCopyControlNumberMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteCopyControlNumberMenu.Text", m_ci);
			// EditFindReplaceMenu lies between two groups of cut, copy and paste items in this
			// list. Its key still follows the field-name rule, so moving the line elsewhere would
			// not change the result.
			EditFindReplaceMenu.Text = m_ResourceMgr.GetString(@"EditFindReplaceMenu.Text", m_ci);
			EditCutCopyPasteInsertBlankFieldMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteInsertBlankFieldMenu.Text", m_ci);
			EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu.Text", m_ci);
			EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu.Text", m_ci);
			EditCutCopyPasteMoveFieldMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteMoveFieldMenu.Text", m_ci);
			EditCutCopyPasteMoveFieldUpMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteMoveFieldUpMenu.Text", m_ci);
			EditCutCopyPasteMoveFieldDownMenu.Text = m_ResourceMgr.GetString(@"EditCutCopyPasteMoveFieldDownMenu.Text", m_ci);
			// The Derive submenu and the Constant Data submenu below each use a parent key plus
			// one key per item. Under Constant Data, the online and local branches are symmetric,
			// with four items each, and every one of those items has its own key.
			EditDeriveMenu.Text = m_ResourceMgr.GetString(@"EditDeriveMenu.Text", m_ci);
			EditDeriveNewWorldCatRecordMenu.Text = m_ResourceMgr.GetString(@"EditDeriveNewWorldCatRecordMenu.Text", m_ci);
			EditDeriveNewConstantDataMenu.Text = m_ResourceMgr.GetString(@"EditDeriveNewConstantDataMenu.Text", m_ci);
			EditConstantDataMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataMenu.Text", m_ci);
			EditConstantDataOnlineMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataOnlineMenu.Text", m_ci);
			EditConstantDataOnlineApplyDefaultMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataOnlineApplyDefaultMenu.Text", m_ci);
			EditConstantDataOnlineApplyByNameMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataOnlineApplyByNameMenu.Text", m_ci);
			EditConstantDataOnlineApplyFromListMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataOnlineApplyFromListMenu.Text", m_ci);
			EditConstantDataOnlineSetAsDefaultMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataOnlineSetAsDefaultMenu.Text", m_ci);
			EditConstantDataLocalMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataLocalMenu.Text", m_ci);
			EditConstantDataLocalApplyDefaultMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataLocalApplyDefaultMenu.Text", m_ci);
			EditConstantDataLocalApplyByNameMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataLocalApplyByNameMenu.Text", m_ci);
			EditConstantDataLocalApplyFromListMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataLocalApplyFromListMenu.Text", m_ci);
			EditConstantDataLocalSetAsDefaultMenu.Text = m_ResourceMgr.GetString(@"EditConstantDataLocalSetAsDefaultMenu.Text", m_ci);
			// The Guided Entry items include the Insert006 parent and its eight material types,
			// followed by two single items. The numbers in these field names are part of the key
			// text only; this method does not read or check them.
			EditGuidedEntryMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryMenu.Text", m_ci);
			EditGuidedEntryEditMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryEditMenu.Text", m_ci);
			EditGuidedEntryInsert006Menu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006Menu.Text", m_ci);
			EditGuidedEntryInsert006BooksMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006BooksMenu.Text", m_ci);
			EditGuidedEntryInsert006ComputerFilesMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006ComputerFilesMenu.Text", m_ci);
			EditGuidedEntryInsert006MapsMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006MapsMenu.Text", m_ci);
			EditGuidedEntryInsert006MixedMaterialsMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006MixedMaterialsMenu.Text", m_ci);
			EditGuidedEntryInsert006ScoresMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006ScoresMenu.Text", m_ci);
			EditGuidedEntryInsert006ContinuingResourcesMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006ContinuingResourcesMenu.Text", m_ci);
			EditGuidedEntryInsert006SoundRecordingsMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006SoundRecordingsMenu.Text", m_ci);
			EditGuidedEntryInsert006VisualMaterialsMenu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert006VisualMaterialsMenu.Text", m_ci);
			EditGuidedEntryInsert541Menu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert541Menu.Text", m_ci);
			EditGuidedEntryInsert583Menu.Text = m_ResourceMgr.GetString(@"EditGuidedEntryInsert583Menu.Text", m_ci);
			// Each of these single Edit items sits directly under the Edit menu and has no
			// submenu, so each needs exactly one key.
			EditEnterDiacriticsMenu.Text = m_ResourceMgr.GetString(@"EditEnterDiacriticsMenu.Text", m_ci);
			EditReformatMenu.Text = m_ResourceMgr.GetString(@"EditReformatMenu.Text", m_ci);
			EditPreviousRecordAreaMenu.Text = m_ResourceMgr.GetString(@"EditPreviousRecordAreaMenu.Text", m_ci);
			EditNextRecordAreaMenu.Text = m_ResourceMgr.GetString(@"EditNextRecordAreaMenu.Text", m_ci);
			EditClassifyMenu.Text = m_ResourceMgr.GetString(@"EditClassifyMenu.Text", m_ci);
			// The Action menu's Holdings submenu has four items. The remaining Action items are
			// top-level entries under Action. None of these statements changes whether an action
			// is available, only its caption.
			ActionMenu.Text = m_ResourceMgr.GetString(@"ActionMenu.Text", m_ci);
			ActionHoldingsMenu.Text = m_ResourceMgr.GetString(@"ActionHoldingsMenu.Text", m_ci);
			ActionHoldingsUpdateHoldingsMenu.Text = m_ResourceMgr.GetString(@"ActionHoldingsUpdateHoldingsMenu.Text", m_ci);
			ActionHoldingsProduceAndUpdateHoldingsMenu.Text = m_ResourceMgr.GetString(@"ActionHoldingsProduceAndUpdateHoldingsMenu.Text", m_ci);
			ActionHoldingsAlternateProduceAndUpdateMenu.Text = m_ResourceMgr.GetString(@"ActionHoldingsAlternateProduceAndUpdateMenu.Text", m_ci);
			ActionHoldingsDeleteHoldingsMenu.Text = m_ResourceMgr.GetString(@"ActionHoldingsDeleteHoldingsMenu.Text", m_ci);
			ActionAddToAuthorityFileMenu.Text = m_ResourceMgr.GetString(@"ActionAddToAuthorityFileMenu.Text", m_ci);
			ActionReportErrorMenu.Text = m_ResourceMgr.GetString(@"ActionReportErrorMenu.Text", m_ci);
			ActionSubmitForReviewMenu.Text = m_ResourceMgr.GetString(@"ActionSubmitForReviewMenu.Text", m_ci);
			ActionRecallSubmittedRecordMenu.Text = m_ResourceMgr.GetString(@"ActionRecallSubmittedRecordMenu.Text", m_ci);
			ActionLockWorldCatRecordMenu.Text = m_ResourceMgr.GetString(@"ActionLockWorldCatRecordMenu.Text", m_ci);
			ActionReleaseRecordLockMenu.Text = m_ResourceMgr.GetString(@"ActionReleaseRecordLockMenu.Text", m_ci);
			ActionReplaceRecordMenu.Text = m_ResourceMgr.GetString(@"ActionReplaceRecordMenu.Text", m_ci);
			ActionReplaceAndUpdateHoldingsMenu.Text = m_ResourceMgr.GetString(@"ActionReplaceAndUpdateHoldingsMenu.Text", m_ci);
			ActionLockLinkedAuthorityRecordMenu.Text = m_ResourceMgr.GetString(@"ActionLockLinkedAuthorityRecordMenu.Text", m_ci);
			ActionSaveRecordToOnlineFileMenu.Text = m_ResourceMgr.GetString(@"ActionSaveRecordToOnlineFileMenu.Text", m_ci);
			ActionSaveRecordToLocalFileMenu.Text = m_ResourceMgr.GetString(@"ActionSaveRecordToLocalFileMenu.Text", m_ci);
			ActionDeleteRecordMenu.Text = m_ResourceMgr.GetString(@"ActionDeleteRecordMenu.Text", m_ci);
			ActionCopyRecordMenu.Text = m_ResourceMgr.GetString(@"ActionCopyRecordMenu.Text", m_ci);
            // This line is indented differently from its neighbours, but it follows the same key
            // rule. It is part of the Action block like the lines around it.
            ActionMoveRecordMenu.Text = m_ResourceMgr.GetString(@"ActionMoveRecordMenu.Text", m_ci);
			ActionExportMenu.Text = m_ResourceMgr.GetString(@"ActionExportMenu.Text", m_ci);
			ActionSetStatusMenu.Text = m_ResourceMgr.GetString(@"ActionSetStatusMenu.Text", m_ci);
			// The main Batch menu keeps bibliographic and authority report items side by side.
			// Each report has its own key, so adding a report type needs both a field and a
			// resource string.
			BatchMenu.Text = m_ResourceMgr.GetString(@"BatchMenu.Text", m_ci);
			BatchEnterBibliographicSearchKeysMenu.Text = m_ResourceMgr.GetString(@"BatchEnterBibliographicSearchKeysMenu.Text", m_ci);
			BatchEnterAuthoritySearchKeysMenu.Text = m_ResourceMgr.GetString(@"BatchEnterAuthoritySearchKeysMenu.Text", m_ci);
			BatchHoldingsByVELTARIXNumberMenu.Text = m_ResourceMgr.GetString(@"BatchHoldingsByVELTARIXNumberMenu.Text", m_ci);
			BatchProcessBatchMenu.Text = m_ResourceMgr.GetString(@"BatchProcessBatchMenu.Text", m_ci);
			BatchViewReportsMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsMenu.Text", m_ci);
			BatchViewReportsBibliographicSearchReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsBibliographicSearchReportMenu.Text", m_ci);
			BatchViewReportsBibliographicRecordActionReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsBibliographicRecordActionReportMenu.Text", m_ci);
			BatchViewReportsBibliographicExportReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsBibliographicExportReportMenu.Text", m_ci);
			BatchViewReportsLabelPrintReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsLabelPrintReportMenu.Text", m_ci);
			BatchViewReportsAuthoritySearchReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsAuthoritySearchReportMenu.Text", m_ci);
			BatchViewReportsAuthorityRecordActionReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsAuthorityRecordActionReportMenu.Text", m_ci);
			BatchViewReportsAuthorityExportReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsAuthorityExportReportMenu.Text", m_ci);
			BatchViewReportsHoldingsByVELTARIXNumberReportMenu.Text = m_ResourceMgr.GetString(@"BatchViewReportsHoldingsByVELTARIXNumberReportMenu.Text", m_ci);
			// Only Text is set for the View items. The checked state of toggles such as the status
			// bar, toolbars, pinning and alignment is not changed here, so calling this method
			// again keeps the user's current choices.
			ViewMenu.Text = m_ResourceMgr.GetString(@"ViewMenu.Text", m_ci);
			ViewLabelMenu.Text = m_ResourceMgr.GetString(@"ViewLabelMenu.Text", m_ci);
			ViewHoldingsMenu.Text = m_ResourceMgr.GetString(@"ViewHoldingsMenu.Text", m_ci);
			ViewHoldingsDefaultMenu.Text = m_ResourceMgr.GetString(@"ViewHoldingsDefaultMenu.Text", m_ci);
			ViewHoldingsAllMenu.Text = m_ResourceMgr.GetString(@"ViewHoldingsAllMenu.Text", m_ci);
			ViewHoldingsStateMenu.Text = m_ResourceMgr.GetString(@"ViewHoldingsStateMenu.Text", m_ci);
			ViewHoldingsRegionalMenu.Text = m_ResourceMgr.GetString(@"ViewHoldingsRegionalMenu.Text", m_ci);
			ViewUserInformationMenu.Text = m_ResourceMgr.GetString(@"ViewUserInformationMenu.Text", m_ci);
			ViewWelcomeMessageMenu.Text = m_ResourceMgr.GetString(@"ViewWelcomeMessageMenu.Text", m_ci);
			ViewVELTARIXUsageStatisticsMenu.Text = m_ResourceMgr.GetString(@"ViewVELTARIXUsageStatisticsMenu.Text", m_ci);
			ViewAssignedKeysMenu.Text = m_ResourceMgr.GetString(@"ViewAssignedKeysMenu.Text", m_ci);
			ViewVELTARIXFixedFieldMenu.Text = m_ResourceMgr.GetString(@"ViewVELTARIXFixedFieldMenu.Text", m_ci);
			// The Top and Bottom fixed-field items and the display-as-variable-field item are
			// relabelled without any check on which one is currently selected.
			ViewVELTARIXFixedFieldTopMenu.Text = m_ResourceMgr.GetString(@"ViewVELTARIXFixedFieldTopMenu.Text", m_ci);
			ViewVELTARIXFixedFieldBottomMenu.Text = m_ResourceMgr.GetString(@"ViewVELTARIXFixedFieldBottomMenu.Text", m_ci);
			ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu.Text = m_ResourceMgr.GetString(@"ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu.Text", m_ci);
			ViewStatusBarMenu.Text = m_ResourceMgr.GetString(@"ViewStatusBarMenu.Text", m_ci);
			ViewToolbarsMenu.Text = m_ResourceMgr.GetString(@"ViewToolbarsMenu.Text", m_ci);
			ViewToolbarsClientMenu.Text = m_ResourceMgr.GetString(@"ViewToolbarsClientMenu.Text", m_ci);
			ViewToolbarsWorldCatQuickSearchMenu.Text = m_ResourceMgr.GetString(@"ViewToolbarsWorldCatQuickSearchMenu.Text", m_ci);
			ViewToolbarsQuickToolsMenu.Text = m_ResourceMgr.GetString(@"ViewToolbarsQuickToolsMenu.Text", m_ci);
            ViewToolbarsCJKEntryMenu.Text = m_ResourceMgr.GetString(@"ViewToolbarsCJKEntryMenu.Text", m_ci);
            ViewPinnedMenu.Text = m_ResourceMgr.GetString(@"ViewPinnedMenu.Text", m_ci);
            ViewAlignRightMenu.Text = m_ResourceMgr.GetString(@"ViewAlignRightMenu.Text", m_ci);
			ViewNavigateRecordsAndListsMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsMenu.Text", m_ci);
			ViewNavigateRecordsAndListsBackMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsBackMenu.Text", m_ci);
			ViewNavigateRecordsAndListsForwardMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsForwardMenu.Text", m_ci);
			// The 100 in these two field names is not read by this method. The count shown to the
			// user comes only from the resource string, so a translation must keep that text
			// consistent with the paging the list actually uses.
			ViewNavigateRecordsAndListsPrevious100RecordsMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsPrevious100RecordsMenu.Text", m_ci);
			ViewNavigateRecordsAndListsNext100RecordsMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsNext100RecordsMenu.Text", m_ci);
			ViewNavigateRecordsAndListsPreviousGroupMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsPreviousGroupMenu.Text", m_ci);
			ViewNavigateRecordsAndListsNextGroupMenu.Text = m_ResourceMgr.GetString(@"ViewNavigateRecordsAndListsNextGroupMenu.Text", m_ci);
			ViewListTypeMenu.Text = m_ResourceMgr.GetString(@"ViewListTypeMenu.Text", m_ci);
			ViewListTypeBriefMenu.Text = m_ResourceMgr.GetString(@"ViewListTypeBriefMenu.Text", m_ci);
			ViewListTypeTruncatedMenu.Text = m_ResourceMgr.GetString(@"ViewListTypeTruncatedMenu.Text", m_ci);
			// Each sort key item takes its caption from its own key. The current sort choice is
			// not changed by this method.
			ViewSortByMenu.Text = m_ResourceMgr.GetString(@"ViewSortByMenu.Text", m_ci);
			ViewSortByAuthorMenu.Text = m_ResourceMgr.GetString(@"ViewSortByAuthorMenu.Text", m_ci);
			ViewSortByCategoryMenu.Text = m_ResourceMgr.GetString(@"ViewSortByCategoryMenu.Text", m_ci);
			ViewSortByConstantDataNameMenu.Text = m_ResourceMgr.GetString(@"ViewSortByConstantDataNameMenu.Text", m_ci);
			ViewSortByDateMenu.Text = m_ResourceMgr.GetString(@"ViewSortByDateMenu.Text", m_ci);
			ViewSortByMainEntryMenu.Text = m_ResourceMgr.GetString(@"ViewSortByMainEntryMenu.Text", m_ci);
			ViewSortByTitleMenu.Text = m_ResourceMgr.GetString(@"ViewSortByTitleMenu.Text", m_ci);
			// The Tools block includes the macro recording items. These get their captions here
			// whether or not a recording is in progress, since this method does not check
			// recording state.
			ToolsMenu.Text = m_ResourceMgr.GetString(@"ToolsMenu.Text", m_ci);
			ToolsTextStringsMenu.Text = m_ResourceMgr.GetString(@"ToolsTextStringsMenu.Text", m_ci);
			ToolsKeymapsMenu.Text = m_ResourceMgr.GetString(@"ToolsKeymapsMenu.Text", m_ci);
			ToolsMacrosMenu.Text = m_ResourceMgr.GetString(@"ToolsMacrosMenu.Text", m_ci);
			ToolsMacrosManageMenu.Text = m_ResourceMgr.GetString(@"ToolsMacrosManageMenu.Text", m_ci);
			ToolsMacrosStopMenu.Text = m_ResourceMgr.GetString(@"ToolsMacrosStopMenu.Text", m_ci);
			ToolsMacrosPauseRecordingMenu.Text = m_ResourceMgr.GetString(@"ToolsMacrosPauseRecordingMenu.Text", m_ci);
			ToolsMacrosResumeRecordingMenu.Text = m_ResourceMgr.GetString(@"ToolsMacrosResumeRecordingMenu.Text", m_ci);
			ToolsMacrosStopRecordingMenu.Text = m_ResourceMgr.GetString(@"ToolsMacrosStopRecordingMenu.Text", m_ci);
			ToolsOptionsMenu.Text = m_ResourceMgr.GetString(@"ToolsOptionsMenu.Text", m_ci);
			ToolsProfilesMenu.Text = m_ResourceMgr.GetString(@"ToolsProfilesMenu.Text", m_ci);
			ToolsToolbarEditorMenu.Text = m_ResourceMgr.GetString(@"ToolsToolbarEditorMenu.Text", m_ci);
			// The connect, search and disconnect items are all labelled on every call, regardless
			// of connection state. Enabling or disabling them is not part of this method.
			ToolsZ3950ConnectMenu.Text = m_ResourceMgr.GetString(@"ToolsZ3950ConnectMenu.Text", m_ci);
			ToolsZ3950SearchMenu.Text = m_ResourceMgr.GetString(@"ToolsZ3950SearchMenu.Text", m_ci);
			ToolsZ3950DisconnectMenu.Text = m_ResourceMgr.GetString(@"ToolsZ3950DisconnectMenu.Text", m_ci);
			ToolsCJKEDictionaryMenu.Text = m_ResourceMgr.GetString(@"ToolsCJKEDictionaryMenu.Text", m_ci);
			ToolsFindInALibraryMenu.Text = m_ResourceMgr.GetString(@"ToolsFindInALibraryMenu.Text", m_ci);
			ToolsLaunchLocalHoldingsMaintenanceMenu.Text = m_ResourceMgr.GetString(@"ToolsLaunchLocalHoldingsMaintenanceMenu.Text", m_ci);
			ToolsLaunchWebDeweyMenu.Text = m_ResourceMgr.GetString(@"ToolsLaunchWebDeweyMenu.Text", m_ci);
			ToolsRDAToolkitMenu.Text = m_ResourceMgr.GetString(@"ToolsRDAToolkitMenu.Text", m_ci);
			ToolsUserToolsMenu.Text = m_ResourceMgr.GetString(@"ToolsUserToolsMenu.Text", m_ci);
			ToolsUserToolsAssignMenu.Text = m_ResourceMgr.GetString(@"ToolsUserToolsAssignMenu.Text", m_ci);
			ToolsCheckSpellingMenu.Text = m_ResourceMgr.GetString(@"ToolsCheckSpellingMenu.Text", m_ci);
			// The Window items only receive captions here. Any list of open child windows that the
			// menu may show is not built by this method.
			WindowMenu.Text = m_ResourceMgr.GetString(@"WindowMenu.Text", m_ci);
			WindowCascadeMenu.Text = m_ResourceMgr.GetString(@"WindowCascadeMenu.Text", m_ci);
			WindowTileHorizontallyMenu.Text = m_ResourceMgr.GetString(@"WindowTileHorizontallyMenu.Text", m_ci);
			WindowTileVerticallyMenu.Text = m_ResourceMgr.GetString(@"WindowTileVerticallyMenu.Text", m_ci);
			WindowArrangeIconsMenu.Text = m_ResourceMgr.GetString(@"WindowArrangeIconsMenu.Text", m_ci);
			WindowCloseWindowMenu.Text = m_ResourceMgr.GetString(@"WindowCloseWindowMenu.Text", m_ci);
			WindowCloseAllMenu.Text = m_ResourceMgr.GetString(@"WindowCloseAllMenu.Text", m_ci);
			// The Help block ends the group of menus that are always shown.
			HelpMenu.Text = m_ResourceMgr.GetString(@"HelpMenu.Text", m_ci);
			HelpClientHelpMenu.Text = m_ResourceMgr.GetString(@"HelpClientHelpMenu.Text", m_ci);
			HelpMARCFieldHelpMenu.Text = m_ResourceMgr.GetString(@"HelpMARCFieldHelpMenu.Text", m_ci);
			HelpTutorialMenu.Text = m_ResourceMgr.GetString(@"HelpTutorialMenu.Text", m_ci);
			HelpContactSupportMenu.Text = m_ResourceMgr.GetString(@"HelpContactSupportMenu.Text", m_ci);
			// Only the captions of the web link items are loaded here. The addresses they open are
			// not part of this method.
			HelpUsefulWebLinksMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksMenu.Text", m_ci);
			HelpUsefulWebLinksVELTARIXConnexionMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksVELTARIXConnexionMenu.Text", m_ci);
			HelpUsefulWebLinksClientDocumentationMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksClientDocumentationMenu.Text", m_ci);
			HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu.Text", m_ci);
			HelpUsefulWebLinksOCLCMARCRecordsMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksOCLCMARCRecordsMenu.Text", m_ci);
			HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu.Text", m_ci);
			HelpUsefulWebLinksClientKnownProblemsMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksClientKnownProblemsMenu.Text", m_ci);
			HelpUsefulWebLinksWorldCatStatisticsMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksWorldCatStatisticsMenu.Text", m_ci);
			HelpUsefulWebLinksRecordChangeRequestMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksRecordChangeRequestMenu.Text", m_ci);
			HelpUsefulWebLinksVELTARIXSystemAlertsMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksVELTARIXSystemAlertsMenu.Text", m_ci);
			HelpUsefulWebLinksAccessAndAuthorizationFormMenu.Text = m_ResourceMgr.GetString(@"HelpUsefulWebLinksAccessAndAuthorizationFormMenu.Text", m_ci);
			HelpLicenseAgreementMenu.Text = m_ResourceMgr.GetString(@"HelpLicenseAgreementMenu.Text", m_ci);
			HelpAboutVELTARIXConnexionClientMenu.Text = m_ResourceMgr.GetString(@"HelpAboutVELTARIXConnexionClientMenu.Text", m_ci);
			// The labels for the VELTARIX, Merge, MCS and ECS menus are loaded even when the
			// options below hide those menus. Their resource keys therefore have to exist whether
			// or not the menus are enabled.
			VELTARIXMenu.Text = m_ResourceMgr.GetString(@"VELTARIXMenu.Text", m_ci);
			// The VELTARIX item keys follow the same field-name rule as the rest of the list.
			VELTARIXDeleteRecordMenu.Text = m_ResourceMgr.GetString(@"VELTARIXDeleteRecordMenu.Text", m_ci);
			VELTARIXDumpCDFMenu.Text = m_ResourceMgr.GetString(@"VELTARIXDumpCDFMenu.Text", m_ci);
			VELTARIXSearchUserInformationMenu.Text = m_ResourceMgr.GetString(@"VELTARIXSearchUserInformationMenu.Text", m_ci);
			VELTARIXActiveLockInformationMenu.Text = m_ResourceMgr.GetString(@"VELTARIXActiveLockInformationMenu.Text", m_ci);
			// The Merge parent and its four items each take their own key. Their captions are set
			// before the visibility of the Merge menu is decided below.
			MergeMenu.Text = m_ResourceMgr.GetString(@"MergeMenu.Text", m_ci);
			MergeLinkBibDialogMenu.Text = m_ResourceMgr.GetString(@"MergeLinkBibDialogMenu.Text", m_ci);
			MergeAddToLinkBibMenu.Text = m_ResourceMgr.GetString(@"MergeAddToLinkBibMenu.Text", m_ci);
			MergeMergeMenu.Text = m_ResourceMgr.GetString(@"MergeMergeMenu.Text", m_ci);
			MergeCancelMergeMenu.Text = m_ResourceMgr.GetString(@"MergeCancelMergeMenu.Text", m_ci);
			// The MCSCataloging block nests a BatchView parent under the menu, with three report
			// items beneath it. That is three levels, each looked up on its own.
			MCSCatalogingMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingMenu.Text", m_ci);
			MCSCatalogingSearchMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingSearchMenu.Text", m_ci);
			MCSCatalogingSearchLocalFileMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingSearchLocalFileMenu.Text", m_ci);
			MCSCatalogingFetchWCRecordMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingFetchWCRecordMenu.Text", m_ci);
			MCSCatalogingFetchMCSCatRecordMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingFetchMCSCatRecordMenu.Text", m_ci);
			MCSCatalogingBatchEnterSearchKeysMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingBatchEnterSearchKeysMenu.Text", m_ci);
			MCSCatalogingBatchViewMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingBatchViewMenu.Text", m_ci);
			MCSCatalogingBatchViewSearchReportMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingBatchViewSearchReportMenu.Text", m_ci);
			MCSCatalogingBatchViewActionReportMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingBatchViewActionReportMenu.Text", m_ci);
			MCSCatalogingBatchViewExportReportMenu.Text = m_ResourceMgr.GetString(@"MCSCatalogingBatchViewExportReportMenu.Text", m_ci);
			// The ECSCataloging menu has two items, each with its own key. It is the last block of
			// labels before visibility is applied.
			ECSCatalogingMenu.Text = m_ResourceMgr.GetString(@"ECSCatalogingMenu.Text", m_ci);
			ECSCatalogingIngestRecordsMenu.Text = m_ResourceMgr.GetString(@"ECSCatalogingIngestRecordsMenu.Text", m_ci);
			ECSCatalogingReturnRecordsMenu.Text = m_ResourceMgr.GetString(@"ECSCatalogingReturnRecordsMenu.Text", m_ci);

			// Visibility is applied only after all labels are loaded, and it is read again from
			// m_Options on every call. Calling this method after the options change therefore
			// updates both the labels and which optional menus appear. m_Options must not be null
			// here, or this line throws after all the labels have already been set.
			VELTARIXMenu.Visible = m_Options.VELTARIXMenuEnable;
			// The MCSCataloging menu is controlled by the flag named MSCatMenuEnable, whose name
			// differs from the menu's prefix. The other three lines pair a menu with a flag that
			// begins with the same name.
			MCSCatalogingMenu.Visible = m_Options.MSCatMenuEnable;
			ECSCatalogingMenu.Visible = m_Options.ECSCatMenuEnable;
			// Setting Visible to false on one of these top-level menus hides it, and with it all
			// the items beneath it. The child items keep their own Visible values and their loaded
			// captions.
			MergeMenu.Visible = m_Options.MergeMenuEnable;

			// Shortcuts are refreshed last, after labels and visibility are final, so the keymap
			// code works on the menu strip in its finished state. The && short-circuits, so
			// UpdateMenuShortcuts is never called when m_Keymaps is null or with a null strip. In
			// those cases the labels and visibility are still applied, and the shortcuts are left
			// as they were.
			if ((m_Keymaps != null) && ConnexionMainMenuStrip != null)
				m_Keymaps.UpdateMenuShortcuts(ConnexionMainMenuStrip);
		}
		#endregion Menu helper methods
	}
}
