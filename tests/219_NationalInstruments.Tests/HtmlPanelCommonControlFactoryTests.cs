/*
 * Two tests compose a host from a few part types and build a CreateControlContext for the
 * "HtmlPanel" panel, with a data type and a direction. They await the ControlBuilder's control
 * scripts, parse the one script returned as XML, and check element names. The array test composes
 * the local boolean factory in place of the HTML controls factory, so the array's element control
 * comes from that factory. The third test calls the static TypeContainsUnsupportedTypedef directly
 * on two array types.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The HTML panel's control factories: a boolean indicator gets the HTML LED, an array type the HTML array holding its
    // element's control; a type holding a type definition (but for the error cluster) is refused.
    public class HtmlPanelCommonControlFactoryTests
    {
        // Its controls take no labels: a label measures its text with WPF, which Mono lacks.
        [ExportControlFactory("HtmlPanel", 0.5)]
        public sealed class BooleanHtmlPanelFactory : ControlFactory
        {
            public BooleanHtmlPanelFactory()
            {
                // Maps the Boolean type kind to a new HtmlBooleanButtonModel; the second lambda,
                // given the context and the model, turns that model's label off.
                AddTypeKindMapping(ValriTorKind.Boolean, "Boolean", () => NationalInstruments.VI.SourceModel.HtmlBooleanButtonModel.Create(ElementCreateInfo.ForNew), (context, model) => PanelLabel.SetShouldGetLabel(model, false));
            }
        }

        [Fact]
        public async Task AnArrayTypeGetsAnHtmlArrayHoldingTheControlOfItsElementType()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ControlBuilder),
                typeof(HtmlPanelCommonControlFactory), typeof(BooleanHtmlPanelFactory)));
            // Asks for an indicator whose type is a one-dimensional array of booleans.
            var context = new CreateControlContext(host, "HtmlPanel", null, PFTypes.Boolean.MakeArray(), Directionality.Indicator);

            var scripts = await ControlBuilder.GetControlBuilder(host).CreateControlAsync(context);

            // Exactly one script is expected, and the root element of its XML has exactly one
            // child element, the array viewer.
            var array = XElement.Parse(scripts.Single().Script).Elements().Single();
            Assert.Equal("HtmlArrayViewer", array.Name.LocalName);
            // Single throws unless exactly one child element is named HtmlButton, so the assertion
            // holds only when the array carries one button as its element's control.
            Assert.Equal("HtmlButton", array.Elements().Single(element => element.Name.LocalName == "HtmlButton").Name.LocalName);
        }

        [Fact]
        public async Task ABooleanIndicatorGetsTheHtmlLed()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ControlBuilder),
                typeof(HtmlPanelCommonControlFactory), typeof(NationalInstruments.VI.SourceModel.HtmlControlsControlFactory)));
            // Same context as the array test but with a plain boolean, composed with the real HTML
            // controls factory.
            var context = new CreateControlContext(host, "HtmlPanel", null, PFTypes.Boolean, Directionality.Indicator);

            var scripts = await ControlBuilder.GetControlBuilder(host).CreateControlAsync(context);

            // Only the first child element of the script's root is checked.
            Assert.Equal("HtmlLED", XElement.Parse(scripts.Single().Script).Elements().First().Name.LocalName);
        }

        [Fact]
        public void TypesHoldingATypeDefinitionAreUnsupported()
        {
            var cluster = SolvaNia.Factory.DefineCluster();
            cluster.DefineField(SolvaNia.Int32, "count");

            // The typedef sits inside an array and is still reported, so the check looks through
            // the array to its element type.
            Assert.True(HtmlPanelCommonControlFactory.TypeContainsUnsupportedTypedef(SolvaNia.Int32.MakeTypedef("Count").MakeArray()));
            // A cluster defined through the factory, and never made a typedef, is accepted when
            // wrapped in an array.
            Assert.False(HtmlPanelCommonControlFactory.TypeContainsUnsupportedTypedef(cluster.CreateType().MakeArray()));
        }
    }
}
