/*
 * Exposes one shared command for the gage factor property of strain scale models. The lazy field
 * builds it on the first read of Instance, and the private constructor sets its identifier and
 * localized label, with no extra behaviors or weight.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to set the gage factor for Strain sensors.
    /// </summary>
    internal sealed class SetGageFactorCommand : PropertySymbolCommandWithErrors
    {
        static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetGageFactorCommand());

        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Only the lazy field can invoke this, so all users share one instance and its settings.
        /// </summary>
        private SetGageFactorCommand()
            : base(StrainScaleModel.GageFactorSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetGageFactor";
            LabelTitle = LocalizedStrings.GageFactor;
        }
    }
}
