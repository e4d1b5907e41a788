/*
 * Exposes one shared command for the Poisson ratio property of strain scale models. It is created
 * lazily on the first read of Instance and set up once with the dialog data model creator, an
 * identifier and a localized label; it has no choice list or range behavior.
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
    /// Dialog control to set the Poisson Ratio for Strain sensors.
    /// </summary>
    internal sealed class SetPoissonRatioCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The private constructor below leaves this lazy field as the only way to create the
        /// command.
        /// </summary>
        static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetPoissonRatioCommand());

        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        private SetPoissonRatioCommand()
            : base(StrainScaleModel.PoissonRatioSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetPoissonRatio";
            LabelTitle = LocalizedStrings.PoissonRatio;
        }
    }
}
