/*
 * Holds the single shared command that edits an analog output's maximum, bound to
 * AnalogOutputModel.MaximumSymbol with physical-unit handling and a localized label.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetOutputMaximumCommand : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetOutputMaximumCommand());
        /// <summary>
        /// Unlike the sensor range commands, this one adds no range-error or hardware-range
        /// behaviors.
        /// </summary>
        private SetOutputMaximumCommand()
            : base(AnalogOutputModel.MaximumSymbol, new PhysicalUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetOutputMaximum";
            LabelTitle = LocalizedStrings.Maximum;
        }
    }
}
