namespace DataLib
{
	/// <summary>
	/// Column ordinals of a local MCS save file row, in the order of BibMCSLocalFile.m_sDefaultQuery
	/// (read by BibMCSLocalFileList.GetARecord).
	/// </summary>
	internal enum eLocalParam
	{
		ID = 0,
		fcontrolnum,		// Control Number
		shortTitle,			// Title
		author,				// Name
		titleVern,			// Title Other Lang
		authorVern,			// Name Other Lang
		addDate,			// Date/Time Added
		held,				// Held
		localNum,			// Holdings Count
		lcclass,			// Holding Library Code
		fbibFormat,			// Format
		location,			// Library
		workFlow,			// Workflow Status
		source,				// Source Status
		deleteStatus,		// Delete Holdings
		exportStatus,		// Export
		labelStatus,		// Label
		produceStatus,		// Produce
		updateStatus,		// Update Holdings
		validateStatus,		// Validate
		submitStatus,		// Submit
		actionStatus,		// My Status
		language,			// Language
		authority,			// Import Value
		InstCodeRecipient,	// Submit InstCode
		replaceStatus,		// Replace
		InstCode,			// Inst Symbol
		recordDate,			// Record Date
		callNum,			// Call Number
		heldLocally,		// Held Locally
		masterStatus		// Master Status
	}
}
