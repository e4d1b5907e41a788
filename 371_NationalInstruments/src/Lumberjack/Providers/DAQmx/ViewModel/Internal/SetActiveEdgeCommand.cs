/*
 * Offers the Edge enum as choices for the CounterInputModel active-edge property. The shared
 * instance is created lazily, labelled with a localized title, and adds error reporting keyed on
 * its command id.
 */
using JetBrains.Annotations;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetActiveEdgeCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Lazily created single instance, typed as the enum command base.
        /// </summary>
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetActiveEdgeCommand());
        /// <summary>
        /// Targets the active-edge symbol and uses the dialog data model to read and write values.
        /// </summary>
        private SetActiveEdgeCommand()
            : base(CounterInputModel.ActiveEdgeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetActiveEdgeEnumCommand";
            LabelTitle = LocalizedStrings.ActiveEdge;
            // Adds error display tied to this command's UniqueId, so the id set above has to be
            // assigned before this behavior is used.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
        /// <summary>
        /// Ignores the selection and builds one choice per Edge value with no invalid-choice
        /// predicate, so the list is the same for any models selected.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return EnumExtensions.CreateChoices<Edge>(isChoiceInvalid: null);
        }
    }
}
