using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Panel
{
    /// <summary>
    /// A front panel control replaced by the control of a merge script (as the class member creator replaces a parameter's
    /// control): the panel hands the control's data item on to the replacement.
    /// </summary>
    public class PanelControlReplacementTests
    {
        [Fact]
        public void APanelControlReplacedByAMergeScriptHandsItsDataItemToTheNewControl()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(VirtualInstrument), typeof(BlockDiagram),
                typeof(NativeFrontPanel), typeof(DataItem), typeof(DataItemBindingExpression), typeof(ValueClassModel), typeof(ValueClassModelPropertyInfo),
                typeof(NationalInstruments.PanelCommon.SourceModel.LabelModel), typeof(NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var control = ValueClassModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => vi.FrontPanel.AddComponent(control));
            var dataItem = Assert.Single(vi.DataItems);
            var script = MergeScript.FromResult(MergeScriptBuilder.Create(new[] { ValueClassModel.Create(ElementCreateInfo.ForNew) }, host).CreateResult(false), host);

            MergeResult result = null;
            file.TransactionManager.TransactTopLevel("Replace", TransactionPurpose.User, () => result = control.Replace(script));

            var replacement = Assert.IsType<ValueClassModel>(Assert.Single(result.PrimaryElementsAdded));
            // The data item the panel gave the replacement as it was put in is gone.
            Assert.Same(dataItem, Assert.Single(vi.DataItems));
            Assert.Same(replacement, dataItem.SingleBinding.Bindable.Control);
            Assert.Null(control.Owner);
        }
    }
}
