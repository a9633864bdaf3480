/*
 * Carries usage counts (files, batch runs, per-kind file counts, profiles) and text settings
 * (export format, standards, character sets, destination, interface language, profile name) as
 * plain auto-properties with no logic or checks.
 */
namespace Connex
{
	public class ConnexMetric
	{
		/// <summary>
		/// Int properties start at zero and string properties at null until assigned.
		/// </summary>
		public int FileCount { get; set; }
		public int BatchSearch { get; set; }
		public int BatchAction { get; set; }
		public int BatchExport { get; set; }
		public int BatchLabelPrinting { get; set; }
		public string ExportType { get; set; }
		public string ExportBibStandard { get; set; }
		public string ExportAuthStandard { get; set; }
		public string ExportBibCharSet { get; set; }
		public string ExportAuthCharSet { get; set; }
		public string ExportDestinationType { get; set; }
		public int BibFiles { get; set; }
		public int AuthFiles { get; set; }
		public int BibCDFiles { get; set; }
		public int AuthCDFiles { get; set; }
		public string InterfaceLanguage { get; set; }
		public string ProfileName { get; set; }
		public int ProfileCount { get; set; }
	}
}
