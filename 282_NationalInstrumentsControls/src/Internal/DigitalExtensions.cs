/*
 * Gives digital plots their derived values: how tall a plot or signal is drawn, and a Low, High,
 * Off or mixed summary of its states. Render height comes from mapping two shared reference
 * samples, one forced up and one forced down, through an IDigitalSampleMapperCalculator and taking
 * the distance between them. Those reference samples are swapped for longer ones when a signal
 * index needs more states. Summaries collapse each state into a DigitalSummary, and
 * GetInvertedSummaryRelativeHeight turns a summary into a vertical position.
 */
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using System;
using System.Linq;

namespace NationalInstruments.Controls.Internal
{
    internal static class DigitalExtensions
    {
        /// <summary>
        /// Shared by every GetRelativeRenderHeight call, and only ever replaced by a longer sample.
        /// </summary>
        private static DigitalSample _forceUp = DigitalSample.FromDigitalState(DigitalState.ForceUp);
        private static DigitalSample _forceDown = DigitalSample.FromDigitalState(DigitalState.ForceDown);
        private static DigitalSample EnsureSufficientStateCount(ref DigitalSample referenceSample, int signalIndex)
        {
            // A group index of -1 never triggers growth, because Count <= -1 is false.
            if (referenceSample.Count <= signalIndex)
            {
                // Sized from 1 + signalIndex so that index signalIndex becomes valid; signalIndex
                // 4, for example, needs at least five states.
                int sufficientCount = MathUtility.NextHighestPowerOfTwo(1 + signalIndex);
                var states = Create.FixedList(referenceSample[0], sufficientCount);
                referenceSample = new DigitalSample(states);
            }

            return referenceSample;
        }

        public static double GetRelativeRenderHeight(this IDigitalSampleMapperCalculator calculator, int plotIndex, int signalIndex = -1)
        {
            var highOne = EnsureSufficientStateCount(ref _forceUp, signalIndex);
            var lowOne = EnsureSufficientStateCount(ref _forceDown, signalIndex);
            // Abs makes the height positive whichever way the calculator orients high and low.
            var forceUp = calculator.Map(highOne, plotIndex, signalIndex);
            var forceDown = calculator.Map(lowOne, plotIndex, signalIndex);
            return Math.Abs(forceUp - forceDown);
        }

        public static double GetScreenRenderHeight(this IDigitalSampleMapperCalculator calculator, int plotIndex, int signalIndex = -1)
        {
            // Turns the fraction into screen units by scaling with the plot area height.
            return calculator.GetRelativeRenderHeight(plotIndex, signalIndex) * calculator.PlotAreaHeight;
        }

        public static DigitalSummary Summarize(this DigitalState state)
        {
            switch (state)
            {
                case DigitalState.ForceDown:
                case DigitalState.CompareLow:
                case DigitalState.CompareOff:
                case DigitalState.CompareValid:
                    return DigitalSummary.Low;
                case DigitalState.ForceUp:
                case DigitalState.CompareHigh:
                    return DigitalSummary.High;
                default:
                    return DigitalSummary.Off;
            }
        }

        public static DigitalSummary Summarize(this DigitalSample sample, int signalIndex = -1, bool enhanced = false)
        {
            int startIndex, count;
            // A negative index covers every state. Otherwise only signalIndex is covered: with
            // signalIndex 2 and Count 5 the loop runs over index 2 alone, and with Count 2 it does
            // not run at all, giving None.
            if (signalIndex < 0)
            {
                startIndex = 0;
                count = sample.Count;
            }
            else
            {
                startIndex = signalIndex;
                count = Math.Min(1 + signalIndex, sample.Count);
            }

            DigitalSummary summary = DigitalSummary.None;
            for (int i = startIndex; i < count; ++i)
            {
                DigitalSummary state = sample[i].Summarize();
                // The first state sets the summary, and the first later disagreement returns
                // MixedGroup at once.
                if (summary == DigitalSummary.None)
                {
                    summary = state;
                }
                else if (summary != state)
                {
                    return DigitalSummary.MixedGroup;
                }
            }

            // When our summary calculation says "Off" for a signal, check to see whether this is actually a ForceOff signal
            // or a Compare Unknown signal.
            if (enhanced && signalIndex >= 0 && summary == DigitalSummary.Off)
            {
                // Off is only reached after the loop has read signalIndex, so this lookup stays in
                // range.
                summary = sample[signalIndex] == DigitalState.ForceOff ? DigitalSummary.ForceOffSignal : DigitalSummary.CompareUnknownSignal;
            }

            return summary;
        }

        public static double GetInvertedSummaryRelativeHeight(this DigitalSummary state)
        {
            // High sits at 0 and Low at 1. Every other summary, MixedGroup included, falls to the
            // middle, 0.5.
            switch (state)
            {
                case DigitalSummary.Low:
                    return 1;
                case DigitalSummary.High:
                    return 0;
                case DigitalSummary.None:
                case DigitalSummary.ForceOffSignal:
                default:
                    return 0.5;
            }
        }

        public static DigitalAxis GetDigitalAxis(this IDigitalGraph graph)
        {
            return graph.DigitalAxis;
        }
    }
}
