using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using ControlDefinition = NationalInstruments.MocCommon.SourceModel.ControlDefinition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // The container size rule of a control definition's panel: a control moved past the edge of its cluster grows the
    // cluster to hold it, and the control keeps where it was put.
    public sealed class ContainerSizeRuleTests
    {
        // A control definition without the rules that label the controls added to its panel (a label measures its text,
        // which the tests' WPF stand-ins can't); the rules the program exports for control definitions still join it.
        private sealed class UnlabelledControlDefinition : ControlDefinition
        {
            public static UnlabelledControlDefinition CreateNew()
            {
                var definition = new UnlabelledControlDefinition();
                definition.Init(ElementCreateInfo.ForNew);
                return definition;
            }

            protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
            {
            }
        }

        [Fact]
        public void AClusterGrowsToHoldAControlMovedPastItsEdge()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(ControlDefinition), typeof(ControlContainerMinimumSizeRuleFactory), typeof(StringControlModel),
                typeof(PanelPropertyBindingInfoServiceFactory)));
            var definition = UnlabelledControlDefinition.CreateNew();
            var file = SourceFile.Create(host, definition);
            var cluster = new ClusterModel();
            var control = StringControlModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Cluster", TransactionPurpose.User, () =>
            {
                definition.ControlPanel.AddComponent(cluster);
                cluster.AutoArrange = ClusterAutoArrange.None;
                cluster.Left = 10;
                cluster.Top = 10;
                cluster.Width = 100;
                cluster.Height = 100;
                cluster.AddComponent(control);
                control.Width = 40;
                control.Height = 20;
            });
            Assert.Equal(100, cluster.Width);

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => control.Left = 90);

            Assert.Equal(90, control.Left);
            Assert.True(cluster.Width >= 130, "cluster width " + cluster.Width);
        }
    }
}
