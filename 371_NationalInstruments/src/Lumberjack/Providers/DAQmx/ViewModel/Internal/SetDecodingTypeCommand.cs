/*
 * Lets the user pick a DecodingType value for the EncoderInputModel decoding-type property. A
 * lazily created shared instance carries a localized label, and the choices come straight from the
 * enum.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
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
    internal sealed class SetDecodingTypeCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// The single shared command, created when first read.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetDecodingTypeCommand());
        /// <summary>
        /// Ties the command to the decoding-type symbol and to values edited through the dialog
        /// data model.
        /// </summary>
        private SetDecodingTypeCommand()
            : base(EncoderInputModel.DecodingTypeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Unlike the active-edge command, this one adds no error-message behavior.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetDecodingTypeEnumCommand";
            LabelTitle = LocalizedStrings.DecodingType;
        }
        /// <summary>
        /// The selection is not consulted; every DecodingType value becomes a choice, and no
        /// predicate marks any of them invalid.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return EnumExtensions.CreateChoices<DecodingType>(isChoiceInvalid: null);
        }
    }
}
