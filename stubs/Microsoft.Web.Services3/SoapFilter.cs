// Stands in for WSE 3.0's SoapFilter: one step that reads or changes a message on its way.
namespace Microsoft.Web.Services3
{
	public enum SoapFilterResult
	{
		/// <summary>The next filter runs.</summary>
		Continue,
		/// <summary>The filters after this one are skipped for this message.</summary>
		Terminate
	}

	public abstract class SoapFilter
	{
		public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
	}
}
