using System.Security;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.RFComms.Core;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.LabVIEW.Comms.Tests
{
    /// <summary>
    /// The communications product's feature set as 230's start makes it (the themed start information where the product's
    /// licence file is installed): behind the licence gate (no licence manager, nothing activated) it removes the commands the
    /// product doesn't offer and keeps its licensed content out.
    /// </summary>
    public class CommsFeatureSetTests
    {
        [Fact]
        public void TheCommsStartRemovesItsCommandsAndWithoutTheLicenceKeepsItsLicensedContentOut()
        {
            PreferencesHelper.InMemoryOnly = true;
            var info = new LabVIEWThemedStartupInfo(default(CodeReadiness), null, true);
            var featureSet = Assert.IsType<RFCommsFeatureSet>(info.CreateFeatureSet());
            // The start's licence activation refuses here (no licence manager, no authorized provider): nothing is activated.
            Assert.Throws<SecurityException>(() => ShellApplication.ActivateProductLicenses(info, featureSet));

            // A removed command is hidden and refused; another one runs.
            bool handled = false;
            var recent = new BaseCommandParameter();
            Assert.False(featureSet.CanExecuteCommand(ShellCommands.OpenRecent, null, recent, null, ref handled));
            Assert.False(recent.Visible);
            var open = new BaseCommandParameter();
            Assert.True(featureSet.CanExecuteCommand(ShellCommands.Open, null, open, null, ref handled));
            Assert.True(open.Visible);

            // Without the pro licence the deployment warnings are hidden, and the pro-only export is not supported.
            var warnings = new BaseCommandParameter();
            Assert.False(featureSet.CanExecuteCommand(DocumentCommands.ShowDeploymentWarnings, null, warnings, null, ref handled));
            Assert.False(warnings.Visible);
            Assert.Equal(FilterResult.Exclude, featureSet.FilterExport(null, "{0A7D75B8-6132-4F4A-AD29-D4A81E5191BA}"));

            // The product's push ribbon content (its licence status provider's export) is refused; an unlicensed export composes.
            Assert.Equal(FilterResult.Exclude, featureSet.FilterExport(null, "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"));
            Assert.Equal(FilterResult.Include, featureSet.FilterExport(null, "{00000000-0000-0000-0000-000000000001}"));
        }
    }
}
