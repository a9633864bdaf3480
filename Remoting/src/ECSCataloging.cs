// Client proxy of the ECS cataloging web service (SOAP 1.1, document/literal, wrapped), in the form
// wsdl.exe gives. Written from its callers (ECSCatRemoting, Connex ECSCataloging); the service's own
// description is not in the tree, so the XML namespace and operation shapes below are the contract a
// service must answer.
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Remoting.ECSCataloging
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[WebServiceBindingAttribute(Name="ClientServiceSoap", Namespace=ClientService.Namespace)]
	public class ClientService : SoapHttpClientProtocol
	{
		public const string Namespace = "urn:ecs.cataloging.veltarix.org";

		public ClientService()
		{
		}

		/// <summary>The bib records of the given item ids.</summary>
		[SoapDocumentMethodAttribute(Namespace + "/GetItemRecords", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("GetItemRecordsResult")]
		public bibRecordListType GetItemRecords([XmlArrayItemAttribute("itemId")] string[] itemIds)
		{
			object[] results = this.Invoke("GetItemRecords", new object[] {itemIds});
			return ((bibRecordListType)(results[0]));
		}

		/// <summary>The bib records of the items of an order.</summary>
		[SoapDocumentMethodAttribute(Namespace + "/GetOrderRecords", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("GetOrderRecordsResult")]
		public bibRecordListType GetOrderRecords(string orderId)
		{
			object[] results = this.Invoke("GetOrderRecords", new object[] {orderId});
			return ((bibRecordListType)(results[0]));
		}

		/// <summary>Returns cataloged records to the service; answers "success" when it took them.</summary>
		[SoapDocumentMethodAttribute(Namespace + "/UpdateItemRecords", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("UpdateItemRecordsResult")]
		public string UpdateItemRecords(bibRecordListType records)
		{
			object[] results = this.Invoke("UpdateItemRecords", new object[] {records});
			return ((string)(results[0]));
		}
	}

	[XmlTypeAttribute(Namespace=ClientService.Namespace)]
	public class bibRecordListType
	{
		[XmlElementAttribute("record")]
		public bibRecordType[] record;

		public string status;
	}

	/// <summary>One record: bibRecord carries the record bytes (MARC 21), typed xsd:base64Binary on the wire.</summary>
	[XmlTypeAttribute(Namespace=ClientService.Namespace)]
	public class bibRecordType
	{
		public object bibRecord;

		public string userId;

		public string savedDate;
	}
}
