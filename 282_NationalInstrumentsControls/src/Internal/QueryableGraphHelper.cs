/*
 * Answers point and range queries on a layered graph's plots by converting between data values and
 * relative plot coordinates through each axis's data mapper. Each query opens a RawDataLookup that
 * fetches plot buffers lazily and disposes them when the query ends. Nearest-value searches pass
 * one NearestValueState through every plot, and some strategies defer their final step until all
 * plots have narrowed that state. Generic makers turn the runtime element types of buffers into
 * specialized delegates. Subclasses supply distance acceptance, cache clearing and optional fast
 * paths, and the define makes the SuppressMessage attributes below take effect.
 */
#define CODE_ANALYSIS 
 
using System; 
using System.Collections; 
using System.Collections.Generic; 
using System.Collections.ObjectModel; 
using System.Diagnostics.CodeAnalysis; 
using System.Linq; 
using System.Windows; 
using System.Windows.Controls; 
using NationalInstruments.Controls.Data; 
using NationalInstruments.Controls.Primitives; 
using NationalInstruments.Controls.Rendering; 
using NationalInstruments.DataInfrastructure; 
using NationalInstruments.DataInfrastructure.Descriptors; 
using NationalInstruments.DataInfrastructure.Primitives; 
using NationalInstruments.Restricted; 
 
namespace NationalInstruments.Controls.Internal 
{ 
    internal abstract partial class QueryableGraphHelper 
    { 
        /// <summary>
        /// Indices into a plot's BufferCollection: buffer 0 holds horizontal data and buffer 1
        /// vertical data. The query methods that read raw data return an empty result or skip the
        /// plot when fewer than CoordinateDimensionCount buffers are present.
        /// </summary>
        public const int HorizontalDimension = 0; 
        public const int VerticalDimension = 1; 
        public const int CoordinateDimensionCount = 2; 
 
        /// <summary>
        /// Indexed by dimension number, so GetMapper can fall back to the plot's axis of the
        /// matching orientation when the plot has no usable scale at that index.
        /// </summary>
        public static readonly Orientation[] CoordinateDimensions = 
            new[] { Orientation.Horizontal, Orientation.Vertical }; 
 
        /// <summary>
        /// Makers are created on first use and kept in static fields. The lambda given to
        /// CreateMethodMaker names the generic method to specialize, closed here with double only
        /// as a template; Make is later called with the runtime data type of a mapper or buffer to
        /// get a delegate for that type.
        /// </summary>
        private static IGenericMaker<Func<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>> _findNearestValuesOnPlotMaker; 
        private static IGenericMaker<Func<IDataMapper, IBuffer, IList, double, Pair<int, double>>> _getClosestIndexMaker; 
        private static IGenericMaker<Func<IPlot, Pair<IBuffer, IRange>, Pair<IBuffer, IRange>, bool, BufferCollection>> _findValuesCoreMaker; 

        /// <summary>
        /// Produces SlowFindNearestValuesOnPlot for the axis mapper's data type;
        /// FindNearestValuesCore calls the result once per searched plot.
        /// </summary>
        private static IGenericMaker<Func<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>> FindNearestValuesOnPlotMaker =>
            _findNearestValuesOnPlotMaker ?? (_findNearestValuesOnPlotMaker = GenericMemberUtility.CreateMethodMaker<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>(
                () => SlowFindNearestValuesOnPlot<double>(null, null, 0, default(FindNearestValuesOnPlotSearchArgs))));

        /// <summary>
        /// Takes two type arguments, the horizontal and vertical buffer data types, because
        /// FindValuesCore casts each buffer and each range to its own element type.
        /// </summary>
        private static IGenericMaker<Func<IPlot, Pair<IBuffer, IRange>, Pair<IBuffer, IRange>, bool, BufferCollection>> FindValuesCoreMaker =>
            _findValuesCoreMaker ?? (_findValuesCoreMaker = GenericMemberUtility.CreateMethodMaker<IPlot, Pair<IBuffer, IRange>, Pair<IBuffer, IRange>, bool, BufferCollection>(
                () => FindValuesCore<double, double>(null, default(Pair<IBuffer, IRange>), default(Pair<IBuffer, IRange>), false)));
        /// <summary>
        /// Built on first use in GetRawDataAccessor; unlike the method makers it chooses among
        /// three accessor classes from the plot type and the buffer data type.
        /// </summary>
        private static IGenericMaker<Func<IPlot, IBuffer, IRawDataAccessor>> _getRawDataAccessorMaker; 
 
        private readonly LayeredGraph _graph; 
        /// <summary>
        /// Source of raw buffers keyed by plot data index; FindValues and every RawDataLookup read
        /// through it.
        /// </summary>
        private readonly DataProcessorBase _dataProcessor; 
        /// <summary>
        /// Only gates TryFindNearestRelativeMonotonic; when false the pixel-column search is not
        /// attempted.
        /// </summary>
        private readonly bool _isCartesian; 
        /// <summary>
        /// While set, GetInterpolator returns Interpolator.None and GetPreferInterpolatedValues
        /// returns false. FindNearestValuesCore sets it around InterpolateMissingValues, so any
        /// query an interpolator makes back through this helper during that call runs on raw data
        /// only and cannot start another interpolation pass.
        /// </summary>
        private readonly ScopedFlag _ignoreInterpolation = new ScopedFlag("Ignore interpolation while calling Interpolator."); 
 
        protected QueryableGraphHelper(LayeredGraph graph, DataProcessorBase dataProcessor, bool isCartesian) 
        { 
            _graph = graph; 
            _dataProcessor = dataProcessor; 
            _isCartesian = isCartesian; 
        } 
 
        /// <summary>
        /// The list needs at least two elements: element 0 is mapped on the horizontal axis and
        /// element 1 on the vertical axis; any further elements are ignored.
        /// </summary>
        public Point DataToRelative(IPlot plot, IList value) 
        { 
            return DataToRelative(plot, value[0], value[1]); 
        } 
 
        /// <summary>
        /// Each coordinate is mapped on its own through the plot's axis of that orientation, so the
        /// two axes may use different data types.
        /// </summary>
        public virtual Point DataToRelative(IPlot plot, object horizontalValue, object verticalValue) 
        { 
            var horizontalAxis = QueryableGraph.GetAxis(plot, Orientation.Horizontal); 
            var verticalAxis = QueryableGraph.GetAxis(plot, Orientation.Vertical); 
            var relativeX = DataToRelative(horizontalAxis, horizontalValue); 
            var relativeY = DataToRelative(verticalAxis, verticalValue); 
            return Create.Point(relativeX, relativeY); 
        } 
 
        public double DataToRelative(IScale axis, object value) 
        { 
            // The value is first converted to the mapper's DataType, so callers may pass a value
            // of another type, such as an int for an axis of doubles, before UnsafeMap runs.
            var mapper = axis.GetDataMapper(_graph); 
            var properType = ConversionUtility.ConvertToType(value, mapper.DataType); 
            return mapper.UnsafeMap(properType); 
        } 
 
        /// <summary>
        /// Returns a new two-element array with the horizontal value first; each element is the out
        /// value the mapper's inverse map produced for that coordinate.
        /// </summary>
        public IList RelativeToData(IPlot plot, Point relativePosition) 
        { 
            var horizontalAxis = QueryableGraph.GetAxis(plot, Orientation.Horizontal); 
            var verticalAxis = QueryableGraph.GetAxis(plot, Orientation.Vertical); 
            var horizontalMapper = horizontalAxis.GetDataMapper(_graph); 
            var verticalMapper = verticalAxis.GetDataMapper(_graph); 
            var result = new object[2]; 
            horizontalMapper.UnsafeTryInverseMap(relativePosition.X, out result[0]); 
            verticalMapper.UnsafeTryInverseMap(relativePosition.Y, out result[1]); 
            return result; 
        } 
 
        /// <summary>
        /// The same inverse mapping as above, for a single axis.
        /// </summary>
        public object RelativeToData(IScale axis, double relativeValue) 
        { 
            object result; 
            axis.GetDataMapper(_graph).UnsafeTryInverseMap(relativeValue, out result); 
            return result; 
        } 
 
        public PlotValue GetValue(IPlotObserver plot, int dataIndex) 
        { 
            // The lookup exists only for this call and disposes every buffer it fetched, so the
            // PlotValue is built before the using block ends. GetValueCore returns null when the
            // plot has fewer than two buffers or dataIndex is past the end of the horizontal
            // buffer.
            using (var lookup = new RawDataLookup(this)) 
            { 
                return GetValueCore(lookup, plot, dataIndex); 
            } 
        } 
 
        /// <summary>
        /// Returns the horizontal and vertical values of the plot's points that fall inside both
        /// ranges, as two parallel buffers.
        /// </summary>
        public BufferCollection FindValues( 
            IPlot plot, 
            IRange horizontalRange, 
            IRange verticalRange, 
            bool isInclusive) 
        { 
            var plotDataIndex = GetPlotDataIndex(plot); 
            // Unlike the other queries this reads the data processor directly rather than through
            // a RawDataLookup; the collection is disposed when the method returns.
            using (var rawData = _dataProcessor.GetRawData(plotDataIndex)) 
            { 
                if (rawData.Count < CoordinateDimensionCount) 
                { 
                    return BufferCollection.Empty; 
                } 
 
                var xRaw = rawData[HorizontalDimension]; 
                var yRaw = rawData[VerticalDimension]; 
                // A null range, or one that is infinite at both ends, places no limit on that
                // dimension. When neither dimension is limited, the readable forms of both whole
                // buffers are returned and no filtering runs.
                var horizontalFinite = horizontalRange == null || horizontalRange.IsFullyInfinite(); 
                var verticalFinite = verticalRange == null || verticalRange.IsFullyInfinite(); 
                if (horizontalFinite && verticalFinite) 
                { 
                    return new BufferCollection(xRaw.GetReadable(), yRaw.GetReadable()); 
                } 
                var xDataType = xRaw.DataType; 
                var yDataType = yRaw.DataType; 
                // Otherwise FindValuesCore is specialized for both buffer element types so the
                // IRange arguments can be cast to typed Range values; a null range passes through
                // as a range with no value and accepts every point of that dimension.
                var result = FindValuesCoreMaker.Make(xDataType, yDataType).Invoke( 
                    plot, 
                    Create.Pair(xRaw, horizontalRange), 
                    Create.Pair(yRaw, verticalRange), 
                    isInclusive); 
                return result; 
            } 
        } 
 
        public PlotValue FindNearestValue(IPlotObserver startingPlot, Point relativeStart, GraphQueryArgs args) 
        { 
            // Subclass caches are reset before each nearest-value query so nothing kept from an
            // earlier query affects this one.
            ClearCachedValues(); 
 
            // The plot under the mouse should come first. Otherwise, we can get false positives 
            // from other, more distant plots, when the plot containing the value under the mouse 
            // has overlapping values that are further away. If two plots have the same value at the 
            // the same distance, we favor the plot that is under the mouse pointer first. 
            var allPlots = GetAllPlots(_graph) 
                .OrderBy(p => p.Equals(startingPlot) ? 0 : 1); 
 
            // Each plot's search returns null when its strategy does not apply, the shared
            // _alreadyResolved no-op when it finished at once, or a delegate that must run after
            // all plots were scanned. The relative monotonic strategy defers because every later
            // plot can lower the shared radius, and its raw-data step needs the final radius.
            var deferredPlotResults = 
                new List<Action<QueryableGraphHelper, NearestValueState>>(); 
            using (var lookup = new RawDataLookup(this)) 
            { 
                // The state type follows the query's dimension: HorizontalAndVertical gets
                // Euclidean distance, any other value gets per-axis distances.
                var sharedState = NearestValueState.Create(relativeStart, args, lookup); 
 
                var plotsToSearch = args.Plots.Filter(allPlots).ToList(); 
                foreach (var plot in plotsToSearch) 
                { 
                    var rawData = lookup.GetRawData(plot); 
                    if (rawData.Count < CoordinateDimensionCount) 
                    { 
                        continue; 
                    } 
                    // Strategies are tried in order until one returns non-null. The
                    // horizontal-only fast path needs a SingleDimensionNearestValueState whose
                    // dimension is Horizontal, and the as cast yields null for the other state
                    // type; the relative monotonic path has its own conditions; the fallback
                    // always returns _alreadyResolved.
                    var lastResult = 
                        TryFindNearestHorizontalOnly(plot, rawData, sharedState as SingleDimensionNearestValueState) ?? 
                            TryFindNearestRelativeMonotonic(plot, rawData, sharedState) ?? 
                                FindNearestFallback(plot, rawData, sharedState); 
                    if (lastResult != _alreadyResolved) 
                    { 
                        deferredPlotResults.Add(lastResult); 
                    } 
                } 
 
                // Deferred steps run in plot order, after the state holds the smallest radius
                // found across all plots.
                foreach (var deferred in deferredPlotResults) 
                { 
                    deferred(this, sharedState); 
                } 
 
                // Interpolated candidates are offered to the same state after all raw points, so
                // they replace the raw winner only when IsValidAndCloser accepts them as closer;
                // the candidates of one plot stop once searchFinished is reported for it.
                if (args.Interpolation.PreferInterpolatedValues) 
                { 
                    foreach (var plot in plotsToSearch) 
                    { 
                        var interpolator = GetInterpolator(plot, args); 
                        TryFindNearestInterpolatedOnly(plot, interpolator, sharedState); 
                    } 
                } 
 
                // Returns the interpolated PlotValue if one won, otherwise a value rebuilt from
                // the closest plot and index, or null if no candidate was accepted.
                var result = sharedState.GetClosestValue(this, lookup); 
                return result; 
            } 
        } 
 
        /// <summary>
        /// Searches along one axis only, on the plots that use that axis, and may return one value
        /// per matching point across several plots.
        /// </summary>
        public IEnumerable<PlotValue> FindNearestValues( 
            IScale axis, 
            double relativeValue, 
            GraphQueryArgs args) 
        { 
            var plotsToSearch = args.Plots.Filter(GetPlots(axis)).ToList(); 
            // When interpolation is preferred, the first pass skips the raw search and only
            // interpolates. If that pass yields no values at all, the search runs again on raw
            // data, with interpolation still available for plots that have no raw match.
            var interpolateOnly = GetPreferInterpolatedValues(args); 
            var result = FindNearestValuesCore(axis, relativeValue, args, plotsToSearch, interpolateOnly); 
            if (interpolateOnly && result.Length == 0) 
            { 
                result = FindNearestValuesCore(axis, relativeValue, args, plotsToSearch, false); 
            } 
            return result; 
        } 
 
