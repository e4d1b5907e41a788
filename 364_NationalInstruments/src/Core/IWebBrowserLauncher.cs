using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Launches the web browser.
	/// </summary>
	internal interface IWebBrowserLauncher
	{
		/// <summary>
		/// Opens the specified URI in the web browser.
		/// </summary>
		/// <param name="uri">The URI to open.</param>
		void LaunchWebBrowser(Uri uri);

		/// <summary>
		/// Opens the web browser and searches for the term using the default search engine.
		/// </summary>
		/// <param name="searchTerm">The term to search for.</param>
		void LaunchWebBrowserAndSearchUsingDefaultSearchEngine(string searchTerm);
	}
}
