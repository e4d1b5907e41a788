using System;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette;
using NationalInstruments.Search;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// A find pane's override of the shared find settings: what is set while it holds leaves the shared settings as they
    /// were once it is disposed.
    /// </summary>
    public class FindSettingsOverrideTests
    {
        private static IFindSettings NewSettings()
        {
            // TestNote too, as in FindSettingsTests: the searchable contents are gathered once for all hosts.
            var findSettingsPart = typeof(FrequentSearchManager).Assembly.GetType("NationalInstruments.Restricted.Search.Plugins.UI.FindReplace.FindSettings", true);
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestNote), findSettingsPart));
            return host.GetSharedExportedValue<IFindSettings>();
        }

        [Fact]
        public void SettingTheValueTheOverrideHoldsLeavesTheSharedSettingsUnchanged()
        {
            var shared = NewSettings();
            var pane = NewSettings();
            pane.ExactMatch = true;

            using ((IDisposable)shared.GetType().GetMethod("OverrideFindSettings").Invoke(shared, new object[] { pane }))
            {
                shared.ExactMatch = true;
                Assert.True(shared.ExactMatch);
            }

            Assert.False(shared.ExactMatch);
        }
    }
}