        public IEnumerable<IList<PlotValue>> FindAdjacentValues( 
            IPlotObserver plot, 
            double relativeValue, 
            Orientation orientation, 
            bool isInclusive) 
        { 
            // relativeValue is compared with the plot's mapped values of the chosen dimension, so
            // it is in relative coordinates, not data units.
            var axisDimension = orientation.IsHorizontal() ? HorizontalDimension : VerticalDimension; 
            using (var rawDataLookup = new RawDataLookup(this)) 
            { 
                return FindAdjacentValuesCore(rawDataLookup, plot, relativeValue, axisDimension, isInclusive); 
            } 
        } 
 
        /// <summary>
        /// Walks every point of the plot in order while tracking the closest single point.
        /// Consecutive point pairs whose bounding box comes within the minimum distance seen so far
        /// are collected, and each new closer point prunes the pairs collected before it. When
        /// isInclusive, a point for which the subclass reports the search finished is also returned
        /// on its own.
        /// </summary>
        [SuppressMessage( 
            "Microsoft.Design", 
            "SA1503:Braces must not be omitted", 
            Justification = "Moving to roslyn")] 
        public IEnumerable<IList<PlotValue>> FindNearestAdjacentValues( 
            IPlotObserver plot, 
            Point relativePosition, 
            bool isInclusive) 
        { 
            using (var lookup = new RawDataLookup(this)) 
            { 
                var rawData = lookup.GetRawData(plot); 
                // A pair needs two points, so a plot with a single point returns nothing.
                if (rawData.Count < CoordinateDimensionCount || rawData[0].Size < CoordinateDimensionCount) 
                { 
                    return EmptyResults; 
                } 
 
                var results = new List<NearestAdjacentResult>(); 
                // The query built here searches both dimensions in both directions, so
                // MinimumDistance is the Euclidean distance in relative coordinates to the closest
                // point seen so far.
                var state = new BothDimensionsNearestValueState( 
                    relativePosition, 
                    GraphQueryArgs.Create( 
                        PlotsToSearch.Single, 
                        SearchDimensions.HorizontalAndVertical, 
                        SearchDirections.ForwardAndReverse, 
                        isInclusive: isInclusive), 
                    lookup); 
 
                // Undecimated data keeps every raw index, so position i in the mapped buffers
                // matches raw index i for GetValueCore.
                using (var xMapped = GetUndecimatedMappedData(plot, rawData, HorizontalDimension)) 
                using (var yMapped = GetUndecimatedMappedData(plot, rawData, VerticalDimension)) 
                { 
                    var previousRelative = MathUtility.InvalidPoint; 
                    var rawDataSize = rawData[HorizontalDimension].Size; 
                    for (var i = 0; i < rawDataSize; ++i) 
                    { 
                        var relativeCurrent = Create.Point(xMapped[i], yMapped[i]); 
 
                        // A point with NaN is skipped, and it forms no pair with the points next to it. 
                        if (!relativeCurrent.HasNaN()) 
                        { 
                            bool searchFinished; 
                            // IsValidAndCloserCore is called directly because points with NaN were
                            // already excluded above.
                            if (IsValidAndCloserCore(state, relativeCurrent, out searchFinished)) 
                            { 
                                // Once a closer point is found, pairs recorded earlier that are
                                // now farther than the new minimum are dropped. MinimumDistance and
                                // pair distances are measured the same way.
                                results.RemoveAll(result => result.Distance > state.MinimumDistance); 
                            } 
 
                            if (!previousRelative.HasNaN()) 
                            { 
                                // This is the distance from the query to the nearest point of the
                                // pair's axis-aligned bounding box. Example: previous (0,0),
                                // current (2,2) and query (3,1) give the clamped point (2,1), so
                                // the distance is 1.
                                var pairMinimumDistance = GetPairMinimumDistance( 
                                    relativePosition, 
                                    previousRelative, 
                                    relativeCurrent); 
                                // Ties are kept. The minimum here only covers points seen so far,
                                // so a pair added now can still be removed by a closer point
                                // later.
                                if (pairMinimumDistance <= state.MinimumDistance) 
                                { 
                                    var previous = GetValueCore(lookup, plot, i - 1); 
                                    var current = GetValueCore(lookup, plot, i); 
                                    results.Add(new NearestAdjacentResult(previous, current, pairMinimumDistance)); 
                                } 
                            } 
 
                            // Unlike FindNearestFallback, the loop does not stop when
                            // searchFinished is reported, so pairs after an exact hit are still
                            // collected.
                            if (searchFinished && isInclusive) 
                            { 
                                var value = GetValueCore(lookup, plot, i); 
                                results.Add(new NearestAdjacentResult(value)); 
                            } 
                        } 
 
                        previousRelative = relativeCurrent; 
                    } 
                } 
                return results; 
            } 
        } 
 
        /// <summary>
        /// A plot is added at most once: either its scale list contains the axis, or its axis of
        /// the axis's orientation equals it.
        /// </summary>
        public IEnumerable<IPlotObserver> GetPlots(IScale axis) 
        { 
            var results = new List<IPlotObserver>(); 
            var orientation = QueryableGraph.GetOrientation(axis); 
            foreach (var plot in GetAllPlots(_graph)) 
            { 
                if (plot.Scales.Contains(axis)) 
                { 
                    results.Add(plot); 
                } 
                else if (QueryableGraph.GetAxis(plot, orientation).Equals(axis)) 
                { 
                    results.Add(plot); 
                } 
            } 
            return results; 
        } 
 
        /// <summary>
        /// Graph and QueryableGraph return the same instance.
        /// </summary>
        protected IQueryableGraph Graph 
        { 
            get { return _graph; } 
        } 
 
        protected IQueryableGraph QueryableGraph 
        { 
            get { return _graph; } 
        } 
 
        /// <summary>
        /// Used by GetInterpolator when the query asks for the graph's default interpolation; the
        /// base class supplies none.
        /// </summary>
        protected virtual Interpolator GraphDefaultInterpolator 
        { 
            get { return Interpolator.None; } 
        } 
 
        /// <summary>
        /// A subclass returns true to let Cartesian graphs use the pixel-column search for
        /// two-dimension nearest-value queries on increasing horizontal data.
        /// </summary>
        protected virtual bool UseRelativeMonotonicSearch 
        { 
            get { return false; } 
        } 
 
        /// <summary>
        /// Specialized by the vertical mapper's data type in TryFindNearestHorizontalOnly.
        /// </summary>
        private static IGenericMaker<Func<IDataMapper, IBuffer, IList, double, Pair<int, double>>> GetClosestIndexMaker 
        { 
            get 
            { 
                if (_getClosestIndexMaker == null) 
                { 
                    _getClosestIndexMaker = 
                        GenericMemberUtility.CreateMethodMaker<IDataMapper, IBuffer, IList, double, Pair<int, double>>( 
                            () => GetClosestIndex<double>(null, null, null, 0)); 
                } 
                return _getClosestIndexMaker; 
            } 
        } 
 
        /// <summary>
        /// The ignore flag takes precedence over the query's interpolation mode.
        /// </summary>
        protected Interpolator GetInterpolator(IPlotObserver plot, GraphQueryArgs args) 
        { 
            if (_ignoreInterpolation.IsSet) 
            { 
                return Interpolator.None; 
            } 
 
            var interpolationMode = args.Interpolation; 
            return interpolationMode.UseGraphDefaultInterpolation ? 
                GraphDefaultInterpolator : 
                interpolationMode.GetValueInterpolator(plot); 
        } 
 
        private bool GetPreferInterpolatedValues(GraphQueryArgs args) 
        { 
            if (_ignoreInterpolation.IsSet) 
            { 
                return false; 
            } 
            return args.Interpolation.PreferInterpolatedValues; 
        } 
 
        protected bool IsHorizontal(IScale axis) 
        { 
            return QueryableGraph.GetOrientation(axis).IsHorizontal(); 
        } 
 
        /// <summary>
        /// Converts relative distances into screen pixels in the relative monotonic search.
        /// </summary>
        protected Size GetPlotAreaSize() 
        { 
            return _graph.GetPlotAreaSize(); 
        } 
 
        protected virtual IEnumerable<IPlotObserver> GetAllPlots(IQueryableGraph graph) 
        { 
            return graph.AllPlots; 
        } 
 
        /// <summary>
        /// The returned index keys the data processor's raw data, RawDataLookup entries, the shared
        /// state's pixel columns and the processed data cache; the default is the plot's own index.
        /// </summary>
        protected virtual int GetPlotDataIndex(IPlot plot) 
        { 
            return plot.Index; 
        } 
 
        /// <summary>
        /// Decides whether a relative point is acceptable and closer than the best so far; a true
        /// return makes the caller record that point in the state. IsValidAndCloser and
        /// FindNearestAdjacentValues exclude points with NaN before calling.
        /// </summary>
        protected abstract bool IsValidAndCloserCore(NearestValueState sharedState, Point relativeCurrent, out bool searchFinished); 
 
        /// <summary>
        /// FindNearestValuesCore skips plots for which this returns false, so they are not
        /// interpolated either.
        /// </summary>
        protected virtual bool HasData(IPlotObserver plot, BufferCollection allRawData) 
        { 
            return true; 
        } 
 
        /// <summary>
        /// Lets a subclass adjust the relative search value for an axis mapper before
        /// FindNearestValuesCore measures distances against it.
        /// </summary>
        protected virtual double GetSearchValue(double originalRelativeValue, IDataMapper mapper) 
        { 
            return originalRelativeValue; 
        } 
 
        /// <summary>
        /// Called at the start of FindNearestValue, before any plot is searched.
        /// </summary>
        protected abstract void ClearCachedValues(); 
 
        /// <summary>
        /// The default ignores dimension and reads the value through the accessor chosen for the
        /// plot's type and the buffer's data type.
        /// </summary>
        protected virtual object GetRawDataValue(IPlotObserver plot, int dataIndex, IBuffer rawData, int dimension) 
        { 
            return GetRawDataAccessor(plot, rawData).GetRawDataValue(dataIndex); 
        } 
 
        /// <summary>
        /// Checks a candidate's signed distances against the query. With SearchDimensions.None only
        /// an exact-position hit in an inclusive query passes. Otherwise dimensions outside the
        /// query are ignored; if all searched distances are about zero, IsInclusive decides, else
        /// each searched distance must lie in the query direction. Example: Horizontal with
        /// Forward, x 0.2 and y -3: y is skipped and IsValidValue(0.2, Forward) is true, so the
        /// position is valid; x -0.2 would fail.
        /// </summary>
        [SuppressMessage( 
            "StyleCop.CSharp.DocumentationRules", 
            "SA1604:ElementDocumentationMustHaveSummary", 
            Justification = "Bug in rule")] 
        protected internal static bool IsValidPosition(double xDistance, double yDistance, GraphQueryArgs args) 
        { 
            var dimensions = args.Dimension; 
            if (dimensions == SearchDimensions.None) 
            { 
                // No one actually cares about distance when the search dimension is None. 
                return args.IsInclusive && 
                    MathUtility.AreClose(xDistance, 0) && 
                    MathUtility.AreClose(yDistance, 0); 
            } 
            var skipX = (dimensions & SearchDimensions.Horizontal) == 0; 
            var skipY = (dimensions & SearchDimensions.Vertical) == 0; 
            if ((skipX || MathUtility.AreClose(xDistance, 0)) && 
                (skipY || MathUtility.AreClose(yDistance, 0))) 
            { 
                return args.IsInclusive; 
            } 
            // IsValidValue receives true here, so one searched distance of exactly zero passes
            // while the other is tested by direction.
            return (skipX || IsValidValue(xDistance, args.Direction, true)) && 
                (skipY || IsValidValue(yDistance, args.Direction, true)); 
        } 
 
        /// <summary>
        /// Returns the plot's data for one dimension mapped to relative coordinates, keeping every
        /// raw index. The mapped data is cached on the raw buffer under a fixed key and rebuilt,
        /// with the mapper chosen by GetMapper, when the cache yields no data.
        /// </summary>
        protected virtual Buffer<double> GetUndecimatedMappedData( 
            IPlotObserver plot, 
            BufferCollection allRawData, 
            int dimension) 
        { 
            var rawData = allRawData[dimension]; 
            var mappedRanged = CachingServiceTrait.Retrieve<ValidatableRelativeData>(rawData, "Cached Mapped Data"); 
            var mappedData = mappedRanged == null ? null : mappedRanged.TryGetData(); 
            if (mappedData == null) 
            { 
                var mapper = GetMapper(_graph, plot, dimension, rawData.DataType); 
                mappedRanged = new ValidatableRelativeData(rawData, mapper); 
                mappedData = mappedRanged.GetData(); 
                CachingServiceTrait.Cache(rawData, "Cached Mapped Data", mappedRanged); 
            } 
            return mappedData; 
        } 
 
        /// <summary>
        /// A point with NaN is rejected without reaching the subclass, and searchFinished is then
        /// false.
        /// </summary>
        protected bool IsValidAndCloser(NearestValueState sharedState, Point relativeCurrent, out bool searchFinished) 
        { 
            searchFinished = false; 
            return !relativeCurrent.HasNaN() && IsValidAndCloserCore(sharedState, relativeCurrent, out searchFinished); 
        } 
 
        private static readonly IEnumerable<IList<PlotValue>> EmptyResults = new IList<PlotValue>[0]; 
 
        /// <summary>
        /// A shared no-op that FindNearestValue compares by reference to tell a finished plot from
        /// one whose search must be deferred.
        /// </summary>
        private static readonly Action<QueryableGraphHelper, NearestValueState> _alreadyResolved = 
            (a, b) => { }; 
 
