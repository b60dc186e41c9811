// Stands in for WSE 3.0's Policy and PolicyAssertion: the assertions a client protocol applies,
// each giving the filters for outgoing requests and incoming responses.
using System.Collections.ObjectModel;

namespace Microsoft.Web.Services3.Design
{
	public class Policy
	{
		private readonly Collection<PolicyAssertion> _assertions = new Collection<PolicyAssertion>();

		/// <summary>
		/// The first assertion sits nearest the wire: its output filter runs last on a request and
		/// its input filter first on a response.
		/// </summary>
		public Collection<PolicyAssertion> Assertions
		{
			get { return _assertions; }
		}
	}

	/// <summary>
	/// Handed to an assertion each time it is asked for a filter.
	/// </summary>
	public class FilterCreationContext
	{
	}

	public abstract class PolicyAssertion
	{
		/// <summary>
		/// The filter run over each outgoing request, or null for none. Called once per request.
		/// </summary>
		public virtual SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return null;
		}

		/// <summary>
		/// The filter run over each incoming response (faults included), or null for none. Called once per response.
		/// </summary>
		public virtual SoapFilter CreateClientInputFilter(FilterCreationContext context)
		{
			return null;
		}
	}
}
