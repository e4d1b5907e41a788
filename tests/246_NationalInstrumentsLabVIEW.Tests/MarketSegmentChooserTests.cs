using System;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.LabVIEW.Launcher;
using NationalInstruments.LabVIEW.Launcher.MarketSegment;
using NationalInstruments.Restricted.LabVIEW.Application;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The product the start declares decides the launcher's market segment chooser: the communications product preselects
    /// Wireless and can confirm at once. Storing the choice asks the sign-in service for the user's profile, and that service
    /// admits authorized (signed) callers only: in this unsigned build confirming refuses and nothing is stored.
    /// </summary>
    public class MarketSegmentChooserTests
    {
        [ExportProductInformation]
        public sealed class CommsProductInformation : LabVIEWProductInformationBase
        {
            public override StartupInfo CreateStartupInfo() => throw new NotSupportedException();

            public override bool IsCommsProduct() => true;
        }

        [Fact]
        public void TheCommsProductPreselectsWirelessAndConfirmingAsksTheSignInServiceFirst()
        {
            PreferencesHelper.InMemoryOnly = true;
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(MarketSegmentPreference), typeof(MarketSegmentChooserStatusManager)));
            Assert.Equal(LabVIEWProduct.Comms, LabVIEWProductManager.Product);
            Assert.True(host.GetSharedExportedValue<MarketSegmentChooserStatusManager>().CanShowChooser());

            var chooser = new ChooserViewModel(host);
            bool finished = false;
            chooser.Finished += (sender, e) => finished = true;
            Assert.Equal(MarketSegmentOption.Wireless, chooser.SelectedMarketSegment);
            Assert.False(chooser.ShowCommsRecommendedWarning);
            Assert.True(chooser.ConfirmMarketSegmentSelectionCommand.CanExecute(null));

            Assert.Throws<System.Security.SecurityException>(() => chooser.ConfirmMarketSegmentSelectionCommand.Execute(null));
            Assert.False(finished);
            Assert.Equal(MarketSegmentOption.Unspecified, MarketSegmentPreference.GetFrom(host).MarketSegment);
            Assert.True(host.GetSharedExportedValue<MarketSegmentChooserStatusManager>().CanShowChooser());
        }
    }
}