        /// <summary>
        /// Finds, across plots, the values whose mapped coordinate on the axis is nearest the
        /// search value. Each plot is searched starting from the best value so far, so it reports
        /// only indices of values at least as close, and a strictly closer plot clears the indices
        /// of earlier plots. Example with search 0.5: plot A's closest 0.4 sets the minimum; plot B
        /// also has 0.4 and keeps its indices beside A's; plot C has 0.45, so A and B are cleared
        /// and only C remains.
        /// </summary>
        private NationalInstruments.Controls.PlotValue[] FindNearestValuesCore( 
            IScale axis, 
            double originalRelativeValue, 
            GraphQueryArgs args, 
            IEnumerable<IPlotObserver> plots, 
            bool preferInterpolatedValues) 
        { 
            double minimumDistance = double.PositiveInfinity; 
            // NaN tells SlowFindNearestValuesOnPlot that no earlier plot has a match yet.
            double minimumValue = double.NaN; 
 
            var dimension = IsHorizontal(axis) ? HorizontalDimension : VerticalDimension; 
            var mapper = axis.GetDataMapper(_graph); 
            double searchValue = GetSearchValue(originalRelativeValue, mapper); 
            var findFunc = FindNearestValuesOnPlotMaker.Make(mapper.DataType); 
            var searchArgs = new FindNearestValuesOnPlotSearchArgs(searchValue, args); 
 
            using (var lookup = new RawDataLookup(this)) 
            { 
                var resultBuilder = new FindNearestValuesResultBuilder(); 
 
                foreach (var plot in plots) 
                { 
                    var rawData = lookup.GetRawData(plot); 
                    // Plots with fewer than two buffers, an empty first buffer or no data
                    // according to HasData are left out entirely, so they are not interpolated
                    // either.
                    if (rawData.Count < CoordinateDimensionCount || 
                        rawData[0].Size <= 0 || !HasData(plot, rawData)) 
                    { 
                        continue; 
                    } 
 
                    var interpolator = GetInterpolator(plot, args); 
                    // Every remaining plot is registered before its raw search, so it can still
                    // receive an interpolated value when it has no raw match; the returned
                    // position stays valid only until BuildFoundValues rearranges the list.
                    var resultIndex = resultBuilder.AddPlot(plot, interpolator); 
                    if (preferInterpolatedValues) 
                    { 
                        continue; 
                    } 
 
                    var closestMatch = findFunc(mapper, rawData[dimension], minimumValue, searchArgs); 
                    var closestValue = closestMatch.ClosestValue; 
                    // NaN comes back only when no earlier plot matched and this plot has no value
                    // that passes the direction test.
                    if (double.IsNaN(closestValue)) 
                    { 
                        continue; 
                    } 
                    // An equal distance neither clears other plots nor replaces the minimum.
                    var distance = Math.Abs(closestValue - searchValue); 
                    if (distance < minimumDistance) 
                    { 
                        minimumValue = closestValue; 
                        minimumDistance = distance; 
                        resultBuilder.ClearPlotResults(); 
                    } 
                    var indices = closestMatch.Indices; 
                    // Set even when this plot did not win: its index list then holds only values
                    // exactly equal to the current best, and is empty when there are none.
                    resultBuilder.SetPlotResult(resultIndex, indices); 
                } 
 
                // Interpolation runs only if some registered plot still has an interpolator after
                // the found values were built.
                if (resultBuilder.BuildFoundValues(this, lookup)) 
                { 
                    // Interpolate other plots 
                    double relativeValue = double.IsNaN(minimumValue) ? 
                        originalRelativeValue : 
                        minimumValue; 
 
                    using (_ignoreInterpolation.SetFlag()) 
                    { 
                        resultBuilder.InterpolateMissingValues( 
                            this.Graph, 
                            axis, 
                            relativeValue, 
                            args); 
                    } 
                } 
 
                return resultBuilder.GetFinalResults(); 
            } 
        } 
 
        /// <summary>
        /// Needs a non-empty buffer in the searched dimension. The binary search on monotonic data
        /// is tried first, and the exhaustive scan runs when the data has no monotonicity trait.
        /// </summary>
        protected virtual IEnumerable<IList<PlotValue>> FindAdjacentValuesCore( 
            RawDataLookup lookup, 
            IPlotObserver plot, 
            double relativeValue, 
            int axisDimension, 
            bool isInclusive) 
        { 
            var rawData = lookup.GetRawData(plot); 
            if (rawData.Count < CoordinateDimensionCount || rawData[axisDimension].Size < 1) 
            { 
                return EmptyResults; 
            } 
 
            using (var mappedData = GetUndecimatedMappedData(plot, rawData, axisDimension)) 
            { 
                return TryFindMonotonicAdjacentValues(lookup, mappedData, plot, relativeValue, isInclusive, Default<double>.Comparer) ?? 
                    ExhaustiveFindAdjacentValues(lookup, mappedData, plot, relativeValue, isInclusive); 
            } 
        } 
 
        /// <summary>
        /// Returns null when the data has no monotonicity trait, so the caller falls back.
        /// BinarySearch gives a match count and an index: when isInclusive each exact match becomes
        /// a one-value result, and without isInclusive matches yield nothing. Without matches, the
        /// values just before and at the index form a pair, which needs the index strictly inside
        /// the data. Example: 0.1, 0.3, 0.5 searched for 0.4, if BinarySearch reports no match and
        /// index 2, gives the pair of indices 1 and 2.
        /// </summary>
        protected IEnumerable<IList<PlotValue>> TryFindMonotonicAdjacentValues<TData>( 
            RawDataLookup lookup, 
            Buffer<TData> searchData, 
            IPlotObserver plot, 
            TData searchValue, 
            bool isInclusive, 
            IOpComparison<TData> comparer) 
        { 
            if (MonotonicityTrait.GetMonotonicity(searchData.Traits) == default(Monotonicity)) 
            { 
                return null; 
            } 
 
            int index; 
            var matchCount = searchData.BinarySearch(searchValue, comparer, out index); 
            if (matchCount > 0 && isInclusive) 
            { 
                var results = new PlotValue[matchCount][]; 
                for (var i = 0; i < matchCount; ++i) 
                { 
                    results[i] = new[] { GetValueCore(lookup, plot, index + i) }; 
                } 
                return results; 
            } 
            if (matchCount == 0 && index > 0 && index < searchData.Size) 
            { 
                var pair = new[] { GetValueCore(lookup, plot, index - 1), GetValueCore(lookup, plot, index) }; 
                return new[] { pair }; 
            } 
            return EmptyResults; 
        } 
 
        /// <summary>
        /// Checks every neighbouring pair in data order. A NaN value breaks the chain, since every
        /// comparison with a NaN previous value is false. An exact hit yields a single value when
        /// isInclusive and forms no pair with either neighbour, while a target strictly between two
        /// neighbours in either order yields that pair. Example: 0.2 then 0.6 with target 0.4 gives
        /// a pair, as does 0.6 then 0.2.
        /// </summary>
        private IEnumerable<IList<PlotValue>> ExhaustiveFindAdjacentValues( 
            RawDataLookup lookup, 
            Buffer<double> relativeData, 
            IPlotObserver plot, 
            double relativeValue, 
            bool isInclusive) 
        { 
            var results = new List<IList<PlotValue>>(); 
            var previousValue = double.NaN; 
            for (var i = 0; i < relativeData.Size; ++i) 
            { 
                var currentValue = relativeData[i]; 
                if (!double.IsNaN(currentValue)) 
                { 
                    if (MathUtility.IsExactly(currentValue, relativeValue)) 
                    { 
                        if (isInclusive) 
                        { 
                            results.Add(new[] { GetValueCore(lookup, plot, i) }); 
                        } 
                    } 
                    else if (AreValuesAdjacentToTarget(previousValue, currentValue, relativeValue)) 
                    { 
                        results.Add(new[] { GetValueCore(lookup, plot, i - 1), GetValueCore(lookup, plot, i) }); 
                    } 
                } 
                previousValue = currentValue; 
            } 
            return results; 
        } 
 
        /// <summary>
        /// Ordering the two values first lets decreasing and increasing neighbours be handled
        /// alike; both bounds are strict.
        /// </summary>
        private static bool AreValuesAdjacentToTarget(double previousValue, double currentValue, double relativeValue) 
        { 
            if (previousValue > currentValue) 
            { 
                Pair.Swap(ref previousValue, ref currentValue); 
            } 
            return relativeValue > previousValue && relativeValue < currentValue; 
        } 
 
        private static double GetPairMinimumDistance(Point relativePosition, Point relativePrevious, Point relativeCurrent) 
        { 
            var minimumX = Math.Min(relativePrevious.X, relativeCurrent.X); 
            var maximumX = Math.Max(relativePrevious.X, relativeCurrent.X); 
            var minimumY = Math.Min(relativePrevious.Y, relativeCurrent.Y); 
            var maximumY = Math.Max(relativePrevious.Y, relativeCurrent.Y); 
            var closestPoint = new Point( 
                MathUtility.Clamp(relativePosition.X, minimumX, maximumX), 
                MathUtility.Clamp(relativePosition.Y, minimumY, maximumY)); 
            return GetVectorLength(closestPoint - relativePosition); 
        } 
 
        /// <summary>
        /// Among the candidate indices, returns the one whose mapped value is nearest the target,
        /// with that distance. The first index wins ties, and an empty list gives index -1 with
        /// infinity.
        /// </summary>
        private static Pair<int, double> GetClosestIndex<TData>( 
            IDataMapper<TData> mapper, 
            Buffer<TData> rawData, 
            List<int> indices, 
            double targetRelativeValue) 
        { 
            var result = new Pair<int, double>(-1, double.PositiveInfinity); 
            foreach (var index in indices) 
            { 
                var distance = Math.Abs(mapper.Map(rawData[index]) - targetRelativeValue); 
                if (distance < result.Item2) 
                { 
                    result = new Pair<int, double>(index, distance); 
                } 
            } 
            return result; 
        } 
 
        /// <summary>
        /// The base returns Empty, whose NaN value makes TryFindNearestHorizontalOnly return null
        /// so the next strategy runs; an override may return the closest value and its indices
        /// directly.
        /// </summary>
        protected virtual ClosestValueAndIndices FastFindNearestValuesOnHorizontalPlot( 
            IDataMapper mapper, 
            IBuffer rawData, 
            double initialClosestValue, 
            FindNearestValuesOnPlotSearchArgs searchArgs) 
        { 
            return ClosestValueAndIndices.Empty; 
        } 
 
        /// <summary>
        /// Finds the closest horizontal value on this plot, starting from the best value of earlier
        /// plots, then picks among the indices sharing it the one nearest in Y. A plot farther in X
        /// is finished at once; a plot equal or closer in X replaces the result when it is strictly
        /// closer in X or in Y.
        /// </summary>
        private Action<QueryableGraphHelper, NearestValueState> TryFindNearestHorizontalOnly( 
            IPlotObserver plot, 
            BufferCollection rawData, 
            SingleDimensionNearestValueState sharedState) 
        { 
            if (sharedState?.Query.Dimension != SearchDimensions.Horizontal) 
            { 
                return null; 
            } 
 
            var relativeStart = sharedState.RelativeStart; 
            var xRaw = rawData[HorizontalDimension]; 
            var xMapper = GetMapper(_graph, plot, HorizontalDimension, xRaw.DataType); 
            var searchArgs = new FindNearestValuesOnPlotSearchArgs(relativeStart.X, sharedState.Query); 
            var closestMatch = FastFindNearestValuesOnHorizontalPlot(xMapper, xRaw, sharedState.PlotInitialClosestValue, searchArgs); 
            var indices = closestMatch.Indices; 
            var closestValue = closestMatch.ClosestValue; 
            // Stored before the NaN check, so the next plot starts its search from this plot's
            // result.
            sharedState.PlotInitialClosestValue = closestValue; 
            if (double.IsNaN(closestValue)) 
            { 
                return null; 
            } 
 
            var xDistance = Math.Abs(relativeStart.X - closestValue); 
            if (xDistance > sharedState.MinimumXDistance) 
            { 
                return _alreadyResolved; 
            } 
 
            // Passing null as the data type skips the type check, so the plot's own vertical scale
            // is used whenever it has one.
            var yMapper = GetMapper(_graph, plot, VerticalDimension, null); 
            var closestIndex = GetClosestIndexMaker.Make(yMapper.DataType).Invoke( 
                yMapper, 
                rawData[VerticalDimension], 
                indices, 
                relativeStart.Y); 
            var yDistance = closestIndex.Item2; 
            var index = closestIndex.Item1; 
            // -1 means the index list was empty, so another strategy handles this plot.
            if (index == -1) 
            { 
                return null; 
            } 
 
            if (xDistance < sharedState.MinimumXDistance || yDistance < sharedState.MinimumYDistance) 
            { 
                sharedState.UpdateClosestResult(plot, index); 
                sharedState.MinimumXDistance = xDistance; 
                sharedState.MinimumYDistance = yDistance; 
            } 
            return _alreadyResolved; 
        } 
 
        private Action<QueryableGraphHelper, NearestValueState> TryFindNearestRelativeMonotonic( 
            IPlotObserver plot, 
            BufferCollection rawData, 
            NearestValueState sharedState) 
        { 
            // All four conditions must hold: a Cartesian graph, a subclass that enables the
            // search, a query over both dimensions, and horizontal raw data marked increasing.
            if (_isCartesian && 
                UseRelativeMonotonicSearch && 
                sharedState.Query.Dimension == SearchDimensions.HorizontalAndVertical && 
                MonotonicityTrait.GetMonotonicity(rawData[HorizontalDimension].Traits) == Monotonicity.Increasing) 
            { 
                return NearestRelativeMonotonicCalculator.TrySearch(this, plot, rawData, sharedState); 
            } 
            return null; 
        } 
 
        /// <summary>
        /// Scans the plot's points in order and records each one the subclass accepts as closer,
        /// stopping early once searchFinished is reported; the plot is always resolved at once.
        /// </summary>
        [SuppressMessage( 
            "Microsoft.Design", 
            "SA1503:Braces must not be omitted", 
            Justification = "Moving to roslyn")] 
        private Action<QueryableGraphHelper, NearestValueState> FindNearestFallback( 
            IPlotObserver plot, 
            BufferCollection rawData, 
            NearestValueState sharedState) 
        { 
            var searchFinished = false; 
            using (var xMapped = GetUndecimatedMappedData(plot, rawData, HorizontalDimension)) 
            using (var yMapped = GetUndecimatedMappedData(plot, rawData, VerticalDimension)) 
            { 
                var rawDataSize = rawData[HorizontalDimension].Size; 
                for (var i = 0; i < rawDataSize && !searchFinished; ++i) 
                { 
                    var relativeCurrent = Create.Point(xMapped[i], yMapped[i]); 
                    if (IsValidAndCloser(sharedState, relativeCurrent, out searchFinished)) 
                    { 
                        sharedState.UpdateClosestResult(plot, i); 
                    } 
                } 
            } 
            return _alreadyResolved; 
        } 
 
