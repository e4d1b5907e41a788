/*
 * Provides one shared enum command for the gage type property of strain scale models. GetChoices
 * collects the supported gage types from each selected strain sensor model and builds TedsGageType
 * choices. Their labels come from StrainSensorModel's mapping of gage types to localized strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// Dialog control in the strain add wizard to pick the gage type for the strain sensor.
    /// </summary>
    internal sealed class SetGageTypeCommand : EnumPropertySymbolCommand
    {
        static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetGageTypeCommand());

        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// No weight is set here, unlike the bridge and excitation commands, so the base class
        /// default applies.
        /// </summary>
        private SetGageTypeCommand()
            : base(StrainScaleModel.GageTypeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetGageTypeEnumCommand";
            LabelTitle = LocalizedStrings.GageType;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // The selection is read as StrainSensorModel even though the edited property symbol is
            // declared on StrainScaleModel, because the supported gage types and their localized
            // labels are taken from the sensor model.
            return this.GetSelectedModels<StrainSensorModel>(selection).Select(m => m.SupportedGageTypes).CreateEnumChoices<TedsGageType>(true, null, StrainSensorModel.GageTypesAndLocalizedStrings, false);
        }
    }
}
