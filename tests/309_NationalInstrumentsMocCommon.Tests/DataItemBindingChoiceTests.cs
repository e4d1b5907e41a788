using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // A data item bound to a new control takes the control's first property of the item's type: a Boolean item on a
    // switch passes over the switch's shape (an enum property) to its value.
    public class DataItemBindingChoiceTests
    {
        [Fact]
        public void ABooleanItemOnASwitchTakesItsValueOverItsEnumShape()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            // The activity manager, not started: starting it hooks the WPF dispatcher, which Mono lacks.
            var batch = new CompositionBatch();
            batch.AddExportedValue<IScheduledActivityManager>(new ScheduledActivityManager { Host = host });
            host.Compose(batch);
            var typeDefinition = GTypeDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, typeDefinition);
            var item = new DataItem { DataType = SolvaNia.Boolean };
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => typeDefinition.AddDataItem(item));
            var editor = new DataItemEditor(item);

            var bindable = new PanelBindable(BooleanSwitchModel.Create(ElementCreateInfo.ForNew));
            var chosen = editor.ChoosePropertyForNewControl(bindable, new[] { BooleanSwitchModel.ShapeSymbol, BooleanSwitchModel.ValueSymbol }, null);
            Assert.Same(BooleanSwitchModel.ValueSymbol, chosen);
        }
    }
}
