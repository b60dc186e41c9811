// Stands in for WSE 3.0's KerberosAssertion. No Kerberos is available here: the settings are
// kept, and a request sent under this assertion fails with NotSupportedException.
using System;
using Microsoft.Web.Services3.Security;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3.Design
{
	/// <summary>
	/// Unlike WSE 3.0's KerberosAssertion, this stub gives no client input filter, so responses
	/// pass through this assertion untouched.
	/// </summary>
	public class KerberosAssertion : PolicyAssertion
	{
		private readonly ProtectionRequirements _protection = new ProtectionRequirements();

		public KerberosTokenProvider KerberosTokenProvider { get; set; }

		public ProtectionRequirements Protection
		{
			get { return _protection; }
		}

		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			throw new NotSupportedException("Kerberos tokens are not available in this WSE stand-in.");
		}
	}

	public class ProtectionRequirements
	{
		private readonly MessageProtection _request = new MessageProtection();
		private readonly MessageProtection _response = new MessageProtection();
		private readonly MessageProtection _fault = new MessageProtection();

		public MessageProtection Request
		{
			get { return _request; }
		}

		public MessageProtection Response
		{
			get { return _response; }
		}

		public MessageProtection Fault
		{
			get { return _fault; }
		}
	}

	public class MessageProtection
	{
		public SignatureOptions SignatureOptions { get; set; }

		public bool EncryptBody { get; set; }
	}
}
