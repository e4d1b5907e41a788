using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel control view models' tool tip of an unlinked label (PanelControlViewModelHelper): only a control that
    // stands neither in an array nor in a cluster (nor is one) shows its name and bindable name. (The header commands of
    // PanelCommonCommands load their images when first used, which Mono's WPF stand-ins can't.)
    public class PanelControlToolTipTests
    {
        [Fact]
        public void TheUnlinkedLabelToolTipIsOfferedOnlyOutsideArraysAndClusters()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Array", TransactionPurpose.User, () => definition.AddComponent(array));
            Assert.True(PanelControlViewModelHelper.ModelSupportsUnlinkedLabelToolTip(array));

            var element = new PanelTestControl();
            var cluster = new ClusterModel();
            var inCluster = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Nest", TransactionPurpose.User, () =>
            {
                array.ArrayElement = element;
                definition.AddComponent(cluster);
                cluster.AddComponent(inCluster);
            });
            Assert.False(PanelControlViewModelHelper.ModelSupportsUnlinkedLabelToolTip(element));
            Assert.False(PanelControlViewModelHelper.ModelSupportsUnlinkedLabelToolTip(cluster));
            Assert.False(PanelControlViewModelHelper.ModelSupportsUnlinkedLabelToolTip(inCluster));
        }
    }
}
