using System;
using System.ComponentModel.Composition;
using System.Web;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.App
{
	/// <summary>
	/// Helper class that provides methods to open urls from editor and shell.
	/// Is the IOpenUrlHelper service that shell wants to import.
	/// </summary>
	[Export(typeof(IOpenUrlHelper))]
	[PartMetadata("ForRootCatalog", null)]
	public class OpenUrlHelper : IOpenUrlHelper
	{
		/// <summary>
		/// Prefix for a url in the EV3 help system.
		/// </summary>
		public const string HelpPrefix = "ev3Help://";
		/// <summary>
		/// Similar to the HelpPrefix, but instead of requesting ever page always through the 
		/// common ev3help page, with the index in the url as a fragment, get the specified page directly.
		/// </summary>
		public const string HelpDirectPrefix = "ev3HelpDirect://";
		/// <summary>
		/// Prefix url for requesting editor help pages directly.
		/// </summary>
		public const string HelpDirectEditorPrefix = "ev3HelpDirect://editor";
		/// <summary>
		/// Link to the EV3 help system - common page
		/// </summary>
		public const string HelpContentsUrl = "ev3Help://editor";
		/// <summary>
		/// Prexix url for the editor help
		/// </summary>
		public const string HelpEditorUrlPrefix = "ev3Help://editor";
		/// <summary>
		/// Prefix url for the Blocks help
		/// </summary>
		public const string HelpBlocksUrlPrefix = "ev3Help://blocks";
		/// <summary>
		/// Main URL for blocks help
		/// </summary>
		public const string HelpBlocksMainUrl = "ev3Help://blocks/LEGO";
		/// <summary>
		/// Requires the query be appened after
		/// </summary>
		public const string HelpContentsMainPageUrl = "ev3Help://editor/page.html?Path=";
		#region MEF Imports

		/// <summary>
		/// Gets or sets the service used to talk to the launcher.
		/// </summary>
		[Import]
		public IClient Client { get; set; }

		/// <summary>
		/// Gets or sets the service to get the current language string
		/// </summary>
		[Import]
		public IX3Editor X3Editor { get; set; }

		/// <summary>
		/// Gets or sets the ConfigItems object which stores item that are config based within EV3.
		/// </summary>
		[Import]
		public ConfigItems ConfigItems { get; set; }

		#endregion
		private static bool UrlHasPrefix(string url, string potentialPrefix)
		{
			// trim any / off the end of the prefix. We don't require it to end with a /, as there might
			// be cases when someone wants a url without a trailing / to be considered a member of the same url with one
			potentialPrefix = potentialPrefix.TrimEnd(new[] { '/' });

			// test if the url starts with the prefix. All the conditions after this just ensure that the 
			// prefix extends until the end of a path segment (i.e. it's not that "Google" is a prefix
			// of "Googletastic" - that has to be "Google/tastic" to be true
			return url.StartsWith(potentialPrefix, StringComparison.OrdinalIgnoreCase) && (url.Length == potentialPrefix.Length ||
				url[potentialPrefix.Length] == '/');
		}

		/// <summary>
		/// Returns whether the given url is a substring of the given master url, but discounting any trailing '/' characters.
		/// This is used so, for example, "ev3Help://editor/" can be recognized to be equivalent to "ev3Help://editor", but
		/// "ev3Help://editor/apps" is not.
		/// </summary>
		/// <param name="urlString"></param>
		/// <param name="masterUrlString"></param>
		/// <returns></returns>
		private static bool UrlIsEquivalentToMaster(string urlString, string masterUrlString)
		{
			if (UrlHasPrefix(urlString, masterUrlString))
			{
				return string.IsNullOrEmpty(urlString.Substring(masterUrlString.Length).TrimStart('/'));
			}

			return false;
		}

		/// <summary>
		/// To be called by whoever wants to open something via the browser
		/// </summary>
		/// <param name="urlString"></param>
		public void OpenUrl(string urlString)
		{
			// This segment goes between the web server address and the language segment when a
			// help page is fetched directly from the local web server.
			const string localizedMapping = "localizedMapping_B90BDB05-F70E-4B0B-8CEA-031DCF197215";

			// && binds tighter than ||, so this reads as (blocks page other than the main blocks
			// page) or (the user guide pdf). These pages are not shown through the HelpContents
			// page. They are loaded by language from the web server instead.
			bool helpLanguageSupportsIframe = true;
			if (UrlHasPrefix(urlString, HelpBlocksUrlPrefix) && !UrlHasPrefix(urlString, HelpBlocksMainUrl) ||
				urlString.Contains("ev3_user_guide.pdf"))
				helpLanguageSupportsIframe = false;

			if (UrlHasPrefix(urlString, HelpPrefix))
			{
				// if it's a shortcut to the help system itself, then make it go to the 
				// version that has language support. Otherwise, add in the appropriate info to
				// get the correct language and version
				bool urlIsShortcut = UrlIsEquivalentToMaster(urlString, HelpContentsUrl);
				if (urlIsShortcut)
					urlString = helpLanguageSupportsIframe ? ConfigItems.HelpContents : HelpContentsUrl;
				else
				{
					var query = urlString.Substring(HelpPrefix.Length);
					if (!string.IsNullOrEmpty(query))
					{
						string index = null;
						// Only the first '#' splits the url. "a.html#sec" gives query "a.html" and
						// index "sec". "a.html#" keeps the '#' but leaves index null. In "a#b#c"
						// the index is "b#c", which is encoded as one value.
						string[] querySplit = query.Split('#');
						if (querySplit.Length > 1)
						{
							int indexPos = query.IndexOf('#');
							if (query.Length > indexPos + 1)
							{
								index = query.Substring(indexPos + 1);
							}

							query = query.Substring(0, indexPos);
						}

						urlString = helpLanguageSupportsIframe ? ConfigItems.HelpContents + "/page.html?Path=" : HelpContentsMainPageUrl;
						urlString += HttpUtility.UrlEncode(query);
						if (querySplit.Length > 1)
						{
							urlString += "#";
						}
						if (index != null)
						{
							urlString += HttpUtility.UrlEncode(index);
						}
					}

				}
				if (!helpLanguageSupportsIframe)
				{
					// the full url to get there
					string webserverUrl = ((IFileSystemClient)Client).GetUriForWebserver(Pseudopaths.WebServerDirectory).AbsoluteUri;
					urlString = webserverUrl + localizedMapping + "/"+X3Editor.LanguageString +"/" + urlString.Substring(HelpPrefix.Length);
				}
			}
			else if (UrlHasPrefix(urlString, HelpDirectPrefix))
			{
				// Direct urls that cannot use the iframe skip page.html. The path after the prefix
				// is used as is, under the language folder.
				if (!helpLanguageSupportsIframe)
				{
					// the full url to get there
					string webserverUrl = ((IFileSystemClient)Client).GetUriForWebserver(Pseudopaths.WebServerDirectory).AbsoluteUri;
					urlString = webserverUrl + localizedMapping + "/" + X3Editor.LanguageString + "/" + urlString.Substring(HelpDirectPrefix.Length);
				}
				else
				{
					var query = urlString.Substring(HelpDirectPrefix.Length);
					if (!string.IsNullOrEmpty(query))
					{
						string index = null;
						string[] querySplit = query.Split('#');
						if (querySplit.Length > 1)
						{
							int indexPos = query.IndexOf('#');
							if (query.Length > indexPos + 1)
							{
								index = query.Substring(indexPos + 1);
							}

							query = query.Substring(0, indexPos);
						}
						urlString = ConfigItems.HelpContents + "/page.html?Path=";
						urlString += HttpUtility.UrlEncode(query);
						if (querySplit.Length > 1)
						{
							urlString += "#";
						}
						if (index != null)
						{
							urlString += HttpUtility.UrlEncode(index);
						}
					}
				}
			}
			// if the url starts with http, then assume it's ready for what the launcher wants, and just pass it along
			else if (!UrlHasPrefix(urlString, "http://") && !UrlHasPrefix(urlString, "https://"))
			{
				// otherwise assume it just needs http put in front of it, and send it off
				urlString = "http://" + urlString;
			}

			// With a null callback, the caller hears nothing about whether the launcher opened the
			// url or failed to.
			Client.IssueRequest(
				new OpenUrlRequest { UrlString = urlString },
				null
				);
		}
	}
}
