// Stands in for the Denali collaboration server: its global directory (an HTTP GET with Basic
// credentials answered by the user's identity and account domains) and its SOAP services
// (SoapService.cs), on 127.0.0.1 through HttpListener, with its own in-memory state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Elnerex.Denali.Server
{
	/// <summary>
	/// One line of the accounts file: user:password:domain1,domain2
	/// </summary>
	public class Account
	{
		public int Id;
		public string UserName;
		public string Password;
		public string[] Domains;
	}

	public class DenaliServer
	{
		private HttpListener _listener;
		private readonly List<Account> _accounts = new List<Account>();
		private readonly Dictionary<string, SoapService> _domains = new Dictionary<string, SoapService>(StringComparer.OrdinalIgnoreCase);

		public DenaliServer(string accountsFile)
		{
			foreach (string raw in File.ReadAllLines(accountsFile))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] parts = line.Split(new char[] { ':' }, 3);
				Account account = new Account();
				account.Id = _accounts.Count + 1;
				account.UserName = parts[0];
				account.Password = parts.Length > 1 ? parts[1] : "";
				account.Domains = parts.Length > 2 ? parts[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
				_accounts.Add(account);
				foreach (string domain in account.Domains)
				{
					if (!_domains.ContainsKey(domain.Trim()))
					{
						_domains[domain.Trim()] = new SoapService(this, domain.Trim());
					}
				}
			}
		}

		public int Port { get; private set; }

		/// <summary>http://127.0.0.1:port</summary>
		public string Url { get { return "http://127.0.0.1:" + Port; } }

		public string DirectoryUrl { get { return Url + "/directory"; } }

		/// <summary>The address a client's Domain is given for a domain of the accounts file.</summary>
		public string DomainUrl(string domain) { return Url + "/domains/" + Uri.EscapeDataString(domain); }

		public IList<Account> Accounts { get { return _accounts; } }

		/// <summary>
		/// Listens on 127.0.0.1:port; port 0 takes a free port (see Port).
		/// </summary>
		public void Start(int port)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			_listener = new HttpListener();
			_listener.Prefixes.Add(Url + "/");
			_listener.Start();
			_listener.BeginGetContext(OnContext, _listener);
		}

		public void Stop()
		{
			if (_listener != null)
			{
				_listener.Close();
				_listener = null;
			}
		}

		public Account FindAccount(string userName, string password)
		{
			return _accounts.Find(a => a.UserName == userName && a.Password == password);
		}

		private void OnContext(IAsyncResult result)
		{
			HttpListener listener = (HttpListener)result.AsyncState;
			HttpListenerContext context;
			try
			{
				context = listener.EndGetContext(result);
				listener.BeginGetContext(OnContext, listener);
			}
			catch (Exception)
			{
				return; // stopped
			}
			try
			{
				Handle(context);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				try
				{
					Reply(context.Response, 500, "text/plain", ex.Message);
				}
				catch (Exception)
				{
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			string[] segments = context.Request.Url.AbsolutePath.Trim('/').Split('/');
			if (segments[0] == "directory")
			{
				HandleDirectory(context);
			}
			else if (segments[0] == "domains" && segments.Length > 1 && _domains.ContainsKey(Uri.UnescapeDataString(segments[1])))
			{
				_domains[Uri.UnescapeDataString(segments[1])].Handle(context);
			}
			else
			{
				Reply(context.Response, 404, "text/plain", "not found");
			}
		}

		/// <summary>
		/// GlobalDirectory.GetConnections: Identity (SessionId, IsActivated), then one AccountDomain
		/// per domain of the user (Id as base64 of the domain's Guid, Url, UserName, Password,
		/// Description, IsOwner, isModerator).
		/// </summary>
		private void HandleDirectory(HttpListenerContext context)
		{
			Account account = null;
			string header = context.Request.Headers["Authorization"];
			if (header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
			{
				string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
				int colon = pair.IndexOf(':');
				if (colon >= 0)
				{
					account = FindAccount(pair.Substring(0, colon), pair.Substring(colon + 1));
				}
			}
			if (account == null)
			{
				context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Denali\"");
				Reply(context.Response, 401, "text/plain", "Unauthorized");
				return;
			}
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("Directory");
				writer.WriteStartElement("Identity");
				writer.WriteAttributeString("SessionId", Guid.NewGuid().ToString("N"));
				writer.WriteAttributeString("IsActivated", "true");
				writer.WriteEndElement();
				writer.WriteStartElement("AccountDomains");
				foreach (string domain in account.Domains)
				{
					writer.WriteStartElement("AccountDomain");
					writer.WriteAttributeString("Id", Convert.ToBase64String(DomainId(domain).ToByteArray()));
					writer.WriteAttributeString("Url", DomainUrl(domain));
					writer.WriteAttributeString("UserName", account.UserName);
					writer.WriteAttributeString("Password", account.Password);
					writer.WriteAttributeString("Description", domain);
					writer.WriteAttributeString("IsOwner", XmlConvert.ToString(Owner(domain) == account));
					writer.WriteAttributeString("isModerator", XmlConvert.ToString(Owner(domain) == account));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			Reply(context.Response, 200, "text/xml; charset=utf-8", text.ToString());
		}

		/// <summary>The first account that names a domain owns it.</summary>
		public Account Owner(string domain)
		{
			return _accounts.Find(a => Array.Exists(a.Domains, d => string.Equals(d.Trim(), domain, StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>A domain's id stays the same across runs: the MD5 of its name.</summary>
		public static Guid DomainId(string domain)
		{
			using (MD5 md5 = MD5.Create())
			{
				return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(domain.ToLowerInvariant())));
			}
		}

		internal static void Reply(HttpListenerResponse response, int status, string contentType, string body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.Close();
		}
	}
}
