using System.Xml;
using UtilityLib;

namespace TemplateEditor
{
	/// <summary>
	/// Reads the allowed codes of each fixed-field element from the MARC fixed-field XML file
	/// (sysMarcBibRecordxml / sysMarcAuthRecordNAMxml / sysMarcAuthRecordSUBxml):
	/// &lt;FixedFields&gt;&lt;Field label="ELvl" media="Books Serials ..."&gt;&lt;Value code="I"&gt;meaning&lt;/Value&gt;...
	/// A Field without a media attribute applies to every record type.
	/// </summary>
	public class FixedFieldLoader
	{
		private XmlDocument m_Doc;

		public FixedFieldLoader(string sXmlPath)
		{
			m_Doc = new XmlDocument();
			m_Doc.Load(sXmlPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
		}

		/// <summary>Fills combo with the codes allowed for the element labelled sLabel in this record type.</summary>
		public void GetValues(string sLabel, System.Windows.Forms.ComboBox combo, Utility.RecordMediaType eMediaType)
		{
			combo.Items.Clear();
			string sMedia = eMediaType.ToString();
			foreach (XmlElement field in m_Doc.SelectNodes("/FixedFields/Field"))
			{
				if (field.GetAttribute("label") != sLabel)
					continue;
				string sFor = field.GetAttribute("media");
				if (sFor.Length > 0 && System.Array.IndexOf(sFor.Split(' '), sMedia) < 0)
					continue;
				foreach (XmlElement value in field.SelectNodes("Value"))
					combo.Items.Add(value.GetAttribute("code"));
				break;
			}
		}
	}
}
