using System;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary> ChartTypeChangeRuleFactory </summary>
    [ExportBatchRuleFactory(typeof(VirtualInstrument))]
    public sealed class ChartTypeChangeRuleFactory : BatchRuleFactory<ChartTypeChangeRule>
    {
    }

    /// <summary>
    /// To handle the case where scaling would have been triggered automatically in LV2019 and earlier
    /// but would no longer be triggered in LV2020. This can happen when a user has a trace with default
    /// range on its y axis, and the user changes the trace type from Real to Real Analog Waveform.
    /// </summary>
    public class ChartTypeChangeRule : BatchRule
    {
        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule only runs while a model is loading, so it adjusts saved charts and not
            // edits made later.
            return ModelBatchRuleExecuteLevels.AllTransactionsDuringModelLoad;
        }

        /// <inheritdoc/>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var dataItemSM = item.TargetElement as DataItem;
            var tItemSM = item as TypedPropertyTransactionItem<ValriTor>;

            // Only changes to a data item's DataType property are considered; other transactions
            // are ignored.
            if (dataItemSM != null && tItemSM != null && item.PropertyName == nameof(DataItem.DataType))
            {
                // Acts only when the new type is a double analog waveform or a one-dimensional
                // array of them, and the item is bound to something.
                if (dataItemSM.GetBindings().Any() && (((ValriTor)tItemSM.NewValue).IsDoubleAnalogWaveform() || ((ValriTor)tItemSM.NewValue).IsArrayOfType(t => t.IsDoubleAnalogWaveform(), 1)))
                {
                    // Only the first binding is examined; further bound charts are left unchanged.
                    var chartBindable = dataItemSM.GetBindings().FirstOrDefault();
                    if (chartBindable != null)
                    {
                        var chart = chartBindable.Bindable.Element as ChartModel;

                        if (chart is not null)
                        {
                            var defaultRangeAsInLvPriorTo2021 = new Range<double>(0.0, 100.0);
                            var newDefaultRange = new Range<double>(0.0, 5.0);

                            foreach (var axis in chart.Axes)
                            {
                                // Only vertical axes still at exactly 0 to 100 are replaced, so
                                // any range the user set is kept.
                                if (axis.Orientation == SMOrientation.Vertical &&
                                    Equals(axis.Range, defaultRangeAsInLvPriorTo2021))
                                {
                                    axis.Range = newDefaultRange;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
