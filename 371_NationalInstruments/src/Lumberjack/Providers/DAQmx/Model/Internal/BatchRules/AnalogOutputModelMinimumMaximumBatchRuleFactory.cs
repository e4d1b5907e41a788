/*
 * Keeps an analog output's Minimum, Maximum and Value consistent whenever a transaction changes
 * one of those three properties. Execute first makes Minimum strictly less than Maximum by moving
 * one limit to the adjacent double. It then clamps both limits into the widest entry of Ranges and
 * clips Value and the owning channel's ResetValue into the resulting limits. NextDown and NextUp
 * make the one-step moves by adjusting the IEEE 754 bit pattern.
 */
using System;

using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class AnalogOutputModelMinimumMaximumBatchRuleFactory : BatchRuleFactory<AnalogOutputModelMinimumMaximumBatchRule>
    {
    }

    internal class AnalogOutputModelMinimumMaximumBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            AnalogOutputModel analogOutputModel = item.TargetElement as AnalogOutputModel;
            if (analogOutputModel == null)
            {
                return;
            }

            if (item.PropertyName != nameof(analogOutputModel.Minimum) &&
                item.PropertyName != nameof(analogOutputModel.Maximum) &&
                item.PropertyName != nameof(analogOutputModel.Value))
            {
                return;
            }

            // if somehow min ends up beyond max, offset to the adjacent representable double
            if (analogOutputModel.Minimum >= analogOutputModel.Maximum)
            {
                // The limit that was edited is the one that moves. Setting Minimum to 5 while
                // Maximum is 5 makes Minimum the largest double below 5, while editing Maximum or
                // Value moves Maximum just above Minimum.
                if (item.PropertyName == nameof(analogOutputModel.Minimum))
                {
                    // The adjacent representable double below Maximum is used, so the two limits
                    // never end up equal whatever the magnitude of Maximum.
                    analogOutputModel.Minimum = NextDown(analogOutputModel.Maximum);
                }
                else
                {
                    analogOutputModel.Maximum = NextUp(analogOutputModel.Minimum);
                }
            }

            // pick largest range
            ValueAndUnit<Range<double>> range = analogOutputModel.Ranges.MaxByOrDefault(r => r.Value.Maximum - r.Value.Minimum);

            // Limits are clamped only against the widest range, measured as Maximum minus Minimum.
            // With ranges -10..10 and -5..5, a Maximum of 12 becomes 10 and a Minimum of -7 is
            // kept.
            if (analogOutputModel.Maximum > range.Value.Maximum)
            {
                analogOutputModel.Maximum = range.Value.Maximum;
            }
            if (analogOutputModel.Minimum < range.Value.Minimum)
            {
                analogOutputModel.Minimum = range.Value.Minimum;
            }

            // Built after the clamping, so Value and the reset value are clipped to the final
            // limits.
            Range<double> passingRange = new Range<double>(analogOutputModel.Minimum, analogOutputModel.Maximum);

            double clippedValue = passingRange.Clip(analogOutputModel.Value);
            // Value is written back only when clipping changed it.
            if (analogOutputModel.Value != clippedValue)
            {
                analogOutputModel.Value = clippedValue;
            }

            // Clip the reset value
            AnalogOutputChannelModel channel = analogOutputModel.GetFirstAncestorOfType<AnalogOutputChannelModel>();
            // An output with no AnalogOutputChannelModel ancestor has no reset value to clip, so
            // only Value is clipped.
            if (channel == null)
            {
                return;
            }
            double rv = (double)channel.ResetValue;
            double clippedResetValue = passingRange.Clip(rv);
            if (clippedResetValue != rv)
            {
                channel.ResetValue = clippedResetValue;
            }
        }

        /// <summary>
        /// Steps toward negative infinity. Positive doubles order by their bits and negative ones
        /// in reverse, so bits-1 or bits+1 moves one ulp. Both zeros give the smallest negative
        /// subnormal, NaN and negative infinity come back unchanged, and positive infinity gives
        /// double.MaxValue.
        /// </summary>
        private static double NextDown(double x)
        {
            if (double.IsNaN(x) || double.IsNegativeInfinity(x))
            {
                return x;
            }
            if (x == 0)
            {
                return -double.Epsilon;
            }
            long bits = BitConverter.DoubleToInt64Bits(x);
            return BitConverter.Int64BitsToDouble(x > 0 ? bits - 1 : bits + 1);
        }

        /// <summary>
        /// Mirror of NextDown: NextUp(1.0) is 1.0000000000000002, both zeros give double.Epsilon,
        /// and negative infinity gives -double.MaxValue.
        /// </summary>
        private static double NextUp(double x)
        {
            if (double.IsNaN(x) || double.IsPositiveInfinity(x))
            {
                return x;
            }
            if (x == 0)
            {
                return double.Epsilon;
            }
            long bits = BitConverter.DoubleToInt64Bits(x);
            return BitConverter.Int64BitsToDouble(x > 0 ? bits + 1 : bits - 1);
        }
    }
}
