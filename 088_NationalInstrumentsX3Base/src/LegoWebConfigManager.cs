/*
 * Supplies the app's web configuration by combining a downloaded, cached XML file with a default
 * file on disk, both named per editor language. The LegoAppConfig property lazily builds a
 * SafeLegoAppConfig that prefers the downloaded config and falls back to the default.
 * DownloadWebConfig fetches a fresh copy asynchronously, writes it to a temporary file, parses it
 * and checks its locale. It then moves the file over the cache file, saves four values to
 * preferences and clears the cached wrapper. All configs are static, shared by every instance
 * under _legoAppConfigLock.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Net;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
    [Export(typeof(LegoWebConfigManager))]
    [PartMetadata("ForRootCatalog", null)]
    public class LegoWebConfigManager
    {
        /// <summary>
        /// Guards the static config fields between readers of LegoAppConfig and the download
        /// callback, which can run on a thread-pool thread.
        /// </summary>
        static object _legoAppConfigLock = new object();
        /// <summary>
        /// Cached merged view. Null means the next read of LegoAppConfig rebuilds it from the
        /// current downloaded and default configs.
        /// </summary>
        static ILegoAppConfig _legoAppConfig;
        static LegoAppConfig _downloadedLegoAppConfig;
        static LegoAppConfig _defaultAppConfig;
        /// <summary>
        /// Text of the last document that either TryParseFile overload loaded.
        /// HandleFileParseException logs it, so a failure shows the previously loaded document, not
        /// the one that failed.
        /// </summary>
        static string _xdocumentStream;
        static string _xdocumentPath;

        [Import]
        public IClient Client { get; set; }

        [Import]
        public IX3Editor X3Editor { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        [Import]
        public VersionProvider VersionProvider { get; set; }

        internal ILegoAppConfig LegoAppConfig
        {
            get
            {
                lock(_legoAppConfigLock)
                {
                    // Rebuilt only on first use or after a successful download resets it. The
                    // cache file is read only if nothing was downloaded this session. A parse or
                    // locale failure leaves _downloadedLegoAppConfig null, so the wrapper then
                    // relies on the default config alone.
                    if (_legoAppConfig == null)
                    {
                        LegoAppConfig config;
                        if (_downloadedLegoAppConfig == null && File.Exists(DownloadedLegoConfigFilePath) && TryParseFile(DownloadedLegoConfigFilePath, out config))
                            _downloadedLegoAppConfig = config;
                        _legoAppConfig = new SafeLegoAppConfig(_downloadedLegoAppConfig, DefaultAppConfig);
                    }
                }
                return _legoAppConfig;
            }
        }
        void SavePreferences(LegoAppConfig config)
        {
            PreferencesManager.KillSwitchString = config.KillSwitch;
            PreferencesManager.KillSwitchLoadError = config.KillSwitchText;
            PreferencesManager.MinimumAllowedVersion = config.MinimumVersion;
            PreferencesManager.MinimumVersionLoadError = config.MinimumVersionText;
        }
        string DownloadedLegoConfigFolderPath
        {
            get
            {
                return Client.AbsolutizePath(Pseudopaths.CachedConfigDirectory);
            }
        }
        string DownloadedLegoConfigFilePath
        {
            get
            {
                // Cache file name per language: for example, a LanguageString of de appends
                // .de.xml. It uses the raw editor language, while the URL and the locale check use
                // the mapped UrlLanguageString.
                return Client.AbsolutizePath(Pseudopaths.CachedConfigFile + "." + X3Editor.LanguageString + ".xml");
            }
        }
        Uri WebConfigUrl
        {
            get
            {
                // Education builds use the education base path and others use the retail one. Both
                // append the app version and the mapped language, so for version 1.2 the URL ends
                // with /1.2/ followed by that language string.
                string webConfigFile = ConfigTokens.EducationVersion ? Pseudopaths.EducationWebConfigFile + "/" + this.VersionProvider.Version.ToString() + "/" + UrlLanguageString
                                                         : Pseudopaths.RetailWebConfigFile + "/" + this.VersionProvider.Version.ToString() + "/" + UrlLanguageString;

                return new Uri(webConfigFile);
            }
        }
        string UrlLanguageString
        {
            get
            {
                return Pseudopaths.MapLanguage(X3Editor.LanguageString);
            }
        }
        LegoAppConfig DefaultAppConfig
        {
            get
            {
                // Loaded once and reached from LegoAppConfig under the lock. A missing file gives
                // a null stream, XDocument.Load throws on it, and the failure is logged. That
                // leaves _defaultAppConfig null, so the next access retries. On a locale mismatch
                // the parsed config is still stored, because the out value is assigned before the
                // check.
                if (_defaultAppConfig == null)
                {
                    using (Stream config = GetDefaultConfigStream())
                    {
                        if (!TryParseFile(config, out _defaultAppConfig))
                        {
                            X3Log.DebugLog.ReportError(new Exception(), "LegoWebConfigManager.DefaultAppConfig throwing FileLoadException: Error getting default web config.");
                        }
                    }
                }
                return _defaultAppConfig;
            }
        }
        /// <summary>
        /// Returns null when the per-language default file does not exist. The caller disposes any
        /// stream returned.
        /// </summary>
        Stream GetDefaultConfigStream()
        {
            Stream defaultConfigStream = null;
            string path = Client.AbsolutizePath(Pseudopaths.DefaultConfigFilePath + "." + X3Editor.LanguageString + ".xml");
            if (File.Exists(path))
            {
                defaultConfigStream = Client.OpenRead(path);
            }

            return defaultConfigStream;
        }

        internal void DownloadWebConfig(Action callBackAfterConfigLoads)
        {
            Directory.CreateDirectory(DownloadedLegoConfigFolderPath);

            HttpWebRequest myHttpWebRequest = null;

            myHttpWebRequest = (HttpWebRequest)WebRequest.Create(WebConfigUrl);
            myHttpWebRequest.Method = "GET";
            myHttpWebRequest.Accept = "application/xml";
            // The GUID name keeps a partly written download apart from the cache file. The cache
            // file is replaced only after the download parses and passes the locale check.
            string tempFilePath = Path.Combine(DownloadedLegoConfigFolderPath, Guid.NewGuid().ToString());

            // callBackAfterConfigLoads is called on the success path inside the lock, or from
            // finally while success is still false. This way a failed download also signals the
            // caller.
            myHttpWebRequest.BeginGetResponse(delegate(IAsyncResult result)
            {
                bool success = false;
                try
                {
                    HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.EndGetResponse(result);

                    if (response == null)
                        throw new AccessViolationException("Null response to HttpWebRequest");

                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // The lock spans the write, parse, file swap and reset, so a concurrent
                        // read cannot rebuild the wrapper from a half-replaced cache. The caller's
                        // callback also runs while this lock is held.
                        lock (_legoAppConfigLock)
                        {
                            try
                            {
                                CacheConfigStream(responseStream, tempFilePath);
                                LegoAppConfig legoAppConfig;
                                if (TryParseFile(tempFilePath, out legoAppConfig))
                                {
                                    try
                                    {
                                        // The old file is deleted first because File.Move fails
                                        // when the destination exists.
                                        if (File.Exists(DownloadedLegoConfigFilePath))
                                           File.Delete(DownloadedLegoConfigFilePath);
                                        File.Move(tempFilePath, DownloadedLegoConfigFilePath);
                                        SavePreferences(legoAppConfig);
                                        _downloadedLegoAppConfig = legoAppConfig;
                                        // The next read of LegoAppConfig wraps the new config
                                        // without rereading the cache file, since
                                        // _downloadedLegoAppConfig is now set.
                                        _legoAppConfig = null;
                                        // Set before the callback runs, so if the callback throws,
                                        // the finally block does not call it a second time.
                                        success = true;
                                        if (callBackAfterConfigLoads != null)
                                            callBackAfterConfigLoads();
                                        X3Log.DebugLog.WriteLine("Successfully loaded config file {0}", WebConfigUrl);
                                    }
                                    catch (Exception ex)
                                    {
                                        X3Log.DebugLog.WriteLine("Could not delete or move Lego App Config. " + ex.Message + "\n" + ex.StackTrace);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                X3Log.DebugLog.WriteLine("Error downloading online App Config. " + ex.Message + "\n" + ex.StackTrace);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    X3Log.DebugLog.WriteLine("Error downloading file Lego App Config. " + ex.Message + "\n" + ex.StackTrace);
                }
                finally
                {
                    // Removes the temporary file when parsing, the locale check or the move
                    // failed. After a successful move the file no longer exists at this path.
                    if (File.Exists(tempFilePath))
                        File.Delete(tempFilePath);
                    if (!success && callBackAfterConfigLoads != null)
                        callBackAfterConfigLoads();
                }
            }, null);

        }
        void CacheConfigStream(Stream stream, string tempFilePath)
        {
            using (Stream fileStream = File.OpenWrite(tempFilePath))
            {
                stream.CopyTo(fileStream);
                fileStream.Close();
            }
        }
        bool TryParseFile(Stream fileStream, out LegoAppConfig legoAppConfig)
        {
            XDocument xDocument;
            try
            {
                xDocument = XDocument.Load(fileStream);
                _xdocumentStream = xDocument.ToString();
            }
            catch (Exception ex)
            {
                legoAppConfig = null;
                HandleFileParseException(ex, "FileStream " + fileStream);
                return false;
            }
            legoAppConfig = new LegoAppConfig(xDocument);
            // The parsed config is returned through the out parameter even when the locale check
            // fails, so callers must test the return value.
            return IsCorrectLocale(legoAppConfig.Locale);

        }
        bool TryParseFile(string filePath, out LegoAppConfig legoAppConfig)
        {
            XDocument xDocument;
            try
            {
                using (var fileStream = File.OpenRead(filePath))
                {
                    xDocument = XDocument.Load(fileStream);
                    _xdocumentStream = xDocument.ToString();
                }
            }
            catch (Exception ex)
            {
                legoAppConfig = null;
                HandleFileParseException(ex, "filePath " + filePath);
                return false;
            }
            legoAppConfig = new LegoAppConfig(xDocument);
            return IsCorrectLocale(legoAppConfig.Locale);
        }

        bool IsCorrectLocale(string locale)
        {
            // Compares against the mapped language without regard to case, so a locale of EN-US
            // matches en-us. A null or empty locale never matches.
            return !string.IsNullOrEmpty(locale) && locale.ToLower() == UrlLanguageString.ToLower();
        }
        /// <summary>
        /// Logs the error with the last loaded document text. A failure while logging is itself
        /// logged instead of being thrown.
        /// </summary>
        static void HandleFileParseException(Exception ex, string source)
        {
            try
            {
                X3Log.DebugLog.WriteLine(ex.Message + "\nError loading Lego App Config xml document called via " + source + "\n " + _xdocumentStream + "\n");
            }
            catch (Exception ex2)
            {
                X3Log.DebugLog.WriteLine(ex2.Message + "\nError Writing Log Report in function TryParse for FileStream");
            }
        }

    }
}
