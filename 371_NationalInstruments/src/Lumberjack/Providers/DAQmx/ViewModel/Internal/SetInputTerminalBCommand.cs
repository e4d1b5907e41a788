/*
 * Sets the encoder's terminal B by binding EncoderInputModel.InputTerminalBSymbol. Its choices
 * come from the shared input-terminal base class, which reads the supported terminals of the
 * selected counter models. The command has a localized label, error reporting by id, and a lazily
 * created shared instance.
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
    internal sealed class SetInputTerminalBCommand : SetInputTerminalEnumCommand
    {
        /// <summary>
        /// The single shared command, created on first access.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetInputTerminalBCommand());
        /// <summary>
        /// The property written is the encoder's B terminal, while the choice list is computed by
        /// the base class.
        /// </summary>
        private SetInputTerminalBCommand()
            : base(EncoderInputModel.InputTerminalBSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetInputTerminalBEnumCommand";
            LabelTitle = LocalizedStrings.InputTerminalB;
            // Error lookup relies on the UniqueId assigned above.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }
}
