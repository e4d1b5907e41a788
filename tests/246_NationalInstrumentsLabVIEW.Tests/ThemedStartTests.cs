using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.LabVIEW.Launcher;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The themed start information that 230's product information makes chooses the product's feature set; a start on a
    /// command line turns the launcher's market segment chooser off through that feature set.
    /// </summary>
    public class ThemedStartTests
    {
        [Fact]
        public void TheThemedStartMakesTheProductFeatureSetAndACommandLineStartTurnsTheChooserOff()
        {
            PreferencesHelper.InMemoryOnly = true;
            var info = new LabVIEWThemedStartupInfo(default(CodeReadiness), null, false);
            var featureSet = Assert.IsAssignableFrom<LabVIEWProductApplicationFeatureSetBase>(info.CreateFeatureSet());
            Assert.Same(info, featureSet.StartupInfo);
            Assert.Equal(LabVIEWFamilyApplicationFeatureSet.DefaultIdentifier, featureSet.ApplicationNameIdentifier);

            featureSet.Host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(MarketSegmentPreference), typeof(MarketSegmentChooserStatusManager)));
            var statusManager = featureSet.Host.GetSharedExportedValue<MarketSegmentChooserStatusManager>();
            Assert.True(statusManager.CanShowChooser());
            bool completed = false;
            Assert.True(featureSet.InitializeFromCommandLine(null, new CommandLineArguments(new[] { "-openProject", "p.lvproject" }), () => completed = true));
            Assert.True(completed);
            Assert.False(statusManager.CanShowChooser());
        }
    }
}
