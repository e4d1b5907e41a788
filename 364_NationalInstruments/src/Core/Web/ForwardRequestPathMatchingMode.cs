namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Specifies how the service locator determines if a request path should be forwarded.
	/// </summary>
	public enum ForwardRequestPathMatchingMode
	{
		/// <summary>
		/// Only forwards the request if the request path exactly matches a service key
		/// </summary>
		MatchWholeRequest,

		/// <summary>
		/// Forwards the request if the request path starts with a service key
		/// </summary>
		MatchRequestStart
	}
}
