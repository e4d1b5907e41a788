/*
 * Lets the user pick an EncoderZIndexPhase value for the position encoder's Z-phase property. The
 * choices come straight from the enum. ZEnabledBehavior is attached, and the same behavior type is
 * used by the Z-value command.
 */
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
using JetBrains.Annotations;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetZPhaseCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// The single shared command, created on first access.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetZPhaseCommand());
        /// <summary>
        /// Targets the position-encoder Z-phase symbol and is edited through the dialog data model.
        /// </summary>
        private SetZPhaseCommand()
            : base(PositionEncoderInputModel.ZPhaseSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetZPhaseEnumCommand";
            LabelTitle = LocalizedStrings.ZPhase;
            // The same behavior type is added to SetZValueCommand, so the Z phase and Z value
            // commands share it.
            AddBehavior(new ZEnabledBehavior());
        }
        /// <summary>
        /// The selection is ignored; every EncoderZIndexPhase value becomes a choice, and no
        /// predicate marks any as invalid.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return EnumExtensions.CreateChoices<EncoderZIndexPhase>(isChoiceInvalid: null);
        }
    }
}
