using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to select the excitation value of a Bridge sensor.  This control does not appear in TEDS sensors whose excitation values are described by the TEDS.
    /// </summary>
    internal sealed class SetExternalExcitationValueCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// Created once, on first access, by thread-safe Lazy&lt;T&gt;.
        /// </summary>
        static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetExternalExcitationValueCommand());

        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// The symbol comes from ExcitationModel, while the source command binds
        /// ExcitationApiModel. The unit is supplied by ExcitationUnitBehavior rather than being
        /// fixed.
        /// </summary>
        private SetExternalExcitationValueCommand()
            : base(ExcitationModel.ExcitationValueSymbol, new ExcitationUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetExternalExcitationValue";
            LabelTitle = LocalizedStrings.ExcitationValue;
            // Shares 3.1 with the excitation frequency command.
            Weight = 3.1;
        }
    }
}
