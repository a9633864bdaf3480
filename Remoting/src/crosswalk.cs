// Client proxy of the record crosswalk web service (SOAP 1.1, document/literal, wrapped), in the form
// wsdl.exe gives. Written from its callers (CrosswalkSingle, RemotingMgr, Connex CrosswalkRecord); the
// service's own description is not in the tree, so the XML namespace and operation shapes below are the
// contract a service must answer.
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Remoting.crosswalk
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[WebServiceBindingAttribute(Name="crosswalk_v3_1SoapBinding", Namespace=crosswalk_v3_1.Namespace)]
	public class crosswalk_v3_1 : SoapHttpClientProtocol
	{
		public const string Namespace = "urn:crosswalk.veltarix.org";

		public crosswalk_v3_1()
		{
		}

		/// <summary>
		/// Translates the records in0 (bytes in the source format) from the source format to the
		/// target format for the user; in5 asks for the results to be returned.
		/// </summary>
		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteCrosswalkResponse translate(string in0, [XmlElementAttribute(DataType="base64Binary")] byte[] in1, RemoteRecordFormat in2, RemoteRecordFormat in3, RemoteUserIdentifier in4, bool in5)
		{
			object[] results = this.Invoke("translate", new object[] {in0, in1, in2, in3, in4, in5});
			return ((RemoteCrosswalkResponse)(results[0]));
		}

		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteRecordFormat[] getSupportedSourceRecordFormats()
		{
			object[] results = this.Invoke("getSupportedSourceRecordFormats", new object[0]);
			return ((RemoteRecordFormat[])(results[0]));
		}

		[SoapDocumentMethodAttribute("", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElementAttribute("return")]
		public RemoteRecordFormat[] getSupportedTargetRecordFormats()
		{
			object[] results = this.Invoke("getSupportedTargetRecordFormats", new object[0]);
			return ((RemoteRecordFormat[])(results[0]));
		}
	}

	/// <summary>A record format: the texts of OutputFormats.xml (standard, structure, encoding).</summary>
	[XmlTypeAttribute(Namespace=crosswalk_v3_1.Namespace)]
	public class RemoteRecordFormat
	{
		public string standard;

		public string structure;

		public string encoding;
	}

	[XmlTypeAttribute(Namespace=crosswalk_v3_1.Namespace)]
	public class RemoteUserIdentifier
	{
		public string identifier;
	}

	/// <summary>The answer to translate: a status (null or SUCCESS when it worked), counts and the translated records.</summary>
	[XmlTypeAttribute(Namespace=crosswalk_v3_1.Namespace)]
	public class RemoteCrosswalkResponse
	{
		[XmlElementAttribute(IsNullable=true)]
		public RemoteStatusCode? statusCode;

		public int successRecordCount;

		public int partialSuccessRecordCount;

		public int qualifiedSuccessRecordCount;

		[XmlElementAttribute("results")]
		public RemoteCrosswalkResponseRecord[] results;

		public string additionalErrorInfo;
	}

	[XmlTypeAttribute(Namespace=crosswalk_v3_1.Namespace)]
	public class RemoteCrosswalkResponseRecord
	{
		[XmlElementAttribute(DataType="base64Binary")]
		public byte[] metadata;
	}

	[XmlTypeAttribute(Namespace=crosswalk_v3_1.Namespace)]
	public enum RemoteStatusCode
	{
		SUCCESS,
		UNSUPPORTED_SOURCE_FORMAT,
		UNSUPPORTED_TARGET_FORMAT,
		INVALID_RECORD,
		NOT_AUTHORIZED,
		INTERNAL_ERROR
	}
}
