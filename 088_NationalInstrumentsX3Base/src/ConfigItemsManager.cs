using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Shared;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.X3.Base
{
	[PartMetadata("ForRootCatalog", null)]
	[Export(typeof(ConfigItemsManager))]
	public class ConfigItemsManager
	{
		/// <summary>
		/// The order matches the load order in InitializeConfig: each later source that succeeds
		/// replaces the earlier one.
		/// </summary>
		public enum ConfigSource
		{
			Default,
			Cache,
			Web
		}

		[Import]
		public IClient Client { get; set; }

		[Import]
		public IX3Editor X3Editor { get; set; }

		[Import]
		public VersionProvider VersionProvider { get; set; }

		[Import]
		public ConfigTokens ConfigTokens { get; set; }

		public ConfigSource LoadedConfigSource { get; set; } // Configs are loaded from one of three sources: default (embedded in app), cached , or web. 

		public Config Config { get; set; } // this is THE Config entity, used throughout the code

		/// <summary>
		/// SafeConfig is built only from the embedded default file and is never replaced by a
		/// cached or web config.
		/// </summary>
		public Config SafeConfig { get; set; } // this is a copy of the default config

		#region URIs

		private string CachedConfigFolderPath
		{
			// The cache folder is per app version, so a config cached by one version is never read
			// by another.
			get { return Client.AbsolutizePath(Path.Combine(Pseudopaths.CachedConfigDirectory, VersionProvider.Version.ToString())); }
		}

		private string CachedConfigFilePath
		{
			get
			{
				return
					Client.AbsolutizePath(
						Path.Combine(CachedConfigFolderPath, Pseudopaths.EducationRetailFolderName) + "." + X3Editor.LanguageString + ".xml");
			}
		}

		private string DefaultConfigFilePath
		{
			get
			{
				return Client.AbsolutizePath(Pseudopaths.DefaultConfigFilePath + "." + X3Editor.LanguageString + ".xml");
			}
		}

		// This is the portion of the URL that refers to the locale, or language.
		private string UrlLanguageString
		{
			get { return Pseudopaths.MapLanguage(X3Editor.LanguageString); }
		}

		private Uri WebConfigUrl
		{
			get
			{
				// For example: education base + "/win/" + version + "/" + mapped language. Only
				// the base part differs between editions.
				string url = (ConfigTokens.EducationVersion
					              ? Pseudopaths.EducationWebConfigFile + "/"
						              + (Helpers.IsMac ? "osx" : "win") + "/"
						              + VersionProvider.Version + "/"
						              + UrlLanguageString
					              : Pseudopaths.RetailWebConfigFile + "/" +
						              (Helpers.IsMac ? "osx" : "win") + "/"
						              + VersionProvider.Version + "/"
						              + UrlLanguageString);

				return new Uri(url);
			}
		}

		#endregion

		/// <summary>
		/// Loads the default config, then the cached one if present. Each successful parse replaces
		/// Config. Passing a null callback skips the web download entirely.
		/// </summary>
		public void InitializeConfig(Action callback)
		{
			// this is what the system defaults to until the web loads the real config

			if (TryParseFile(DefaultConfigFilePath, ConfigSource.Default))
			{
				LoadedConfigSource = ConfigSource.Default;
			}

			// A parse that reads the XML but fails the locale check leaves Config and
			// LoadedConfigSource as they were.
			if (File.Exists(CachedConfigFilePath) && TryParseFile(CachedConfigFilePath, ConfigSource.Cache))
			{
				LoadedConfigSource = ConfigSource.Cache;
			}

			if (callback != null)
			{
				// The callback runs on the response thread once the download finishes, whether it
				// succeeds or fails.
				DownloadWebConfig(callback);
			}
		}

		internal void DownloadWebConfig(Action callback)
		{
			// The folder must exist before the temp file is written there.
			Directory.CreateDirectory(CachedConfigFolderPath);

			var request = (HttpWebRequest) WebRequest.Create(WebConfigUrl);

			request.Method = "GET";
			request.Accept = "application/xml";

			// The temp name is a fresh Guid, so concurrent downloads cannot collide with each
			// other or with the cached file.
			string tempFilePath = Path.Combine(CachedConfigFolderPath, Guid.NewGuid().ToString());

			request.BeginGetResponse(
				result =>
					{
						try
						{
							var webResponse = (HttpWebResponse) request.EndGetResponse(result);
							if (webResponse == null)
							{
								throw new AccessViolationException("Null response to HttpWebRequest");
							}

							using (Stream responseStream = webResponse.GetResponseStream())
							{
								try
								{
									// Instead of writing the responseStream straight to file, 
									// write to a temp file in the cache dir, and call TryParseFile on it. 
									// if that succeeds, and only if it succeeds, do we write it to disk as our locale config. 
									CreateTempCacheFromStream(responseStream, tempFilePath);

									// Config is replaced by the downloaded content only when this
									// check passes on locale.
									if (TryParseFile(tempFilePath, ConfigSource.Web))
									{
										LoadedConfigSource = ConfigSource.Web;

										// write the temp file to the final location
										// To be safe, we delete the cached config before moving temp file to cached config file path. 
										try
										{
											// delete final location file if present in prep for move.
											if (File.Exists(CachedConfigFilePath))
											{
												// File.Move throws if the target already exists, so
												// the old file must be deleted first.
												File.Delete(CachedConfigFilePath);
											}

											// move temp file to its permanent home 
											File.Move(tempFilePath, CachedConfigFilePath);

											if (callback != null)
											{
												callback();
											}

											DebugLog.WriteLine("Successfully loaded config file {0}", WebConfigUrl);
										}
										catch (Exception ex)
										{
											DebugLog.WriteLine("Error deleting or moving cached web config file: " + ex.Message);
											HandleWebConfigDownloadError(callback, tempFilePath);
										}
									}
									else
									{
										DebugLog.WriteLine("Failed to parse downloaded web config file");
										HandleWebConfigDownloadError(callback, tempFilePath);
									}
								}
								catch (Exception ex)
								{
									DebugLog.WriteLine("Error creating temp cache web config file: " + ex.Message);
									HandleWebConfigDownloadError(callback, tempFilePath);
								}
							}
						}
						catch (Exception ex)
						{
							DebugLog.WriteLine("Error downloading file Lego App Config: " + ex.Message);
							HandleWebConfigDownloadError(callback, tempFilePath);
						}
					}, null);
		}

		/// <summary>
		/// Removes any leftover temp file and still calls the callback, so callers always get
		/// exactly one notification.
		/// </summary>
		private static void HandleWebConfigDownloadError(Action callback, string tempFilePath)
		{
			if (File.Exists(tempFilePath))
			{
				File.Delete(tempFilePath);
			}

			if (callback != null)
			{
				callback();
			}
		}

		private void CreateTempCacheFromStream(Stream stream, string tempFilePath)
		{
			using (Stream destination = File.OpenWrite(tempFilePath))
			{
				stream.CopyTo(destination);
				destination.Close();
			}
		}

		/// <summary>
		/// The comparison ignores case. A null or empty locale is always treated as wrong.
		/// </summary>
		private bool IsCorrectLocale(string locale)
		{
			// locale in the config file might be "pt" or whatever. for comparison's sake, we have to map it to the language string for the comparison. 
			return (!string.IsNullOrEmpty(locale) && locale.ToLower() == UrlLanguageString.ToLower());
		}

		private bool TryParseFile(string filePath, ConfigSource source)
		{
			XDocument xDocument;
			try
			{
				using (FileStream configFileStream = File.OpenRead(filePath))
				{
					xDocument = XDocument.Load(configFileStream);
				}
			}
			catch (Exception ex)
			{
				DebugLog.WriteLine(ex.Message + "\nError loading Lego App Config xml document called via filePath " + filePath);
				return false;
			}

			// The default file is the only source that sets SafeConfig.
			if (source == ConfigSource.Default)
			{
				SafeConfig = new Config(xDocument);
			}

			var config = new Config(xDocument);

			// Returns true only if the file parsed and its locale matches the current language. A cached
			// or downloaded config of another locale leaves Config as it was; the default is always taken.
			bool isCorrectLocale = IsCorrectLocale(config.Locale);
			if (isCorrectLocale || source == ConfigSource.Default)
			{
				Config = config;
			}

			return isCorrectLocale;
		}
	}

	public class Config
	{
		public string Locale { get; set; }

		public string SoftwareLatestVersion { get; set; }

		public string SoftwareUpdateURL { get; set; }

		public string FirmwareLatestVersion { get; set; }

		public string FirmwareUpdateURL { get; set; }

		public string MinimumVersion { get; set; }

		public string KillSwitch { get; set; }

		public string MinimumVersionText { get; set; }

		public string KillSwitchText { get; set; }

		public string WhatsNewTitle { get; set; }

		public string WhatsNewUpdateVersion { get; set; }

		public string WhatsNewDontShowAgainText { get; set; }

		public string WhatsNewURL { get; set; }

		public string WhatsNewShowTeacherOnly { get; set; }

		public string HelpContents { get; set; }

		public string HelpSupport { get; set; }

		public string CookiePolicy { get; set; }

		public string PrivacyPolicy { get; set; }

		public string CommunityShareURL { get; set; }

		public string GiveFeedbackURL { get; set; }

		public string UserGuideURL { get; set; }

		public Config(XDocument xDocument)
		{
			// A missing config, app-specifics, defaults or locale element throws here. Callers
			// must catch this, because TryParseFile guards only the load step.
			var items =
				ConfigItemsUtility.CreateDictionaryFromXElementKeyValuePairs(
					xDocument.Element("config").Element("app-specifics").Elements());

			Locale = xDocument.Element("config").Element("defaults").Element("locale").Value;

			SoftwareLatestVersion = ConfigItemsUtility.GetItemForKey("availableAppVersion", items);
			SoftwareUpdateURL = ConfigItemsUtility.GetItemForKey("appUpdateURL", items);
			FirmwareLatestVersion = ConfigItemsUtility.GetItemForKey("availableFirmwareVersion", items);
			FirmwareUpdateURL = ConfigItemsUtility.GetItemForKey("firmwareUpdateURL", items);
			MinimumVersion = ConfigItemsUtility.GetItemForKey("minimumVersion", items);
			KillSwitch = ConfigItemsUtility.GetItemForKey("killSwitch", items);
			MinimumVersionText = ConfigItemsUtility.GetItemForKey("minimumVersionText", items);
			KillSwitchText = ConfigItemsUtility.GetItemForKey("killSwitchText", items);
			WhatsNewTitle = ConfigItemsUtility.GetItemForKey("whatsNewTitle", items);
			WhatsNewUpdateVersion = ConfigItemsUtility.GetItemForKey("whatsNewUpdateVersion", items);
			WhatsNewDontShowAgainText = ConfigItemsUtility.GetItemForKey("whatsNewDontShowAgainText", items);
			WhatsNewURL = ConfigItemsUtility.GetItemForKey("whatsNewURL", items);
			WhatsNewShowTeacherOnly = ConfigItemsUtility.GetItemForKey("whatsNewTeacherOnly", items);
			HelpContents = ConfigItemsUtility.GetItemForKey("helpcontents", items);
			HelpSupport = ConfigItemsUtility.GetItemForKey("helpSupport", items);
			CookiePolicy = ConfigItemsUtility.GetItemForKey("cookiePolicy", items);
			PrivacyPolicy = ConfigItemsUtility.GetItemForKey("privacyPolicy", items);
			CommunityShareURL = ConfigItemsUtility.GetItemForKey("share", items);
			GiveFeedbackURL = ConfigItemsUtility.GetItemForKey("feedback", items);
			UserGuideURL = ConfigItemsUtility.GetItemForKey("userGuide", items);
		}
	}
}