        /// <summary>
        /// Offers each interpolated value near the start point to the shared state, keeping the
        /// PlotValue itself so the result is not rebuilt from raw data.
        /// </summary>
        private void TryFindNearestInterpolatedOnly( 
            IPlotObserver plot, 
            Interpolator interpolator, 
            NearestValueState sharedState) 
        { 
            var values = interpolator.GetNearestInterpolatedValues( 
                this.Graph, 
                plot, 
                sharedState.RelativeStart, 
                sharedState.Query); 
            foreach (var value in values) 
            { 
                bool searchFinished; 
                var relativePosition = value.GetRelativePosition(); 
                if (IsValidAndCloser(sharedState, relativePosition, out searchFinished)) 
                { 
                    sharedState.UpdateClosestResult(value); 
                } 
                if (searchFinished) 
                { 
                    return; 
                } 
            } 
        } 
 
        private static double GetVectorLength(Vector vector) 
        { 
            // Returns the length, so every radius and distance compared with this is linear.
            // For example, a 3 by 4 pixel offset gives 5. RawDataRadiusResult's 0.5 tolerance is
            // compared against this value.
            return vector.Length; 
        } 
 
        /// <summary>
        /// Tests a signed distance, candidate minus search value, against the direction: Forward
        /// needs a positive distance, Reverse a negative one, ForwardAndReverse accepts any, and
        /// None or any other value rejects all. An exact zero is decided by isInclusive alone.
        /// </summary>
        protected static bool IsValidValue(double distance, SearchDirections direction, bool isInclusive) 
        { 
            if (MathUtility.IsExactly(distance, 0)) 
            { 
                return isInclusive; 
            } 
 
            switch (direction) 
            { 
                case SearchDirections.Forward: 
                    return distance > 0; 
                case SearchDirections.Reverse: 
                    return distance < 0; 
                case SearchDirections.ForwardAndReverse: 
                    return true; 
                case SearchDirections.None: 
                default: 
                    return false; 
            } 
        } 
 
        /// <summary>
        /// Prefers the plot's scale at the dimension index, and falls back to the plot's axis of
        /// that orientation when there is no such scale or a non-null dataType is not assignable to
        /// that scale mapper's type.
        /// </summary>
        protected static IDataMapper GetMapper(IQueryableGraph graph, IPlotObserver plot, int dimension, Type dataType) 
        { 
            var mapper = ((IScale)plot.Scales.ElementAtOrDefault(dimension))?.GetDataMapper(graph); 
            if (mapper == null || (dataType != null && !dataType.IsAssignableTo(mapper.DataType))) 
            { 
                mapper = graph.GetAxis(plot, CoordinateDimensions[dimension]).GetDataMapper(graph); 
            } 
            return mapper; 
        } 
 
        /// <summary>
        /// Builds a PlotValue holding one raw value per buffer, leaving out buffers flagged as
        /// generated data, so the value list can be shorter than the buffer count.
        /// </summary>
        private PlotValue GetValueCore(RawDataLookup lookup, IPlotObserver plot, int dataIndex) 
        { 
            var rawData = lookup.GetRawData(plot); 
            if (rawData.Count < CoordinateDimensionCount || dataIndex >= rawData[HorizontalDimension].Size) 
            { 
                return null; 
            } 
 
            var values = new List<object>(rawData.Count); 
            for (var dimension = 0; dimension < rawData.Count; ++dimension) 
            { 
                var buffer = rawData[dimension]; 
                if (!buffer.Traits.HasBooleanTrait(BufferExtensions.GeneratedData)) 
                { 
                    var value = GetRawDataValue(plot, dataIndex, buffer, dimension); 
                    values.Add(value); 
                } 
            } 
            return new PlotValue(plot, values, dataIndex); 
        } 
 
        /// <summary>
        /// The plot is unwrapped from its observer first, so Make sees the underlying plot's
        /// runtime type. The three candidate types differ in their constraints: the state accessor
        /// needs an IChildPlot, and both digital accessors need data that is an IList of
        /// DigitalState.
        /// </summary>
        private static IRawDataAccessor GetRawDataAccessor(IPlot plot, IBuffer rawData) 
        { 
            if (_getRawDataAccessorMaker == null) 
            { 
                _getRawDataAccessorMaker = GenericMemberUtility.CreateTypeMaker<IPlot, IBuffer, IRawDataAccessor>( 
                    new[] 
                    { 
                        typeof(DigitalStateRawDataAccessor<,>), 
                        typeof(DigitalSampleRawDataAccessor<,>), 
                        typeof(DefaultRawDataAccessor<,>) 
                    }); 
            } 
            var unwrappedPlot = plot.UnwrapObserver().UnwrapTo<IPlot>(); 
            return _getRawDataAccessorMaker.Make(unwrappedPlot.GetType(), rawData.DataType).Invoke(unwrappedPlot, rawData); 
        } 
 
        /// <summary>
        /// Asserts that the accessor for a typed buffer implements the matching typed interface.
        /// </summary>
        private static IRawDataAccessor<TData> GetRawDataAccessor<TData>(IPlot plot, Buffer<TData> rawData) 
        { 
            IBuffer buffer = rawData; 
            return GetRawDataAccessor(plot, buffer).AssertType<IRawDataAccessor<TData>>(); 
        } 
 
        /// <summary>
        /// Entry point for the maker: recovers the typed buffers and ranges, where a null IRange
        /// becomes a range with no value.
        /// </summary>
        private static BufferCollection FindValuesCore<TDataX, TDataY>( 
            IPlot plot, 
            Pair<IBuffer, IRange> xArgs, 
            Pair<IBuffer, IRange> yArgs, 
            bool isInclusive) 
        { 
            var xRawData = (Buffer<TDataX>)xArgs.Item1; 
            var yRawData = (Buffer<TDataY>)yArgs.Item1; 
            var xRange = (Range<TDataX>?)xArgs.Item2; 
            var yRange = (Range<TDataY>?)yArgs.Item2; 
            var xAccessor = GetRawDataAccessor(plot, xRawData); 
            var yAccessor = GetRawDataAccessor(plot, yRawData); 
            return FindValuesCore(xRawData, xRange, xAccessor, yRawData, yRange, yAccessor, isInclusive); 
        } 
 
        /// <summary>
        /// When there is an x range and the x data is increasing, the matching rows form one
        /// contiguous block found by binary search; both accessors are pointed at slices of that
        /// block, and the y range, if any, is applied by a recursive call with no x range.
        /// Otherwise every row is tested and the matching rows are saved.
        /// </summary>
        [SuppressMessage( 
            "Microsoft.Design", 
            "SA1503:Braces must not be omitted", 
            Justification = "Moving to roslyn")] 
        private static BufferCollection FindValuesCore<TDataX, TDataY>( 
            Buffer<TDataX> xRawData, 
            Range<TDataX>? xRange, 
            IRawDataAccessor<TDataX> xAccessor, 
            Buffer<TDataY> yRawData, 
            Range<TDataY>? yRange, 
            IRawDataAccessor<TDataY> yAccessor, 
            bool isInclusive) 
        { 
            TraitScope scope; 
            if (xRange.HasValue && TryFindMonotonicValues(xRawData, xRange.Value, isInclusive, out scope)) 
            { 
                var startIndex = scope.StartIndex.AssertValue(); 
                var length = scope.Length.GetValueOrDefault(); 
                using (var xSlice = xRawData.Slice(startIndex, length)) 
                using (var ySlice = yRawData.Slice(startIndex, length)) 
                { 
                    // The accessors are redirected before the recursion, so the indices it saves
                    // refer to positions within the slices.
                    xAccessor.RawData = xSlice; 
                    yAccessor.RawData = ySlice; 
                    if (yRange.HasValue) 
                    { 
                        return FindValuesCore<TDataX, TDataY>(xSlice, null, xAccessor, ySlice, yRange, yAccessor, isInclusive); 
                    } 
                    return new BufferCollection(xAccessor.TransformAll(), yAccessor.TransformAll()); 
                } 
            } 
 
            var size = xRawData.Size; 
            // A missing range yields a comparer that accepts everything, so the scan then filters
            // on one dimension only.
            var xComparer = GetRangeComparer(xRange, isInclusive); 
            var yComparer = GetRangeComparer(yRange, isInclusive); 
            for (var i = 0; i < size; ++i) 
            { 
                var xValue = xRawData[i]; 
                var yValue = yRawData[i]; 
                if (xComparer(xValue) && yComparer(yValue)) 
                { 
                    xAccessor.SaveRawDataValue(i); 
                    yAccessor.SaveRawDataValue(i); 
                } 
            } 
            return new BufferCollection(xAccessor.GetSavedData(), yAccessor.GetSavedData()); 
        } 
 
        /// <summary>
        /// Finds the index block of increasing data that lies in the range. With BinarySearch
        /// giving the match count and the first match or insertion index, data 1,2,3,3,4,5 and
        /// range 2 to 4 give start 1 and end 4: inclusive selects 2,3,3,4, while exclusive moves
        /// start past the matches of 2 and end back by one, selecting 3,3. When the maximum is
        /// absent, inclusive mode also steps back from its insertion index.
        /// </summary>
        private static bool TryFindMonotonicValues<TData>( 
            Buffer<TData> rawData, 
            Range<TData> range, 
            bool isInclusive, 
            out TraitScope scope) 
        { 
            if (MonotonicityTrait.GetMonotonicity(rawData.Traits) != Monotonicity.Increasing) 
            { 
                scope = default(TraitScope); 
                return false; 
            } 
 
            int startIndex, endIndex; 
            var startCount = rawData.BinarySearch(range.Minimum, range.Comparer, out startIndex); 
            var endCount = rawData.BinarySearch(range.Maximum, range.Comparer, out endIndex); 
            if (!isInclusive) 
            { 
                startIndex += startCount; 
                endIndex--; 
            } 
            else if (endCount == 0) 
            { 
                endIndex--; 
            } 
 
            var length = endIndex - startIndex + 1; 
            scope = length > 0 ? new TraitScope(startIndex, length) : default(TraitScope); 
            // A zero length counts as success with a default scope; a negative length fails, and
            // the caller then tests every row.
            return length >= 0; 
        } 
 
        /// <summary>
        /// Inclusive mode uses the range's own Contains; exclusive mode compares with the default
        /// comparer and needs the value strictly between the bounds.
        /// </summary>
        private static Func<TData, bool> GetRangeComparer<TData>(Range<TData>? range, bool isInclusive) 
        { 
            if (!range.HasValue) 
            { 
                return _ => true; 
            } 
            if (isInclusive) 
            { 
                return range.Value.Contains; 
            } 
 
            var minimum = range.Value.Minimum; 
            var maximum = range.Value.Maximum; 
            return value => 
            { 
                var comparer = Default<TData>.Comparer; 
                return comparer.Compare(value, minimum) > 0 && comparer.Compare(value, maximum) < 0; 
            }; 
        } 
 
        /// <summary>
        /// Scans the plot's mapped values for those nearest the search value that pass the
        /// direction test, starting from initialClosestValue. Example: mapped 0.1, 0.3, 0.5, 0.3
        /// with search 0.35 in both directions and no initial value: 0.1 is taken, 0.3 replaces it,
        /// 0.5 is farther, and the last 0.3 equals the closest value, giving 0.3 with indices 1 and
        /// 3. Only values equal to the closest value join, so 0.25 is not added when 0.75 already
        /// holds a search for 0.5.
        /// </summary>
        protected static ClosestValueAndIndices SlowFindNearestValuesOnPlot<T>( 
            IDataMapper<T> mapper, 
            Buffer<T> rawData, 
            double initialClosestValue, 
            FindNearestValuesOnPlotSearchArgs searchArgs) 
        { 
            var searchValue = searchArgs.SearchValue; 
            var queryArgs = searchArgs.GraphQueryArgs; 
            // A NaN start means no earlier match; otherwise this plot must match or beat the
            // earlier best, and the index list holds only this plot's values.
            var closestDistance = double.IsNaN(initialClosestValue) ? 
                double.PositiveInfinity : 
                Math.Abs(initialClosestValue - searchValue); 
            var closestValue = initialClosestValue; 
            var indices = new List<int>(); 
            using (var mappedData = mapper.Map(rawData)) 
            { 
                var size = mappedData.Size; 
                for (var i = 0; i < size; ++i) 
                { 
                    var value = mappedData[i]; 
                    var difference = value - searchValue; 
                    if (!IsValidValue(difference, queryArgs.Direction, queryArgs.IsInclusive)) 
                    { 
                        continue; 
                    } 
 
                    var distance = Math.Abs(difference); 
                    if (distance < closestDistance) 
                    { 
                        closestDistance = distance; 
                        closestValue = value; 
                        indices.Clear(); 
                        indices.Add(i); 
                    } 
                    else if (MathUtility.IsExactly(value, closestValue)) 
                    { 
                        indices.Add(i); 
                    } 
                } 
            } 
            return new ClosestValueAndIndices(closestValue, indices); 
        } 
 
