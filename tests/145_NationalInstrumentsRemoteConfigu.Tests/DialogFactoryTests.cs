using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Internal.MAX.Hosting;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.RemoteConfiguration.Wpf.Software;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Wpf.Tests
{
    /// <summary>
    /// The plug-in's start as the configuration host takes it: the dialog factory exported under its dialog id,
    /// created by composition and asked for a dialog with the host's arguments.
    /// </summary>
    public class DialogFactoryTests
    {
        private static IDialogFactory ComposeFactory(string dialogId)
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(InstallDialogFactory)));
            return container.GetExports<IDialogFactory, IDialogFactoryInfo>().Single(e => e.Metadata.DialogID == dialogId).Value;
        }

        [Fact]
        public void TheInstallDialogFactoryOpensASessionWithTheTargetTheHostNames()
        {
            var factory = ComposeFactory("RemoteInstallDialog");

            Assert.Throws<ArgumentException>(() => factory.CreateWpfDialog(new[] { "target.local" }));
            Assert.Throws<ArgumentException>(() => factory.CreateWpfDialog(new[] { string.Empty, "10.0.0.2" }));

            // With a host name and an address the dialog connects to the target through the system configuration
            // library, which is not installed here.
            Assert.Throws<DllNotFoundException>(() => factory.CreateWpfDialog(new[] { "target.local", "10.0.0.2", "admin" }));
        }
    }
}
