/*
 * Lets the user pick the scale type of range sensors from a choice list. The command targets
 * RangeSensorModel.ScaleTypeSymbol and uses the dialog data model creator. Its choices are built
 * from the SupportedScaleTypes of each range sensor in the current selection, so the list depends
 * on what is selected.
 */
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetScaleTypeCommand : EnumPropertySymbolCommand
    {
        #region Singleton

        public static EnumPropertySymbolCommand Instance => _instance.Value;

        private SetScaleTypeCommand()
            : base(RangeSensorModel.ScaleTypeSymbol,
                DialogUIModelPropertySymbolDataModel.GetCreator() )
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetScaleTypeEnumCommand";
            LabelTitle = LocalizedStrings.ScaleType;
        }

        /// <summary>
        /// Runs against the current selection. Each selected range sensor yields its own supported
        /// set, and CreateEnumChoices turns that sequence of sets into ScaleType choice items. An
        /// empty selection passes an empty sequence.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this
                .GetSelectedModels<RangeSensorModel>(selection)
                    .Select(m => m.SupportedScaleTypes)
                        .CreateEnumChoices<ScaleType>();
        }

        private static readonly System.Lazy<EnumPropertySymbolCommand> _instance =
            new System.Lazy<EnumPropertySymbolCommand>(() => new SetScaleTypeCommand());
        #endregion
    }
}
