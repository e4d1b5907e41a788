using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // The data item editor's type change: an enumeration item that no control binds takes the chosen representation
    // and keeps its own members. The string constant and docking commands, asked about an empty selection, answer
    // without throwing.
    public class DesignMendTests
    {
        [Fact]
        public void AnEnumItemBoundToNoControlTakesTheNewRepresentationWithItsOwnMembers()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            // The activity manager, not started: starting it hooks the WPF dispatcher, which Mono lacks.
            var batch = new CompositionBatch();
            batch.AddExportedValue<IScheduledActivityManager>(new ScheduledActivityManager { Host = host });
            host.Compose(batch);
            var typeDefinition = GTypeDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, typeDefinition);
            var item = new DataItem { DataType = SolvaNia.UInt16.MakeEnumeration("Off", "On") };
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => typeDefinition.AddDataItem(item));

            new DataItemEditor(item).SetElementDataType(SolvaNia.UInt32);

            Assert.Equal(SolvaNia.UInt32.MakeEnumeration("Off", "On"), item.DataType);
        }

        [Fact]
        public void TheEscapeTextAndToggleDockingCommandsAnswerForAnEmptySelection()
        {
            var none = new IViewModel[0];
            var parameter = new CheckableCommandParameter();

            Assert.True(((ShellSelectionRelayCommand)StringConstantCommands.EscapeTextCommand).CanExecute(parameter, none, null, null));
            Assert.False(parameter.IsChecked);
            Assert.False(((ShellSelectionRelayCommand)TerminalConstantsCommands.ToggleDockingCommand).CanExecute(parameter, none, null, null));
        }
    }
}
