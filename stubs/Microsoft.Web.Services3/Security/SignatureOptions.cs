// Stands in for WSE 3.0's SignatureOptions: which parts of a message a signature covers.
using System;

namespace Microsoft.Web.Services3.Security
{
	[Flags]
	public enum SignatureOptions
	{
		IncludeSoapBody = 1
	}
}