        /// <summary>
        /// Keeps an ordered list of per-plot entries, each either a finished PlotValue or a plot
        /// with its interpolator and candidate indices. As a collection it exposes only the
        /// finished values, and it is passed to Interpolator.GetInterpolatedValues so an
        /// interpolator can see the values found so far.
        /// </summary>
        private sealed class FindNearestValuesResultBuilder 
            : IReadOnlyCollection<PlotValue> 
        { 
            /// <summary>
            /// Read-only apart from the index list, which ClearIndices empties in place; SetIndices
            /// returns a new copy carrying the given list.
            /// </summary>
            private struct PotentialResult 
            { 
                private readonly IList<int> _indices; 
 
                public PotentialResult(PlotValue plotValue) 
                    : this(plotValue, null, null, null) 
                { 
                } 
 
                public PotentialResult(IPlotObserver plot, Interpolator interpolator) 
                    : this(null, plot, interpolator, null) 
                { 
                } 
 
                private PotentialResult( 
                    PlotValue plotValue, 
                    IPlotObserver plot, 
                    Interpolator interpolator, 
                    IList<int> indices) 
                { 
                    PlotValue = plotValue; 
                    Plot = plot; 
                    Interpolator = interpolator; 
                    _indices = indices; 
                } 
 
                public PlotValue PlotValue { get; }
 
                public IPlotObserver Plot { get; }
 
                public Interpolator Interpolator { get; }
 
                public bool HasPlotValue 
                { 
                    get { return PlotValue != null; } 
                } 
 
                public bool CanBuildValue 
                { 
                    get { return _indices != null && _indices.Count > 0; } 
                } 
 
                /// <summary>
                /// A null interpolator counts as Interpolator.None.
                /// </summary>
                public bool CanInterpolate 
                { 
                    get { return (Interpolator ?? Interpolator.None) != Interpolator.None; } 
                } 
 
                public PotentialResult SetIndices(IList<int> indices) 
                { 
                    return new PotentialResult(PlotValue, Plot, Interpolator, indices); 
                } 
 
                public void ClearIndices() 
                { 
                    if (_indices != null) 
                    { 
                        _indices.Clear(); 
                    } 
                } 
 
                /// <summary>
                /// Creates one finished entry per candidate index; GetValueCore returns null for an
                /// index past the end of the data.
                /// </summary>
                public PotentialResult[] BuildValues( 
                    QueryableGraphHelper helper, 
                    RawDataLookup lookup) 
                { 
                    var newValues = new PotentialResult[_indices.Count]; 
                    for (var i = 0; i < newValues.Length; ++i) 
                    { 
                        var index = _indices[i]; 
                        var value = helper.GetValueCore(lookup, Plot, index); 
                        newValues[i] = new PotentialResult(value); 
                    } 
                    return newValues; 
                } 
 
                /// <summary>
                /// Describes the entry as a value, buildable indices, an interpolatable plot or
                /// empty.
                /// </summary>
                public override string ToString() 
                { 
                    var result = PlotValue == null ? null : PlotValue.ToString(); 
                    if (result == null) 
                    { 
                        if (!CanBuildValue) 
                        { 
                            return !CanInterpolate ? 
                                "Empty" : 
                                "Interpolatable: " + Interpolator + " (" + Plot + ")"; 
                        } 
                        var indicesDesc = "{" + Log.Format(_indices) + "}"; 
                        result = "Buildable: " + indicesDesc + " (" + Plot + ")"; 
                    } 
                    return result; 
                } 
            } 
 
            private readonly List<PotentialResult> _results = new List<PotentialResult>(); 
 
            /// <summary>
            /// Counts only finished values, not pending plot entries.
            /// </summary>
            public int Count
            { 
                get { return _results.Count(r => r.HasPlotValue); } 
            } 
 
            IEnumerator IEnumerable.GetEnumerator() 
            { 
                return GetEnumerator();
            } 
 
            public IEnumerator<PlotValue> GetEnumerator() 
            { 
                return _results 
                    .Select(r => r.PlotValue) 
                    .WhereNotNull() 
                    .GetEnumerator();
            } 
 
            /// <summary>
            /// Entries are appended in plot order, and the returned position is what SetPlotResult
            /// uses later.
            /// </summary>
            public int AddPlot(IPlotObserver plot, Interpolator interpolator) 
            { 
                var index = _results.Count; 
                _results.Add(new PotentialResult(plot, interpolator)); 
                return index; 
            } 
 
            public void SetPlotResult(int index, IList<int> indices) 
            { 
                var oldResults = _results[index]; 
                _results[index] = oldResults.SetIndices(indices); 
            } 
 
            public void ClearPlotResults() 
            { 
                // r is a copy of each struct, but ClearIndices empties the list object the stored
                // entry shares, so the stored entries see the change.
                _results.ForEach(r => r.ClearIndices()); 
            } 
 
            /// <summary>
            /// Turns candidate indices into finished values in place. An entry with indices and no
            /// interpolator is replaced by its values; one with an interpolator keeps its entry
            /// after the inserted values so it can still be interpolated; an entry with neither is
            /// removed. Example: A (indices 2 and 5, no interpolator), B (interpolator only) and C
            /// (neither) become A2, A5, B, and the method returns true because of B.
            /// </summary>
            public bool BuildFoundValues(QueryableGraphHelper helper, RawDataLookup lookup) 
            { 
                var buildInterpolators = false; 
                for (var i = 0; i < _results.Count; ++i) 
                { 
                    var oldResult = _results[i]; 
                    if (oldResult.CanBuildValue) 
                    { 
                        var newValues = oldResult.BuildValues(helper, lookup); 
                        if (oldResult.CanInterpolate) 
                        { 
                            buildInterpolators = true; 
                            InsertFinalValues(_results, ref i, newValues); 
                        } 
                        else 
                        { 
                            ReplacePotentialResultWithFinalValues(_results, ref i, newValues); 
                        } 
                    } 
                    else if (oldResult.CanInterpolate) 
                    { 
                        buildInterpolators = true; 
                    } 
                    else 
                    { 
                        ReplacePotentialResultWithFinalValues( 
                            _results, 
                            ref i, 
                            Default<PotentialResult>.EmptyArray); 
                    } 
                } 
                return buildInterpolators; 
            } 
 
            /// <summary>
            /// Leaves index on the first entry after the inserted values, which is the entry they
            /// were inserted before.
            /// </summary>
            private static void InsertFinalValues( 
                List<PotentialResult> results, 
                ref int index, 
                PotentialResult[] finalValues) 
            { 
                results.InsertRange(index, finalValues); 
                index += finalValues.Length; 
            } 
 
            /// <summary>
            /// Leaves index on the last inserted value, or one before the removed entry when there
            /// are none, so the caller's increment visits the next original entry. Tracing A above:
            /// remove at 0, insert two, index 2, back to 1, and the loop moves on to 2.
            /// </summary>
            private static void ReplacePotentialResultWithFinalValues( 
                List<PotentialResult> results, 
                ref int index, 
                PotentialResult[] finalValues) 
            { 
                if (finalValues.Length == 1) 
                { 
                    results[index] = finalValues[0]; 
                } 
                else 
                { 
                    results.RemoveAt(index); 
                    InsertFinalValues(results, ref index, finalValues); 
                    index--; 
                } 
            } 
 
            /// <summary>
            /// Replaces every pending entry with the values its interpolator produces at
            /// relativeValue. Values already collected earlier in the list, or produced earlier in
            /// this pass, are dropped so each PlotValue appears once.
            /// </summary>
            public void InterpolateMissingValues( 
                IQueryableGraph graph, 
                IScale axis, 
                double relativeValue, 
                GraphQueryArgs args) 
            { 
                var existingValues = new HashSet<PlotValue>(); 
                for (var i = 0; i < _results.Count; ++i) 
                { 
                    var result = _results[i]; 
                    if (result.HasPlotValue) 
                    { 
                        existingValues.Add(result.PlotValue); 
                    } 
                    else 
                    { 
                        var finalPlotValues = 
                            result.Interpolator.GetInterpolatedValues( 
                                graph, 
                                result.Plot, 
                                axis, 
                                relativeValue, 
                                args, 
                                this); 
                        ReplacePotentialResultWithFinalValues(_results, existingValues, ref i, finalPlotValues); 
                    } 
                } 
            } 
 
            private static void ReplacePotentialResultWithFinalValues( 
                List<PotentialResult> results, 
                ISet<PlotValue> valueLookup, 
                ref int index, 
                IEnumerable<PlotValue> finalPlotValues) 
            { 
                // HashSet.Add both records and filters, so duplicates within one interpolator's
                // output are dropped too.
                var finalFilteredPlotValues = finalPlotValues 
                    .Where(valueLookup.Add) 
                    .ToList(); 
                var finalValueResults = Create.Array(new PotentialResult(), finalFilteredPlotValues.Count); 
                for (int i = 0, length = finalValueResults.Length; i < length; ++i) 
                { 
                    var plotValue = finalFilteredPlotValues[i]; 
                    finalValueResults[i] = new PotentialResult(plotValue); 
                } 
                ReplacePotentialResultWithFinalValues(results, ref index, finalValueResults); 
            } 
 
            /// <summary>
            /// One element per remaining entry, in list order.
            /// </summary>
            public PlotValue[] GetFinalResults() 
            { 
                var result = new PlotValue[_results.Count]; 
                for (var i = 0; i < result.Length; ++i) 
                { 
                    var prelim = _results[i]; 
                    result[i] = prelim.PlotValue; 
                } 
                return result; 
            } 
 
            public override string ToString() 
            { 
                return "Count=" + Count; 
            } 
        } 
 
        private sealed class NearestAdjacentResult : ReadOnlyCollection<PlotValue> 
        { 
            /// <summary>
            /// A single value has distance zero, so the RemoveAll in FindNearestAdjacentValues
            /// never drops it.
            /// </summary>
            public NearestAdjacentResult(PlotValue value) :
                base(new[] { value })
            { 
                Distance = 0; 
            } 
 
            public NearestAdjacentResult(PlotValue first, PlotValue second, double distance) 
                : base(new[] { first, second }) 
            { 
                Distance = distance; 
            } 
 
            public double Distance { get; }
        } 
 
        /// <summary>
        /// Carries the best candidate of one nearest-value query across all plots: either a plot
        /// and raw index, or a PlotValue produced by interpolation. It also holds the per-plot
        /// pixel columns, the smallest screen radius and the closest horizontal value used by the
        /// specialized strategies.
        /// </summary>
        internal abstract class NearestValueState 
        { 
            /// <summary>
            /// -1 means no candidate has been recorded.
            /// </summary>
            private int ClosestIndex { get; set; } = -1; 
 
            protected NearestValueState(Point relativeStart, GraphQueryArgs query, RawDataLookup lookup) 
            { 
                RelativeStart = relativeStart; 
                Query = query; 
                Lookup = lookup; 
            } 
 
            public Point RelativeStart { get; } 
 
            public GraphQueryArgs Query { get; } 
 
            public RawDataLookup Lookup { get; } 
 
            /// <summary>
            /// Keyed by plot data index; reading a key creates an empty list, so CurrentCount
            /// counts the plots the relative monotonic search has touched.
            /// </summary>
            public LazyLocalMap<int, List<DataIndices>> PossibleClosestRelativeData { get; } = 
                new LazyLocalMap<int, List<DataIndices>>(_ => new List<DataIndices>()); 
 
            /// <summary>
            /// NaN until the horizontal-only fast path stores a plot's closest value.
            /// </summary>
            public double PlotInitialClosestValue { get; set; } = double.NaN;
 
            /// <summary>
            /// A screen-pixel radius, infinite until the relative monotonic search measures a
            /// point.
            /// </summary>
            public double SmallestRadius { get; set; } = double.PositiveInfinity;
 
            private PlotValue ClosestValue { get; set; } 
 
            private IPlotObserver ClosestPlot { get; set; } 
 
            /// <summary>
            /// Clears any stored PlotValue so GetClosestValue rebuilds the value from the plot and
            /// index.
            /// </summary>
            public void UpdateClosestResult(IPlotObserver closestPlot, int closestIndex) 
            { 
                ClosestPlot = closestPlot; 
                ClosestIndex = closestIndex; 
                ClosestValue = null; 
            } 
 
            /// <summary>
            /// The PlotValue is set after the call because the other overload clears it.
            /// </summary>
            public void UpdateClosestResult(PlotValue plotValue) 
            { 
                UpdateClosestResult(plotValue.PlotObserver, plotValue.ValueIndex); 
                ClosestValue = plotValue; 
            } 
 
            /// <summary>
            /// The lookup passed in must still be open, since the value may be read from its
            /// buffers.
            /// </summary>
            public PlotValue GetClosestValue(QueryableGraphHelper helper, RawDataLookup lookup) 
            { 
                PlotValue result; 
                if (ClosestValue != null) 
                { 
                    result = ClosestValue; 
                } 
                else if (ClosestPlot == null) 
                { 
                    result = null; 
                } 
                else 
                { 
                    result = helper.GetValueCore(lookup, ClosestPlot, ClosestIndex); 
                } 
                return result; 
            } 
 
            /// <summary>
            /// Set by the first Resolve call once every touched plot was searched again with the
            /// final radius.
            /// </summary>
            public bool OptimizedRelativeData { get; set; } 
 
            public override string ToString() 
            { 
                var builder = ClosestIndex < 0 ? null : 
                    "Closest=#{0} (Plot {1}), ".FormatWithCurrentCulture( 
                    ClosestIndex, 
                    ClosestPlot?.Index); 
                // The exclamation mark in the format is a placeholder that the subclasses replace
                // with their minimum distance.
                var query = Query.ToString().Replace("GraphQueryArgs", "Query"); 
                return "{0}: {1}Start=({2})!, {3}".FormatWithCurrentCulture( 
                    GetType().GetDisplayName(), 
                    builder, 
                    RelativeStart, 
                    query); 
            } 
 
            public static NearestValueState Create(Point relativeStart, GraphQueryArgs query, RawDataLookup lookup) 
            { 
                var dimension = query.Dimension; 
                if (dimension == SearchDimensions.HorizontalAndVertical) 
                { 
                    return new BothDimensionsNearestValueState(relativeStart, query, lookup); 
                } 
                else 
                { 
                    return new SingleDimensionNearestValueState(relativeStart, query, lookup); 
                } 
            } 
 
            /// <summary>
            /// Implementations compare the given distances with their stored minimum, store them
            /// when accepted, and report whether an exact hit ends the search.
            /// </summary>
            public abstract bool UpdateIfCloser(double xDistance, double yDistance, out bool searchFinished); 
        } 
 
        private sealed class BothDimensionsNearestValueState : NearestValueState 
        { 
            public double MinimumDistance { get; private set; } = double.PositiveInfinity;
 
            public BothDimensionsNearestValueState(Point relativeStart, GraphQueryArgs query, RawDataLookup lookup) : 
                base(relativeStart, query, lookup) 
            { 
            } 
 
            /// <summary>
            /// The distances combine as a Euclidean length, so 3 and 4 give 5, and only a strictly
            /// smaller length replaces the minimum.
            /// </summary>
            public override bool UpdateIfCloser(double xDistance, double yDistance, out bool searchFinished) 
            { 
                var currentDistance = GetVectorLength(new Vector(xDistance, yDistance)); 
                var result = currentDistance < MinimumDistance; 
                if (result) 
                { 
                    MinimumDistance = currentDistance; 
                    // An exact zero ends the search.
                    searchFinished = MathUtility.IsExactly(currentDistance, 0); 
                    return result; 
                } 
                else 
                { 
                    searchFinished = false; 
                    return result; 
                } 
            } 
 
            public override string ToString() 
            { 
                return base.ToString().Replace("!", ", MinimumDistance=({0})".FormatWithCurrentCulture(MinimumDistance)); 
            } 
        } 
 
