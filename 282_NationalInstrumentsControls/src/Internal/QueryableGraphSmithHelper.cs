/*
 * Nearest-value search helper for a Smith graph. It measures each candidate point's offset from
 * the search start, with X wrapping around a period of 1 and Y as a plain signed difference. A
 * candidate counts only if the query accepts that offset and the shared state records it as
 * closer.
 */
using NationalInstruments.Controls.Primitives;
using System;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class QueryableGraphSmithHelper : QueryableGraphHelper
    {
        internal QueryableGraphSmithHelper(LayeredGraph graph, DataProcessorBase dataProcessor)
            : base(graph, dataProcessor, false)
        {
        }

        protected override bool IsValidAndCloserCore(NearestValueState sharedState, Point relativeCurrent, out bool searchFinished)
        {
            double xDistance = GetWrappedDistance(relativeCurrent.X, sharedState.RelativeStart.X);
            double yDistance = relativeCurrent.Y - sharedState.RelativeStart.Y;
            searchFinished = false;
            return IsValidPosition(xDistance, yDistance, sharedState.Query) && sharedState.UpdateIfCloser(xDistance, yDistance, out searchFinished);
        }

        protected override void ClearCachedValues()
        {
        }

        /// <summary>
        /// Reduces both values modulo 1 and then takes the shorter way round, so the result lies in
        /// [0, 0.5]. For example, current 0.95 and original 0.05 give 0.9, which exceeds 0.5 and is
        /// returned as 0.1.
        /// </summary>
        private static double GetWrappedDistance(double current, double original)
        {
            double currentPosMod = MathUtility.PositiveModulus(current, 1);
            double originalPosMod = MathUtility.PositiveModulus(original, 1);

            double wrapped = Math.Abs(currentPosMod - originalPosMod);

            if (wrapped > .5)
            {
                return 1 - wrapped;
            }
            return wrapped;
        }
    }
}
