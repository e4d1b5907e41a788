/*
 * Commands for sensor and two-point scale settings, each a single shared instance created lazily
 * on first use of Instance. The property commands pair a property symbol with a data model
 * creator: most use DialogUIModelPropertySymbolDataModel, while the prescaled two-point values use
 * TwoPointElectricalValueSymbolDataModel. Error behaviors are added in the constructors. The enum
 * commands supply their own choice lists. SetSensorPropertiesCommand is the only one that opens a
 * dialog, and only when exactly one sensor is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new: the sensor and two-point scale view models name these commands, no file declared them. Each is in
    // the form of its siblings (SetRtdR0Command, SetCouplingCommand, SetSensorSerialNumberCommand).

    /// <summary>
    /// Sets the bridge resistance of the selected bridge sensors, in ohms.
    /// </summary>
    internal sealed class SetBridgeResistanceCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// Instance is a property that reads the Lazy field, so the field's declaration after it
        /// causes no ordering problem in static initialization.
        /// </summary>
        public static PropertySymbolCommand Instance => _instance.Value;
        /// <summary>
        /// Lazy's default mode builds the single instance once, on first access, even under
        /// concurrent calls.
        /// </summary>
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetBridgeResistanceCommand());

        private SetBridgeResistanceCommand()
            : base(BridgeSensorModel.BridgeResistanceSymbol, new StaticUnitBehavior(Unit.Ohms), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetBridgeResistance";
            LabelTitle = LocalizedStrings.BridgeResistance;
            // Adds the same error-message behavior used by the other number commands in this file.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }

    /// <summary>
    /// Sets the wiring of the selected resistance sensors; the choices are the ones every selected channel supports.
    /// </summary>
    internal sealed class SetResistanceConfigurationCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetResistanceConfigurationCommand());

        private SetResistanceConfigurationCommand()
            : base(ResistanceSensorModel.ResistanceConfigurationSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetResistanceConfiguration";
            LabelTitle = LocalizedStrings.ResistanceConfiguration;
            // Adds the read-only enum info-tip behavior, which the alpha coefficient command does
            // not have.
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Each selected sensor contributes its mediator's supported configurations, and
            // CreateEnumChoices builds the list from these sets. With no resistance sensor
            // selected, the input is empty.
            return this.GetSelectedModels<ResistanceSensorModel>(selection)
                .Select(m => m.ConfigurationMediator.SupportedResistanceConfigurations).CreateEnumChoices(true, null, null, false);
        }
    }

    /// <summary>
    /// Sets the alpha coefficient of the selected RTD sensors (Custom shows the A, B and C fields).
    /// </summary>
    internal sealed class SetRtdAlphaCoefficientCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetRtdAlphaCoefficientCommand());

        private SetRtdAlphaCoefficientCommand()
            : base(RtdSensorModel.AlphaCoefficientSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetRtdAlphaCoefficient";
            LabelTitle = LocalizedStrings.AlphaCoefficient;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Every RtdAlphaCoefficient value is offered whatever is selected, unlike the
            // resistance configuration, whose choices depend on the channels.
            return EnumExtensions.CreateChoices<RtdAlphaCoefficient>();
        }
    }

    /// <summary>
    /// The base of the custom RTD coefficient commands (A, B, C): a number of the selected RTD sensors.
    /// </summary>
    internal abstract class SetCustomRtdCoefficientCommand : PropertySymbolCommandWithErrors
    {
        protected SetCustomRtdCoefficientCommand(DynamicProperties.PropertySymbol symbol, string name)
            : base(symbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // The id and label both come from the coefficient's name, so the A, B and C names must
            // differ to keep the ids unique.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCustomRtd" + name;
            LabelTitle = name;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }

    internal sealed class SetCustomRtdACommand : SetCustomRtdCoefficientCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetCustomRtdACommand());

        /// <summary>
        /// A, B and C differ only in the symbol and name they pass, and share the error behavior
        /// from the base.
        /// </summary>
        private SetCustomRtdACommand() : base(RtdSensorModel.ASymbol, RtdSensorModel.AName)
        {
        }
    }

    internal sealed class SetCustomRtdBCommand : SetCustomRtdCoefficientCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetCustomRtdBCommand());

        private SetCustomRtdBCommand() : base(RtdSensorModel.BSymbol, RtdSensorModel.BName)
        {
        }
    }

    internal sealed class SetCustomRtdCCommand : SetCustomRtdCoefficientCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetCustomRtdCCommand());

        private SetCustomRtdCCommand() : base(RtdSensorModel.CSymbol, RtdSensorModel.CName)
        {
        }
    }

    /// <summary>
    /// Opens the sensor properties (serial number, notes, TEDS) of the selected sensor in an OK/Cancel dialog.
    /// </summary>
    internal sealed class SetSensorPropertiesCommand : ShellSelectionCommand
    {
        public static ShellSelectionCommand Instance => _instance.Value;
        private static readonly Lazy<ShellSelectionCommand> _instance = new Lazy<ShellSelectionCommand>(() => new SetSensorPropertiesCommand());

        private SetSensorPropertiesCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetSensorProperties";
            LabelTitle = LocalizedStrings.SensorProperties;
            SmallImageSource = CommandImages.SetSensorPropertiesImage;
        }

        /// <summary>
        /// Zero or several selected sensors disable the command.
        /// </summary>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // One sensor at a time: the dialog edits one sensor's text.
            return this.GetSelectedModels<SensorModel>(selection).Count() == 1;
        }

        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Returns without opening a dialog when no sensor is in the selection.
            var sensorModel = this.GetSelectedModels<SensorModel>(selection).FirstOrDefault();
            if (sensorModel == null)
            {
                return;
            }
            var dialogManager = host.ConfigurationDialogManager();
            // A fresh view model over that one sensor, with the sensor as the dialog's context.
            UIElement content = dialogManager.PopulateConfigurationTemplate(new SensorPropertiesViewModel(sensorModel),
                new BasicOneColumnConfigurationTemplate(), site, false, (a, b) => false, sensorModel);
            // Edits go through the sensor's transaction manager with no commit callback. OK keeps
            // them and Cancel discards them.
            dialogManager.ShowConfigurationWindow(ConfigurationDialogMode.OkCancel, content, LocalizedStrings.SensorProperties,
                sensorModel.TransactionManager, null, null, null);
        }
    }

    /// <summary>
    /// The base of the two-point scale's four values: a number of the selected two-point scales.
    /// </summary>
    internal abstract class SetTwoPointScaleValueCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The data model creator and the error behavior are parameters, because the scaled and
        /// prescaled pairs differ in both. The id is the given suffix after the DAQmx command
        /// prefix.
        /// </summary>
        protected SetTwoPointScaleValueCommand(DynamicProperties.PropertySymbol symbol, PropertySymbolDataModelCreator creator,
            string id, string label, IShellSelectionCommandErrorBehavior errorBehavior)
            : base(symbol, creator)
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:" + id;
            LabelTitle = label;
            AddBehavior(errorBehavior);
        }
    }

    /// <summary>
    /// The scaled values: equal ones give a zero slope.
    /// </summary>
    internal sealed class SetTwoPointScaleScaledMinimumCommand : SetTwoPointScaleValueCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetTwoPointScaleScaledMinimumCommand());

        /// <summary>
        /// The slope is (scaled max − scaled min) / (prescaled max − prescaled min), so scaled
        /// values of 5 and 5 give 0 / (prescaled max − prescaled min) = 0. Each command gets its
        /// own zero-slope behavior instance.
        /// </summary>
        private SetTwoPointScaleScaledMinimumCommand()
            : base(TwoPointScaleModel.ScaledMinimumSymbol, DialogUIModelPropertySymbolDataModel.GetCreator(), "SetTwoPointScaleScaledMinimum",
                LocalizedStrings.ScaledMinimum, new TwoPointZeroSlopeErrorBehavior())
        {
        }
    }

    internal sealed class SetTwoPointScaleScaledMaximumCommand : SetTwoPointScaleValueCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetTwoPointScaleScaledMaximumCommand());

        /// <summary>
        /// Same as the minimum, on the maximum symbol, with its own zero-slope behavior.
        /// </summary>
        private SetTwoPointScaleScaledMaximumCommand()
            : base(TwoPointScaleModel.ScaledMaximumSymbol, DialogUIModelPropertySymbolDataModel.GetCreator(), "SetTwoPointScaleScaledMaximum",
                LocalizedStrings.ScaledMaximum, new TwoPointZeroSlopeErrorBehavior())
        {
        }
    }

    /// <summary>
    /// The prescaled (electrical) values: typing one clears its calibration time; equal ones give an infinite slope.
    /// </summary>
    internal sealed class SetTwoPointScalePrescaledMinimumCommand : SetTwoPointScaleValueCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetTwoPointScalePrescaledMinimumCommand());

        /// <summary>
        /// With prescaled values of 2 and 2, the slope's divisor is 2 − 2 = 0, hence the
        /// infinite-slope behavior. The electrical value data model is used instead of the dialog
        /// one.
        /// </summary>
        private SetTwoPointScalePrescaledMinimumCommand()
            : base(TwoPointScaleModel.PrescaledMinimumSymbol, TwoPointElectricalValueSymbolDataModel.GetCreator(), "SetTwoPointScalePrescaledMinimum",
                LocalizedStrings.PrescaledMinimum, new TwoPointInfiniteSlopeErrorBehavior())
        {
        }
    }

    internal sealed class SetTwoPointScalePrescaledMaximumCommand : SetTwoPointScaleValueCommand
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetTwoPointScalePrescaledMaximumCommand());

        /// <summary>
        /// Same as the prescaled minimum, on the maximum symbol, with the same data model and its
        /// own infinite-slope behavior.
        /// </summary>
        private SetTwoPointScalePrescaledMaximumCommand()
            : base(TwoPointScaleModel.PrescaledMaximumSymbol, TwoPointElectricalValueSymbolDataModel.GetCreator(), "SetTwoPointScalePrescaledMaximum",
                LocalizedStrings.PrescaledMaximum, new TwoPointInfiniteSlopeErrorBehavior())
        {
        }
    }
}