        private sealed class SingleDimensionNearestValueState : NearestValueState 
        { 
            public double MinimumXDistance { get; set; } = double.PositiveInfinity;
 
            public double MinimumYDistance { get; set; } = double.PositiveInfinity;
 
            public SingleDimensionNearestValueState(Point relativeStart, GraphQueryArgs query, RawDataLookup lookup) : 
                base(relativeStart, query, lookup) 
            { 
            } 
 
            /// <summary>
            /// Example for Horizontal with a stored minimum of (0.2, 0.5): (0.2, 0.1) is accepted
            /// because X ties exactly and Y is smaller, while (0.25, 0) is rejected however close
            /// it is in Y. Any dimension other than Horizontal or Vertical accepts only an exact
            /// hit at zero.
            /// </summary>
            public override bool UpdateIfCloser(double xDistance, double yDistance, out bool searchFinished) 
            { 
                var absX = Math.Abs(xDistance); 
                var absY = Math.Abs(yDistance); 
                bool result; 
                SearchDimensions dimension = Query.Dimension; 
                if (dimension == SearchDimensions.Horizontal) 
                { 
                    // Here we assume that X is the expected dimension, and Y must match the previous 
                    // closest value in case we're hitting ranges that are exactly matching. 
                    searchFinished = false; 
                    result = absX < MinimumXDistance || 
                        (MathUtility.IsExactly(absX, MinimumXDistance) && absY < MinimumYDistance); 
                } 
                else if (dimension == SearchDimensions.Vertical) 
                { 
                    // Here we assume that Y is the expected dimension, and X must match the previous 
                    // closest value in case we're hitting ranges that are exactly matching. 
                    searchFinished = false; 
                    result = absY < MinimumYDistance || 
                        (MathUtility.IsExactly(absY, MinimumYDistance) && absX < MinimumXDistance); 
                } 
                else 
                { 
                    searchFinished = MathUtility.IsExactly(xDistance, 0) && 
                        MathUtility.IsExactly(yDistance, 0); 
                    result = searchFinished; 
                } 
                if (result) 
                { 
                    MinimumXDistance = absX; 
                    MinimumYDistance = absY; 
                } 
                return result; 
            } 
 
            public override string ToString() 
            { 
                var distance = new Point(MinimumXDistance, MinimumYDistance); 
                return base.ToString().Replace("!", ", MinimumDistance=({0})".FormatWithCurrentCulture(distance)); 
            } 
        } 
 
        /// <summary>
        /// Nearest-point search for increasing horizontal data that works on screen-pixel columns
        /// of the decimated relative data. During the plot scan it finds the column under the start
        /// point, sets a radius from the nearest point there, and records neighbouring columns that
        /// may lie within it; the returned Resolve delegate later searches the raw data of those
        /// columns.
        /// </summary>
        internal sealed class NearestRelativeMonotonicCalculator 
        { 
            private static IGenericMaker<Func< 
                RawValueToRadiusArgs, 
                RawDataRadiusResult>> _findNearestRawValueToRadiusInPixelGroupMaker; 
 
            private readonly IPlotObserver _plot; 
 
            private NearestRelativeMonotonicCalculator(IPlotObserver plot) 
            { 
                _plot = plot; 
            } 
 
            /// <summary>
            /// Returns null, leaving the plot to the fallback scan, when the maker produces no raw
            /// search for the plot's x and y types or the decimated data has fewer than two
            /// dimensions.
            /// </summary>
            public static Action<QueryableGraphHelper, NearestValueState> TrySearch( 
                QueryableGraphHelper helper, 
                IPlotObserver plot, 
                BufferCollection rawData, 
                NearestValueState sharedState) 
            { 
                if (!CanResolve(rawData) || 
                    !TrySearchCore(helper, plot, sharedState)) 
                { 
                    return null; 
                } 
                return new NearestRelativeMonotonicCalculator(plot).Resolve; 
            } 
 
            private static RelativeDataCollection GetDecimatedMappedData(PlotDataCache cache, int plotDataIndex) 
            { 
                PlotData plotData; 
                cache.TryGetPlotData(plotDataIndex, out plotData); 
                return plotData.GetRelativeData(true); 
            } 
 
            /// <summary>
            /// Records this plot's candidate columns in the shared state and lowers SmallestRadius
            /// to the nearest decimated point found, which later plots then have to beat.
            /// </summary>
            private static bool TrySearchCore(QueryableGraphHelper helper, IPlot plot, NearestValueState sharedState) 
            { 
                var plotDataIndex = helper.GetPlotDataIndex(plot); 
                var mappedData = GetDecimatedMappedData(helper._graph.ProcessedDataCache, plotDataIndex); 
                if (mappedData.Count < CoordinateDimensionCount) 
                { 
                    return false; 
                } 
 
                var relativeStart = sharedState.RelativeStart; 
                var searchArgs = new FindNearestValuesOnPlotSearchArgs(relativeStart.X, sharedState.Query); 
                // The horizontal fast path is reused on data that is already relative, through a
                // linear mapper over MathUtility.VisibleRelativeRange.
                var relativeMapper = new LinearRangeDataMapper<double, double, DoubleDescriptor>(); 
                relativeMapper.Range = MathUtility.VisibleRelativeRange; 
                var closestMatch = helper.FastFindNearestValuesOnHorizontalPlot( 
                    relativeMapper, 
                    mappedData[HorizontalDimension], 
                    double.NaN, 
                    searchArgs); 
                // The first index sharing the closest X seeds the pixel column.
                var seedIndex = closestMatch.Indices[0]; 
                var plotAreaSize = helper.GetPlotAreaSize(); 
                var initialPixelRange = GetXIndicesOnPixel(seedIndex, mappedData[HorizontalDimension], (int)plotAreaSize.Width); 
                // Taking the smaller of this plot's column radius and the radius left by earlier
                // plots keeps only columns able to beat every plot so far.
                var radius = Math.Min( 
                    GetSmallestRadius(relativeStart, initialPixelRange, mappedData, plotAreaSize), 
                    sharedState.SmallestRadius); 
                FindPossibleMappedDataWithinRadius( 
                    sharedState.PossibleClosestRelativeData[plotDataIndex], 
                    relativeStart, 
                    initialPixelRange, 
                    mappedData, 
                    plotAreaSize, 
                    ref radius); 
                sharedState.SmallestRadius = radius; 
                return true; 
            } 
 
            /// <summary>
            /// Returns the contiguous index block whose relative X falls in the same pixel column
            /// as the seed, walking out from the seed in both directions, which relies on
            /// increasing X. Example: width 100 and seed X 0.347 give pixel 34 and the column from
            /// 0.34 inclusive to 0.35 exclusive.
            /// </summary>
            internal static DataIndices GetXIndicesOnPixel( 
                int seedMappedXIndex, 
                Buffer<double> mappedXData, 
                int plotAreaWidth) 
            { 
                var xPixelIndex = Math.Truncate( 
                    mappedXData[seedMappedXIndex] * plotAreaWidth); 
                var xRelativeMin = xPixelIndex / plotAreaWidth; 
                var xRelativeMax = (xPixelIndex + 1) / plotAreaWidth; 
 
                // Use our subrange to find plot points and ranges that contain it. 
                var i = seedMappedXIndex - 1; 
                for (; i >= 0; --i) 
                { 
                    var rawValue = mappedXData[i]; 
                    if (!IsInRange(rawValue, xRelativeMin, xRelativeMax)) 
                    { 
                        break; 
                    } 
                } 
                var startIndex = i + 1; 
 
                var j = seedMappedXIndex + 1; 
                for (; j < mappedXData.Size; ++j) 
                { 
                    var rawValue = mappedXData[j]; 
                    if (!IsInRange(rawValue, xRelativeMin, xRelativeMax)) 
                    { 
                        break; 
                    } 
                } 
                var endIndex = j - 1; 
 
                return new DataIndices(startIndex, endIndex); 
            } 
 
            /// <summary>
            /// Half-open, so a value exactly on a column boundary belongs to the column on its
            /// right.
            /// </summary>
            private static bool IsInRange(double value, double inclusiveMin, double exclusiveMax) 
            { 
                return (inclusiveMin <= value) && 
                    (value < exclusiveMax); 
            } 
 
            /// <summary>
            /// Scales relative coordinates to pixels without flipping Y; only differences of these
            /// vectors are used.
            /// </summary>
            private static Vector ToScreen(double xRelative, double yRelative, Size plotAreaSize) 
            { 
                return new Vector(xRelative * plotAreaSize.Width, yRelative * plotAreaSize.Height); 
            } 
 
            /// <summary>
            /// Pixel distance from the focal point to the nearest point of the column; infinity for
            /// an empty range.
            /// </summary>
            private static double GetSmallestRadius( 
                Point focalPoint, 
                DataIndices pixelRange, 
                RelativeDataCollection mappedData, 
                Size plotAreaSize) 
            { 
                var focalScreen = ToScreen(focalPoint.X, focalPoint.Y, plotAreaSize); 
                var xBuffer = mappedData[HorizontalDimension]; 
                var yBuffer = mappedData[VerticalDimension]; 
                var result = double.PositiveInfinity; 
                for (var i = pixelRange.First; i <= pixelRange.Last; ++i) 
                { 
                    var testScreen = ToScreen(xBuffer[i], yBuffer[i], plotAreaSize); 
                    var testDistances = focalScreen - testScreen; 
                    MathUtility.UseIfSmaller(GetVectorLength(testDistances), ref result); 
                } 
                return result; 
            } 
 
            /// <summary>
            /// Reports through withinXRange whether the column is close enough in X to keep
            /// walking. Points within the radius shrink it to the nearest of them. The column
            /// counts as a candidate when it has such a point or its Y span covers the focal Y.
            /// </summary>
            private static bool IsPixelGroupWithinRadius( 
                Point focalPoint, 
                DataIndices pixelGroup, 
                RelativeDataCollection mappedData, 
                Size plotAreaSize, 
                ref double radius, 
                out bool withinXRange) 
            { 
                var xBuffer = mappedData[HorizontalDimension]; 
                var yBuffer = mappedData[VerticalDimension]; 
 
                withinXRange = IsWithinXRange( 
                    focalPoint, 
                    pixelGroup, 
                    xBuffer, 
                    plotAreaSize, 
                    radius); 
                if (!withinXRange) 
                { 
                    return false; 
                } 
                var localRadius = radius; 
 
                double groupMinY, groupMaxY; 
                int localMin, localMax; 
                GetMinMaxAcrossSubrange(yBuffer, pixelGroup, out groupMinY, out localMin, out groupMaxY, out localMax); 
 
                var focalScreen = ToScreen(focalPoint.X, focalPoint.Y, plotAreaSize); 
                var isDirectlyWithinGroup = false; 
                for (var i = pixelGroup.First; i <= pixelGroup.Last; ++i) 
                { 
                    var testScreen = ToScreen(xBuffer[i], yBuffer[i], plotAreaSize); 
                    var testDistances = focalScreen - testScreen; 
 
                    var testRadius = GetVectorLength(testDistances); 
                    if (testRadius <= localRadius) 
                    { 
                        isDirectlyWithinGroup = true; 
                        localRadius = testRadius; 
                    } 
                } 
                radius = localRadius; 
                return isDirectlyWithinGroup || groupMaxY >= focalPoint.Y && groupMinY <= focalPoint.Y; 
            } 
 
            private static bool IsWithinXRange( 
                Point focalPoint, 
                DataIndices pixelGroup, 
                Buffer<double> horizontalData, 
                Size plotAreaSize, 
                double radius) 
            { 
                // The nearest edge is the last X when the column starts left of the focal point,
                // otherwise the first X.
                var closestXIndex = (horizontalData[pixelGroup.First] < focalPoint.X) ? pixelGroup.Last : pixelGroup.First; 
                var closestX = horizontalData[closestXIndex]; 
                var xInRange = 
                    (horizontalData[pixelGroup.First] <= focalPoint.X) && 
                    (horizontalData[pixelGroup.Last] >= focalPoint.X); 
                if (!xInRange) 
                { 
                    // Example: width 200, focal X 0.5 and a column starting at 0.51 give a 2 pixel
                    // gap, inside a radius of 3. The radius is enlarged by a factor just above one
                    // so a gap equal to it still passes despite rounding.
                    xInRange = (Math.Abs(focalPoint.X - closestX) * plotAreaSize.Width) 
                        <= radius * 1.000000000001; 
                } 
                return xInRange; 
            } 
 
            /// <summary>
            /// Local indices are offsets from the column's first index; they stay -1 when the
            /// column is empty or all its values are NaN, and the first occurrence wins ties.
            /// </summary>
            private static void GetMinMaxAcrossSubrange( 
                Buffer<double> buffer, 
                DataIndices pixelGroup, 
                out double min, 
                out int localMinIndex, 
                out double max, 
                out int localMaxIndex) 
            { 
                min = double.PositiveInfinity; 
                max = double.NegativeInfinity; 
                localMinIndex = -1; 
                localMaxIndex = -1; 
                for (var i = pixelGroup.First; i <= pixelGroup.Last; ++i) 
                { 
                    if (buffer[i] < min) 
                    { 
                        min = buffer[i]; 
                        localMinIndex = i - pixelGroup.First; 
                    } 
                    if (buffer[i] > max) 
                    { 
                        max = buffer[i]; 
                        localMaxIndex = i - pixelGroup.First; 
                    } 
                } 
            } 
 
            /// <summary>
            /// Rebuilds the plot's candidate list. The left walk starts at the initial column, so
            /// that column is always tested, and the right walk starts just after it. Each walk
            /// stops once a column is out of X reach; the radius only shrinks, so later columns
            /// face a tighter limit while columns already added stay.
            /// </summary>
            private static void FindPossibleMappedDataWithinRadius( 
                List<DataIndices> possibleData, 
                Point focalPoint, 
                DataIndices initialPixelRange, 
                RelativeDataCollection mappedData, 
                Size plotAreaSize, 
                ref double radius) 
            { 
                possibleData.Clear(); 
                var plotAreaWidth = (int)plotAreaSize.Width; 
 
                // Test each group of pixels to the left until we find one that is too far away 
                var continueLeft = true; 
                var initialLeft = initialPixelRange.First; 
                while (continueLeft && initialLeft >= 0) 
                { 
                    var testPixelGroup = GetXIndicesOnPixel(initialLeft, mappedData[0], plotAreaWidth); 
                    if (IsPixelGroupWithinRadius( 
                        focalPoint, 
                        testPixelGroup, 
                        mappedData, 
                        plotAreaSize, 
                        ref radius, 
                        out continueLeft)) 
                    { 
                        possibleData.Add(testPixelGroup); 
                    } 
 
                    initialLeft = testPixelGroup.First - 1; 
                } 
 
                var continueRight = true; 
                var initialRight = initialPixelRange.Last + 1; 
                // The right walk runs up to the last index, so a column that starts at the final
                // index is tested too.
                while (continueRight && initialRight < mappedData.Size) 
                { 
                    var testPixelGroup = GetXIndicesOnPixel(initialRight, mappedData[0], plotAreaWidth); 
 
                    if (IsPixelGroupWithinRadius( 
                        focalPoint, 
                        testPixelGroup, 
                        mappedData, 
                        plotAreaSize, 
                        ref radius, 
                        out continueRight)) 
                    { 
                        possibleData.Add(testPixelGroup); 
                    } 
 
                    initialRight = testPixelGroup.Last + 1; 
                } 
            } 
 
