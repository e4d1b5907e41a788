/*
 * Sets the Z terminal of a position encoder. It reuses the base list of supported terminals and
 * puts a "None" entry at the front. It binds PositionEncoderInputModel.InputTerminalZSymbol, adds
 * error reporting by id, and exposes one lazily created instance.
 */
using JetBrains.Annotations;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetInputTerminalZCommand : SetInputTerminalEnumCommand
    {
        /// <summary>
        /// The single shared command, created on first access.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetInputTerminalZCommand());
        /// <summary>
        /// The property written is the encoder's Z terminal, which is the only terminal command
        /// here that can be set to none.
        /// </summary>
        private SetInputTerminalZCommand()
            : base(PositionEncoderInputModel.InputTerminalZSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetInputTerminalZEnumCommand";
            LabelTitle = LocalizedStrings.InputTerminalZ;
            // Error lookup uses the UniqueId assigned above.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }

        /// <summary>
        /// The result always has at least the "None" entry, even when no counter models are
        /// selected.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // The base returns a sequence, so it is copied into a list to allow inserting at index
            // 0.
            List<ChoiceCommandParameterChoice> choices = base.GetChoices(selection).ToList();
            // Add "None" option at the beginning...
            choices.Insert(0, new ChoiceCommandParameterChoice("None", (ImageSource)null, LocalizedStrings.None));
            // Example: if the base yields PFI0 and PFI1, this returns None, PFI0, PFI1.
            return choices;
        }
    }
}
