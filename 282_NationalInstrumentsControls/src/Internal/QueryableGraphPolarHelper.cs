/*
 * Query support for polar graphs, where relative X is a fraction of a full turn and relative Y is
 * a magnitude. DataToRelative wraps angles into [0, 1) and folds negative magnitudes onto the
 * opposite angle. Nearest-point searches compare angles the short way around the circle. Per-value
 * searches wrap each value as an angle or as a radius, depending on whether the axis mapper is a
 * PositiveDataMapper. The static maker builds FindNearestValuesOnPlotOverride as a delegate over
 * non-generic IDataMapper and IBuffer. The null-argument double call in its lambda only names the
 * method to build.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class QueryableGraphPolarHelper : QueryableGraphHelper
    {
        private static IGenericMaker<Func<IDataMapper, IBuffer,
                double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>> _findNearestValuesOnPlotMaker =
            GenericMemberUtility.CreateMethodMaker<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>(
                () => FindNearestValuesOnPlotOverride<double>(null, null, 0, default(FindNearestValuesOnPlotSearchArgs)));

        internal QueryableGraphPolarHelper(
            LayeredGraph graph,
            DataProcessorBase dataProcessor)
            : base(graph, dataProcessor, isCartesian: false) { }

        public override Point DataToRelative(
            IPlot plot,
            object? horizontalValue,
            object? verticalValue)
        {
            var relativePoint = base.DataToRelative(plot, horizontalValue, verticalValue);
            // A negative magnitude is turned into a positive one half a turn away. For example,
            // (0.25, -0.3) becomes (0.75, 0.3) and (1.2, 0.4) becomes (0.2, 0.4), so Y is never
            // negative in the result.
            return relativePoint.Y >= 0.0
                ? new Point(MathUtility.PositiveModulus(relativePoint.X, 1.0), relativePoint.Y)
                : new Point(MathUtility.PositiveModulus(relativePoint.X + 0.5, 1.0), -relativePoint.Y);
        }

        protected override bool IsValidAndCloserCore(
            NearestValueState sharedState,
            Point relativeCurrent,
            out bool searchFinished)
        {
            // This distance is circular and always lies in [0, 0.5], so two points on either side
            // of the zero angle count as close.
            var wrappedAngleDistance = GetWrappedDistance(relativeCurrent.X, sharedState.RelativeStart.X);
            var magnitudeDistance = relativeCurrent.Y - sharedState.RelativeStart.Y;

            // The assignment is needed because the && can skip UpdateIfCloser, and then the out
            // parameter would otherwise be left unassigned when the position is invalid.
            searchFinished = false;
            return IsValidPosition(wrappedAngleDistance, magnitudeDistance, sharedState.Query)
                && sharedState.UpdateIfCloser(
                    wrappedAngleDistance,
                    magnitudeDistance,
                    out searchFinished);
        }

        /// <summary>
        /// This override has no cached state to clear, since every value is computed from its
        /// arguments on each call.
        /// </summary>
        protected override void ClearCachedValues() { }

        protected override double GetSearchValue(double originalRelativeValue, IDataMapper mapper)
        {
            // The search value is normalized the same way the plot values will be, so that both
            // sides are compared in one range.
            return !IsRadiusAxis(mapper)
                ? WrapAngularValue(originalRelativeValue)
                : WrapRadialValue(originalRelativeValue);
        }

        /// <summary>
        /// Picks the angular or the radial scan from the mapper. Both scans share the same loop and
        /// differ only in how each mapped value is wrapped.
        /// </summary>
        private static ClosestValueAndIndices FindNearestValuesOnPlotOverride<T>(
            IDataMapper<T> mapper,
            Buffer<T> rawData,
            double initialClosestValue,
            FindNearestValuesOnPlotSearchArgs searchArgs)
        {
            if (!IsRadiusAxis(mapper))
            {
                return SlowFindNearestAngularValuesOnPlot(
                    mapper,
                    rawData,
                    initialClosestValue,
                    searchArgs);
            }
            return SlowFindNearestRadialValuesOnPlot(
                mapper,
                rawData,
                initialClosestValue,
                searchArgs);
        }

        /// <summary>
        /// Any mapper whose unwrapped type assigns the three type arguments of PositiveDataMapper
        /// is treated as the radius axis. Every other mapper is treated as angular.
        /// </summary>
        private static bool IsRadiusAxis(IDataMapper mapper)
        {
            var mapperType = (mapper.Unwrap()).GetType();
            return GenericMemberUtility.GetAssignedTypeArguments(
                typeof(PositiveDataMapper<, ,>),
                mapperType).Count != 0;
        }

        private static double WrapRadialValue(double originalRelativeValue)
        {
            // A radius of -2 and a radius of 2 compare as the same value.
            return Math.Abs(originalRelativeValue);
        }

        private static double WrapAngularValue(double originalRelativeValue)
        {
            // For example, -0.25 becomes 0.75 and 1.25 becomes 0.25.
            return MathUtility.PositiveModulus(originalRelativeValue, 1);
        }

        private static double GetWrappedDistance(double current, double original)
        {
            var currentMod = MathUtility.PositiveModulus(current, 1.0);
            var originalMod = MathUtility.PositiveModulus(original, 1.0);
            var absoluteDistance = Math.Abs(currentMod - originalMod);
            // Example: current 0.95 and original 0.05 give an absolute difference of 0.9, so the
            // wrapped distance is 1 - 0.9 = 0.1.
            return absoluteDistance <= 0.5 ? absoluteDistance : 1 - absoluteDistance;
        }

        private static ClosestValueAndIndices SlowFindNearestAngularValuesOnPlot<T>(
            IDataMapper<T> mapper,
            Buffer<T> rawData,
            double initialClosestValue,
            FindNearestValuesOnPlotSearchArgs searchArgs)
        {
            var searchValue = searchArgs.SearchValue;
            var graphQueryArgs = searchArgs.GraphQueryArgs;

            // A NaN starting value means there is no prior candidate, so any valid value wins.
            // Otherwise a value must beat the starting value's distance.
            var closestDistance = double.IsNaN(initialClosestValue)
                ? double.PositiveInfinity
                : Math.Abs(initialClosestValue - searchValue);
            var closestValue = initialClosestValue;

            var indices = new List<int>();
            using (var mappedData = mapper.Map(rawData))
            {
                for (int index = 0, count = mappedData.Size; index < count; index++)
                {
                    // Each mapped value is wrapped into [0, 1) before it is compared with the
                    // search value.
                    var wrappedCurrentValue = WrapAngularValue(mappedData[index]);

                    // Keep it relative for the valid check.
                    var currentValueDistance = wrappedCurrentValue - searchValue;

                    // The signed difference lets IsValidValue reject values on the wrong side of
                    // the search value, or exactly on it when the query is not inclusive.
                    if (IsValidValue(currentValueDistance, graphQueryArgs.Direction, graphQueryArgs.IsInclusive))
                    {
                        // Use absolute distance for the closest check.
                        var currentAbsoluteDistance = Math.Abs(currentValueDistance);

                        // Only a strictly closer value restarts the index list. With search 0.5,
                        // the values 0.4 and then 0.6 both lie 0.1 away, so 0.6 is neither closer
                        // nor exactly 0.4, and only the index of 0.4 is kept.
                        if (currentAbsoluteDistance < closestDistance)
                        {
                            closestDistance = currentAbsoluteDistance;
                            closestValue = wrappedCurrentValue;
                            indices.Clear();
                            indices.Add(index);
                        }
                        else if (wrappedCurrentValue.IsExactly(closestValue))
                        {
                            indices.Add(index);
                        }
                    }
                }
            }
            // If no sample is valid, the initial value comes back unchanged with an empty index
            // list, which is NaN when there was no prior candidate.
            return new ClosestValueAndIndices(closestValue, indices);
        }

        /// <summary>
        /// Works like the angular scan, except that values are wrapped with Math.Abs, so negative
        /// radii compete by their magnitude.
        /// </summary>
        private static ClosestValueAndIndices SlowFindNearestRadialValuesOnPlot<T>(
            IDataMapper<T> mapper,
            Buffer<T> rawData,
            double initialClosestValue,
            FindNearestValuesOnPlotSearchArgs searchArgs)
        {
            var searchValue = searchArgs.SearchValue;
            var graphQueryArgs = searchArgs.GraphQueryArgs;

            var closestDistance = double.IsNaN(initialClosestValue)
                ? double.PositiveInfinity
                : Math.Abs(initialClosestValue - searchValue);
            var closestValue = initialClosestValue;

            var indices = new List<int>();
            using (var mappedData = mapper.Map(rawData))
            {
                for (int index = 0, count = mappedData.Size; index < count; index++)
                {
                    var wrappedCurrentValue = WrapRadialValue(mappedData[index]);

                    // Keep it relative for the valid check.
                    var currentValueDistance = wrappedCurrentValue - searchValue;

                    if (IsValidValue(currentValueDistance, graphQueryArgs.Direction, graphQueryArgs.IsInclusive))
                    {
                        // Use absolute distance for the closest check.
                        var currentAbsoluteDistance = Math.Abs(currentValueDistance);

                        if (currentAbsoluteDistance < closestDistance)
                        {
                            closestDistance = currentAbsoluteDistance;
                            closestValue = wrappedCurrentValue;
                            indices.Clear();
                            indices.Add(index);
                        }
                        else if (wrappedCurrentValue.IsExactly(closestValue))
                        {
                            indices.Add(index);
                        }
                    }
                }
            }
            return new ClosestValueAndIndices(closestValue, indices);
        }
    }
}
