namespace OptionsLib
{
	/// <summary>
	/// What the program does at startup (Options.ProfileStartupRadio, stored in the profile as
	/// its integer; eUnknown until the user chooses).
	/// </summary>
	public enum StartupRadio
	{
		eUnknown = -1,
		eDefaultStartup,
		eRunMacro,
		eShowFavoriteDlg
	}

	/// <summary>
	/// Classification scheme Classify inserts (Options.ClassifySchemeChoice, stored as its
	/// integer): Library of Congress, the default, or Dewey Decimal.
	/// </summary>
	public enum ClassifyScheme
	{
		eLC = 0,
		eDDC = 1
	}

	/// <summary>
	/// Local file auto backup choice (Options.BackupChoice). The profile stores the member name,
	/// so the names are the stored values.
	/// </summary>
	public enum BackupChoiceEnum
	{
		eNoBackup,
		eBackupToSame,
		eBackupToOther
	}
}
