/*
 * Edits the slope of a linear scale through the ScalePropertySymbolCommand base, which carries the
 * inherited error reporting. The value symbol is paired with a unit behavior bound to the model's
 * own UnitSymbol. A ZeroSlopeErrorBehavior is added on top of the base setup.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetLinearScaleSlopeCommand : ScalePropertySymbolCommand
    {
        #region Singleton

        public static PropertySymbolCommand Instance => _instance.Value;

        private SetLinearScaleSlopeCommand()
            : base(SlopeScalePropertyModel.ValueSymbol, new CustomUnitPropertySymbolBehavior(SlopeScalePropertyModel.UnitSymbol),
                  DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetLinearScaleSlope";
            LabelTitle = LocalizedStrings.Slope;
            AddBehavior(new ZeroSlopeErrorBehavior());
        }

        private static readonly System.Lazy<PropertySymbolCommand> _instance =
            new System.Lazy<PropertySymbolCommand>(() => new SetLinearScaleSlopeCommand());
        #endregion
    }
}
