using System;
using System.ComponentModel;
using System.Collections.Specialized;

namespace UtilityLib
{
	/// <summary>
	/// Summary description for ProfileSettings.
	/// </summary>
	public class ProfileSettings : System.ComponentModel.Component
	{
		#region Access methods for this object

		/// <summary>
		/// "Deleting" stores an empty string rather than removing the element, so DoesElementExist
		/// still reports true afterwards.
		/// </summary>
		public bool DeleteElement(string sRootName, string sElementName)
		{
			string sNewValue="";
			// The file is saved even when SetValue reports failure.
			bool bRet = m_ProfileSettingsReader.SetValue(sRootName, sElementName, sNewValue);
			m_ProfileSettingsReader.Save();
			return bRet;
		}
		/// <summary>
		/// Changes only the in-memory settings; call Serialize to persist them.
		/// </summary>
		public bool DeleteElementNoWrite(string sRootName, string sElementName)
		{
			string sNewValue="";
			return m_ProfileSettingsReader.SetValue(sRootName,sElementName,sNewValue);
		}
		public bool DoesElementExist(string sRootName, string sElementName)
		{
			bool bRet = true;
			// Only a null value counts as absent; an empty string, as left by DeleteElement,
			// counts as present.
			if (m_ProfileSettingsReader.GetValue(sRootName, sElementName) == null)
			{
				bRet = false;
			}
			return bRet;
		}

		public StringCollection EnumElements()
		{
			return (m_ProfileSettingsReader.AllSections);
		}

		public StringCollection AllKeysInSection(string sSectionName)
		{
			return (m_ProfileSettingsReader.AllKeysInSection(sSectionName));
		}

		public StringCollection AllValuesInSection(string sSectionName)
		{
			return (m_ProfileSettingsReader.AllValuesInSection(sSectionName));
		}

		/// <summary>
		/// Each call writes the whole file; use StoreSettingNoWrite and one Serialize for batches.
		/// </summary>
		public bool SaveSetting(string sElementName, string sAttrName, 
			string sAttrValue)
		{
			bool bRet = m_ProfileSettingsReader.SetValue(sElementName, sAttrName, sAttrValue);
			m_ProfileSettingsReader.Save();
			return bRet;
		}

		public bool SaveSetting(string sElementName, string sAttrName, 
			int nAttrValue)
		{
			return (SaveSetting(sElementName, sAttrName, nAttrValue.ToString()));
		}

		public bool SaveSetting(string sElementName, string sAttrName, 
			bool bAttrValue)
		{
			// bool.ToString gives "True" or "False", which Convert.ToBoolean reads back.
			return (SaveSetting(sElementName, sAttrName, bAttrValue.ToString()));		
		}

		public bool SaveSetting(string sElementName, string sAttrName, 
			decimal decAttrValue)
		{
			// Uses the current culture's decimal separator, so a file written under one culture
			// may not parse under another.
			return (SaveSetting(sElementName, sAttrName, decAttrValue.ToString()));
		}

		public string GetSetting(string sElementName, string sAttrName)
		{
			string sRet = m_ProfileSettingsReader.GetValue(sElementName, sAttrName);
			return (sRet);
		}

		/// <summary>
		/// On a missing or unparsable value, nAttrValue keeps whatever the caller passed in, so
		/// callers can preset a default.
		/// </summary>
		public bool GetSetting(string sElementName, string sAttrName, ref int nAttrValue)
		{
			bool nRet = true;
			string sValue = m_ProfileSettingsReader.GetValue(sElementName, sAttrName);
			if (sValue != null)
			{			
				try
				{
					nAttrValue = Convert.ToInt32(sValue, 10);
				}	
				catch
				{
					nRet = false;
				}
			}
			else
			{
				nRet = false;
			}
			return (nRet);
		}

