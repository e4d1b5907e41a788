/*
 * Lets the user choose the CjcSource of thermocouple input models through an enum choice command
 * that has a read-only info tip behavior attached. The choices come from the selected thermocouple
 * models: each model's supported sources are gathered and handed to CreateEnumChoices. That call
 * decides how the lists are combined when models support different sources.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetCjcSourceCommand : EnumPropertySymbolCommand
    {
        #region Singleton

        /// <summary>
        /// Built once by the Lazy field on first access and shared by every caller afterwards.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        private SetCjcSourceCommand()
            : base(ThermocoupleInputModel.CjcSourceSymbol,
                DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCjcSource";
            LabelTitle = LocalizedStrings.CjcSource;
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
        }

        private static readonly System.Lazy<EnumPropertySymbolCommand> _instance =
            new System.Lazy<EnumPropertySymbolCommand>(() => new SetCjcSourceCommand());

        /// <summary>
        /// Each selected thermocouple model contributes one SupportedCjcSources collection.
        /// CreateEnumChoices receives this sequence of collections rather than a flattened list, so
        /// a selection of three inputs passes three collections.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this
                .GetSelectedModels<ThermocoupleInputModel>(selection)
                    .Select(m => m.SupportedCjcSources)
                        .CreateEnumChoices<CjcSource>();
        }
        #endregion
    }
}
