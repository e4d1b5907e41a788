/*
 * Puts a control builder panel definition and a plain test definition into source files on one
 * host, whose catalog holds only the array viewer rule factory, and compares the rules
 * BatchRuleFactory gives each.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The array viewers' rule runs in the definitions that hold a root panel only.
    public class ArrayViewerModelBatchRuleTests
    {
        [Fact]
        public void OnlyADefinitionWithARootPanelGetsTheArrayViewersRule()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ArrayViewerModelBatchRuleFactory)));
            var panelDefinition = ControlBuilderPanelDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, panelDefinition);
            var plainDefinition = new PanelTestDefinition();
            SourceFile.Create(host, plainDefinition);

            // Single also fails if the panel definition gets a second rule.
            Assert.IsType<ArrayViewerModelBatchRule>(BatchRuleFactory.CreateRules(panelDefinition).Single());
            Assert.Empty(BatchRuleFactory.CreateRules(plainDefinition));
        }
    }
}
