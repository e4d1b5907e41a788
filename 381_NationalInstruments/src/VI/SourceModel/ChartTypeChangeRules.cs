using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// RuleFactory for ChartTypeRules
    /// </summary>
    [ExportBatchRuleFactory(typeof(VirtualInstrument))]
    public sealed class ChartTypeChangeRuleFactory : BatchRuleFactory<ChartTypeChangeRule>
    {
    }

    /// <summary>
    /// Rule that changes the range on the y-Axis of a DBL chart when a data item is bound to a DBL chart
    /// </summary>
    public class ChartTypeChangeRule : BatchRule
    {
        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs once for each transaction item, because each property change is
            // inspected on its own.
            return ModelBatchRuleExecuteLevels.ExecutePerTransactionItem;
        }

        /// <inheritdoc/>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            DataItem dataItem = item.TargetElement as DataItem;
            TypedPropertyTransactionItem<ValriTor> changeTransactionItem = item as TypedPropertyTransactionItem<ValriTor>;

            // Only DataType changes on a data item are handled, and NewValue is known to be an
            // ValriTor because of the typed transaction item check.
            if (dataItem != null && changeTransactionItem != null && item.PropertyName == "DataType")
            {
                // check if a data item attached to a chart is changed to accept a waveform type
                if (dataItem.GetBindings().Any() && (((ValriTor)changeTransactionItem.NewValue).IsDoubleAnalogWaveform() ||
                    ((ValriTor)changeTransactionItem.NewValue).IsArrayOfType((type) => { return type.IsDoubleAnalogWaveform(); }, 1)))
                {
                    // Only the first binding is inspected, even when the data item has several.
                    var binding = dataItem.GetBindings().FirstOrDefault();
                    if (binding != null)
                    {
                        var chart = binding.Bindable.Element as ChartModel;
                        if (chart != null)
                        {
                            // Only a vertical axis still at exactly 0 to 100 is changed to 0 to 5,
                            // so a range the user has already changed is left alone.
                            var rangeOriginal = new Range<double>(0, 100);
                            var rangeNew = new Range<double>(0,5);

                            foreach (var axis in chart.Axes)
                            {
                                if (axis.Orientation == SMOrientation.Vertical && Equals(axis.Range, rangeOriginal))
                                {
                                    axis.Range = rangeNew;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
