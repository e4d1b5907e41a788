/*
 * Runs the control builder on a host holding the panel's common control factory and one Boolean
 * factory, asking for a control for an array type and then for a cluster type. The array case
 * reads the returned script as XML. The cluster case takes the created model through the builder's
 * callback and checks its field bindings, for which the host also needs the property binding info
 * service factory and the test control's property info.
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

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel's own control factory: an array type gets an array control holding the control of its element type,
    // a cluster type a cluster holding a control bound to each field; the panel's other factories make those.
    public class PanelCommonControlFactoryTests
    {
        // Its controls take no labels: a label measures its text with WPF, which Mono lacks.
        [ExportControlFactory("Panel", 0.5)]
        public sealed class BooleanPanelFactory : ControlFactory
        {
            public BooleanPanelFactory()
            {
                // Maps the Boolean kind to the test control under the name Boolean; the second
                // delegate turns labelling off on each model it makes.
                AddTypeKindMapping(ValriTorKind.Boolean, "Boolean", () => new ControlBuilderTests.BuilderTestControl(), (context, model) => PanelLabel.SetShouldGetLabel(model, false));
            }
        }

        [Fact]
        public async Task AnArrayTypeGetsAnArrayHoldingTheControlOfItsElementType()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ControlBuilder),
                typeof(PanelCommonControlFactory), typeof(BooleanPanelFactory)));
            // An array of Boolean, so its element control has to come from the Boolean factory.
            var arrayType = PFTypes.Boolean.MakeArray();
            var context = new CreateControlContext(host, "Panel", null, arrayType, Directionality.Indicator);

            var scripts = await ControlBuilder.GetControlBuilder(host).CreateControlAsync(context);

            // The single script's root holds one ArrayViewer, and that viewer holds exactly one
            // test control.
            var array = XElement.Parse(scripts.Single().Script).Elements().Single();
            Assert.Equal("ArrayViewer", array.Name.LocalName);
            Assert.Equal("BuilderTestControl", array.Elements().Single(element => element.Name.LocalName == "BuilderTestControl").Name.LocalName);
        }

        [Fact]
        public async Task AClusterTypeGetsAClusterOfTheFieldsControlsBoundToTheFields()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ControlBuilder),
                typeof(PanelCommonControlFactory), typeof(BooleanPanelFactory), typeof(PanelPropertyBindingInfoServiceFactory),
                typeof(ControlBuilderTests.BuilderTestControlPropertyInfo)));
            // Two Boolean fields, so the cluster should hold two test controls, one bound to each
            // field.
            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.Boolean, "Ready");
            clusterBuilder.DefineField(PFTypes.Boolean, "Done");
            var clusterType = clusterBuilder.CreateType();
            var context = new CreateControlContext(host, "Panel", null, clusterType, Directionality.Input);
            ClusterModel cluster = null;

            await ControlBuilder.GetControlBuilder(host).CreateControlAsync(context, control => cluster = (ClusterModel)control);

            Assert.Equal(clusterType, cluster.ClusterType);
            var bindings = cluster.BindingManager.GetBindings().ToList();
            // Binding targets follow the fields' order, and each binding's control is the
            // cluster's test control at the same position.
            Assert.Equal(new[] { "Ready", "Done" }, bindings.Select(binding => binding.Expression.Target));
            Assert.Equal(cluster.Components.OfType<ControlBuilderTests.BuilderTestControl>(), bindings.Select(binding => binding.Bindable.Control));
        }
    }
}
