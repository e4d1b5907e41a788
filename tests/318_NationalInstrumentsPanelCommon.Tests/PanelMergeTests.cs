/*
 * Each check works on fresh objects: the merge test pastes into a guideline panel of a file with
 * no host, the script test parses the builder's text back as XML, and the HTML test asks the
 * generation helpers directly, with no file at all.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // Pasting into a panel (its merge and the merge script it is written to), and which of a panel's models the XAML of
    // an HTML panel is generated for.
    public class PanelMergeTests
    {
        private static (SourceFile file, GuidelinePanelModel panel) CreatePanel()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var panel = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () => definition.AddComponent(panel));
            return (file, panel);
        }

        [Fact]
        public void MergingIntoAPanelAddsThePastedControlsAndLeavesTheGuidelinesToThePanelsOwnMerge()
        {
            var (file, panel) = CreatePanel();
            var control = new PanelTestControl();
            var guideline = GuidelineModel.Create(ElementCreateInfo.ForNew);
            // Starts as null because the lambda below assigns it inside the transaction.
            MergeResult result = null;

            // The guideline is offered together with the control, but only the control is adopted,
            // so the guideline stays without an owner and ElementsAdded lists the control alone.
            file.TransactionManager.TransactTopLevel("Paste", TransactionPurpose.User,
                () => result = panel.Merge(new MergeScriptResolver(), new Element[] { control, guideline }));

            Assert.Same(panel, control.Owner);
            Assert.Null(guideline.Owner);
            Assert.Equal(new Element[] { control }, result.ElementsAdded);
        }

        [Fact]
        public void AMergeScriptHoldsItsElementsInOrderWithTheirSetProperties()
        {
            var first = new PanelTestControl { Left = 10 };
            var second = new PanelTestControl { Left = 20 };
            var builder = new MergeScriptBuilder(null);
            builder.AddElement(new MergeElementInfo(first));
            builder.AddElement(new MergeElementInfo(second));

            // The text parses to one MergeScript root in the platform framework namespace, with
            // one child per element in the order added, each carrying Left as an attribute: "10",
            // then "20".
            var script = XElement.Parse(builder.ToString());

            Assert.Equal(XName.Get("MergeScript", PlatformFrameworkNamespace.NamespaceName), script.Name);
            var elements = script.Elements().ToList();
            Assert.Equal(new[] { first.XmlElementName, second.XmlElementName }, elements.Select(element => element.Name));
            Assert.Equal(new[] { "10", "20" }, elements.Select(element => element.Attributes().Single(attribute => attribute.Name.LocalName == "Left").Value));
        }

        [Fact]
        public void AnHtmlPanelsXamlIsGeneratedForItsVisualModelsOnly()
        {
            var helper = new HtmlXamlGenerationHelper();

            Assert.True(helper.IsForHtml);
            Assert.True(helper.ShouldGenerateModel(new PanelTestControl(), null));
            // A PanelTestControl is generated and a GuidelineModel is skipped; the panel-control
            // helper reports IsForHtml as false.
            Assert.False(helper.ShouldGenerateModel(GuidelineModel.Create(ElementCreateInfo.ForNew), null));
            Assert.False(new PanelControlXamlGenerationHelper().IsForHtml);
        }
    }
}
