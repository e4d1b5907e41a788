using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using static NationalInstruments.Controls.Converters.InterpolatorConverter;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Defines an algorithm to interpolate values between two adjacent values.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    [TypeConverter(typeof(InterpolatorConverter))]
    public abstract class Interpolator : EnumObject
    {
        /// <summary>
        /// Both caches are per thread and filled lazily by their getters, since ThreadStatic fields
        /// are initialized only on the first thread. Interpolator instances are therefore not
        /// shared across threads.
        /// </summary>
        [ThreadStatic]
        private static LazyLocalMap<LineStep, PointCollection> _lineStepTransitionsCache;

        [ThreadStatic]
        private static LazyLocalMap<PointCollection, Interpolator> _linearInterpolatorCache;

        private static readonly Point LinearInterpolationStart = new Point(0, 0);
        private static readonly Point LinearInterpolationEnd = new Point(1, 1);

        /// <summary>
        /// When overridden in a derived class, gets interpolated values bracketing a specified value of a specified axis using the given graph and plot.
        /// </summary>
        public abstract IEnumerable<PlotValue> GetInterpolatedValues(
            IQueryableGraph graph,
            IPlotObserver plot,
            IScale axis,
            double relativeValue,
            GraphQueryArgs args,
            IReadOnlyCollection<PlotValue> currentResults);

        /// <summary>
        /// When overridden in a derived class, gets the best interpolated values matching either one or both axes.
        /// </summary>
        public abstract IEnumerable<PlotValue> GetNearestInterpolatedValues(
            IQueryableGraph graph,
            IPlotObserver plot,
            Point relativePosition,
            GraphQueryArgs args);

        #region "None" Interpolator

        private sealed class NoneImpl : Interpolator
        {
            public static readonly NoneImpl Instance = new NoneImpl();

            private NoneImpl()
            {
            }

            public override string Name => "None";

            public override IEnumerable<PlotValue> GetInterpolatedValues(
                IQueryableGraph graph,
                IPlotObserver plot,
                IScale axis,
                double relativeValue,
                GraphQueryArgs args,
                IReadOnlyCollection<PlotValue> currentResults)
            {
                return EmptyResults;
            }

            public override IEnumerable<PlotValue> GetNearestInterpolatedValues(
                IQueryableGraph graph,
                IPlotObserver plot,
                Point relativePosition,
                GraphQueryArgs args)
            {
                return EmptyResults;
            }
        }

        /// <summary>
        /// Gets the interpolator that does not interpolate. The interpolated values it returns are always empty.
        /// </summary>
        public static Interpolator None => NoneImpl.Instance;

        #endregion

        #region "Digital" Interpolator

        private sealed class DigitalImpl : Interpolator
        {
            public static readonly DigitalImpl Instance = new DigitalImpl();

            private static IGenericMaker<Func<IQueryableGraph, PlotValue, IDataMapper, DigitalPlotRendererPair, double>> _getRelativeEndMaker;

            private DigitalImpl()
            {
            }

            public override string Name => "Digital";

            public override IEnumerable<PlotValue> GetInterpolatedValues(
                IQueryableGraph graph,
                IPlotObserver plot,
                IScale axis,
                double relativeValue,
                GraphQueryArgs args,
                IReadOnlyCollection<PlotValue> currentResults)
            {
                // Digital lookup only works along the horizontal axis. A vertical axis or a
                // non-horizontal search returns nothing instead of a step value.
                if (!args.Dimension.HasFlag(SearchDimensions.Horizontal) || !IsHorizontalAxis(graph, axis))
                {
                    return EmptyResults;
                }

                return GetInterpolatedValuesCore(graph, plot, axis, relativeValue, currentResults);
            }

            public override IEnumerable<PlotValue> GetNearestInterpolatedValues(
                IQueryableGraph graph,
                IPlotObserver plot,
                Point relativePosition,
                GraphQueryArgs args)
            {
                if (!args.Dimension.HasFlag(SearchDimensions.Horizontal))
                {
                    return EmptyResults;
                }

                var axis = graph.GetAxis(plot, Orientation.Horizontal);
                return GetInterpolatedValuesCore(graph, plot, axis, relativePosition.X, Default<PlotValue>.EmptyArray);
            }

            /// <summary>
            /// Gets a PlotValue preceding relativeValue on horizontal axis, that is inside visible area.
            /// </summary>
            /// <param name="graph">Graph which needs to be respected in case point is to be moved.</param>
            /// <param name="plot">Especially important if there are multiple axes and we must consider the one belonging to a given plot.</param>
            /// <param name="axis">Axis on which, if the value is in visible area, the lines should be generated. Usually the same as horizontal axis, but in rare cases can be different.</param>
            /// <param name="relativeValue">Relative value on horizontal axis.</param>
            /// <param name="currentResults">Results collection before invoking this method.</param>
            private static IEnumerable<PlotValue> GetInterpolatedValuesCore(
                IQueryableGraph graph,
                IPlotObserver plot,
                IScale axis,
                double relativeValue,
                IReadOnlyCollection<PlotValue> currentResults)
            {
                DigitalPlot digitalPlot;
                DigitalSignalPlot signalPlot;

                if (!TryGetDigitalPlot(plot, out digitalPlot, out signalPlot))
                {
                    return EmptyResults;
                }

                // An existing parent-plot result is reused only when querying one signal of a
                // digital plot. For the whole plot, the lookup starts from the previous sample.
                var currentValueOfPlot = signalPlot == null
                                         ? null
                                         : currentResults.FirstOrDefault(v => v.PlotObserver.Equals(digitalPlot));

                PlotValue result;
                if (currentValueOfPlot != null)
                {
                    // there is a value in the results
                    result = GetSignalValueFromParentValue(plot, currentValueOfPlot, signalPlot.Index);
                }
                else
                {
                    // let's find the closest value and create a new one, if inside range
                    var mapper = axis.GetDataMapper(graph);
                    IRangeDataMapper horizontalMapper;
                    // On an inverted axis the earlier data lies to the right on screen, so both
                    // the search direction and the range comparison flip.
                    var isInverted = mapper.TryUnwrapTo(out horizontalMapper) && horizontalMapper.IsInverted;

                    var previousValue = FindPreviousValue(graph, plot, relativeValue, isInverted);
                    if (!IsPreviousValueInRange(previousValue, graph, mapper, isInverted, relativeValue, digitalPlot.ActualRenderer, out var relativeHorizontalPosition))
                    {
                        result = null;
                    }
                    else if (MathUtility.AreClose(relativeHorizontalPosition, relativeValue))
                    {
                        result = previousValue;
                    }
                    else
                    {
                        // create some new PlotValue to replace infinity of Relative Values
                        var resultValues = previousValue.CopyValueToArray();

                        // Attempt to use the first result's mapped relative value (X value) on the result, so that we can keep the first digital sample in the middle when
                        // a page change has occurred. We should always attempt to use a value from currentResults because currentResults is filtered to what's visible on the graph, and the
                        // displayed values on the graph should be naturally centered when zoomed.
                        resultValues[0] = currentResults.FirstOrDefault()?.Value[0] ?? mapper.UnsafeInverseMap(relativeValue);
                        // The copy keeps the previous sample's value index, so the synthetic value
                        // refers back to the real sample it holds.
                        result = new PlotValue(previousValue.PlotObserver, resultValues, previousValue.ValueIndex);
                    }
                }

                if (result != null)
                {
                    return new[] { result };
                }
                return EmptyResults;
            }

            /// <summary>
            /// Checks wheter this plot can be presented by axis (either Plot or DigitalSignalPlot).
            /// </summary>
            /// <param name="plot">Plot that might have the right type.</param>
            /// <param name="digitalPlot">Out param containing DigitalPlot, if return out is true.</param>
            /// <param name="signalPlot">Out param containing DigitalSignalPlot, if return out is true.</param>
            private static bool TryGetDigitalPlot(IPlotObserver plot, out DigitalPlot digitalPlot, out DigitalSignalPlot signalPlot)
            {
                if (plot.TryUnwrapTo(out signalPlot))
                {
                    digitalPlot = signalPlot.PlotParent;
                    return true;
                }
                return plot.TryUnwrapTo(out digitalPlot);
            }

            /// <summary>
            /// Gets a new value created from digital plot copying the value array and which has the sample of selected line at first position only.
            /// </summary>
            /// <param name="plot">A plot of which we'd like to get a value. May be of DigitalSignalPlot or DigitalPlot type.</param>
            /// <param name="parentValue">A value with samples that should be reduced to a single sample only.</param>
            /// <param name="signalIndex">Index of a signal that we'd like to take.</param>
            private static PlotValue GetSignalValueFromParentValue(IPlotObserver plot, PlotValue parentValue, int signalIndex)
            {
                var resultValue = parentValue.CopyValueToArray();
                var samples = resultValue[1].AssertType<DigitalSample>();
                // A signal index beyond the sample count gives no value at all, rather than a
                // wrong signal.
                if (signalIndex >= samples.Count)
                {
                    // provided signal index is out of range
                    // This can happen when a value is backed by vectors (e.g ComplexWaveform)
                    return null;
                }
                resultValue[1] = samples[signalIndex];
                return new PlotValue(plot, resultValue, parentValue.ValueIndex);
            }

            /// <summary>
            /// Gets nearest sample and its sample index, that is before relativeValue with respect to X axis.
            /// </summary>
            /// <param name="graph">A graph that keeps values reflected by relative position.</param>
            /// <param name="plot">A plot that keeps our values.</param>
            /// <param name="relativeValue">Relative value on axis for which we'd like to find the nearest sample.</param>   
            /// <param name="isInverted">Indicates whether axis is inverted. This has impact on the direction of traversal.</param>
            private static PlotValue FindPreviousValue(IQueryableGraph graph, IPlotObserver plot, double relativeValue, bool isInverted)
            {
                var position = new Point(relativeValue, 0);
                var searchDirection = isInverted ? SearchDirections.Forward : SearchDirections.Reverse;
                var args = GraphQueryArgs.Create(PlotsToSearch.Single, SearchDimensions.Horizontal, searchDirection);
                return graph.FindNearestValue(plot, position, args);
            }

            /// <summary>
            /// Checks whether the relativePosition is inside the range from previous to previous + last interval.
            /// </summary>
            /// <param name="previousValue">Previous value on the horizontal axis.</param>
            /// <param name="graph">Graph object that reflects data to positions.</param>
            /// <param name="horizontalMapper">Data mapper of horizontal axis.</param>
            /// <param name="isInverted">Indicates whether the axis is inverted.</param>
            /// <param name="relativeValue">New relative value which we'd like to test agains.</param>
            /// <param name="renderers">Renderers of the corresponding plot.</param>
            /// <param name="relativeHorizontalPosition">Out param that gets resulting relativeHorizontalPosition of previousValue.</param>
            private static bool IsPreviousValueInRange(PlotValue previousValue, IQueryableGraph graph, IDataMapper horizontalMapper, bool isInverted, double relativeValue, DigitalPlotRendererPair renderers, out double relativeHorizontalPosition)
            {
                if (previousValue == null)
                {
                    relativeHorizontalPosition = Double.NaN;
                    return false;
                }

                var position = previousValue.Value[0];
                relativeHorizontalPosition = horizontalMapper.UnsafeMap(position);

                var plot = previousValue.PlotObserver;
                var nextIndex = 1 + previousValue.ValueIndex;
                var nextPlotValue = graph.GetValue(plot, nextIndex);

                // At the last value, support extrapolating the digital line to the end of the graph
                if (nextPlotValue != null)
                {
                    return true;
                }
                var margin = isInverted ? -1 : 1;
                var relativeEnd = GetRelativeEnd(graph, previousValue, horizontalMapper, renderers);

                // Multiplying both sides by -1 on an inverted axis reverses the comparison.
                // AreClose also accepts a position exactly at the end despite rounding.
                return relativeValue * margin <= relativeEnd * margin || MathUtility.AreClose(relativeValue, relativeEnd);
            }

            /// <summary>
            /// Gets relative interval position of a given value.
            /// </summary>
            /// <param name="graph">Graph object that reflects data to positions.</param>
            /// <param name="plotValue">A value for which we'd lik to get the relative end.</param>
            /// <param name="horizontalMapper">Mapper of horizontal axis of the plot which plot value belongs to.</param>
            /// <param name="renderers">Renderers of the plot that plotValue belongs to.</param>
            private static double GetRelativeEnd(IQueryableGraph graph, PlotValue plotValue, IDataMapper horizontalMapper, DigitalPlotRendererPair renderers)
            {
                // The maker is created lazily and cached in a static. It builds GetRelativeEndCore
                // closed over the mapper's data type, since the data type is only known at
                // runtime.
                if (_getRelativeEndMaker == null)
                {
                    _getRelativeEndMaker = GenericMemberUtility.CreateMethodMaker<IQueryableGraph, PlotValue, IDataMapper, DigitalPlotRendererPair, double>(
                        () => GetRelativeEndCore<double, double, DataInfrastructure.Primitives.DoubleDescriptor>(null, null, null, null));
                }

                return _getRelativeEndMaker.Make(horizontalMapper.DataType).Invoke(graph, plotValue, horizontalMapper, renderers);
            }

            /// <summary>
            /// Generic and reflected path to obtain the relative end of a plot value.
            /// </summary>
            private static double GetRelativeEndCore<TData, THelper, TOperations>(
                IQueryableGraph graph,
                PlotValue plotValue,
                IDataMapper<TData> horizontalMapper,
                DigitalPlotRendererPair renderers)
                where TOperations : struct, IOpAddition<TData, THelper>, IOpScalarMultiplication<THelper>
            {
                var operations = new TOperations();
                object interval;
                // The buffers are disposed right after reading the Interval trait, and only the
                // first buffer is consulted.
                using (var buffers = graph.FindValues(plotValue.PlotObserver, Default<TData>.MaximumRange, null, true))
                {
                    interval = buffers[0].Traits.GetNamedValue(TraitScope.BufferScope, "Interval");
                }

                // If we don't find the interval within the waveform traits, we'll use a default interval between samples in the absence of a user defined Interval.
                // The value returned from the Interval trait is the absolute position of how long the previous sample lasts for, so we use that as relative position
                // for how long the sample holds its value until the next sample.
                var intervalTrait = interval ?? renderers.DefaultInterval;

                var intervalValue = intervalTrait.ConvertToType<THelper>();
                // The hold length is the interval scaled by the right display margin. With
                // interval 2 and margin 0.5, a sample at 10 ends at 11.
                var decimationFactor = operations.Multiply(intervalValue, renderers.DisplayMargin.Right);
                var absoluteEnd = operations.Add(plotValue.Value[0].AssertType<TData>(), decimationFactor);

                // absoluteEnd is the start of the new sample (the old position + the amount necessary to encroach on the display margin)
                return horizontalMapper.Map(absoluteEnd);
            }
        }

        /// <summary>
        /// Gets the interpolator that returns the previous sample.
        /// </summary>
        public static Interpolator Digital => DigitalImpl.Instance;

        #endregion

        #region "Linear" Interpolator

        /// <summary>
        /// Gets a linear interpolator.
        /// </summary>
        public static Interpolator Linear => GetLinearInterpolator(Default<Point>.EmptyArray);

        /// <summary>
        /// Creates a new linear interpolator.
        /// </summary>
        /// <param name="transitions">A custom interpolation transition values.</param>
        public static Interpolator CreateLinearInterpolator(params Point[] transitions)
        {
            transitions.GuardParam(nameof(transitions)).NotNull();
            return GetLinearInterpolator(transitions);
        }

        private sealed class LinearImpl : Interpolator
        {
            private readonly InterpolationBox[] _horizontalBoxes;
            private readonly InterpolationBox[] _verticalBoxes;
            private readonly InterpolationLine[] _lineSegments;
            private readonly string _toString;

            private LinearImpl(InterpolationBox[] horizontalBoxes, InterpolationBox[] verticalBoxes, InterpolationLine[] lineSegments, string toString)
            {
                _horizontalBoxes = horizontalBoxes;
                _verticalBoxes = verticalBoxes;
                _lineSegments = lineSegments;
                _toString = toString;
            }

            public static Interpolator CreateFromTransitions(PointCollection keyTransitions)
            {
                // The string stands in for the parameters in CompareParameters, so two linear
                // interpolators compare equal exactly when their inner transitions format the
                // same.
                var toString = keyTransitions.Count == 0 ? "Linear" : $"Linear: {TransitionsConverter.ConvertToInvariantString(keyTransitions)}";

                // The stored key holds only the inner points, so the fixed start (0,0) and end
                // (1,1) are added back. An empty key gives [(0,0), (1,1)]: one segment, plain
                // linear interpolation.
                var transitions = new Point[keyTransitions.Count + 2];
                keyTransitions.CopyTo(transitions, 1);
                transitions[0] = LinearInterpolationStart;
                transitions[transitions.Length - 1] = LinearInterpolationEnd;

                var horizontalBoxes = CreateInterpolationHelpersFromTransitionPoints(transitions, InterpolationBox.CreateHorizontal);
                var verticalBoxes = CreateInterpolationHelpersFromTransitionPoints(transitions, InterpolationBox.CreateVertical);
                var lineSegments = CreateInterpolationHelpersFromTransitionPoints(transitions, InterpolationLine.Create);
                return new LinearImpl(horizontalBoxes, verticalBoxes, lineSegments, toString);
            }

            public override string Name => "Linear";

            public override string ToString()
            {
                return _toString;
            }

            protected override int CompareParameters(EnumObject other)
            {
                var o = other.AssertType<LinearImpl>();
                return string.Compare(_toString, o._toString, StringComparison.InvariantCulture);
            }

            public override IEnumerable<PlotValue> GetInterpolatedValues(
                IQueryableGraph graph,
                IPlotObserver plot,
                IScale axis,
                double relativeValue,
                GraphQueryArgs args,
                IReadOnlyCollection<PlotValue> currentResults)
            {
                var resultValues = new List<PlotValue>();
                var orientation = graph.GetOrientation(axis);
                var horizontalInterpolation = orientation.IsHorizontal();
                var interpolationBoxes = horizontalInterpolation
                                         ? _horizontalBoxes
                                         : _verticalBoxes;
                var adjacentValues = graph.FindAdjacentValues(plot, relativeValue, orientation, args.IsInclusive);

                foreach (var adjacentResult in adjacentValues)
                {
                    // With fewer than two values there is no gap to interpolate, so those values
                    // are passed through unchanged.
                    if (adjacentResult.Count < 2)
                    {
                        resultValues.AddRange(adjacentResult);
                        continue;
                    }

                    for (var i = 1; i < adjacentResult.Count; i++)
                    {
                        var previous = adjacentResult[i - 1];
                        var current = adjacentResult[i];
                        var previousRelativePosition = previous.GetRelativePosition();
                        var currentRelativePosition = current.GetRelativePosition();

                        for (var j = 0; j < interpolationBoxes.Length; j++)
                        {
                            var box = interpolationBoxes[j];
                            var expandedBox = box.Expand(previousRelativePosition, currentRelativePosition);
                            var currentInterpolationFactor = expandedBox.GetInterpolationFactor(relativeValue);
                            // The negated test also rejects NaN, so a box whose expanded search
                            // span is zero width never contributes. The half-open range [0, 1)
                            // keeps a value on a shared edge from matching both neighbouring
                            // boxes.
                            if (!(currentInterpolationFactor >= 0 && currentInterpolationFactor < 1))
                            {
                                continue;
                            }

                            var interpolatedPosition = expandedBox.Interpolate(relativeValue, currentInterpolationFactor, out var previousInterpolationFactor);
                            var interpolatedData = graph.RelativeToData(plot, interpolatedPosition);
                            // Confidence comes from the unexpanded box, so it is a position
                            // between 0 and 1 across the sample gap. At 0.5 or below the previous
                            // sample counts as closest.
                            var currentConfidence = box.Interpolate(currentInterpolationFactor);
                            var closestValue = currentConfidence <= 0.5 ? previous : current;

                            // At the start edge of any box but the first, the value may sit on a
                            // jump between boxes, so confidence is capped by the midpoint of that
                            // jump. For a jump from 0 to 1 the midpoint is 0.5, giving max(0.5,
                            // 0.5) = 0.5.
                            var edgeConfidence = currentInterpolationFactor > 0 || j == 0
                                ? currentConfidence
                                : Math.Min(currentConfidence, box.GetMaximumConfidenceForEdgeTransition(interpolationBoxes[j - 1]));
                            // Taking the larger of c and 1 - c turns the position into nearness to
                            // either sample. For example, 0.2 becomes 0.8, then it is clamped to
                            // [0.01, 0.99].
                            var confidence = CoerceConfidence(Math.Max(edgeConfidence, 1 - edgeConfidence));

                            var interpolatedValue = new PlotValue(plot, interpolatedData, closestValue.ValueIndex, confidence);
                            resultValues.Add(interpolatedValue);
                        }
                    }
                }

                return resultValues;
            }

            public override IEnumerable<PlotValue> GetNearestInterpolatedValues(
                IQueryableGraph graph,
                IPlotObserver plot,
                Point relativePosition,
                GraphQueryArgs args)
            {
                // Only a request for exactly one dimension reduces to single-axis interpolation.
                // Combined flags fall through to the 2-D nearest-point search over line segments.
                if (args.Dimension == SearchDimensions.Horizontal)
                {
                    var axis = graph.GetAxis(plot, Orientation.Horizontal);
                    return GetInterpolatedValues(graph, plot, axis, relativePosition.X, args: args, currentResults: Default<PlotValue>.EmptyArray);
                }
                if (args.Dimension == SearchDimensions.Vertical)
                {
                    var axis = graph.GetAxis(plot, Orientation.Vertical);
                    return GetInterpolatedValues(graph, plot, axis, relativePosition.Y, args: args, currentResults: Default<PlotValue>.EmptyArray);
                }
                return GetNearestInterpolatedValuesCore(graph, plot, relativePosition, args.IsInclusive);
            }

            private IEnumerable<PlotValue> GetNearestInterpolatedValuesCore(
                IQueryableGraph graph,
                IPlotObserver plot,
                Point relativePosition,
                bool isInclusive)
            {
                var resultValues = new List<PlotValue>();
                var adjacentValues = graph.FindNearestAdjacentValues(plot, relativePosition, isInclusive);

                foreach (var adjacentResult in adjacentValues)
                {
                    if (adjacentResult.Count < 2)
                    {
                        resultValues.AddRange(adjacentResult);
                        continue;
                    }

                    for (var i = 1; i < adjacentResult.Count; i++)
                    {
                        var previous = adjacentResult[i - 1];
                        var current = adjacentResult[i];
                        var previousRelativePosition = previous.GetRelativePosition();
                        var currentRelativePosition = current.GetRelativePosition();
                        var distanceSum = GetDistance(previousRelativePosition, currentRelativePosition);

                        foreach (var lineSegment in _lineSegments)
                        {
                            var line = lineSegment.Expand(previousRelativePosition, currentRelativePosition);
                            var interpolatedPosition = line.GetNearestPoint(relativePosition);
                            var interpolatedData = graph.RelativeToData(plot, interpolatedPosition);
                            var distanceToPrevious = GetDistance(interpolatedPosition, previousRelativePosition);
                            var distanceToCurrent = GetDistance(interpolatedPosition, currentRelativePosition);
                            // On a tie the previous sample wins, matching the <= 0.5 rule used for
                            // axis interpolation.
                            var closestValue = distanceToPrevious <= distanceToCurrent ? previous : current;
                            // Apply clamping, so that we never display points which have 0% or 100% confidence level.
                            var confidence = CoerceConfidence(1 - Math.Min(distanceToPrevious, distanceToCurrent) / distanceSum);
                            var interpolatedValue = new PlotValue(plot, interpolatedData, closestValue.ValueIndex, confidence);

                            resultValues.Add(interpolatedValue);
                        }
                    }
                }

                return resultValues;
            }

            private static TInterpolationHelper[] CreateInterpolationHelpersFromTransitionPoints<TInterpolationHelper>(Point[] transitions, Func<Point, Point, TInterpolationHelper> create)
                where TInterpolationHelper : ILinearInterpolationHelper
            {
                var resultsList = new List<TInterpolationHelper>(1 + transitions.Length);
                // Each pair of consecutive transitions forms one helper, and degenerate pairs are
                // dropped. Consecutive points with equal X give no horizontal box, which is how a
                // vertical jump in a step shape is skipped.
                for (var i = 1; i < transitions.Length; i++)
                {
                    var previous = transitions[i - 1];
                    var current = transitions[i];
                    var box = create(previous, current);
                    if (!box.IsEmpty)
                    {
                        resultsList.Add(box);
                    }
                }

                return resultsList.ToArray();
            }

            private static double CoerceConfidence(double confidence)
            {
                return confidence.Clamp(0.01, 0.99);
            }

            private static double GetDistance(Point left, Point right)
            {
                return (left - right).Length;
            }

            private static void ExpandRelativeValues(double relativeFrom, double relativeTo, double relativePrevious, double relativeCurrent, out double expandedFrom, out double expandedTo)
            {
                var relativeLength = relativeCurrent - relativePrevious;
                // This maps a transition coordinate in [0, 1] onto the gap between the two
                // samples. With from 0.5, previous 10 and current 20, the result is 15.
                expandedFrom = relativePrevious + (relativeFrom * relativeLength);
                expandedTo = relativePrevious + (relativeTo * relativeLength);
            }

            private interface ILinearInterpolationHelper
            {
                bool IsEmpty { get; }
            }

            /// <summary>
            /// Describes a line from the transition information. You can expand it by using the <see cref="Expand"/> method.
            /// </summary>
            private struct InterpolationLine : ILinearInterpolationHelper
            {
                private readonly Point _from;
                private readonly Point _to;
                private readonly Vector _line;
                private readonly double _length;

                private InterpolationLine(Point from, Point to)
                {
                    _from = from;
                    _to = to;
                    // Length is taken before Normalize, because Normalize rescales the vector to
                    // unit length. A zero-length line yields NaN components; such lines are
                    // dropped by IsEmpty when the helpers are built, but Expand can still produce
                    // one from coincident samples.
                    var line = _to - _from;
                    _length = line.Length;
                    line.Normalize();
                    _line = line;
                }

                public static InterpolationLine Create(Point from, Point to)
                {
                    return new InterpolationLine(from, to);
                }

                public bool IsEmpty => _from == _to;

                public override string ToString() => $"From ({_from:0.0##}), To ({_to:0.0##})".FormatWithCurrentCulture();

                public Point GetNearestPoint(Point relativePosition)
                {
                    var linePosition = relativePosition - _from;
                    // Vector * Vector is the dot product, which gives the projection length along
                    // the unit direction. It is clamped to [0, length] so the result stays on the
                    // segment.
                    var multiplier = _line * linePosition;
                    var resultOffset = _line * multiplier.Clamp(0, _length);
                    return _from + resultOffset;
                }

                public InterpolationLine Expand(Point previousRelativePosition, Point currentRelativePosition)
                {
                    ExpandRelativeValues(_from.X, _to.X, previousRelativePosition.X, currentRelativePosition.X, out var fromX, out var toX);
                    ExpandRelativeValues(_from.Y, _to.Y, previousRelativePosition.Y, currentRelativePosition.Y, out var fromY, out var toY);

                    return new InterpolationLine(new Point(fromX, fromY), new Point(toX, toY));
                }
            }

            /// <summary>
            /// Describes a pair of dimensions (search and interpolate) and allows to interpolate using in one of them. It provides methods necessary to perform search and
            /// interpolation required by our <see cref="LinearImpl"/> interpolator.
            /// </summary>
            private struct InterpolationBox : ILinearInterpolationHelper
            {
                private readonly Func<double, double, Point> _createPoint;
                private readonly Dimension _searchDimension;
                private readonly Dimension _interpolateDimension;

                private InterpolationBox(Func<double, double, Point> createPoint, Dimension searchDimension, Dimension interpolateDimension)
                {
                    _createPoint = createPoint;
                    _searchDimension = searchDimension;
                    _interpolateDimension = interpolateDimension;
                }

                private InterpolationBox(Orientation orientation, Point previousTransition, Point currentTransition)
                {
                    var xDimension = new Dimension(MathUtility.SelectX, previousTransition.X, currentTransition.X);
                    var yDimension = new Dimension(MathUtility.SelectY, previousTransition.Y, currentTransition.Y);

                    if (orientation.IsHorizontal())
                    {
                        _createPoint = MathUtility.CreatePointHorizontal;
                        _searchDimension = xDimension;
                        _interpolateDimension = yDimension;
                    }
                    else
                    {
                        _createPoint = MathUtility.CreatePointVertical;
                        _searchDimension = yDimension;
                        _interpolateDimension = xDimension;
                    }
                }

                public static InterpolationBox CreateHorizontal(Point previousTransition, Point currentTransition)
                {
                    return new InterpolationBox(Orientation.Horizontal, previousTransition, currentTransition);
                }

                public static InterpolationBox CreateVertical(Point previousTransition, Point currentTransition)
                {
                    return new InterpolationBox(Orientation.Vertical, previousTransition, currentTransition);
                }

                public bool IsEmpty => _searchDimension.IsEmpty;

                public override string ToString()
                {
                    var orientation = _createPoint == MathUtility.CreatePointHorizontal
                                      ? Orientation.Horizontal
                                      : Orientation.Vertical;
                    return $"{(IsEmpty ? "Empty " : null)}{orientation} Search {_searchDimension}, Interpolate {_interpolateDimension}".FormatWithCurrentCulture();
                }

                /// <summary>
                /// Gets a point on the surface of this box looking at the relative value.
                /// </summary>
                /// <param name="value">A relative value of the search dimension.</param>
                public double GetInterpolationFactor(double value)
                {
                    return _searchDimension.GetInterpolationFactor(value);
                }

                public double GetMaximumConfidenceForEdgeTransition(InterpolationBox previous)
                {
                    if (previous.IsEmpty)
                    {
                        return 1;
                    }

                    var previousRelativePosition = previous._interpolateDimension.To;
                    var currentRelativePosition = _interpolateDimension.From;
                    // The jump edge lies halfway between where the previous box ends and where
                    // this one starts. An empty previous box imposes no cap, returning 1.
                    var relativeEdge = (previousRelativePosition + currentRelativePosition) / 2;
                    return Math.Max(relativeEdge, 1 - relativeEdge);
                }

                /// <summary>
                /// Stretches this box to fit between two positions provident by the adjecent plot values.
                /// </summary>
                /// <param name="previousRelativePosition">Relative value of the previous plot value on the visible range.</param>
                /// <param name="currentRelativePosition">Relative value of the current plot value on the visible range.</param>
                public InterpolationBox Expand(Point previousRelativePosition, Point currentRelativePosition)
                {
                    return new InterpolationBox(
                        _createPoint,
                        _searchDimension.Expand(previousRelativePosition, currentRelativePosition),
                        _interpolateDimension.Expand(previousRelativePosition, currentRelativePosition));
                }

                public Point Interpolate(double relativeValue, double currentInterpolationFactor, out double previousInterpolationFactor)
                {
                    var distantDimension = _interpolateDimension.Interpolate(currentInterpolationFactor, out previousInterpolationFactor);
                    return _createPoint(relativeValue, distantDimension);
                }

                public double Interpolate(double currentInterpolationFactor)
                {
                    // The out factor is discarded because this overload returns only the
                    // interpolated coordinate, which is used as confidence.
                    return _interpolateDimension.Interpolate(currentInterpolationFactor, out var previousInterpolationFactor);
                }

                /// <summary>
                /// Describes a pair of from and to values of a dimension and allows to interpolate using them. It provides methods that are shared by both dimensions of
                /// <see cref="InterpolationBox"/>.
                /// </summary>
                private struct Dimension
                {
                    private readonly Func<Point, double> _getValue;

                    public Dimension(Func<Point, double> getValue, double from, double to)
                    {
                        _getValue = getValue;
                        From = from;
                        To = to;
                    }

                    public double From { get; }

                    public double To { get; }

                    public bool IsEmpty => MathUtility.IsExactly(From, To);

                    public override string ToString()
                    {
                        return $"[{From:0.0#}, {To:0.0#}]".FormatWithCurrentCulture();
                    }

                    public double GetInterpolationFactor(double value)
                    {
                        // When From equals To this divides by zero and gives infinity or NaN. The
                        // callers' range test then rejects it.
                        return (value - From) / (To - From);
                    }

                    public Dimension Expand(Point previousRelativePosition, Point currentRelativePosition)
                    {
                        var previousRelativeValue = _getValue(previousRelativePosition);
                        var currentRelativeValue = _getValue(currentRelativePosition);
                        ExpandRelativeValues(From, To, previousRelativeValue, currentRelativeValue, out var expandedFrom, out var expandedTo);
                        return new Dimension(_getValue, expandedFrom, expandedTo);
                    }

                    public double Interpolate(double currentInterpolationFactor, out double previousInterpolationFactor)
                    {
                        previousInterpolationFactor = 1 - currentInterpolationFactor;
                        return (From * previousInterpolationFactor) + (To * currentInterpolationFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a linear interpolator.
        /// </summary>
        /// <param name="transitions">A custom interpolation transition values.</param>
        /// <returns>The interpolator produced by the given transitions.</returns>
        internal static Interpolator GetLinearInterpolator(IEnumerable<Point> transitions)
        {
            var transitionsKey = GetNormalizedTransitionsKey(transitions);
            return LinearInterpolatorCache[transitionsKey];
        }

        #endregion

        /// <summary>
        /// Creates a linear interpolator from a <see cref="LineStep"/> value.
        /// </summary>
        /// <param name="lineStep">A LineStep value to convert.</param>
        public static Interpolator FromLineStep(LineStep lineStep)
        {
            lineStep.GuardParam(nameof(lineStep)).NotNull();
            return GetLinearInterpolator(LineStepTransitionsCache[lineStep]);
        }

        #region Discovering Interpolator

        /// <summary>
        /// Attempts to discover an <see cref="Interpolator"/> from the specified source.
        /// </summary>
        /// <param name="source">An object from which an <see cref="Interpolator"/> will be discovered.</param>
        /// <returns>An <see cref="Interpolator"/>  instance. Or <c>null</c>.</returns>
        public static Interpolator Discover(object source)
        {
            return source == null ? null : DiscoverCore(source);
        }

        private static Interpolator DiscoverCore(object source)
        {
            var interpolator = source as Interpolator;
            if (interpolator != null)
            {
                return interpolator;
            }
            // Discovery order matters: the source itself, then its declared interpolator, then a
            // renderer group, then a plot's renderer, then enumerable contents.
            interpolator = (source as ISupportValueInterpolation)?.ValueInterpolator;
            if (interpolator != null)
            {
                return interpolator;
            }
            interpolator = Discover((source as PlotRendererGroup)?.PlotRenderers);
            if (interpolator != null)
            {
                return interpolator;
            }
            interpolator = Discover(TryUnwrapPlot(source)?.ActualRenderer);
            if (interpolator != null)
            {
                return interpolator;
            }
            // As a last resort, each item of an enumerable source is searched in order and the
            // first hit is returned. A string source would be enumerated by its characters.
            return (source as IEnumerable)?.Cast<object>().Select(Discover).FirstOrDefault(i => i != null);
        }

        /// <summary>
        /// Tries to unwrap an <see cref="IRenderablePlot" /> from the specified source.
        /// </summary>
        /// <param name="source">The source from which the plot will be unwrapped.</param>
        /// <returns>An <see cref="IRenderablePlot" />  instance. Or <c>null</c>.</returns>
        private static IRenderablePlot TryUnwrapPlot(object source)
        {
            // A child plot without its own renderable plot is resolved through its parent,
            // recursively up the chain.
            if (!source.TryUnwrapTo(out IRenderablePlot plot) && source.TryUnwrapTo(out IChildPlot childPlot))
            {
                plot = TryUnwrapPlot(childPlot.PlotParent);
            }
            return plot;
        }

        private static bool IsHorizontalAxis(IQueryableGraph graph, IScale axis) => graph.GetOrientation(axis).IsHorizontal();

        #endregion

        public sealed override Type UnderlyingType => typeof(Interpolator);

        private static IEnumerable<PlotValue> EmptyResults => Default<PlotValue>.EmptyList;

        private static LazyLocalMap<LineStep, PointCollection> LineStepTransitionsCache
        {
            get
            {
                return _lineStepTransitionsCache ??
                       (_lineStepTransitionsCache = new LazyLocalMap<LineStep, PointCollection>(CapturingRenderTarget.CapturePoints));
            }
        }

        private static LazyLocalMap<PointCollection, Interpolator> LinearInterpolatorCache
        {
            get
            {
                return _linearInterpolatorCache ??
                       (_linearInterpolatorCache = new LazyLocalMap<PointCollection, Interpolator>(LinearImpl.CreateFromTransitions, new PointCollectionComparer()));
            }
        }

        /// <summary>
        /// Normalize the points key, so that all equivalent keys (eg. [(0, 0), (.5, 1), (1, 1)] and [(.5, 1)]) have the same key (eg. [(.5, 1)]).
        /// </summary>
        private static PointCollection GetNormalizedTransitionsKey(IEnumerable<Point> transitions)
        {
            // Reuse the point collection if we already have it.
            var keyTransitions = transitions as PointCollection ?? new PointCollection(transitions);
            // The end is removed before the start so that index 0 still refers to the first point.
            // For [(0,0), (.5,1), (1,1)] this leaves [(.5,1)], the same key as passing [(.5,1)]
            // alone.
            TryRemoveValueAt(keyTransitions, keyTransitions.Count - 1, LinearInterpolationEnd);
            TryRemoveValueAt(keyTransitions, 0, LinearInterpolationStart);

            // The hash must be computed and stored before Freeze below, because a frozen
            // collection can no longer record it on its Tag.
            PointCollectionComparer.EnsureHashCode(keyTransitions);

            // Preserve our key in a read-only state to ensure its HashCode remains unchanged.
            keyTransitions.Freeze();

            return keyTransitions;
        }

        private static void TryRemoveValueAt(PointCollection points, int index, Point value)
        {
            // The unsigned cast rejects a negative index (an empty collection gives -1) and an
            // index past the end with one comparison.
            if ((uint)index >= points.Count)
            {
                return;
            }

            if (points[index] == value)
            {
                points.RemoveAt(index);
            }
        }

        private sealed class CapturingRenderTarget : IRenderTarget
        {
            private PointCollection _capturedPoints;

            /// <summary>
            /// Gets a collection of <see cref="Point"/>s reproducing a line step chart by running the <see cref="LineStep"/>
            /// with this <see cref="CapturingRenderTarget"/> object.
            /// </summary>
            /// <param name="lineStep">The line step.</param>
            /// <returns>A collection of <see cref="Point"/>s.</returns>
            [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
            public static PointCollection CapturePoints(LineStep lineStep)
            {
                var capturingRenderTarget = new CapturingRenderTarget();
                var options = new RenderTargetOptions(null);
                // Rendering the step over the unit range 0 to 1 on both axes yields the shape's
                // transitions directly in relative coordinates.
                using (var xData = BufferPool.Default.GetBuffer(new[] { 0.0, 1.0 }, RelativeValueUnit.Instance))
                using (var yData = new RelativeDataCollection(xData, xData))
                {
                    lineStep.Render(capturingRenderTarget, options, yData);
                }

                var result = capturingRenderTarget._capturedPoints;
                // A LineStep that never calls DrawLines leaves no captured points, and the
                // argument guard is then triggered.
                lineStep.GuardParam(nameof(lineStep)).Satisfies(result != null, "LineStep did not call the IRenderTarget.DrawLines method.");
                return result;
            }

            void IRenderTarget.DrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
            {
                var points = new PointCollection(xRelativeValues.Size);
                for (int i = 0; i < xRelativeValues.Size; i++)
                {
                    var xValue = xRelativeValues[i];
                    var yValue = yRelativeValues[i];
                    points.Add(new Point(xValue, yValue));
                }

                // Only the last DrawLines call is kept; earlier calls are overwritten.
                _capturedPoints = points;
            }

            public Control Owner { get; }

            public bool IsAntiAliased => true;

            public Size Size => new Size(1, 1);

            void IRenderTarget.DrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
            {
            }

            void IRenderTarget.DrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue)
            {
            }

            void IRenderTarget.DrawConstantLine(
                RenderTargetOptions options,
                Orientation orientation,
                Point relativeStart,
                double relativeLength,
                double startScreenOffset,
                double endScreenOffset)
            {
            }

            void IRenderTarget.DrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
            {
            }

            void IRenderTarget.DrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size screenSize)
            {
            }

            void IRenderTarget.DrawShapes(
                RenderTargetOptions options,
                Buffer<double> xRelativeValues,
                Buffer<double> yRelativeValues,
                PointShape shape,
                Size screenSize)
            {
            }

            void IRenderTarget.DrawArea(
                RenderTargetOptions options,
                Buffer<double> xRelativeValues,
                Buffer<double> yRelativeValues)
            {
            }

            void IRenderTarget.DrawArea(
                RenderTargetOptions options,
                Buffer<double> xRelativeValues,
                Buffer<double> yRelativeValues,
                Buffer<double> xBaselineRelativeValues,
                Buffer<double> yBaselineRelativeValues)
            {
            }

            /// <inheritdoc />
            void IRenderTarget.DrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Point relativePosition, PointAlignment alignment, Vector offset, Size relativeBounds)
            {
            }
        }

        /// <summary>
        /// Provides a <see cref="PointCollection" />s as dictionary keys comparison.
        /// </summary>
        private sealed class PointCollectionComparer : IEqualityComparer<PointCollection>
        {
            public bool Equals(PointCollection x, PointCollection y)
            {
                if (x != null && y != null)
                {
                    return x.SequenceEqual(y);
                }
                return x == null && y == null;
            }

            public int GetHashCode(PointCollection obj)
            {
                return GetHashCodeCore(obj);
            }

            public static void EnsureHashCode(PointCollection key)
            {
                GetHashCodeCore(key);
            }

            private static int GetHashCodeCore(PointCollection key)
            {
                // The hash is cached on the collection's Tag as (count, hash). A hit requires the
                // stored count to equal the current count, so a collection with no tag yields (0,
                // 0) and an empty key reuses hash 0 without recomputing.
                var cachedHashCode = (key.GetValue(FrameworkElement.TagProperty) as Pair<int, int>?).GetValueOrDefault();
                if (cachedHashCode.Item1 == key.Count)
                {
                    return cachedHashCode.Item2;
                }

                var hashCode = key
                               .Select(point => point.GetHashCode())
                               .Aggregate(key.Count, MathUtility.CombineHashCodes);
                // A frozen collection rejects SetValue, so the tag is only written while the key
                // is still mutable; this is why the normalized key gets its hash before it is
                // frozen.
                if (!key.IsFrozen)
                {
                    key.SetValue(FrameworkElement.TagProperty, Create.Pair(key.Count, hashCode));
                }
                return hashCode;
            }
        }
    }
}
