// Stands in for WSE 3.0's UsernameOverTransportAssertion: puts a user name token, password in
// plain text, into the security header of each request (the transport is relied on to protect it).
using System.Xml;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3.Design
{
	public class UsernameOverTransportAssertion : PolicyAssertion
	{
		public const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
		public const string PasswordTextType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

		public UsernameTokenProvider UsernameTokenProvider { get; set; }

		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return new TokenFilter(UsernameTokenProvider);
		}

		private class TokenFilter : SoapFilter
		{
			private readonly UsernameTokenProvider _provider;

			public TokenFilter(UsernameTokenProvider provider)
			{
				_provider = provider;
			}

			/// <summary>
			/// Only Username and Password go into the token, whereas WSE 3.0 also adds a nonce and
			/// a creation time to it and a timestamp to the Security header.
			/// </summary>
			public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
			{
				XmlElement header = envelope.CreateHeader();
				XmlElement security = header["Security", SecurityNamespace];
				if (security == null)
				{
					security = (XmlElement)header.AppendChild(envelope.CreateElement("wsse", "Security", SecurityNamespace));
				}
				XmlElement token = (XmlElement)security.AppendChild(envelope.CreateElement("wsse", "UsernameToken", SecurityNamespace));
				token.AppendChild(envelope.CreateElement("wsse", "Username", SecurityNamespace)).InnerText = _provider.UserName;
				XmlElement password = (XmlElement)token.AppendChild(envelope.CreateElement("wsse", "Password", SecurityNamespace));
				password.SetAttribute("Type", PasswordTextType);
				password.InnerText = _provider.Password;
				return SoapFilterResult.Continue;
			}
		}
	}
}
