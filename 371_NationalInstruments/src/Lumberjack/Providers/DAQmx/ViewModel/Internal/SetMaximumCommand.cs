/*
 * Provides the shared command for the upper bound of a sensor's physical range, bound to
 * PhysicalRange2Symbol with physical-unit handling. It matches SetMinimumCommand behavior for
 * behavior, so changes to one usually belong in the other too.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{   
    internal sealed class SetMaximumCommand : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetMaximumCommand());
        private SetMaximumCommand()
            : base(RangeSensorModel.PhysicalRange2Symbol, new PhysicalUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetMaximum";
            LabelTitle = string.Empty;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
            // Maximum mode ties the range check to this bound; SetMinimumCommand passes Minimum
            // mode for PhysicalRange1Symbol.
            AddBehavior(new RangeErrorBehavior(RangeErrorBehavior.Mode.Maximum));
            AddBehavior(new DisableWhenUsingHardwareRangeBehavior());
        }
    }
}
