using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Written new (declared in no file): the base of the commands that choose the units of one sample-rate level's
    /// timing of a timing owner (SciSetTimingUnitsCommand.cs): the command edits that timing model, whatever is
    /// selected, and offers the units a sample timing supports.
    /// </summary>
    internal abstract class SetTimingUnitCommand : EnumPropertySymbolCommand
    {
        private readonly SampleRateLevel _level;
        private readonly ITimingOwner _timingOwner;

        protected SetTimingUnitCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator creator, SampleRateLevel level, ITimingOwner timingOwner)
            : base(targetProperty, creator)
        {
            _level = level;
            _timingOwner = timingOwner;
        }

        public override IEnumerable<Element> GetSelectedModelsWithSymbols(IEnumerable<IViewModel> selection, IEnumerable<Element> selectedModels)
        {
            return _timingOwner.GetTimingForLevel(_level) is BaseSampleTimingModel timing ? new Element[] { timing } : Enumerable.Empty<Element>();
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return BaseSampleTimingModel.SupportedUnits
                .Select(unit => new ChoiceCommandParameterChoice(unit, null, $"{unit.ToLocalizedString()} ({unit.ToAbbreviation()})", true))
                .ToList();
        }
    }
}
