/*
 * Tests three configuration readers. ConfigTokensUtility copies the attributes of a Tokens XML
 * element onto matching properties of an object, ConfigItemsUtility maps element names to their
 * text, and ConfigUrlsUtility maps Key/Value attribute pairs and fills a locale placeholder inside
 * URLs. A repeated key keeps its first value, and the tests check what each reader gives for
 * absent, unparsable or malformed input.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace NationalInstruments.X3.Shared.Tests
{
    public class ConfigTokensUtilityTests
    {
        /// <summary>
        /// The property types include some with a static Parse(string) (int, Guid, bool), a string
        /// needing no parsing, and Uri, which has none.
        /// </summary>
        public class Tokens
        {
            public int SocketServerPort { get; set; }
            public Guid SocketServerSharedSecret { get; set; }
            public int WebServerPort { get; set; }
            public string RootDirectoryAbsolutePath { get; set; }
            public bool InstallationLocationIsCaseSensitive { get; set; }
            public Uri CrashReportPath { get; set; }
        }

        private static Tokens Read(string xml, Tokens tokens = null)
        {
            // WebServerPort starts at -1 so a test can tell an untouched property from one that
            // was parsed.
            tokens = tokens ?? new Tokens { WebServerPort = -1 };
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                ConfigTokensUtility.GetPropertiesFromStream(tokens, stream);
            }
            return tokens;
        }

        [Fact]
        public void ReadsTheTokensTheLauncherWrites()
        {
            // The launcher's own format: declaration, then one Tokens element with attributes.
            var secret = Guid.NewGuid();
            // WebServerPort's text cannot be parsed and UnknownToken has no matching property;
            // CrashReportPath comes after both.
            var tokens = Read("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\nSocketServerPort=\"4567\"\r\nSocketServerSharedSecret=\"" + secret
                + "\"\r\nWebServerPort=\"not a number\"\r\nRootDirectoryAbsolutePath=\"/opt/ev3\"\r\nInstallationLocationIsCaseSensitive=\"True\"\r\nUnknownToken=\"x\"\r\nCrashReportPath=\"file:///tmp\"\r\n/>");

            Assert.Equal(4567, tokens.SocketServerPort);
            Assert.Equal(secret, tokens.SocketServerSharedSecret);
            Assert.Equal("/opt/ev3", tokens.RootDirectoryAbsolutePath);
            Assert.True(tokens.InstallationLocationIsCaseSensitive);
            // A value that does not parse keeps its default, and the tokens after it are still read.
            Assert.Equal(-1, tokens.WebServerPort);
            // A property type with no Parse(string) is left alone.
            Assert.Null(tokens.CrashReportPath);
        }

        [Fact]
        public void UnreadableStreamLeavesValuesAsTheyWere()
        {
            // Malformed XML makes the reader return without touching the object, so 12 survives.
            var tokens = Read("this is not xml", new Tokens { SocketServerPort = 12 });
            Assert.Equal(12, tokens.SocketServerPort);
        }
    }

    public class ConfigItemsUtilityTests
    {
        [Fact]
        public void ItemsAreReadByElementNameFirstOneWins()
        {
            var config = XDocument.Parse("<config><app-specifics><availableAppVersion>1.2</availableAppVersion>"
                + "<killSwitch></killSwitch><availableAppVersion>9.9</availableAppVersion></app-specifics></config>");
            // Each element's name is the key and its text the value.
            var items = ConfigItemsUtility.CreateDictionaryFromXElementKeyValuePairs(config.Element("config").Element("app-specifics").Elements());

            Assert.Equal("1.2", ConfigItemsUtility.GetItemForKey("availableAppVersion", items));
            // An empty element gives an empty string, distinct from the null returned for an
            // absent key.
            Assert.Equal(string.Empty, ConfigItemsUtility.GetItemForKey("killSwitch", items));
            Assert.Null(ConfigItemsUtility.GetItemForKey("launchProblem", items));
        }
    }

    public class ConfigUrlsUtilityTests
    {
        /// <summary>
        /// The literal token that GetUrlForKey replaces with the mapped locale.
        /// </summary>
        private const string Placeholder = "{A5AB126C-0B07-4948-900B-F2316D01D34D-mappedLocale}";

        [Fact]
        public void UrlsAndLocaleMappingsAreReadFromKeyValueAttributesFirstOneWins()
        {
            var doc = XDocument.Parse("<UrlInfo><Urls><Url Key=\"share\" Value=\"http://a/" + Placeholder + "/share\" />"
                + "<Url Value=\"http://nokey\" /><Url Key=\"share\" Value=\"http://second\" /></Urls>"
                + "<LocaleMappings><LocaleMapping Key=\"de-DE\" Value=\"de-de\" /></LocaleMappings></UrlInfo>");
            // The Url without a Key attribute is skipped and the second "share" is dropped because
            // the first one wins, leaving a single key.
            var urls = ConfigUrlsUtility.CreateDictionaryFromXElementKeyValuePairs(doc.Element("UrlInfo").Element("Urls").Elements("Url"));
            var locales = ConfigUrlsUtility.CreateDictionaryFromXElementKeyValuePairs(doc.Element("UrlInfo").Element("LocaleMappings").Elements("LocaleMapping"));

            Assert.Equal(new[] { "share" }, urls.Keys.ToArray());
            Assert.Equal("http://a/de-de/share", ConfigUrlsUtility.GetUrlForKey("share", urls, locales["de-DE"]));
        }

        [Fact]
        public void UnmappedLocaleDropsThePlaceholderAndItsSlash()
        {
            var urls = new System.Collections.Generic.Dictionary<string, string>
            {
                { "share", "http://a/" + Placeholder + "/share" },
                { "tail", "http://a/x" + Placeholder },
            };
            // A null or empty locale removes the placeholder together with the slash after it; in
            // tail nothing follows it, so only the placeholder goes.
            Assert.Equal("http://a/share", ConfigUrlsUtility.GetUrlForKey("share", urls, null));
            Assert.Equal("http://a/x", ConfigUrlsUtility.GetUrlForKey("tail", urls, string.Empty));
        }

        [Fact]
        public void MissingOrEmptyUrlFallsBackToTheDefault()
        {
            var urls = new System.Collections.Generic.Dictionary<string, string> { { "feedback", "" } };
            // An empty stored URL is treated like an absent one: the default base address with the
            // locale appended, or the bare base with its trailing slash when the locale is null.
            Assert.Equal("http://LEGO.com/fr-fr", ConfigUrlsUtility.GetUrlForKey("feedback", urls, "fr-fr"));
            Assert.Equal("http://LEGO.com/", ConfigUrlsUtility.GetUrlForKey("missing", urls, null));
        }
    }
}
