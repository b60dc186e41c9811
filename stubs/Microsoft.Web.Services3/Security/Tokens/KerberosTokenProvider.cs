// Stands in for WSE 3.0's KerberosTokenProvider. No Kerberos is available here: it only keeps
// the service principal and impersonation level; KerberosAssertion refuses to send with it.
namespace Microsoft.Web.Services3.Security.Tokens
{
	public enum ImpersonationLevel
	{
		Identification
	}

	public class KerberosTokenProvider
	{
		public KerberosTokenProvider(string servicePrincipalName, ImpersonationLevel impersonationLevel)
		{
			ServicePrincipalName = servicePrincipalName;
			ImpersonationLevel = impersonationLevel;
		}

		public string ServicePrincipalName { get; private set; }

		public ImpersonationLevel ImpersonationLevel { get; private set; }
	}
}
