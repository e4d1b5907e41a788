namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Holds the default port of the service locator
	/// </summary>
	public static class DefaultServiceLocatorPort
	{
		/// <summary>
		/// The default port number
		/// </summary>
		public const int PortNumber = 3580;
	}
}
