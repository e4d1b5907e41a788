/*
 * Provides the shared command for the lower bound of a sensor's physical range, bound to
 * PhysicalRange1Symbol with physical-unit handling. It is the counterpart of SetMinimumCommand's
 * sibling SetMaximumCommand: the same three behaviors, with Minimum mode for the range error
 * check.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetMinimumCommand : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetMinimumCommand());
        private SetMinimumCommand()
            : base(RangeSensorModel.PhysicalRange1Symbol, new PhysicalUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetMinimum";
            LabelTitle = string.Empty;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
            // Minimum mode ties the range check to this bound; the maximum command passes Maximum
            // mode for PhysicalRange2Symbol.
            AddBehavior(new RangeErrorBehavior(RangeErrorBehavior.Mode.Minimum));
            AddBehavior(new DisableWhenUsingHardwareRangeBehavior());
        }
    }
}
