namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Provides the port of the HTTP service locator
	/// </summary>
	public interface IHttpServiceLocatorPortProvider
	{
		/// <summary>
		/// Gets the port of the HTTP service locator
		/// </summary>
		int Port { get; }
	}
}
