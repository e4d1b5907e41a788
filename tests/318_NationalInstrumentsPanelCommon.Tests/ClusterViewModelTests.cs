/*
 * Each test asks a ClusterViewModel's CanAddChildren whether one dragged view model, wrapped in
 * reparenting information at index 0, may be added. The first varies the dragged view model's type
 * on one control; the second uses a host with label and test control view models, so a designer
 * can create view models for a label tied to the control and one tied to the cluster.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The cluster's rule for the elements dragged into it: a control whose view model lets it into a cluster goes in; an
    // element whose view model says nothing of clusters or says no, and the cluster itself, do not; a label goes in as its
    // owner does, and the cluster's own label does not.
    public class ClusterViewModelTests
    {
        // A control that may not go into a cluster, as the program's graphs say.
        private sealed class UnclusterableControlViewModel : PanelControlViewModel, IClusterable
        {
            public UnclusterableControlViewModel(Element model)
                : base(model)
            {
            }

            /// <summary>
            /// Because the class lists IClusterable again, this new member, not the base one,
            /// answers through the interface, so the control reads as not clusterable.
            /// </summary>
            public new bool IsClusterable => false;
        }

        [Fact]
        public void OnlyClusterableElementsOtherThanTheClusterGoIntoIt()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var cluster = new ClusterModel();
            var control = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(cluster);
                definition.AddComponent(control);
            });
            // Built straight on the cluster, with no designer.
            var clusterViewModel = new ClusterViewModel(cluster);

            bool CanAdd(IElementViewModel dragged) => clusterViewModel.CanAddChildren(new[] { new ReparentingInformation(dragged, 0) });

            Assert.True(CanAdd(new PanelControlViewModelTests.TestControlViewModel(control)));
            Assert.False(CanAdd(new UnclusterableControlViewModel(control)));
            // A plain VisualViewModel on the same control is refused, unlike the test control view
            // model.
            Assert.False(CanAdd(new VisualViewModel(control)));
            // The cluster's own view model may not be dropped into itself.
            Assert.False(CanAdd(clusterViewModel));
        }

        [Fact]
        public void ALabelGoesIntoAClusterAsItsOwnerDoesButTheClustersOwnLabelDoesNot()
        {
            // The catalog brings the label and test control view models, from which the designer
            // makes view models by model type.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(LabelSelectionTests.LabelViewModels), typeof(PanelControlViewModelTests.TestControlViewModels)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var cluster = new ClusterModel();
            var control = new PanelTestControl();
            var controlLabel = LabelModel.Create(ElementCreateInfo.ForNew);
            var clusterLabel = LabelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(cluster);
                definition.AddComponent(control);
                definition.AddComponent(controlLabel);
                definition.AddComponent(clusterLabel);
                // The owner expression ties each label to its owner: one to the control, one to
                // the cluster.
                controlLabel.SetPropertyExpression(LabelModel.LabelOwnerSymbol, new ModelExpression(control));
                clusterLabel.SetPropertyExpression(LabelModel.LabelOwnerSymbol, new ModelExpression(cluster));
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = definition };
            // The control gets its view model in the designer before any label is asked about.
            designer.FindOrCreateViewModelForModel(null, control);
            var clusterViewModel = new ClusterViewModel(cluster);

            bool CanAdd(Element label) => clusterViewModel.CanAddChildren(new[] { new ReparentingInformation(designer.FindOrCreateViewModelForModel(null, label), 0) });

            Assert.True(CanAdd(controlLabel));
            // The cluster's label is refused as the cluster itself is, while the control's label
            // follows its clusterable owner.
            Assert.False(CanAdd(clusterLabel));
        }
    }
}
