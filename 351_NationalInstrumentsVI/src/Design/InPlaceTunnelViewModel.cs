/*
 * Tunnel view model for in-place element structures; it keeps all TunnelViewModel behavior and
 * overrides only the background resource, pointing it at the InPlaceTunnel image in the platform
 * framework's source-model design resources.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Design
{
    public class InPlaceTunnelViewModel : TunnelViewModel
    {
        public InPlaceTunnelViewModel(NationalInstruments.SourceModel.Tunnel element) : base(element)
        {
        }

        protected override ResourceUri BackgroundUri => new ResourceUri(
            typeof(PlatformFrameworkResourceKey),
            "SourceModel/Design/Resources/InPlaceTunnel"
        );
    }
}
