/*
 * Exposes a set of web addresses that are read lazily from an XML file opened through the imported
 * client. Each property getter first calls LoadURLs. On its first call, LoadURLs parses the file,
 * maps the editor's language string to a locale and resolves every address by key for that locale.
 * Later calls return the cached fields. The MEF imports must be satisfied before any property is
 * read, because LoadURLs dereferences Client and X3Editor.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using X3Localization = NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Base
{
	[Export(typeof(ConfigUrls))]
	[PartMetadata("ForRootCatalog", null)]
	public class ConfigUrls
	{
		/// <summary>
		/// Set before the file is opened, so if opening or parsing throws, later calls do not try
		/// again and the fields keep their current values.
		/// </summary>
		private bool _loadedURLs = false;
		private string _softwareUpdateURL;
		private string _firmwareUpdateURL;
		private string _communityShareURL;
		private string _giveFeedbackURL;
		private string _cookiePolicy;
		private string _privacyPolicy;
		/// <summary>
		/// Null when the editor's language string has no LocaleMapping entry, because TryGetValue
		/// writes the default value on a miss.
		/// </summary>
		private string _mappedLocale;

		public string SoftwareUpdateURL
		{
			get
			{
				LoadURLs();
				return _softwareUpdateURL;
			}
		}

		public string FirmwareUpdateURL
		{
			get
			{
				LoadURLs();
				return _firmwareUpdateURL;
			}
		}

		public string CommunityShareURL
		{
			get
			{
				LoadURLs();
				return _communityShareURL;
			}
		}

		public string GiveFeedbackURL
		{
			get
			{
				LoadURLs();
				return _giveFeedbackURL;
			}
		}

		public string CookiePolicy
		{
			get
			{
				LoadURLs();
				return _cookiePolicy;
			}
		}

		public string PrivacyPolicy
		{
			get
			{
				LoadURLs();
				return _privacyPolicy;
			}
		}

		public string MappedLocale
		{
			get
			{
				LoadURLs();
				return _mappedLocale;
			}
		}

		[Import]
		public ConfigTokens ConfigTokens { get; set; }

		[Import]
		public NationalInstruments.X3.ClientInterfaces.IClient Client { get; set; }

		[Import]
		public NationalInstruments.X3.PluginInterfaces.IX3Editor X3Editor { get; set; }

		public void LoadURLs()
		{
			if (!_loadedURLs)
			{
				_loadedURLs = true;
				using (Stream urlsContentStream = Client.OpenRead(NationalInstruments.X3.ClientInterfaces.Pseudopaths.UrlsFile))
				{
					// Element returns null for a missing node, so a file without UrlInfo, Urls or
					// LocaleMappings makes the chained calls below throw.
					XDocument doc = XDocument.Load(urlsContentStream);
					Dictionary<string, string> configUrlKeyValues =
						NationalInstruments.X3.Shared.ConfigUrlsUtility.CreateDictionaryFromXElementKeyValuePairs(
							doc.Element("UrlInfo").Element("Urls").Elements("Url"));
					Dictionary<string, string> configLocaleMappingValues =
						NationalInstruments.X3.Shared.ConfigUrlsUtility.CreateDictionaryFromXElementKeyValuePairs(
							doc.Element("UrlInfo").Element("LocaleMappings").Elements("LocaleMapping"));

					// The locale must be resolved before the lookups below, because each of them
					// receives it.
					configLocaleMappingValues.TryGetValue(X3Editor.LanguageString, out _mappedLocale);

					// Each address is looked up by its fixed key in the same dictionary with the
					// same locale.
					_firmwareUpdateURL = NationalInstruments.X3.Shared.ConfigUrlsUtility.GetUrlForKey("firmwareupdate", configUrlKeyValues, _mappedLocale);
					_softwareUpdateURL = NationalInstruments.X3.Shared.ConfigUrlsUtility.GetUrlForKey("softwareupdate", configUrlKeyValues, _mappedLocale);
					_communityShareURL = NationalInstruments.X3.Shared.ConfigUrlsUtility.GetUrlForKey("share", configUrlKeyValues, _mappedLocale);
					_giveFeedbackURL = NationalInstruments.X3.Shared.ConfigUrlsUtility.GetUrlForKey("feedback", configUrlKeyValues, _mappedLocale);
					_cookiePolicy = NationalInstruments.X3.Shared.ConfigUrlsUtility.GetUrlForKey("cookieinfo", configUrlKeyValues, _mappedLocale);
					_privacyPolicy = NationalInstruments.X3.Shared.ConfigUrlsUtility.GetUrlForKey("privacypolicy", configUrlKeyValues, _mappedLocale);
				}
			}
		}
	}
}
