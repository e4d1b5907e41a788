/*
 * Sets the input terminal of a counter input through CounterInputModel.InputTerminalSymbol. The
 * terminal choices come from the base class, the label is localized, errors are reported by
 * command id, and a single instance is created lazily when first requested.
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
    internal sealed class SetInputTerminalCommand : SetInputTerminalEnumCommand
    {
        /// <summary>
        /// The single shared command, built the first time it is read.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetInputTerminalCommand());
        /// <summary>
        /// Shares its target symbol with SetInputTerminalACommand; the UniqueId and LabelTitle are
        /// what tell the two apart.
        /// </summary>
        private SetInputTerminalCommand()
            : base(CounterInputModel.InputTerminalSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetInputTerminalEnumCommand";
            LabelTitle = LocalizedStrings.InputTerminal;
            // Error lookup uses the UniqueId set two lines earlier.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }
}
