/*
 * Passes client exceptions to the domain host through BeginInvoke on a Windows Forms control, so
 * the caller does not wait for the host. Each handler unwraps a ClientState to its inner State and
 * flattens the exception chain into message and stack-trace text. Each handler skips the host call
 * when the control is null or disposed. Web and fatal exceptions are logged first, at debug and
 * error level; application exceptions are not logged here.
 */
using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.XPath;
using System.Text;

using System.Windows.Forms;
using Elnerex.Denali.Client.ChannelBase;
using System.Collections.Generic;

namespace Elnerex.Denali.Client
{
	/// <summary>
	/// Forwards client exceptions to the domain host on the UI thread.
	/// </summary>
	sealed class ClientExceptionHandler : IExceptionHandlerHost
	{
		/// <summary>
		/// Fault code name that GetExceptionType treats as an expired message.
		/// </summary>
		private const String FatalExceptionMessageExpired = "MessageExpired";

		IClientLogWriter _clientLogWriter;
		IDomainHost _host;
		Control _invokeControl;

		// ---------------------------------------------------------------------
		internal ClientExceptionHandler(Control invokeControl, IDomainHost host, IClientLogWriter clientLogWriter)
		{
			_invokeControl = invokeControl;
			_host = host;
			_clientLogWriter = clientLogWriter;
		}

		#region IExceptionHandlerHost Members

		public void HandleWebException(object state, Guid casuality, WebExceptionStatus webExceptionStatus, HttpStatusCode httpStatusCode, WebException e)
		{
			_clientLogWriter.LogException(e, LogLevel.LogDebug);
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				// A non-null state must be a ClientState, or the cast throws InvalidCastException
				// on the calling thread.
				ClientState clientState = state != null ? (ClientState)state : null;
				object stateToPass = clientState != null ? clientState.State : null;
				OnWebException invokeDelegate = new OnWebException(_host.OnWebException);
				// The status and code are cast to the host's own enum types, keeping their numeric
				// values; the array order matches the OnWebException signature.
				object[] args = new object[] { stateToPass, casuality, (MjWebExceptionStatus)webExceptionStatus, (MjHttpStatusCode)httpStatusCode, GetExceptionMessage(e), GetExceptionStackTrace(e) };
				_invokeControl.BeginInvoke(invokeDelegate, args);
			}
		}

		public void HandleApplicationException(object state, Guid casuality, ApplicationExceptionType type, SoapException e)
		{
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				ClientState clientState = state != null ? (ClientState)state : null;
				object stateToPass = clientState != null ? clientState.State : null;
				OnApplicationException invokeDelegate = new OnApplicationException(_host.OnApplicationException);
				object[] args = new object[] { stateToPass, casuality, type, GetExceptionMessage(e), GetExceptionStackTrace(e) };
				_invokeControl.BeginInvoke(invokeDelegate, args);
			}
		}

		public void HandleFatalException(object state, Guid casuality, Exception e)
		{
			_clientLogWriter.LogException(e, LogLevel.LogError);
			if (_invokeControl != null && !_invokeControl.IsDisposed)
			{
				ClientState clientState = state != null ? (ClientState)state : null;
				object stateToPass = clientState != null ? clientState.State : null;

				OnFatalException invokeDelegate = new OnFatalException(_host.OnFatalException);
				object[] args = new object[] { stateToPass, casuality, GetExceptionMessage(e), GetExceptionStackTrace(e), GetExceptionType(e) };
				_invokeControl.BeginInvoke(invokeDelegate, args);
			}
		}

		#endregion

		// ---------------------------------------------------------------------
		internal static FatalExceptionType GetExceptionType(Exception e)
		{
			// An expired message takes priority. It is detected only when the inner exception is a
			// SoapException whose fault code name matches the constant, or whose own inner
			// exception's message contains either WSE code.
			if (e.InnerException != null)
			{
				SoapException soapException = e.InnerException as SoapException;
				if (soapException != null)
				{
					Exception innerInnerException = e.InnerException.InnerException;
					if (soapException.Code.Name == FatalExceptionMessageExpired || (innerInnerException != null && (innerInnerException.Message.Contains("WSE065") || innerInnerException.Message.Contains("WSE066"))))
					{
						return FatalExceptionType.MessageExpired;
					}
				}
			}

			// These type checks look only at the outer exception, so a UriFormatException wrapped
			// as an inner exception falls through to Fatal.
			if (e is UriFormatException)
			{
				return FatalExceptionType.UriFormat;
			}

			if (e is System.Security.SecurityException)
			{
				return FatalExceptionType.Security;
			}

			return FatalExceptionType.Fatal;
		}

		// ---------------------------------------------------------------------
		internal static String GetExceptionMessage(Exception e)
		{
			// The stack yields the innermost message first. For example, an outer "A" wrapping "B"
			// gives "B", a blank line, "A", a blank line.
			Exception localException = e;
			Stack<String> exceptionMessageStack = new Stack<String>();
			while (localException != null)
			{
				exceptionMessageStack.Push(localException.Message);
				localException = localException.InnerException;
			}

			StringBuilder exceptionStringBuilder = new StringBuilder();
			foreach (String message in exceptionMessageStack)
			{
				exceptionStringBuilder.Append(message).AppendLine().AppendLine();
			}

			return exceptionStringBuilder.ToString();
		}

		// ---------------------------------------------------------------------
		internal static String GetExceptionStackTrace(Exception e)
		{
			Exception localException = e;
			Stack<String> exceptionMessageStack = new Stack<String>();
			while (localException != null)
			{
				// An exception that was never thrown has a null StackTrace, and appending null
				// adds nothing, so its entry is only the line breaks.
				exceptionMessageStack.Push(localException.StackTrace);
				localException = localException.InnerException;
			}

			StringBuilder exceptionStringBuilder = new StringBuilder();
			foreach (String stringTrace in exceptionMessageStack)
			{
				exceptionStringBuilder.Append(stringTrace).AppendLine().AppendLine();
			}

			return exceptionStringBuilder.ToString();
		}

		private delegate void OnApplicationException(object state, Guid casuality, ApplicationExceptionType type, String message, String stackTrace);
		private delegate void OnFatalException(object state, Guid casuality, String message, String stackTrace, FatalExceptionType exceptionType);
		private delegate void OnWebException(object state, Guid casuality, MjWebExceptionStatus webExceptionStatus, MjHttpStatusCode statusCode, String message, String stackTrace);
	}
}
