/*
 * Provides a dropdown command that edits the excitation value of selected excitation models,
 * exposed as two lazily built instances that differ only in label title. GetChoices turns each
 * selected model's supported internal excitation values into value-and-unit pairs, and GetLabel
 * renders each pair as a formatted number plus the unit abbreviation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the internal excitation value.
    /// </summary>
    internal sealed class SetInternalExcitationValueCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Gets the singleton instance of the SetInternalExcitationValueCommand.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Gets the instance of the SetInternalExcitationValueCommand labeled for sensor power.
        /// </summary>
        public static EnumPropertySymbolCommand SensorPowerInstance => _sensorPowerInstance.Value;

        /// <summary>
        /// The constructor is private, so instances come only from the two Lazy fields, and both
        /// edit the same ExcitationValueSymbol property.
        /// </summary>
        private SetInternalExcitationValueCommand()
            : base(
            ExcitationModel.ExcitationValueSymbol,
            DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Both instances receive this identical identifier; only the LabelTitle set by the
            // Lazy factories tells them apart.
            UniqueId =
                 "NI.FlexLogger.DAQmxCommands:SetInternalExcitationValue";
            // This weight sits just above the 3 that SetSensorPowerExcitationSourceCommand uses.
            Weight = 3.1;
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
        }

        /// <summary>
        /// LabelTitle is assigned in an object initializer after the private constructor runs, and
        /// Lazy with default settings builds the instance once even under concurrent first access.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(
            () => new SetInternalExcitationValueCommand { LabelTitle = LocalizedStrings.ExcitationValue });

        private static readonly Lazy<EnumPropertySymbolCommand> _sensorPowerInstance = new Lazy<EnumPropertySymbolCommand>(
            () => new SetInternalExcitationValueCommand { LabelTitle = LocalizedStrings.SensorPowerValue });

        /// <summary>
        /// Gets the possible choices for the form dropdown.
        /// </summary>
        /// <param name="selection">The current selection</param>
        /// <returns>IEnumerable of ChoiceCommandParameterChoice objects</returns>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Each selected model yields its own list, so a model that supports values 5 and 10 in
            // its ExcitationUnits gives two pairs; CreateChoices gets GetLabel for the text and
            // the raw double as each choice value.
            return this.GetSelectedModels<Model.Excitation.ExcitationApiModel>(selection)
                .Select(m => m.SupportedInternalExcitationValues
                             .Select(value => new ValueAndUnit<double>(value, m.ExcitationUnits))
                             .ToList())
                .CreateChoices(GetLabel, choice => choice.Value, false);
        }

        private string GetLabel(ValueAndUnit<double> excitationValue)
        {
            var formatter = new NumericValueFormatter();
            var valuePresenterArgs = new ValuePresenterArgs(this, CultureInfo.CurrentCulture);
            // The label is the formatted number, one space, then the unit abbreviation, so a
            // formatted "2.5" with abbreviation "V" gives "2.5 V".
            return formatter.Format(excitationValue.Value, valuePresenterArgs) + " " +
                   excitationValue.Unit.ToAbbreviation();
        }
    }
}
