/*
 * Provides one shared command that edits an edge counter's PFI reset value. Unlike the volt-based
 * threshold commands, it takes its unit from a PhysicalUnitBehavior. It also adds a reset terminal
 * behavior and an error message behavior keyed by command id.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetPFIResetValueCommand : PropertySymbolCommandWithErrors
    {
        private SetPFIResetValueCommand() :
            base(EdgeCounterInputModel.PFIResetValueSymbol,
                 new PhysicalUnitBehavior(),
                 DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetPFIResetValue";
            LabelTitle = Resources.LocalizedStrings.ResetValue;
            AddBehavior(new ResetTerminalEnabledBehavior());
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }

        public static PropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Each read of this property builds a new visual factory: a vertical numeric text box with
        /// errors whose range runs from 0 to 1e9.
        /// </summary>
        internal static ICommandVisualFactory VisualFactory => ControlFactories.GetErrorNumericTextBoxFactory(new Range<double>(0, 1e9), Orientation.Vertical);

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetPFIResetValueCommand());
    }
}
