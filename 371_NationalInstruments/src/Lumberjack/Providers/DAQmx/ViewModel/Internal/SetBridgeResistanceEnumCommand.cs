/*
 * Provides one shared enum command for the bridge resistance property of bridge sensor models.
 * GetChoices reads the quarter-bridge completion resistor values from every selected bridge input.
 * It builds choices whose stored value is the resistance itself and whose label comes from
 * GetLabelForValue, which formats the number in the current culture and appends the ohm
 * abbreviation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to select the bridge resistance for Bridge sensors on supported devices.
    /// </summary>
    internal sealed class SetBridgeResistanceEnumCommand : EnumPropertySymbolCommand
    {
        static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetBridgeResistanceEnumCommand());

        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        private SetBridgeResistanceEnumCommand()
            : base(BridgeSensorModel.BridgeResistanceSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetBridgeResistanceEnum";
            LabelTitle = LocalizedStrings.BridgeResistance;
            // A weight of 2.1 sits between the bridge configuration command's 2 and the excitation
            // source command's 3.
            Weight = 2.1;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // The identity lambda keeps the raw double as each choice's value, so only the
            // displayed text is formatted.
            return this.GetSelectedModels<BridgeInputModel>(selection).Select(m => m.QuarterBridgeCompletionResistorValues).CreateChoices(GetLabelForValue, (value) => value);            
        }

        private string GetLabelForValue(double value)
        {
            // A new formatter and argument set are made on every call; a value of 350 yields the
            // culture-formatted number, a space, then the ohm unit abbreviation.
            var formatter = new NumericValueFormatter();            
            var args = new ValuePresenterArgs(this, System.Globalization.CultureInfo.CurrentCulture);
            return formatter.Format(value, args) + " " + MeasurementValueFormatter.Unit.Ohms.ToAbbreviation();
        }
    }
}
