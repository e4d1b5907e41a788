using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// A web server hosted within the application.
	/// </summary>
	public interface IInApplicationWebServer
	{
		/// <summary>
		/// Builds the URI of a resource served by the web server.
		/// </summary>
		/// <param name="path">Path of the resource.</param>
		/// <returns>The URI of the resource.</returns>
		Uri BuildResourceUri(string path);

		/// <summary>
		/// Registers dynamic content with the web server.
		/// </summary>
		/// <param name="dynamicContent">The content to serve.</param>
		/// <param name="extension">The file extension of the content.</param>
		/// <param name="oneTimeUse">Whether the content can be requested only once.</param>
		/// <returns>The URI of the content.</returns>
		Uri RegisterDynamicContent(string dynamicContent, string extension, bool oneTimeUse);

		/// <summary>
		/// Unregisters dynamic content from the web server.
		/// </summary>
		/// <param name="dynamicContentUri">The URI of the content.</param>
		/// <returns>True if the content was unregistered; false otherwise.</returns>
		bool UnregisterDynamicContent(Uri dynamicContentUri);
	}
}
