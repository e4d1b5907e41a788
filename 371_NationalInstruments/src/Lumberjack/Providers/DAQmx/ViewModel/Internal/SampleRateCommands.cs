/*
 * Commands for the acquisition settings and the processing element's tool bar, each built per
 * timing owner rather than shared. The units commands cover only the slow and medium levels. The
 * value commands fix one sample-rate level each and, whatever is selected, act on that owner's
 * timing model for the level. ConfigureSampleRatesCommand opens an OK/Cancel dialog over the
 * top-level timing owner, where these commands show each level's rate and units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new: the acquisition settings and the processing element's tool bar name these commands, no file declared
    // them. The units of the slow and medium levels are in the form of their siblings in SciSetTimingUnitsCommand.cs;
    // the values set the level's timing model through SampleTimingValueDataModel.

    internal sealed class SetSlowTimingUnitsCommand : SetTimingUnitCommand
    {
        /// <summary>
        /// The id ends in "EnumCommand", unlike the value commands' ids, which are built from the
        /// level name.
        /// </summary>
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetSlowTimingUnitsEnumCommand";

        /// <summary>
        /// The units symbol and its data model, with the level fixed to Slow. The base class ties
        /// the level to the owner.
        /// </summary>
        public SetSlowTimingUnitsCommand(ITimingOwner timingOwner)
        : base(BaseSampleTimingModel.UnitsSymbol, SampleTimingUnitsDataModel.GetCreator(), SampleRateLevel.Slow, timingOwner)
        {
            UniqueId = CommandId;
        }
    }

    internal sealed class SetMediumTimingUnitsCommand : SetTimingUnitCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetMediumTimingUnitsEnumCommand";

        public SetMediumTimingUnitsCommand(ITimingOwner timingOwner)
        : base(BaseSampleTimingModel.UnitsSymbol, SampleTimingUnitsDataModel.GetCreator(), SampleRateLevel.Medium, timingOwner)
        {
            UniqueId = CommandId;
        }
    }

    /// <summary>
    /// The value of one sample-rate level's timing of a timing owner, whatever is selected.
    /// </summary>
    internal abstract class SetTimingValueCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// Fixed at construction. Together with the owner, it picks which timing model the command
        /// edits.
        /// </summary>
        private readonly SampleRateLevel _level;
        private readonly ITimingOwner _timingOwner;

        protected SetTimingValueCommand(SampleRateLevel level, ITimingOwner timingOwner)
            : base(BaseSampleTimingModel.ValueSymbol, SampleTimingValueDataModel.GetCreator())
        {
            _level = level;
            _timingOwner = timingOwner;
            // The id and label come from the level's enum name. For example, Fast gives
            // "NI.FlexLogger.DAQmxCommands:SetFastTimingValue" and the label "Fast", so each level
            // gets a distinct id.
            UniqueId = "NI.FlexLogger.DAQmxCommands:Set" + level + "TimingValue";
            LabelTitle = level.ToString();
        }

        public override IEnumerable<Element> GetSelectedModelsWithSymbols(IEnumerable<IViewModel> selection, IEnumerable<Element> selectedModels)
        {
            // Ignores the selection. The target is the owner's timing for this level, but only if
            // it is a BaseSampleTimingModel. A null or other timing gives an empty set, so the
            // command then edits nothing.
            return _timingOwner.GetTimingForLevel(_level) is BaseSampleTimingModel timing ? new Element[] { timing } : Enumerable.Empty<Element>();
        }
    }

    /// <summary>
    /// The five value subclasses (Slow, Medium, Fast, Digital, Counter) differ only in the level
    /// they pass to the base.
    /// </summary>
    internal sealed class SetSlowTimingValueCommand : SetTimingValueCommand
    {
        public SetSlowTimingValueCommand(ITimingOwner timingOwner) : base(SampleRateLevel.Slow, timingOwner)
        {
        }
    }

    internal sealed class SetMediumTimingValueCommand : SetTimingValueCommand
    {
        public SetMediumTimingValueCommand(ITimingOwner timingOwner) : base(SampleRateLevel.Medium, timingOwner)
        {
        }
    }

    internal sealed class SetFastTimingValueCommand : SetTimingValueCommand
    {
        public SetFastTimingValueCommand(ITimingOwner timingOwner) : base(SampleRateLevel.Fast, timingOwner)
        {
        }
    }

    internal sealed class SetDigitalTimingValueCommand : SetTimingValueCommand
    {
        public SetDigitalTimingValueCommand(ITimingOwner timingOwner) : base(SampleRateLevel.Digital, timingOwner)
        {
        }
    }

    internal sealed class SetCounterTimingValueCommand : SetTimingValueCommand
    {
        public SetCounterTimingValueCommand(ITimingOwner timingOwner) : base(SampleRateLevel.Counter, timingOwner)
        {
        }
    }

    /// <summary>
    /// The tool bar button that opens the acquisition settings (each level's rate and units) of the DAQmx processing
    /// element's top-level timing owner in an OK/Cancel dialog.
    /// </summary>
    internal sealed class ConfigureSampleRatesCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ConfigureSampleRates";
        private readonly DAQmxProcessingElementModel _model;

        public ConfigureSampleRatesCommand(DAQmxProcessingElementModel model)
        {
            LabelTitle = LocalizedStrings.ConfigureSampleRates;
            UniqueId = CommandId;
            SmallImageSource = CommandImages.SampleRateSmallImage;
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = ShellCommandUIType.Button };
            _model = model;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Needs a top-level timing owner to build the dialog. It is disabled while the test
            // session configuration mediator reports a lock, which is checked here instead of the
            // project lock.
            return _model.TopLevelTimingOwner != null && !host.GetSharedExportedValue<ITestSessionConfigurationMediator>().IsLocked;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var dialogManager = host.ConfigurationDialogManager();
            // A fresh settings view model over the top-level timing owner on each run, with the
            // processing element as the dialog's context.
            UIElement content = dialogManager.PopulateConfigurationTemplate(new AcquisitionSettingsViewModel(_model.TopLevelTimingOwner),
                new BasicOneColumnConfigurationTemplate(), site, false, (a, b) => false, _model);
            // Edits go through the processing element's transaction manager. No commit callback is
            // passed (null).
            dialogManager.ShowConfigurationWindow(ConfigurationDialogMode.OkCancel, content, LocalizedStrings.ConfigureSampleRates,
                _model.TransactionManager, null, null, null);
        }
    }
}
