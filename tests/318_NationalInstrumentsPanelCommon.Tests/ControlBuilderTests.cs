/*
 * Three control factories are registered with a composition host: two for the test palette with
 * weights 0.1 and 0.9, and one for another palette. Each maps a type kind to a creator and an
 * initializer whose Left value marks the factory and mapping. CreateControlsAsync asks the
 * ControlBuilder for controls for a type and direction in the test palette and parses each merge
 * script as XML, so tests read which control came out, its Left and its base name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // Creating controls for a data type: the control builder asks the control factories exported for the panel's
    // palette, lightest first, binds each control on a scratch panel and gives its merge script.
    public class ControlBuilderTests
    {
        /// <summary>
        /// Shared by the exports and the context; only factories exported under this palette are
        /// asked.
        /// </summary>
        internal const string Palette = "ControlBuilderTestPalette";

        public sealed class BuilderTestControl : VisualModel
        {
            /// <summary>
            /// Named below as the control's default bindable property.
            /// </summary>
            public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<BuilderTestControl>("Value", false);

            public override XName XmlElementName => XName.Get("BuilderTestControl", PanelTestDefinition.Namespace);
        }

        /// <summary>
        /// Exported for BuilderTestControl only; BuilderTestIndicator has no property info.
        /// </summary>
        [ExportModelPropertyInfo(typeof(BuilderTestControl))]
        public sealed class BuilderTestControlPropertyInfo : IModelPropertyInfo
        {
            public PropertySymbol DefaultBindableProperty => BuilderTestControl.ValueSymbol;

            public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
        }

        public sealed class BuilderTestIndicator : VisualModel
        {
            public override XName XmlElementName => XName.Get("BuilderTestIndicator", PanelTestDefinition.Namespace);
        }

        [ExportControlFactory(Palette, 0.1)]
        public sealed class LightFactory : ControlFactory
        {
            public LightFactory()
            {
                // Left 10 for input and 20 for indicator marks which mapping made the control.
                AddTypeKindMapping(ValriTorKind.Boolean, Directionality.Input, "Light", () => new BuilderTestControl(), (context, model) => ((VisualModel)model).Left = 10);
                AddTypeKindMapping(ValriTorKind.Boolean, Directionality.Indicator, "Light", () => new BuilderTestIndicator(), (context, model) => ((VisualModel)model).Left = 20);
                // The string test gets no control at all, although HeavyFactory maps String.
                PreventControlForType(context => context.Type.IsString());
            }
        }

        [ExportControlFactory(Palette, 0.9)]
        public sealed class HeavyFactory : ControlFactory
        {
            public HeavyFactory()
            {
                // No direction is given here; the boolean input test gets this control with Left
                // 30.
                AddTypeKindMapping(ValriTorKind.Boolean, "Heavy", () => new BuilderTestControl(), (context, model) => ((VisualModel)model).Left = 30);
                AddTypeKindMapping(ValriTorKind.String, "Text", () => new BuilderTestControl(), (context, model) => { });
            }
        }

        /// <summary>
        /// Weight 0 would come first, but being in another palette keeps it out of the results.
        /// </summary>
        [ExportControlFactory("AnotherPalette", 0.0)]
        public sealed class OtherPaletteFactory : ControlFactory
        {
            public OtherPaletteFactory()
            {
                AddTypeKindMapping(ValriTorKind.Boolean, "Other", () => new BuilderTestControl(), (context, model) => ((VisualModel)model).Left = 40);
            }
        }

        private static ICompositionHost CreateHost()
        {
            // Holds the host, the builder and the three factories, and nothing else.
            return CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ControlBuilder),
                typeof(LightFactory), typeof(HeavyFactory), typeof(OtherPaletteFactory)));
        }

        private static async Task<XElement[]> CreateControlsAsync(ValriTor type, Directionality directionality)
        {
            var host = CreateHost();
            var context = new CreateControlContext(host, Palette, null, type, directionality);
            var scripts = await ControlBuilder.GetControlBuilder(host).CreateControlAsync(context);
            // Each Script is XML text; parsing lets the tests read its elements and attributes.
            return scripts.Select(script => XElement.Parse(script.Script)).ToArray();
        }

        [Fact]
        public async Task EachFactoryOfThePalettesGivesTheScriptOfItsOwnControlLightestFirst()
        {
            var scripts = await CreateControlsAsync(PFTypes.Boolean, Directionality.Input);

            // The scratch panel is emptied between factories: each script holds its factory's control alone.
            Assert.Equal(2, scripts.Length);
            Assert.All(scripts, script => Assert.Single(script.Elements()));
            var controls = scripts.Select(script => script.Elements().Single()).ToArray();
            // 10 then 30: the light factory's input mapping, then the heavy one;
            // OtherPaletteFactory's 40 is absent.
            Assert.Equal(new[] { "10", "30" }, controls.Select(control => control.Attributes().Single(attribute => attribute.Name.LocalName == "Left").Value));
            // The base names are the names given to AddTypeKindMapping.
            Assert.Equal(new[] { "Light", "Heavy" }, controls.Select(control => control.Attributes().Single(attribute => attribute.Name.LocalName == "BaseName").Value));
        }

        [Fact]
        public async Task AnIndicatorTakesTheIndicatorMappingAndATypeOneFactoryPreventsGetsNoControl()
        {
            var indicatorScripts = await CreateControlsAsync(PFTypes.Boolean, Directionality.Indicator);
            var stringScripts = await CreateControlsAsync(PFTypes.String, Directionality.Input);

            // For an indicator the light factory uses its indicator mapping, so the first script
            // holds a BuilderTestIndicator.
            Assert.Equal("BuilderTestIndicator", indicatorScripts.First().Elements().Single().Name.LocalName);
            Assert.Empty(stringScripts);
        }
    }
}