            /// <summary>
            /// A generic template for the maker; it forwards to the handler class closed over the
            /// same types.
            /// </summary>
            private static RawDataRadiusResult FindNearestRawValueToRadiusInPixelGroup< 
                TX, TY, 
                TXOffset, TYOffset, 
                TXOperations, TYOperations>(RawValueToRadiusArgs args) 
                where TXOperations : struct, IOpSubtraction<TX, TXOffset>, IOpConversion<TXOffset, double> 
                where TYOperations : struct, IOpComparison<TY>, IOpSubtraction<TY, TYOffset>, IOpConversion<TYOffset, double> 
            { 
                return RawDataHandler<TX, TY, TXOffset, TYOffset, TXOperations, TYOperations>.FindNearestRawValueToRadiusInPixelGroup(args); 
            } 
 
            private static bool CanResolve(BufferCollection rawData) 
            { 
                return MakeFindNearestRawValueToRadiusInPixelGroup(rawData) != null; 
            } 
 
            /// <summary>
            /// Returns early when no plot recorded columns. The first Resolve of a query searches
            /// every touched plot's columns again with the now final SmallestRadius, so lists built
            /// while the radius was larger are pruned. It then searches this plot's raw data column
            /// by column and records the best, and a column result within half a pixel ends the
            /// search.
            /// </summary>
            private void Resolve(QueryableGraphHelper helper, NearestValueState sharedState) 
            { 
                if (sharedState.PossibleClosestRelativeData.CurrentCount == 0) 
                { 
                    return; 
                } 
 
                var rawData = sharedState.Lookup.GetRawData(_plot); 
                var rawX = rawData[HorizontalDimension]; 
                if (rawX.Size == 0) 
                { 
                    return; 
                } 
 
                var plotAreaSize = helper.GetPlotAreaSize(); 
                if (!sharedState.OptimizedRelativeData) 
                { 
                    foreach (var dataIndex in sharedState.PossibleClosestRelativeData.CurrentKeys) 
                    { 
                        var plot = helper._graph.AllPlots[dataIndex]; 
                        sharedState.PossibleClosestRelativeData[dataIndex].Clear(); 
                        TrySearchCore(helper, plot, sharedState); 
                    } 
                    sharedState.OptimizedRelativeData = true; 
                } 
 
                var plotDataIndex = helper.GetPlotDataIndex(_plot); 
                var possibleData = sharedState.PossibleClosestRelativeData[plotDataIndex]; 
                if (possibleData.Count > 0) 
                { 
                    var relativeData = GetDecimatedMappedData(helper._graph.ProcessedDataCache, plotDataIndex); 
                    var xMapper = GetMapper(helper._graph, _plot, HorizontalDimension, rawX.DataType); 
                    var yMapper = GetMapper(helper._graph, _plot, VerticalDimension, rawData[VerticalDimension].DataType); 
                    var findFunc = MakeFindNearestRawValueToRadiusInPixelGroup(rawData); 
                    var anyVisited = false; 
                    foreach (var currentGroup in possibleData) 
                    { 
                        var rawValueToRadius = new RawValueToRadiusArgs( 
                            currentGroup, 
                            sharedState.RelativeStart, 
                            rawData, 
                            relativeData, 
                            xMapper, 
                            yMapper, 
                            plotAreaSize); 
                        var findResult = findFunc(rawValueToRadius); 
                        var findScreenRadius = findResult.ScreenRadius; 
                        // The first column of this plot always records its result; later columns
                        // do so only when at least as close, so ties go to the later column.
                        if (!anyVisited || findScreenRadius <= sharedState.SmallestRadius) 
                        { 
                            anyVisited = true; 
                            sharedState.SmallestRadius = findScreenRadius; 
                            sharedState.UpdateClosestResult(_plot, findResult.RawIndex); 
                        } 
                        if (findResult.StopSearch) 
                        { 
                            return; 
                        } 
                    } 
                } 
            } 
 
            /// <summary>
            /// The template is written with int and double and their descriptor types; Make
            /// receives only the x and y buffer data types, and CanResolve treats a null result as
            /// an unsupported pair.
            /// </summary>
            private static Func<RawValueToRadiusArgs, RawDataRadiusResult> MakeFindNearestRawValueToRadiusInPixelGroup(BufferCollection rawData) 
            { 
                if (_findNearestRawValueToRadiusInPixelGroupMaker == null) 
                { 
                    _findNearestRawValueToRadiusInPixelGroupMaker = 
                        GenericMemberUtility.CreateMethodMaker<RawValueToRadiusArgs, RawDataRadiusResult>( 
                            () => FindNearestRawValueToRadiusInPixelGroup<int, double, int, double, Int32Descriptor, DoubleDescriptor>(default(RawValueToRadiusArgs))); 
                } 
                return _findNearestRawValueToRadiusInPixelGroupMaker.Make(rawData[HorizontalDimension].DataType, rawData[VerticalDimension].DataType); 
            } 
 
            internal static class RawDataHandler<TX, TY, TXOffset, TYOffset, TXOperations, TYOperations> 
                where TXOperations : struct, IOpSubtraction<TX, TXOffset>, IOpConversion<TXOffset, double> 
                where TYOperations : struct, IOpComparison<TY>, IOpSubtraction<TY, TYOffset>, IOpConversion<TYOffset, double> 
            { 
                /// <summary>
                /// If the focal Y lies below the column's lowest mapped Y or above its highest, the
                /// result comes from the extreme point on that side. Otherwise each raw point whose
                /// X falls in the column is mapped to the screen and the nearest wins, with the
                /// scan ending once a point lies within half a pixel.
                /// </summary>
                [SuppressMessage( 
                    "Microsoft.Design", 
                    "CA1000:Do not declare static members on generic types", 
                    Justification = "By design.")] 
                public static RawDataRadiusResult FindNearestRawValueToRadiusInPixelGroup(RawValueToRadiusArgs args) 
                { 
                    var testPoint = args.TestPoint; 
                    var plotAreaSize = args.PlotAreaSize; 
                    var testGroup = args.PixelGroup; 
                    var mappedXData = args.RelativeData[HorizontalDimension]; 
                    var mappedYData = args.RelativeData[VerticalDimension]; 
                    var focalScreen = ToScreen(testPoint.X, testPoint.Y, plotAreaSize); 
                    var xMapper = (IRangeDataMapper<TX>)args.XMapper.Unwrap(); 
                    var yMapper = (IDataMapper<TY>)args.YMapper.Unwrap(); 
                    var xRawData = (Buffer<TX>)args.RawData[HorizontalDimension]; 
                    var yRawData = (Buffer<TY>)args.RawData[VerticalDimension]; 
 
                    double groupMin, groupMax; 
                    int localMinIndex, localMaxIndex; 
                    GetMinMaxAcrossSubrange(mappedYData, testGroup, out groupMin, out localMinIndex, out groupMax, out localMaxIndex); 
 
                    if (testPoint.Y < groupMin) 
                    { 
                        return FindPossibleMappedExtremeDataWithinRadius( 
                            plotAreaSize, 
                            localMinIndex, 
                            groupMin, 
                            testGroup, 
                            focalScreen, 
                            xMapper, 
                            yMapper, 
                            mappedXData, 
                            xRawData, 
                            yRawData); 
                    } 
                    else if (testPoint.Y > groupMax) 
                    { 
                        return FindPossibleMappedExtremeDataWithinRadius( 
                            plotAreaSize, 
                            localMaxIndex, 
                            groupMax, 
                            testGroup, 
                            focalScreen, 
                            xMapper, 
                            yMapper, 
                            mappedXData, 
                            xRawData, 
                            yRawData); 
                    } 
 
                    var rawXIndices = GetXStartAndEndIndices(xMapper, testGroup, mappedXData, xRawData); 
                    var result = new RawDataRadiusResult(rawXIndices.First, double.PositiveInfinity); 
                    for (var i = rawXIndices.First; !result.StopSearch && i <= rawXIndices.Last; ++i) 
                    { 
                        var x = xMapper.Map(xRawData[i]); 
                        var y = yMapper.Map(yRawData[i]); 
                        var screen = ToScreen(x, y, plotAreaSize); 
                        var screenDistance = focalScreen - screen; 
                        double currentRadius = GetVectorLength(screenDistance); 
                        if (currentRadius < result.ScreenRadius) 
                        { 
                            result = new RawDataRadiusResult(i, currentRadius); 
                        } 
                    } 
                    return result; 
                } 
 
                /// <summary>
                /// Inverse-maps the column's first and last relative X to raw values, finds them by
                /// binary search, clamps both to the data, then widens outward past values equal
                /// within rounding. An inverted X mapper swaps which end each bound comes from.
                /// </summary>
                internal static DataIndices GetXStartAndEndIndices( 
                    IRangeDataMapper<TX> xMapper, 
                    DataIndices pixelGroup, 
                    Buffer<double> mappedXData, 
                    Buffer<TX> rawXData) 
                { 
                    var mappedStartX = mappedXData[pixelGroup.First]; 
                    var mappedEndX = mappedXData[pixelGroup.Last]; 
                    TX rawStartX; 
                    xMapper.TryInverseMap(mappedStartX, out rawStartX); 
                    TX rawEndX; 
                    xMapper.TryInverseMap(mappedEndX, out rawEndX); 
                    int xRawStartIndex; 
                    rawXData.BinarySearch(rawStartX, xMapper.Range.Comparer, out xRawStartIndex); 
                    int xRawEndIndex; 
                    rawXData.BinarySearch(rawEndX, xMapper.Range.Comparer, out xRawEndIndex); 
                    xRawEndIndex = Math.Min(xRawEndIndex, rawXData.Size - 1); 
                    xRawStartIndex = Math.Min(xRawStartIndex, xRawEndIndex); 
 
                    var mappedRangeInverted = xMapper.IsInverted; 
                    if (mappedRangeInverted) 
                    { 
                        return new DataIndices( 
                            IncreaseIndexUntilOutOfRange(xMapper, rawXData, xRawEndIndex, mappedStartX), 
                            DecreaseIndexUntilOutOfRange(xMapper, rawXData, xRawStartIndex, mappedEndX)); 
                    } 
                    else 
                    { 
                        return new DataIndices( 
                            DecreaseIndexUntilOutOfRange(xMapper, rawXData, xRawStartIndex, mappedStartX), 
                            IncreaseIndexUntilOutOfRange(xMapper, rawXData, xRawEndIndex, mappedEndX)); 
                    } 
                } 
 
                /// <summary>
                /// Walks down until it meets a value clearly below mappedX and returns that index,
                /// so the caller's range includes one point beyond the column; it stops at 0.
                /// Example: mapped 0.30, 0.31, 0.31, starting at the last index with mappedX 0.31,
                /// returns the index of 0.30.
                /// </summary>
                private static int DecreaseIndexUntilOutOfRange( 
                    IRangeDataMapper<TX> xMapper, 
                    Buffer<TX> xRawData, 
                    int xRawStartIndex, 
                    double mappedX) 
                { 
                    int index; 
                    for (index = xRawStartIndex; index > 0; --index) 
                    { 
                        var currentRaw = xMapper.Map(xRawData[index]); 
                        if (currentRaw < mappedX && OutsideRoundingErrorTolerance(mappedX, currentRaw)) 
                        { 
                            break; 
                        } 
                    } 
                    return index; 
                } 
 
                /// <summary>
                /// Mirrors the downward walk and stops at the last index.
                /// </summary>
                private static int IncreaseIndexUntilOutOfRange( 
                    IRangeDataMapper<TX> xMapper, 
                    Buffer<TX> xRawData, 
                    int xRawEndIndex, 
                    double mappedX) 
                { 
                    int index; 
                    for (index = xRawEndIndex; index < xRawData.Size - 1; ++index) 
                    { 
                        var currentRaw = xMapper.Map(xRawData[index]); 
                        if (currentRaw > mappedX && OutsideRoundingErrorTolerance(mappedX, currentRaw)) 
                        { 
                            break; 
                        } 
                    } 
                    return index; 
                } 
 
                private static bool OutsideRoundingErrorTolerance(double mappedX, double relativeX) 
                { 
                    // MathUtility.WithinTolerance with 1e-15 decides which values count as equal
                    // to mappedX.
                    const double Tolerance = 1e-15; 
                    return !MathUtility.WithinTolerance(relativeX, mappedX, Tolerance); 
                } 
 
                /// <summary>
                /// The reported radius is the screen distance to the decimated extreme point
                /// itself. The raw index is chosen among the raw points around the column: the one
                /// whose Y is nearest the inverse-mapped extreme Y, with ties going to the X
                /// nearest the inverse-mapped extreme X.
                /// </summary>
                internal static RawDataRadiusResult FindPossibleMappedExtremeDataWithinRadius( 
                    Size plotAreaSize, 
                    int sliceIndex, 
                    double yMapped, 
                    DataIndices pixelGroup, 
                    Vector testScreen, 
                    IRangeDataMapper<TX> xMapper, 
                    IDataMapper<TY> yMapper, 
                    Buffer<double> mappedXData, 
                    Buffer<TX> xRawData, 
                    Buffer<TY> yRawData) 
                { 
                    var sliceExtrema = sliceIndex + pixelGroup.First; 
                    var xMappedExtrema = mappedXData[sliceExtrema]; 
                    var extremaScreen = ToScreen(xMappedExtrema, yMapped, plotAreaSize); 
                    var distanceFromScreen = testScreen - extremaScreen; 
                    var distanceFromMin = GetVectorLength(distanceFromScreen); 
 
                    TX xRawExtrema, rawGroupExtremaMin, rawGroupExtremaMax; 
                    TY yRawExtrema; 
                    yMapper.TryInverseMap(yMapped, out yRawExtrema); 
                    xMapper.TryInverseMap(xMappedExtrema, out xRawExtrema); 
                    xMapper.TryInverseMap(mappedXData[pixelGroup.First], out rawGroupExtremaMin); 
                    xMapper.TryInverseMap(mappedXData[pixelGroup.Last], out rawGroupExtremaMax); 
 
                    int searchLeftStart; 
                    xRawData.BinarySearch(rawGroupExtremaMin, xMapper.Range.Comparer, out searchLeftStart); 
                    searchLeftStart = Math.Min(searchLeftStart, xRawData.Size - 1); 
                    searchLeftStart = DecreaseIndexUntilOutOfRange(xMapper, xRawData, searchLeftStart, xMappedExtrema); 
 
                    int searchRightStart; 
                    var searchRightCount = xRawData.BinarySearch(rawGroupExtremaMax, xMapper.Range.Comparer, out searchRightStart); 
                    // Starting after all matches of the column's last X keeps raw points with that
                    // same X inside the search.
                    searchRightStart = Math.Min(searchRightStart + searchRightCount, xRawData.Size - 1); 
                    searchRightStart = IncreaseIndexUntilOutOfRange(xMapper, xRawData, searchRightStart, xMappedExtrema); 
                    searchLeftStart = Math.Min(searchLeftStart, searchRightStart); 
                    // When the range has collapsed to one index and the extreme is the last
                    // decimated point, the search runs on to the end of the raw data.
                    if (searchRightStart == searchLeftStart && sliceExtrema == mappedXData.Size - 1) 
                    { 
                        searchRightStart = xRawData.Size - 1; 
                    } 
 
                    var bestIndex = searchLeftStart; 
                    var minimumValue = double.PositiveInfinity; 
                    var minimumValueToData = double.PositiveInfinity; 
                    for (var i = searchLeftStart; i <= searchRightStart; i++) 
                    { 
                        var currentValue = GetAbsDifference<TY, TYOffset, TYOperations>(i, yRawExtrema, yRawData); 
                        if (currentValue < minimumValue) 
                        { 
                            minimumValue = currentValue; 
                            minimumValueToData = GetAbsDifference<TX, TXOffset, TXOperations>(i, xRawExtrema, xRawData); 
                            bestIndex = i; 
                        } 
                        else if (currentValue == minimumValue) 
                        { 
                            var newData = GetAbsDifference<TX, TXOffset, TXOperations>(i, xRawExtrema, xRawData); 
                            if (newData < minimumValueToData) 
                            { 
                                minimumValueToData = newData; 
                                bestIndex = i; 
                            } 
                        } 
                    } 
                    return new RawDataRadiusResult(bestIndex, distanceFromMin); 
                } 
 
                /// <summary>
                /// Subtracts with TOperations, converts the offset to double and returns its
                /// absolute value.
                /// </summary>
                private static double GetAbsDifference<T, TOffset, TOperations>(int i, T yRawValue, Buffer<T> yRawData) 
                    where TOperations : struct, IOpConversion<TOffset, double>, IOpSubtraction<T, TOffset> 
                { 
                    double yValue; 
                    var operations = new TOperations(); 
                    operations.TryConvert(operations.Difference(yRawValue, yRawData[i]), out yValue); 
                    return Math.Abs(yValue); 
                } 
            } 
 
