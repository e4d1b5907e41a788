/*
 * Edits the sensitivity of a scale and is set up like the slope command. The value symbol is
 * paired with a unit taken from the model's UnitSymbol, and errors are reported through
 * ScalePropertySymbolCommand. The same ZeroSlopeErrorBehavior used for slope is attached here too.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetSensitivityCommand : ScalePropertySymbolCommand
    {
        #region Singleton

        /// <summary>
        /// Created once by the Lazy field on first read and returned to every caller after that.
        /// </summary>
        public static PropertySymbolCommand Instance => _instance.Value;

        private SetSensitivityCommand()
            : base(SensitivityScalePropertyModel.ValueSymbol, new CustomUnitPropertySymbolBehavior(SensitivityScalePropertyModel.UnitSymbol),
                  DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetInverseLinearScaleSensitivity";
            LabelTitle = LocalizedStrings.Sensitivity;
            AddBehavior(new ZeroSlopeErrorBehavior());
        }

        private static readonly System.Lazy<PropertySymbolCommand> _instance =
            new System.Lazy<PropertySymbolCommand>(() => new SetSensitivityCommand());
        #endregion
    }
}
