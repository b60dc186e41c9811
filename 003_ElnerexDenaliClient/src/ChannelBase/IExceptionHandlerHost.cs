/*
 * Declares callbacks for reporting domain errors in three kinds: web transport failures, SOAP
 * faults from the server, and any other exception as fatal.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// Internal interface used to handle errors within the domain.
	/// </summary>
	interface IExceptionHandlerHost
	{
		/// <summary>
		/// Receives the transport status and the HTTP status alongside the exception itself.
		/// </summary>
		void HandleWebException(
			object state,
			Guid casuality,
			WebExceptionStatus webExceptionStatus,
			HttpStatusCode httpStatusCode, 
			WebException e );

		void HandleApplicationException(
			object state, 
			Guid casuality,
            ApplicationExceptionType type, 
			SoapException e );

		void HandleFatalException( object state, Guid casuality, Exception e );
    }
}
