using System;

namespace UtilityLib
{
	/// <summary>
	/// Summary description for ProfileSettingsReaderNotInitializedExcpetion.
	/// </summary>
	class ProfileSettingsReaderNotInitializedException : 
		ApplicationException
	{
		#region Constructor
		public ProfileSettingsReaderNotInitializedException()
			: base()
		{
		}
		#endregion

		#region Public properties
        /// <summary>
        /// The text comes from the resource table rather than from the base constructor, so it
        /// follows the resource language.
        /// </summary>
        public override string Message
		{
			get
			{
                return Resources.LoadString(Resources.Type.eMessage,
                                            "NotInitializedMessage");
			}
		}
		#endregion
	}
}