		/// <summary>
		/// On a missing or unparsable value, bAttrValue keeps the caller's value and false is
		/// returned.
		/// </summary>
		public bool GetSetting(string sElementName, string sAttrName, ref bool bAttrValue)
		{
			bool bRet = true;
			string sValue = m_ProfileSettingsReader.GetValue(sElementName, sAttrName);
			if (sValue != null)
			{		
				try
				{
					bAttrValue = Convert.ToBoolean(sValue);
				}
				catch
				{
					bRet = false;
				}
			}
			else 
			{
				bRet = false;
			}
			return (bRet);
		}
		/// <summary>
		/// Parsing uses the current culture, the same as SaveSetting; the caller's value is kept on
		/// failure.
		/// </summary>
		public bool GetSetting(string sElementName, string sAttrName, ref decimal decAttrValue)
		{
			bool bRet = true;

			string sValue = m_ProfileSettingsReader.GetValue(sElementName, sAttrName);
			if (sValue != null)
			{
				try
				{
					decAttrValue = Convert.ToDecimal(sValue);

				}
				catch
				{
					bRet = false;
				}
			}
			else 
			{
				bRet = false;
			}
			return (bRet);			
		}
		/// <summary>
		/// Changes only the in-memory settings; call Serialize to persist them.
		/// </summary>
		public bool StoreSettingNoWrite(string sElementName, string sAttrName, 
			string sAttrValue)
		{
			return m_ProfileSettingsReader.SetValue(sElementName, sAttrName, sAttrValue);		
		}

		public bool StoreSettingNoWrite(string sElementName, string sAttrName, 
			int nAttrValue)
		{
			return (StoreSettingNoWrite(sElementName, sAttrName, nAttrValue.ToString()));
		}

		public bool StoreSettingNoWrite(string sElementName, string sAttrName, 
			bool bAttrValue)
		{
			return (StoreSettingNoWrite(sElementName, sAttrName, bAttrValue.ToString()));		
		}

		public bool StoreSettingNoWrite(string sElementName, string sAttrName, 
			decimal decAttrValue)
		{
			return (StoreSettingNoWrite(sElementName, sAttrName, decAttrValue.ToString()));			
		}
		public void Serialize()
		{
			m_ProfileSettingsReader.Save();
		}

		#endregion

		#region Constructor/Destructor/initialization

		/// <summary>
		/// Uses the default root node "/UserOptions/section". The same file is both read and
		/// written.
		/// </summary>
		public ProfileSettings(string sFileName)
		{
			InitializeComponent();
			m_ProfileSettingsReader = new ProfileSettingsReader(sFileName, true, m_sRootNode);
			m_ProfileSettingsReader.OutputFilename = sFileName;
		}
		public ProfileSettings(string sFileName, IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
			m_ProfileSettingsReader = new ProfileSettingsReader(sFileName, true, m_sRootNode);
			m_ProfileSettingsReader.OutputFilename = sFileName;
		}
		public ProfileSettings(string sFileName, IContainer container, string sRootNode)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
			// Must be set before the reader is created, because the reader receives the root node
			// at construction.
			m_sRootNode = sRootNode;
			m_ProfileSettingsReader = new ProfileSettingsReader(sFileName, true, m_sRootNode);
			m_ProfileSettingsReader.OutputFilename = sFileName;

		}	
		public ProfileSettings(string sFileName, string sRootNode)
		{
			InitializeComponent();
			m_sRootNode = sRootNode;
			m_ProfileSettingsReader = new ProfileSettingsReader(sFileName, true, m_sRootNode);
			m_ProfileSettingsReader.OutputFilename = sFileName;
		}
		private void InitializeComponent()
		{
			m_Components = new System.ComponentModel.Container();
		}
		#endregion

		#region Private data
		///		
		/// Required by the Windows.Forms Component Designer
		/// 
		private System.ComponentModel.Container m_Components;
		private ProfileSettingsReader m_ProfileSettingsReader;
		private string m_sRootNode = "/UserOptions/section";
		#endregion

	}
}
