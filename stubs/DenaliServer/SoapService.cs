// Stands in for the SOAP 1.2 services of one domain of the Denali collaboration server
// (data model, management, system information), answering from its own state.
//
// Address: {domain url}/{service}/{binding}.asmx, e.g. .../domains/Research/DataModelService/unt.asmx;
// the service and binding parts are not checked: the operation is the body's first element.
// Every request carries a wsse:Security header with a UsernameToken (Username, Password as text
// or PasswordDigest) of an account of the domain. Faults are SOAP 1.2 (HTTP 500) with
// Code/Value d:<code> and Subcode/Value d:<subcode> (d = the model namespace):
//   no token: FailedAuthentication; wrong user or password: AccessDenied/CredentialsNotValid;
//   account without this domain: AccessDenied; bad request: Fatal;
//   ConfirmAndListOnlines continuing an unknown online: ContinueOnlineIdMismatch.
// A request over MaximumRequestSizeKB.8.0 gets HTTP 413. Each answer's header carries
// mq:ServerTime (mq = .../Denali/MessageQuality/2005): the milliseconds the request took.
//
// Operations (namespaces: m = http://schemas.elnerex.com/Denali/Model/2005,
// mg = .../Denali/Management/2005, si = .../Denali/SystemInformation/2005; request elements are
// matched by local name, answers are written in the namespace shown):
//   action m/Execute:   <m:Execute>ops</m:Execute>  -> <m:ExecuteResponse>answers</m:ExecuteResponse>
//   action m/Retrieve:  <m:Retrieve>ops</m:Retrieve> -> <m:RetrieveResponse>answers</m:RetrieveResponse>
//     ops (DataModel.cs): m:Set, m:Delete, m:Group (TypeUri, Description) of them, m:Revert,
//     m:CleanIsolated, m:CleanPrivate -> one <m:Echo SId TNum UId RootIds TypeUri Description>
//     holding the change as applied (a Set without SId gets a new space; an SId or m:TargetSId of
//     "Allocated" becomes that space's SId); m:From -> <m:Snapshot SId RootId TNum VId Count
//     [NotExpired="true"] [Exists="false"]> holding the selected objects; m:NoOp (SId, LastTNum,
//     m:Root*) -> the <m:Transaction> elements (same shape as m:Echo) after LastTNum touching those
//     roots; m:WithKnownHashes "h1 h2" / m:WithAllHashes: binaries (elements with m:Hash) go out
//     with content unless their hash is known.
//   action mg/WhoAmI:   <WhoAmI/> -> <WhoAmIResponse><WhoAmIResult>USER</WhoAmIResult></WhoAmIResponse>
//   action mg/WhoIs:    <WhoIs><ids><int>1</int>...</ids></WhoIs> (any elements holding ids)
//                       -> <WhoIsResponse><WhoIsResult><User>USER</User>...</WhoIsResult></WhoIsResponse>
//   action mg/ListUsers: <ListUsers/> -> <ListUsersResponse><ListUsersResult><User>USER</User>...
//   action mg/GetTime:  <GetTime/> -> <GetTimeResponse><GetTimeResult>UTC xs:dateTime</GetTimeResult>
//   action mg/ListOnlines: <ListOnlines>[<datetime>since</datetime>]</ListOnlines>
//                       -> <ListOnlinesResponse><ListOnlinesResult>ONLINES</ListOnlinesResult>
//   action mg/ConfirmAndListOnlines: <ConfirmAndListOnlines>[<datetime>since</datetime>]
//                       [<onlineId>base64 Guid</onlineId>]<continueOnline>bool</continueOnline>
//                       -> <ConfirmAndListOnlinesResponse><ConfirmAndListOnlinesResult>ONLINES...
//   action si/GetSystemInformation: <GetSystemInformation/> -> <GetSystemInformationResponse>
//                       <GetSystemInformationResult>SYSINFO</GetSystemInformationResult>
//   USER (mg): Name CommonName FirstName LastName DisplayName EMailAddress Id HomeSId HomeId(base64)
//              IsDisabled IsDeleted
//   ONLINES (mg): Type (All when no since is sent, else Delta) Current (xs:dateTime)
//              Onlines/Online*(UserId OnlineId(base64) IsOnline Since)
//   SYSINFO (si): DomainId StabilityOfSpaceId (base64) RuntimeVersion AssemblyName AssemblyVersion
//              AssemblyVersionMajor/Minor/Build/Revision DomainStorageProduct DomainStorageVersion
//              OccurrenceTypes/OccurrenceType (QName in the Core namespace, the stored root types)
//              Client/ClientConfiguration/MaximumRequestSizeKB.8.0
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Elnerex.Denali.Server
{
	public class SoapService
	{
		public const string Soap = "http://www.w3.org/2003/05/soap-envelope";
		public const string Management = "http://schemas.elnerex.com/Denali/Management/2005";
		public const string SystemInformation = "http://schemas.elnerex.com/Denali/SystemInformation/2005";
		public const string ClientConfiguration = "http://schemas.elnerex.com/Denali/ClientConfiguration";
		public const string MessageQuality = "http://schemas.elnerex.com/Denali/MessageQuality/2005";
		public const int MaximumRequestSizeKB = 16384;
		/// <summary>An online not confirmed within this time is offline.</summary>
		private static readonly TimeSpan OnlineLifetime = TimeSpan.FromMinutes(5);

		private class Online
		{
			public int UserId;
			public DateTime Since;
			public DateTime Confirmed;
			public DateTime Changed;
			public bool IsOnline;
		}

		private readonly DenaliServer _server;
		private readonly string _domain;
		private readonly DataModel _model = new DataModel();
		private readonly Guid _stabilityId = Guid.NewGuid();
		private readonly Dictionary<int, int> _homeSpaces = new Dictionary<int, int>();
		private readonly Dictionary<string, Online> _onlines = new Dictionary<string, Online>();

		public SoapService(DenaliServer server, string domain)
		{
			_server = server;
			_domain = domain;
		}

		/// <summary>A user's home (profile root) id stays the same across runs.</summary>
		public Guid HomeId(Account account)
		{
			using (MD5 md5 = MD5.Create())
			{
				return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes("home:" + _domain.ToLowerInvariant() + ":" + account.UserName)));
			}
		}

		private int HomeSId(Account account)
		{
			int sid;
			if (!_homeSpaces.TryGetValue(account.Id, out sid))
			{
				_homeSpaces[account.Id] = sid = _model.CreateRoot(HomeId(account), "Profile");
			}
			return sid;
		}

		public void Handle(HttpListenerContext context)
		{
			if (context.Request.ContentLength64 > MaximumRequestSizeKB * 1024L)
			{
				DenaliServer.Reply(context.Response, 413, "text/plain", "Request Entity Too Large");
				return;
			}
			XmlDocument request = new XmlDocument();
			request.PreserveWhitespace = true;
			request.XmlResolver = null;
			XmlDocument response = new XmlDocument();
			XmlElement envelope = (XmlElement)response.AppendChild(response.CreateElement("soap", "Envelope", Soap));
			XmlElement body = (XmlElement)envelope.AppendChild(response.CreateElement("soap", "Body", Soap));
			int status = 200;
			try
			{
				request.Load(context.Request.InputStream);
				System.Diagnostics.Stopwatch serverTime = System.Diagnostics.Stopwatch.StartNew();
				lock (this)
				{
					Dispatch(request, body);
				}
				// The time the server spent on the request, which the client's service quality reads.
				XmlElement header = (XmlElement)envelope.InsertBefore(response.CreateElement("soap", "Header", Soap), body);
				Add(header, MessageQuality, "ServerTime", serverTime.ElapsedMilliseconds.ToString());
			}
			catch (SoapFault fault)
			{
				status = 500;
				body.RemoveAll();
				WriteFault(body, fault);
			}
			catch (Exception ex)
			{
				status = 500;
				body.RemoveAll();
				WriteFault(body, new SoapFault("Fatal", null, ex.Message));
			}
			DenaliServer.Reply(context.Response, status, "application/soap+xml; charset=utf-8", response.OuterXml);
		}

		private void Dispatch(XmlDocument request, XmlElement responseBody)
		{
			XmlElement body = First(request.DocumentElement, "Body");
			XmlElement operation = body == null ? null : First(body, null);
			if (operation == null)
			{
				throw new SoapFault("Fatal", null, "No operation in the request");
			}
			Account account = Authenticate(First(request.DocumentElement, "Header"));
			// Each user of the domain has a profile root in a space of its own.
			foreach (Account user in _server.Accounts)
			{
				if (Array.Exists(user.Domains, d => string.Equals(d.Trim(), _domain, StringComparison.OrdinalIgnoreCase)))
				{
					HomeSId(user);
				}
			}
			switch (operation.LocalName)
			{
				case "Execute":
				case "Retrieve":
					XmlElement answer = Add(responseBody, DataModel.M, operation.LocalName + "Response", null);
					_model.Run(operation, answer, account.Id);
					break;
				case "WhoAmI":
					WriteUser(Result(responseBody, operation), account);
					break;
				case "WhoIs":
				case "ListUsers":
					XmlElement users = Result(responseBody, operation);
					List<int> ids = new List<int>();
					foreach (XmlNode node in operation.SelectNodes(".//text()"))
					{
						int id;
						if (int.TryParse(node.Value.Trim(), out id))
						{
							ids.Add(id);
						}
					}
					foreach (Account user in _server.Accounts)
					{
						if (Array.Exists(user.Domains, d => string.Equals(d.Trim(), _domain, StringComparison.OrdinalIgnoreCase)) &&
							(operation.LocalName == "ListUsers" || ids.Contains(user.Id)))
						{
							WriteUser(Add(users, Management, "User", null), user);
						}
					}
					break;
				case "GetTime":
					Result(responseBody, operation).InnerText = XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc);
					break;
				case "ListOnlines":
				case "ConfirmAndListOnlines":
					Onlines(operation, Result(responseBody, operation), account);
					break;
				case "GetSystemInformation":
					WriteSystemInformation(Result(responseBody, operation));
					break;
				default:
					throw new SoapFault("Fatal", null, "Unknown operation " + operation.LocalName);
			}
		}

		/// <summary>The wsse UsernameToken of the Security header, checked against the accounts of this domain.</summary>
		private Account Authenticate(XmlElement header)
		{
			XmlElement security = header == null ? null : First(header, "Security");
			XmlElement token = security == null ? null : First(security, "UsernameToken");
			if (token == null)
			{
				throw new SoapFault("FailedAuthentication", null, "No user name token");
			}
			XmlElement user = First(token, "Username");
			XmlElement password = First(token, "Password");
			Account account = null;
			foreach (Account candidate in _server.Accounts)
			{
				if (user != null && password != null && candidate.UserName == user.InnerText && PasswordMatches(token, password, candidate.Password))
				{
					account = candidate;
				}
			}
			if (account == null)
			{
				throw new SoapFault("AccessDenied", "CredentialsNotValid", "The user name or password is not valid");
			}
			if (!Array.Exists(account.Domains, d => string.Equals(d.Trim(), _domain, StringComparison.OrdinalIgnoreCase)))
			{
				throw new SoapFault("AccessDenied", null, account.UserName + " may not use " + _domain);
			}
			return account;
		}

		private static bool PasswordMatches(XmlElement token, XmlElement password, string expected)
		{
			if (!password.GetAttribute("Type").EndsWith("#PasswordDigest"))
			{
				return password.InnerText == expected;
			}
			XmlElement nonce = First(token, "Nonce");
			XmlElement created = First(token, "Created");
			List<byte> bytes = new List<byte>(nonce == null ? new byte[0] : Convert.FromBase64String(nonce.InnerText));
			bytes.AddRange(Encoding.UTF8.GetBytes((created == null ? "" : created.InnerText) + expected));
			using (SHA1 sha1 = SHA1.Create())
			{
				return Convert.ToBase64String(sha1.ComputeHash(bytes.ToArray())) == password.InnerText;
			}
		}

		private void WriteUser(XmlElement parent, Account account)
		{
			Add(parent, Management, "Name", account.UserName);
			Add(parent, Management, "CommonName", account.UserName);
			Add(parent, Management, "FirstName", account.UserName);
			Add(parent, Management, "LastName", "");
			Add(parent, Management, "DisplayName", account.UserName);
			Add(parent, Management, "EMailAddress", "");
			Add(parent, Management, "Id", account.Id.ToString());
			Add(parent, Management, "HomeSId", HomeSId(account).ToString());
			Add(parent, Management, "HomeId", DataModel.B64(HomeId(account)));
			Add(parent, Management, "IsDisabled", "false");
			Add(parent, Management, "IsDeleted", "false");
		}

		/// <summary>
		/// Confirming marks the online id of the caller online (until OnlineLifetime passes without a
		/// confirmation); the answer is all onlines, or those changed since the given time.
		/// </summary>
		private void Onlines(XmlElement operation, XmlElement result, Account account)
		{
			DateTime now = DateTime.UtcNow;
			DateTime? since = null;
			string onlineId = null;
			bool continueOnline = false;
			foreach (XmlElement element in DataModel.Elements(operation))
			{
				string text = element.InnerText.Trim();
				if (text.Length == 0)
				{
					continue;
				}
				if (element.LocalName.Equals("onlineId", StringComparison.OrdinalIgnoreCase))
				{
					onlineId = text;
				}
				else if (element.LocalName.Equals("continueOnline", StringComparison.OrdinalIgnoreCase))
				{
					continueOnline = XmlConvert.ToBoolean(text);
				}
				else
				{
					since = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Utc);
				}
			}
			foreach (Online online in _onlines.Values)
			{
				if (online.IsOnline && now - online.Confirmed > OnlineLifetime)
				{
					online.IsOnline = false;
					online.Changed = now;
				}
			}
			if (onlineId != null)
			{
				Online online;
				if (!_onlines.TryGetValue(onlineId, out online) || !online.IsOnline || online.UserId != account.Id)
				{
					if (continueOnline)
					{
						throw new SoapFault("ContinueOnlineIdMismatch", null, "The online to continue is not known");
					}
					_onlines[onlineId] = online = new Online { UserId = account.Id, Since = now, Changed = now, IsOnline = true };
				}
				online.Confirmed = now;
			}
			Add(result, Management, "Type", since == null ? "All" : "Delta");
			Add(result, Management, "Current", XmlConvert.ToString(now, XmlDateTimeSerializationMode.Utc));
			XmlElement list = Add(result, Management, "Onlines", null);
			foreach (KeyValuePair<string, Online> pair in _onlines)
			{
				if (since == null ? pair.Value.IsOnline : pair.Value.Changed > since.Value)
				{
					XmlElement online = Add(list, Management, "Online", null);
					Add(online, Management, "UserId", pair.Value.UserId.ToString());
					Add(online, Management, "OnlineId", pair.Key);
					Add(online, Management, "IsOnline", XmlConvert.ToString(pair.Value.IsOnline));
					Add(online, Management, "Since", XmlConvert.ToString(pair.Value.Since, XmlDateTimeSerializationMode.Utc));
				}
			}
		}

		private void WriteSystemInformation(XmlElement result)
		{
			AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
			Add(result, SystemInformation, "DomainId", DataModel.B64(DenaliServer.DomainId(_domain)));
			Add(result, SystemInformation, "StabilityOfSpaceId", DataModel.B64(_stabilityId));
			Add(result, SystemInformation, "RuntimeVersion", Environment.Version.ToString());
			Add(result, SystemInformation, "AssemblyName", assembly.Name);
			Add(result, SystemInformation, "AssemblyVersion", assembly.Version.ToString());
			Add(result, SystemInformation, "AssemblyVersionMajor", assembly.Version.Major.ToString());
			Add(result, SystemInformation, "AssemblyVersionMinor", assembly.Version.Minor.ToString());
			Add(result, SystemInformation, "AssemblyVersionRevision", assembly.Version.Revision.ToString());
			Add(result, SystemInformation, "AssemblyVersionBuild", assembly.Version.Build.ToString());
			Add(result, SystemInformation, "DomainStorageVersion", "1");
			Add(result, SystemInformation, "DomainStorageProduct", "in-memory");
			XmlElement types = Add(result, SystemInformation, "OccurrenceTypes", null);
			types.SetAttribute("xmlns:c", DataModel.C);
			foreach (string type in _model.RootTypes())
			{
				Add(types, SystemInformation, "OccurrenceType", "c:" + type);
			}
			XmlElement configuration = Add(Add(result, SystemInformation, "Client", null), ClientConfiguration, "ClientConfiguration", null);
			Add(configuration, ClientConfiguration, "MaximumRequestSizeKB.8.0", MaximumRequestSizeKB.ToString());
		}

		private static void WriteFault(XmlElement body, SoapFault fault)
		{
			XmlElement faultElement = Add(body, Soap, "Fault", null);
			XmlElement code = Add(faultElement, Soap, "Code", null);
			XmlElement value = Add(code, Soap, "Value", "d:" + fault.Code);
			value.SetAttribute("xmlns:d", DataModel.M);
			if (fault.SubCode != null)
			{
				XmlElement subValue = Add(Add(code, Soap, "Subcode", null), Soap, "Value", "d:" + fault.SubCode);
				subValue.SetAttribute("xmlns:d", DataModel.M);
			}
			XmlElement text = Add(Add(faultElement, Soap, "Reason", null), Soap, "Text", fault.Message);
			text.SetAttribute("xml:lang", "en");
		}

		/// <summary>The wrapped answer of a management or system information operation: XResponse/XResult.</summary>
		private static XmlElement Result(XmlElement responseBody, XmlElement operation)
		{
			string ns = operation.LocalName == "GetSystemInformation" ? SystemInformation : Management;
			return Add(Add(responseBody, ns, operation.LocalName + "Response", null), ns, operation.LocalName + "Result", null);
		}

		private static XmlElement Add(XmlElement parent, string ns, string localName, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(ns == DataModel.M ? "m" : "", localName, ns);
			if (text != null)
			{
				element.InnerText = text;
			}
			return (XmlElement)parent.AppendChild(element);
		}

		private static XmlElement First(XmlElement parent, string localName)
		{
			foreach (XmlElement element in DataModel.Elements(parent))
			{
				if (localName == null || element.LocalName == localName)
				{
					return element;
				}
			}
			return null;
		}
	}
}
