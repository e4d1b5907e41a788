/*
 * Binds the CjcTemperature property of thermocouple inputs to an editable command that reports
 * input errors. The value is shown with a physical unit through PhysicalUnitBehavior, and the data
 * model comes from the dialog creator.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetCjcTemperatureCommand : PropertySymbolCommandWithErrors
    {
        #region Singleton

        /// <summary>
        /// Exposed as PropertySymbolCommand so callers see only that API. The Lazy field creates
        /// the single instance on first read.
        /// </summary>
        public static PropertySymbolCommand Instance => _instance.Value;

        private SetCjcTemperatureCommand()
            : base(ThermocoupleInputModel.CjcTemperatureSymbol, new PhysicalUnitBehavior(),
                DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCjcTemperature";
            LabelTitle = LocalizedStrings.CjcTemperature;
        }

        private static readonly System.Lazy<PropertySymbolCommand> _instance =
            new System.Lazy<PropertySymbolCommand>(() => new SetCjcTemperatureCommand());
        #endregion
    }
}
