/*
 * Defines a numeric property command that edits the digital filter minimum pulse width, in
 * seconds, on the selected filters. The private constructor binds the pulse width symbol with a
 * fixed seconds unit and the dialog data model creator. It then adds a behavior tied to the filter
 * being enabled, and a range behavior whose allowed ranges come from GetRanges, which reads each
 * selected DigitalFilterModel's current minimum pulse width range. One shared instance is built
 * lazily on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

using ShellCommandHelpers = NationalInstruments.Shell.ShellCommandHelpers;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetDigitalFilterMinimumPulseWidthCommand : PropertySymbolCommandWithErrors
    {
        public static NationalInstruments.Controls.Shell.PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// A fixed seconds unit is used here, unlike the PhysicalUnitBehavior that the initial
        /// value command uses.
        /// </summary>
        private SetDigitalFilterMinimumPulseWidthCommand() : base(DigitalFilterModel.DigitalFilterMinimumPulseWidthSymbol,
                                                                  new StaticUnitBehavior(Unit.Seconds),
                                                                  DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetDigitalFilterMinimumPulseWidthCommand";
            LabelTitle = LocalizedStrings.DigitalFilterMinimumPulseWidth;
            AddBehavior(new DigitalFilterEnabledBehavior());
            // GetRanges is passed as a delegate, so the ranges are read from the current selection
            // each time the behavior calls it rather than once at construction.
            AddBehavior(new NationalInstruments.Controls.Shell.SelectionBasedNumericRangeCommandBehavior(GetRanges));
        }

        internal static IEnumerable<NationalInstruments.Controls.Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            // One range for each selected filter; none if the selection holds no DigitalFilterModel.
            return ShellCommandHelpers.GetSelectedModels<DigitalFilterModel>(selection).Select(f => f.DigitalFilterMinimumPulseWidthRange.Value);
        }

        private static readonly Lazy<NationalInstruments.Controls.Shell.PropertySymbolCommand> _instance = new Lazy<NationalInstruments.Controls.Shell.PropertySymbolCommand>(() => new SetDigitalFilterMinimumPulseWidthCommand());
    }
}
