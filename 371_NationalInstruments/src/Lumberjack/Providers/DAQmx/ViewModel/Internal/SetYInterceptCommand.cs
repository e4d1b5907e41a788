/*
 * Edits the y-intercept of a zeroed linear scale with a physical unit and inherited error
 * reporting. It uses a YInterceptSymbolDataModel creator in place of the dialog creator that the
 * slope and sensitivity commands use.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetYInterceptCommand : ScalePropertySymbolCommand
    {
        #region Singleton

        public static PropertySymbolCommand Instance => _instance.Value;

        private SetYInterceptCommand()
            : base(ZeroedYInterceptPropertyModel.ValueSymbol, new PhysicalUnitBehavior(),
                YInterceptSymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetLinearScaleYIntercept";
            // The symbol being edited is the y-intercept, but the label the user sees is Offset.
            LabelTitle = LocalizedStrings.Offset;
        }

        private static readonly System.Lazy<PropertySymbolCommand> _instance =
            new System.Lazy<PropertySymbolCommand>(() => new SetYInterceptCommand());
        #endregion
    }
}
