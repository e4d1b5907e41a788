/*
 * Tests the editor's start-up configuration against an X3Host, which gives a Root, writes files
 * under it and composes containers from it. The tests cover launcher token files and edition
 * markers read by ConfigTokens, the version file, the bundled and cached app configs chosen by
 * ConfigItemsManager, the urls file, auto-update, and font fallbacks. Most tests compose a
 * container and pull exports from it. Tests that write static preferences clear them in finally,
 * so the values do not carry over into other tests.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using Xunit;

namespace NationalInstruments.X3.Base.Tests
{
    /// <summary>
    /// The editor's start: the launcher's tokens and the install's marker files give the edition, the install gives the
    /// version, the app config (the bundled default, then the cached download) and the urls of the editor's language.
    /// </summary>
    public sealed class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// The marker the urls file puts where the mapped locale goes; ConfigUrls replaces it, as
        /// the share url assert shows.
        /// </summary>
        private const string LocalePlaceholder = "{A5AB126C-0B07-4948-900B-F2316D01D34D-mappedLocale}";
        /// <summary>
        /// xunit builds a new class instance for each fact, so every test gets its own host,
        /// disposed in Dispose.
        /// </summary>
        private readonly X3Host _host = new X3Host();

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void TheLauncherFilesAndTheEditionMarkersSetTheTokens()
        {
            string ini = X3Host.WriteLauncherFile("x3ini", "DefaultLanguageString=\"fr\" DoVectorPrinting=\"True\"");
            string config = X3Host.WriteLauncherFile("x3config", "RootDirectoryAbsolutePath=\"" + _host.Root + "\" DefaultLanguageString=\"de\" SocketServerPort=\"5123\"");
            _host.Write(Pseudopaths.EducationFilePath, string.Empty);
            _host.Write(Pseudopaths.TeacherFilePath, string.Empty);

            // Constructing ConfigTokens reads both launcher files and the marker files at once.
            var tokens = new ConfigTokens();

            Assert.True(tokens.EducationVersion);
            Assert.True(tokens.TeacherVersion);
            Assert.False(ConfigTokens.DataloggingVersion);
            Assert.False(X3Localizer.HasDatalogging);
            // The config file is read after the ini file: its token wins; the ini's other tokens stay.
            Assert.Equal("de", tokens.DefaultLanguageString);
            Assert.True(tokens.DoVectorPrinting);
            // The port comes back as the launcher's text, not as a number.
            Assert.Equal("5123", tokens.SocketServerPort);
            // Each launcher file is read once.
            Assert.False(File.Exists(ini));
            Assert.False(File.Exists(config));
        }

        [Fact]
        public void WithTheDeveloperMarkerTheStoredPreferenceDecidesTheEdition()
        {
            try
            {
                // This static preference outlives the test, so finally clears it whatever the
                // asserts do.
                PreferencesManager.EducationVersionStatic = false;
                Assert.False(ConfigTokens.DetermineIfEducationVersion(true, true));
                Assert.True(ConfigTokens.DetermineIfEducationVersion(true, false));
                PreferencesManager.EducationVersionStatic = true;
                Assert.False(ConfigTokens.DetermineIfEducationVersion(false, true));
            }
            finally
            {
                // Clearing by name returns the preference to unset for later tests.
                PreferencesHelper.ClearPreference(typeof(PreferencesManager), "EducationVersion");
            }
        }

        [Fact]
        public void TheEditorReadsItsVersionAndTheCachedAppConfigOverTheDefault()
        {
            _host.Write(Pseudopaths.VersionFilePath, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens Version=\"1.2.3.4\" />");
            _host.Write(Pseudopaths.DefaultConfigFilePath + ".en-US.xml", AppConfig("1.0", "http://share.test/default"));
            // The cached config path is the cache directory, the version folder and the edition
            // folder name plus the locale suffix, made absolute under the host root.
            string cached = Pseudopaths.AbsolutizePathCore(
                Path.Combine(Pseudopaths.CachedConfigDirectory, "1.2.3.4", Pseudopaths.EducationRetailFolderName) + ".en-US.xml", _host.Root);
            Directory.CreateDirectory(Path.GetDirectoryName(cached));
            // The cached config leaves share empty, so that value has to come from the bundled
            // default.
            File.WriteAllText(cached, AppConfig("2.0", string.Empty));

            using (CompositionContainer container = _host.Compose())
            {
                var manager = container.GetExportedValue<ConfigItemsManager>();
                manager.InitializeConfig(null);
                var items = container.GetExportedValue<ConfigItems>();

                Assert.Equal(new Version(1, 2, 3, 4), container.GetExportedValue<VersionProvider>().Version);
                // The cache wins over the bundled default because its locale matches the editor's.
                Assert.Equal(ConfigItemsManager.ConfigSource.Cache, manager.LoadedConfigSource);
                Assert.Equal("2.0", items.SoftwareLatestVersion);
                // A value the cached config leaves empty comes from the bundled default.
                Assert.Equal("http://share.test/default", items.CommunityShareURL);
            }

            File.Delete(cached);
        }

        [Fact]
        public void ACachedAppConfigOfAnotherLocaleLeavesTheDefaultInUse()
        {
            _host.Write(Pseudopaths.VersionFilePath, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens Version=\"1.2.3.4\" />");
            _host.Write(Pseudopaths.DefaultConfigFilePath + ".en-US.xml", AppConfig("1.0", "http://share.test/default"));
            string cached = Pseudopaths.AbsolutizePathCore(
                Path.Combine(Pseudopaths.CachedConfigDirectory, "1.2.3.4", Pseudopaths.EducationRetailFolderName) + ".en-US.xml", _host.Root);
            Directory.CreateDirectory(Path.GetDirectoryName(cached));
            // Only the locale differs: the cached copy says de-de while the editor is en-US, so
            // ConfigItemsManager keeps the default.
            File.WriteAllText(cached, AppConfig("2.0", string.Empty).Replace("en-us", "de-de"));

            using (CompositionContainer container = _host.Compose())
            {
                var manager = container.GetExportedValue<ConfigItemsManager>();
                manager.InitializeConfig(null);

                Assert.Equal(ConfigItemsManager.ConfigSource.Default, manager.LoadedConfigSource);
                // The default's 1.0 is used, not the cache's 2.0.
                Assert.Equal("1.0", container.GetExportedValue<ConfigItems>().SoftwareLatestVersion);
            }

            File.Delete(cached);
        }

        [Fact]
        public void TheUrlsTakeTheEditorsMappedLocaleAndMissingOnesFallBack()
        {
            // The urls file holds one url containing the placeholder and one mapping from en-US to
            // en-us.
            _host.Write(Pseudopaths.UrlsFile,
                "<UrlInfo><Urls><Url Key=\"share\" Value=\"http://share.test/" + LocalePlaceholder + "/robots\" /></Urls>" +
                "<LocaleMappings><LocaleMapping Key=\"en-US\" Value=\"en-us\" /></LocaleMappings></UrlInfo>");

            using (CompositionContainer container = _host.Compose())
            {
                var urls = container.GetExportedValue<ConfigUrls>();

                Assert.Equal("en-us", urls.MappedLocale);
                // The placeholder is replaced by the mapped locale.
                Assert.Equal("http://share.test/en-us/robots", urls.CommunityShareURL);
                // PrivacyPolicy is absent from the file, so it falls back to a built-in address
                // that also carries the mapped locale.
                Assert.Equal("http://LEGO.com/en-us", urls.PrivacyPolicy);
            }
        }

        [Fact]
        public void AutoUpdateFollowsTheUsersChoiceElseTheInstallUnlessDisabled()
        {
            // With the auto-update marker file present and no stored user choice, auto-update is
            // on.
            _host.Write(Pseudopaths.AutoUpdateFilePath, string.Empty);
            try
            {
                using (CompositionContainer container = _host.Compose())
                {
                    var settings = container.GetExportedValue<ApplicationSettings>();
                    Assert.True(settings.AutoUpdateEnabled);

                    // The setter stores the user's choice in the static preference, and that
                    // choice then decides the setting.
                    settings.AutoUpdateEnabled = false;
                    Assert.False(PreferencesManager.AutoUpdateStatic.Value);
                    Assert.False(settings.AutoUpdateEnabled);

                    PreferencesManager.AutoUpdateStatic = true;
                    // The disabling token turns auto-update off even over a stored true.
                    settings.ConfigTokens.AbsolutelyDisableAutoUpdateSystem = true;
                    Assert.False(settings.AutoUpdateEnabled);
                }
            }
            finally
            {
                // Clears the stored choice so later tests start unset.
                PreferencesHelper.ClearPreference(typeof(PreferencesManager), "AutoUpdate");
            }
        }

        [Fact]
        public void FontFallbacksPreferTheTokensOverrideAndNeedOneInitialize()
        {
            using (CompositionContainer container = _host.Compose())
            {
                var languages = container.GetExportedValue<X3LanguageProvider>();
                // Fallbacks cannot be asked for before Initialize.
                Assert.Throws<InvalidOperationException>(() => languages.GetFontFamilyStringWithFallbacks("Segoe UI"));

                languages.Initialize("Arial Unicode MS");
                // The token's override is used instead of the font given to Initialize and is
                // appended after the primary family with a comma.
                languages.ConfigTokens.ExplicitFontFallbackOverride = "Noto Sans";

                Assert.Equal("Segoe UI,Noto Sans", languages.GetFontFamilyStringWithFallbacks("Segoe UI"));
                Assert.Equal("Segoe UI", X3LanguageProvider.GetPrimaryFontFamilyString("Segoe UI,Noto Sans"));
                // Initialize is accepted once; a second call throws, even with null.
                Assert.Throws<InvalidOperationException>(() => languages.Initialize(null));
            }
        }

        private static string AppConfig(string availableAppVersion, string share)
        {
            // Builds an en-us app config; share may be empty to test the fallback to the default.
            return "<config><defaults><locale>en-us</locale></defaults><app-specifics>" +
                "<availableAppVersion>" + availableAppVersion + "</availableAppVersion><share>" + share + "</share>" +
                "</app-specifics></config>";
        }
    }
}
