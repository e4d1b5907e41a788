/*
 * Holds the single shared command that edits a custom unit's abbreviation, bound to
 * CustomUnitModel.CustomUnitAbbreviationSymbol and edited through the dialog data model. It
 * defines no choices or behaviors of its own and relies on its error-aware base class.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetCustomUnitAbbreviationCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// Created on first read by the Lazy below; the private constructor keeps it the only
        /// instance.
        /// </summary>
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetCustomUnitAbbreviationCommand());
        private SetCustomUnitAbbreviationCommand()
            : base(CustomUnitModel.CustomUnitAbbreviationSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCustomUnitAbbreviation";
            LabelTitle = LocalizedStrings.CustomUnit;
            Weight = 0.85;
        }
    }
}
