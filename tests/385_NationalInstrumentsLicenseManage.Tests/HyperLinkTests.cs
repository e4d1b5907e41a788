/*
 * Tests that HyperLinkLauncher adds a product reference parameter to a URL before passing it to
 * its process adapter. The reference is skipped when the URL already has one or when the caller
 * turns it off. The Browser fake records each URL instead of launching it.
 */
using System.Collections.Generic;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.UI.Common;
using Xunit;

namespace NationalInstruments.LicenseManagement.UI.Tests
{
    /// <summary>The links the wizard opens (its help page on F1) carry the product reference once.</summary>
    public class HyperLinkTests
    {
        private sealed class Browser : IProcessUtilsAdapter
        {
            public readonly List<string> Opened = new List<string>();

            public void LaunchUrl(string url) => Opened.Add(url);
        }

        [Fact]
        public void Links_GetTheProductReference_UnlessTheyHaveOne()
        {
            var browser = new Browser();
            var launcher = new HyperLinkLauncher { ProcessUtilsAdapter = browser };

            // An existing query string gets the reference joined with "&".
            launcher.NavigateToUrl("https://help.example/wizard?topic=activate");
            launcher.NavigateToUrl("https://help.example/wizard?productref=1");
            // The false argument turns the reference off, so the URL passes through unchanged.
            launcher.NavigateToUrl("https://help.example/wizard", false);

            Assert.Equal(
                new[] { "https://help.example/wizard?topic=activate&productref=565898", "https://help.example/wizard?productref=1", "https://help.example/wizard" },
                browser.Opened);
        }
    }
}
