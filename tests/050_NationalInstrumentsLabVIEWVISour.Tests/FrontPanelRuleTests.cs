using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel.Rules;
using NationalInstruments.SourceModel.Modeling;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    // The front panel's batch rule joins a VI's transactions as the transaction manager finds it: an exported batch
    // rule whose model name is the VI's. (Its work on placed controls goes through front-panel proxies of WPF objects,
    // which don't load under Mono.)
    public class FrontPanelRuleTests
    {
        [Fact]
        public void TheFrontPanelBatchRuleIsExportedForTheVirtualInstrumentsModel()
        {
            using (var container = new CompositionContainer(new TypeCatalog(typeof(XamlElementBatchRule))))
            {
                container.ComposeExportedValue<ICompositionHost>(null);
                var rules = container.GetExports<ModelBatchRule, IRuleInfo>()
                    .Where(export => export.Metadata.ModelName == new VirtualInstrument().ModelName)
                    .Select(export => export.Value).ToList();

                Assert.IsType<XamlElementBatchRule>(Assert.Single(rules));
            }
        }
    }
}
