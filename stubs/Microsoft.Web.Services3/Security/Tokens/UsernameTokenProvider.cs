// Stands in for WSE 3.0's UsernameTokenProvider: the user name and password of the token.
namespace Microsoft.Web.Services3.Security.Tokens
{
	public class UsernameTokenProvider
	{
		public UsernameTokenProvider(string userName, string password)
		{
			UserName = userName;
			Password = password;
		}

		public string UserName { get; private set; }

		public string Password { get; private set; }
	}
}
