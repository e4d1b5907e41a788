/*
 * Provides one shared command that edits the coupling of voltage sensor models through the
 * dialog-backed property data model. The choices it offers come from the SupportedCouplings of the
 * VoltageInputModel items in the current selection, so the list follows whatever is selected. The
 * read-only info tip behavior is attached once, when the instance is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetCouplingCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Lazy builds the instance on the first read of Instance, and the private constructor
        /// means no second instance exists.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetCouplingCommand());
        private SetCouplingCommand()
            : base(VoltageSensorModel.CouplingSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCoupling";
            LabelTitle = LocalizedStrings.Coupling;
            Weight = 2.0;
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // GetSelectedModels keeps only the VoltageInputModel items, so other selected view
            // models add no coupling set to the choices.
            return this.GetSelectedModels<VoltageInputModel>(selection).Select(m => m.SupportedCouplings).CreateEnumChoices(true, null, null, false);
        }
    }
}
