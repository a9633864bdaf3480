using System;
using DataLib;

namespace Connex
{
	/// <summary>
	/// Flags of IOmlCom.RunMacro's second argument: 1 turns messages and the keyboard back on when
	/// the macro ends; HideDebugWindow runs it without the macro debug window (start-up macro).
	/// </summary>
	internal enum RunMacroFlags : short
	{
		HideDebugWindow = 2
	}

	internal partial class AppDesktop
	{
		/// <summary>
		/// IOmlCom.Recording is 1 while a macro is being recorded.
		/// </summary>
		internal enum Macro
		{
			MacroOn = 1
		}

		/// <summary>
		/// ShowWindowAsync command that restores a minimized window.
		/// </summary>
		internal const int SW_RESTORE = 9;

		/// <summary>
		/// Action-status columns of a local bibliographic hit-list row (BibLocalFileList.AddItem).
		/// </summary>
		internal enum BibHitListOrder
		{
			Delete = (int)BibLocalFileList.ListDataItems.eDeleteHoldStatus,
			Export = (int)BibLocalFileList.ListDataItems.eExportStatus,
			Label = (int)BibLocalFileList.ListDataItems.eLabelStatus,
			Produce = (int)BibLocalFileList.ListDataItems.eProduceStatus,
			Replace = (int)BibLocalFileList.ListDataItems.eReplaceStatus,
			Update = (int)BibLocalFileList.ListDataItems.eUpdateHoldStatus,
			Submit = (int)BibLocalFileList.ListDataItems.eSubmitStatus
		}

		/// <summary>
		/// Action-status columns of a local authority hit-list row (AuthLocalFileList.AddItem).
		/// </summary>
		internal enum AuthHitListOrder
		{
			Add = (int)AuthLocalFileList.ListDataItems.eAddStatus,
			Export = (int)AuthLocalFileList.ListDataItems.eExportStatus,
			Replace = (int)AuthLocalFileList.ListDataItems.eReplaceStatus,
			Submit = (int)AuthLocalFileList.ListDataItems.eSubmitStatus
		}

		/// <summary>
		/// Action-status columns of a local ZENDATRA hit-list row (BibZENDATRALocalFileList.AddItem).
		/// </summary>
		internal enum ZENDATRAHitListOrder
		{
			Export = (int)BibZENDATRALocalFileList.ListDataItems.eExportStatus,
			Label = (int)BibZENDATRALocalFileList.ListDataItems.eLabelStatus,
			Add = (int)BibZENDATRALocalFileList.ListDataItems.eAddStatus,
			Replace = (int)BibZENDATRALocalFileList.ListDataItems.eReplaceStatus
		}
	}
}
