/*
 * Sets terminal A of a counter input. It binds CounterInputModel.InputTerminalSymbol and takes its
 * choice list from the shared input-terminal base class. The class has its own id, its own label,
 * error reporting by id, and one lazily created instance.
 */
using JetBrains.Annotations;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetInputTerminalACommand : SetInputTerminalEnumCommand
    {
        /// <summary>
        /// The single shared command, created on first access.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetInputTerminalACommand());
        /// <summary>
        /// Binds the same symbol as SetInputTerminalCommand; the two commands differ only in id and
        /// label.
        /// </summary>
        private SetInputTerminalACommand()
            : base(CounterInputModel.InputTerminalSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetInputTerminalAEnumCommand";
            LabelTitle = LocalizedStrings.InputTerminalA;
            // Errors are matched through the UniqueId assigned just above.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }
}
