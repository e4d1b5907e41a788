/*
 * Checks that a composition host built from only CompositionHost and DspDiagramViewModelProvider
 * offers, for DspDiagramControl, a provider that supports a new Downsample model.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class DspDiagramViewModelProviderTests
    {
        [Fact]
        public void TheDiagramEditorsProviderServesItsNodes()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DspDiagramViewModelProvider)));

            // First() throws if the catalog yields no provider for the control type, so an empty
            // result fails the test at this line.
            var provider = ViewModelProvider.GetProviders(host, typeof(DspDiagramControl)).First();

            Assert.True(provider is ViewModelProvider viewModels && viewModels.SupportsModel(Downsample.Create(ElementCreateInfo.ForNew)));
        }
    }
}
