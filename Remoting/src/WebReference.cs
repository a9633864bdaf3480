// Client proxy of the metadata extraction web service (SOAP 1.1, document/literal, wrapped), in the form
// wsdl.exe gives. Written from its callers (ExtractSingle, RemotingMgr, Connex ExtractMetadata*); the
// service's own description is not in the tree, so the XML namespace and operation shapes below are the
// contract a service must answer.
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Remoting.WebReference
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[WebServiceBindingAttribute(Name="RemoteMetadataExtractorServiceSoapBinding", Namespace=RemoteMetadataExtractorService.Namespace)]
	public class RemoteMetadataExtractorService : SoapHttpClientProtocol
	{
		public const string Namespace = "urn:extraction.metadata.veltarix.org";

		public RemoteMetadataExtractorService()
		{
		}

		/// <summary>Extracts the metadata found in the resource and creates what it lacks.</summary>
		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteMetadataResponse extractAndCreate([XmlElementAttribute(DataType="base64Binary")] byte[] in0, string in1, bool in2, [XmlElementAttribute("in3")] RemoteCategory[] in3, string in4, string in5)
		{
			object[] results = this.Invoke("extractAndCreate", new object[] {in0, in1, in2, in3, in4, in5});
			return ((RemoteMetadataResponse)(results[0]));
		}

		/// <summary>Creates metadata for the resource (createdMetadata only).</summary>
		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteMetadataResponse create([XmlElementAttribute(DataType="base64Binary")] byte[] in0, string in1, bool in2, [XmlElementAttribute("in3")] RemoteCategory[] in3, string in4, string in5)
		{
			object[] results = this.Invoke("create", new object[] {in0, in1, in2, in3, in4, in5});
			return ((RemoteMetadataResponse)(results[0]));
		}

		/// <summary>Extracts the metadata the resource carries (extractedMetadata only).</summary>
		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteMetadataResponse extract([XmlElementAttribute(DataType="base64Binary")] byte[] in0, string in1, bool in2, [XmlElementAttribute("in3")] RemoteCategory[] in3, string in4, string in5)
		{
			object[] results = this.Invoke("extract", new object[] {in0, in1, in2, in3, in4, in5});
			return ((RemoteMetadataResponse)(results[0]));
		}

		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteSupportedResourceType[] getSupportedResourceTypes()
		{
			object[] results = this.Invoke("getSupportedResourceTypes", new object[0]);
			return ((RemoteSupportedResourceType[])(results[0]));
		}
	}

	/// <summary>The answer to an extraction: an error code (null or SUCCESS when it worked) and the items.</summary>
	[XmlTypeAttribute(Namespace=RemoteMetadataExtractorService.Namespace)]
	public class RemoteMetadataResponse
	{
		[XmlElementAttribute(IsNullable=true)]
		public RemoteErrorCode? errorCode;

		[XmlElementAttribute("extractedMetadata")]
		public RemoteMetadataItem[] extractedMetadata;

		[XmlElementAttribute("createdMetadata")]
		public RemoteMetadataItem[] createdMetadata;
	}

	/// <summary>One metadata value: its category and the name of the source it came from (e.g. "title", "dc.creator").</summary>
	[XmlTypeAttribute(Namespace=RemoteMetadataExtractorService.Namespace)]
	public class RemoteMetadataItem
	{
		[XmlElementAttribute(IsNullable=true)]
		public RemoteCategory? category;

		public string source;

		public string value;
	}

	/// <summary>A resource type the service extracts from, with its file extensions (without the dot).</summary>
	[XmlTypeAttribute(Namespace=RemoteMetadataExtractorService.Namespace)]
	public class RemoteSupportedResourceType
	{
		[XmlElementAttribute("fileExtensions")]
		public string[] fileExtensions;

		public string resourceTypeDesc;
	}

	/// <summary>
	/// Metadata categories (the Dublin Core elements). ALL, the default of a new
	/// ExtractionOptions.categories, asks for every category.
	/// </summary>
	[XmlTypeAttribute(Namespace=RemoteMetadataExtractorService.Namespace)]
	public enum RemoteCategory
	{
		ALL,
		TITLE,
		CREATOR,
		SUBJECT,
		DESCRIPTION,
		PUBLISHER,
		CONTRIBUTOR,
		DATE,
		TYPE,
		FORMAT,
		IDENTIFIER,
		SOURCE,
		LANGUAGE,
		RELATION,
		COVERAGE,
		RIGHTS
	}

	[XmlTypeAttribute(Namespace=RemoteMetadataExtractorService.Namespace)]
	public enum RemoteErrorCode
	{
		SUCCESS,
		UNSUPPORTED_RESOURCE_TYPE,
		EMPTY_RESOURCE,
		EXTRACTION_FAILED,
		INTERNAL_ERROR
	}
}
