using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the order of the filter for the selected channels
    /// </summary>
    internal sealed class SetOrderCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetOrderCommand"/> class.
        /// </summary>
        private SetOrderCommand() :
            base(LowpassFilterModel.OrderSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Choices come from the SupportedOrders of each selected LowpassFilterModel. Each
            // order is labelled with its invariant-culture string, so the labels stay the same
            // whatever culture the user interface runs in.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetOrderEnumCommand";
            LabelTitle = LocalizedStrings.Order;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) =>
            // ReSharper disable once SuspiciousTypeConversion.Global
            this.GetSelectedModels<LowpassFilterModel>(selection)
                .Select(m => m.SupportedOrders)
                .CreateChoices(order => order.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetOrderCommand());
    }
}
