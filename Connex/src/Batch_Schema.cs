using System;
using System.Data;

namespace Connex
{
	/// <summary>
	/// The data set of the batch reports: the three report tables of a local file (tblBatch,
	/// tblBatchSearch, tblBatchTran) with the columns BatchReport's adapters map, typed as the
	/// local-file SQL creates them. BatchReport renders its XML through FileTemplates/BatchReport.xsl.
	/// </summary>
	internal class Batch_Schema : DataSet
	{
		public Batch_Schema()
		{
			DataSetName = "Batch_Schema";
			Namespace = "http://tempuri.org/Batch_Schema.xsd";

			DataTable t = Tables.Add("tblBatch");
			t.Columns.Add("Type", typeof(string));
			t.Columns.Add("Session ID", typeof(string));
			t.Columns.Add("Start Time", typeof(string));
			t.Columns.Add("Session Duration", typeof(string));
			t.Columns.Add("Bib Exported", typeof(int));
			t.Columns.Add("Auth Exported", typeof(int));

			t = Tables.Add("tblBatchSearch");
			t.Columns.Add("Search Key", typeof(string));
			t.Columns.Add("Result", typeof(int));
			t.Columns.Add("Error", typeof(string));
			t.Columns.Add("Total Records", typeof(int));
			t.Columns.Add("ID", typeof(int));
			t.Columns.Add("VELTARIX Number", typeof(string));
			t.Columns.Add("Title", typeof(string));

			t = Tables.Add("tblBatchTran");
			t.Columns.Add("ID", typeof(int));
			t.Columns.Add("Control Number", typeof(string));
			t.Columns.Add("Title", typeof(string));
			t.Columns.Add("Transaction", typeof(string));
			t.Columns.Add("Result", typeof(int));
			t.Columns.Add("Error", typeof(string));
			t.Columns.Add("New ID", typeof(int));
		}
	}
}