            /// <summary>
            /// Pairs a raw index with its screen distance in pixels from the focal point.
            /// </summary>
            internal struct RawDataRadiusResult 
            { 
                private const double NearestValuePixelTolerance = .5; 
 
                public RawDataRadiusResult(int rawIndex, double screenRadius) 
                { 
                    RawIndex = rawIndex; 
                    ScreenRadius = screenRadius; 
                } 
 
                public int RawIndex { get; }
 
                public double ScreenRadius { get; }
 
                public bool StopSearch 
                { 
                    // Compared against a screen distance, so this stops at half a pixel.
                    get { return ScreenRadius <= NearestValuePixelTolerance; }
                } 
            } 
 
            /// <summary>
            /// The maker's delegate takes a single argument, so every input of the raw search
            /// travels in this struct.
            /// </summary>
            internal struct RawValueToRadiusArgs 
            { 
                public RawValueToRadiusArgs( 
                    DataIndices pixelGroup, 
                    Point testPoint, 
                    BufferCollection rawData, 
                    RelativeDataCollection relativeData, 
                    IDataMapper xMapper, 
                    IDataMapper yMapper, 
                    Size plotAreaSize) 
                { 
                    PixelGroup = pixelGroup; 
                    TestPoint = testPoint; 
                    RawData = rawData; 
                    RelativeData = relativeData; 
                    XMapper = xMapper; 
                    YMapper = yMapper; 
                    PlotAreaSize = plotAreaSize; 
                } 
 
                public DataIndices PixelGroup { get; }
 
                public Point TestPoint { get; }
 
                public BufferCollection RawData { get; }
 
                public RelativeDataCollection RelativeData { get; }
 
                public IDataMapper XMapper { get; }
 
                public IDataMapper YMapper { get; }
 
                public Size PlotAreaSize { get; }
            } 
        } 
 
        /// <summary>
        /// Both bounds are inclusive; the loops that use it run from First through Last.
        /// </summary>
        internal struct DataIndices 
        { 
            public DataIndices(int first, int last) 
            { 
                First = first; 
                Last = last; 
            } 
 
            public int First { get; }
 
            public int Last { get; }
 
            public override string ToString() 
            { 
                return string.Format("{0}..{1}", First, Last);
            } 
        } 
 
        /// <summary>
        /// A NaN ClosestValue means nothing was found; Empty also carries null indices.
        /// </summary>
        internal struct ClosestValueAndIndices 
        { 
            public static readonly ClosestValueAndIndices Empty =  
                new ClosestValueAndIndices(double.NaN, null); 
 
            public ClosestValueAndIndices(double closestValue, List<int> indices) 
            { 
                ClosestValue = closestValue; 
                Indices = indices; 
            } 
 
            public double ClosestValue { get; }
 
            public List<int> Indices { get; }
        } 
 
        /// <summary>
        /// Pairs the relative value being searched for with the query whose direction and
        /// inclusiveness the search applies.
        /// </summary>
        internal struct FindNearestValuesOnPlotSearchArgs 
        { 
            public double SearchValue { get; }
 
            public GraphQueryArgs GraphQueryArgs { get; }
 
            public FindNearestValuesOnPlotSearchArgs(double searchValue, GraphQueryArgs graphQueryArgs) 
            { 
                SearchValue = searchValue; 
                GraphQueryArgs = graphQueryArgs; 
            } 
        } 
 
        /// <summary>
        /// Fetches each plot data index's raw buffers at most once per query and disposes all of
        /// them on Dispose, so no BufferCollection taken from it may be used after the query's
        /// using block ends.
        /// </summary>
        internal sealed class RawDataLookup : IDisposable 
        { 
            private readonly LazyLocalMap<int, BufferCollection> _rawData; 
            private readonly QueryableGraphHelper _parent; 
 
            public RawDataLookup(QueryableGraphHelper parent) 
            { 
                _parent = parent; 
                _rawData = new LazyLocalMap<int, BufferCollection>(_parent._dataProcessor.GetRawData); 
            } 
 
            public BufferCollection GetRawData(int dataIndex) 
            { 
                return _rawData[dataIndex]; 
            } 
 
            public BufferCollection GetRawData(IPlot plot) 
            { 
                var plotDataIndex = _parent.GetPlotDataIndex(plot); 
                return GetRawData(plotDataIndex); 
            } 
 
            /// <summary>
            /// Clearing after disposal makes any later request fetch fresh buffers.
            /// </summary>
            public void Dispose() 
            { 
                _rawData.CurrentValues.DisposeAll(); 
                _rawData.Clear(); 
            } 
        } 
 
        /// <summary>
        /// RawData is settable so FindValuesCore can point an accessor at a slice; saved values
        /// accumulate until GetSavedData.
        /// </summary>
        private interface IRawDataAccessor<TData> : IRawDataAccessor 
        { 
            Buffer<TData> RawData { get; set; } 
            void SaveRawDataValue(int dataIndex); 
            IBuffer GetSavedData(); 
            IBuffer TransformAll(); 
        } 
 
        private interface IRawDataAccessor 
        { 
            object GetRawDataValue(int dataIndex); 
        } 
 
        /// <summary>
        /// TResult can differ from the buffer element type TData; the default read treats the
        /// buffer as holding TResult, which holds for the default accessor, where both are the
        /// same.
        /// </summary>
        private abstract class RawDataAccessorBase<TData, TResult> : IRawDataAccessor<TData> 
        { 
            /// <summary>
            /// Null until the first save; GetSavedData resets it, so each call returns only the
            /// values saved since the previous call.
            /// </summary>
            private List<TResult> _accumulated; 
 
            protected RawDataAccessorBase(IBuffer rawData)
            { 
                RawData = (Buffer<TData>)rawData; 
            } 
 
            public Buffer<TData> RawData { get; set; }
 
            public object GetRawDataValue(int dataIndex) 
            { 
                return GetRawDataValueCore(dataIndex); 
            } 
 
            protected virtual TResult GetRawDataValueCore(int dataIndex) 
            { 
                var casted = RawData.AssertType<Buffer<TResult>>(); 
                return casted[dataIndex]; 
            } 
 
            public void SaveRawDataValue(int dataIndex) 
            { 
                if (_accumulated == null) 
                { 
                    _accumulated = new List<TResult>(); 
                } 
                var value = GetRawDataValueCore(dataIndex); 
                _accumulated.Add(value); 
            } 
 
            public IBuffer GetSavedData() 
            { 
                var saved = (_accumulated == null) ? 
                    BufferPool.GetEmptyBuffer<TResult>() : 
                    BufferPool.Default.GetBuffer(_accumulated, RawData.Unit); 
                _accumulated = null; 
                return saved; 
            } 
 
            public virtual IBuffer TransformAll() 
            { 
                return RawData.GetReadable(); 
            } 
        } 
 
        [SuppressMessage( 
            "Microsoft.Design", 
            "CA1812:QueryableGraphHelper.DefaultRawDataAccessor<TPlot, TData>", 
            Justification = "Type instantiated indirectly via GenericMemberUtility.")] 
        private sealed class DefaultRawDataAccessor<TPlot, TData> : RawDataAccessorBase<TData, TData>
            where TPlot : IPlot
        { 
            /// <summary>
            /// The element type and the result type are the same, and the plot argument is not
            /// used.
            /// </summary>
            public DefaultRawDataAccessor(IPlot plot, IBuffer rawData) : 
                base(rawData) 
            { 
            } 
        } 
 
        [SuppressMessage( 
            "Microsoft.Design", 
            "CA1812:QueryableGraphHelper.DigitalSampleRawDataAccessor<TPlot, TData>", 
            Justification = "Type instantiated indirectly via GenericMemberUtility.")] 
        private sealed class DigitalSampleRawDataAccessor<TPlot, TData> 
            : RawDataAccessorBase<TData, DigitalSample>
            where TPlot : IPlot
            where TData : struct, IList<DigitalState>
        { 
            private readonly int _parentIndex; 
 
            /// <summary>
            /// The buffer's integer trait "Index" must be present; its value becomes the parent
            /// index of samples that have none.
            /// </summary>
            public DigitalSampleRawDataAccessor(IPlot plot, IBuffer rawData) : 
                base(rawData)
            { 
                var parentIndex = rawData.Traits.GetIntegerTrait("Index"); 
                _parentIndex = parentIndex.AssertValue(); 
            } 
 
            protected override DigitalSample GetRawDataValueCore(int dataIndex) 
            { 
                var casted = RawData.AssertType<Buffer<DigitalSample>>(); 
                var rawDataValue = casted[dataIndex]; 
                return GetIndexedSample(rawDataValue); 
            } 
 
            /// <summary>
            /// A sample with a negative ParentIndex gets the buffer's index; others are returned
            /// unchanged.
            /// </summary>
            private DigitalSample GetIndexedSample(DigitalSample sample) 
            { 
                return (sample.ParentIndex >= 0) ? 
                    sample : 
                    sample.ChangeParentIndex(_parentIndex); 
            } 
 
            public override IBuffer TransformAll() 
            { 
                var buffer = RawData.AssertType<Buffer<DigitalSample>>(); 
                return buffer.Transform(GetIndexedSample, buffer.Unit, buffer.Traits);
            } 
        } 
 
        [SuppressMessage( 
            "Microsoft.Design", 
            "CA1812:QueryableGraphHelper.DigitalStateRawDataAccessor<TPlot, TData>", 
            Justification = "Type instantiated indirectly via GenericMemberUtility.")] 
        private sealed partial class DigitalStateRawDataAccessor<TPlot, TData> 
            : RawDataAccessorBase<TData, DigitalState>
            where TPlot : IChildPlot
            where TData : struct, IList<DigitalState>
        { 
            /// <summary>
            /// Returned when a sample has no state at this child plot's index.
            /// </summary>
            private const DigitalState InvalidState = (DigitalState)byte.MaxValue; 
            private readonly int _stateIndex; 
 
            public DigitalStateRawDataAccessor(IPlot plot, IBuffer rawData) : 
                base(rawData)
            { 
                // The child plot's index selects which state is read from each sample.
                _stateIndex = plot.Index; 
            } 
 
            protected override DigitalState GetRawDataValueCore(int dataIndex) 
            { 
                DigitalState state; 
                var dataValue = RawData[dataIndex]; 
                TryGetState(dataValue, out state);
                return state; 
            } 
 
            /// <summary>
            /// Reads the state of this accessor's child plot (the signal at its index) from a sample.
            /// </summary>
            private bool TryGetState(TData value, out DigitalState state)
            {
                if (_stateIndex >= 0 && _stateIndex < value.Count)
                {
                    state = value[_stateIndex];
                    return true;
                }

                state = InvalidState;
                return false;
            }

            /// <summary>
            /// TryGetState reads each sample, with InvalidState supplied for samples that have no
            /// state at the child plot's index.
            /// </summary>
            public override IBuffer TransformAll() 
            { 
                return RawData.Transform( 
                    TryGetState, 
                    InvalidState, 
                    RawData.Unit, 
                    RawData.Traits); 
            } 
        } 
    } 
} 
