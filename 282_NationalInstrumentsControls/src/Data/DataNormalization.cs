#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Defines how to obtain a starting data point for a line series.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<DataNormalization>))]
    [SuppressMessage(
        "Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class DataNormalization : EnumObject
    {
        #region Sealed Implementation

        /// <summary>
        /// One class serves both None and Zero; the two static instances differ only by reference,
        /// so identity decides the name and whether normalization is attempted.
        /// </summary>
        private sealed class ZeroImpl : DataNormalization
        {
            public static readonly ZeroImpl NoneInstance = new ZeroImpl();
            public static readonly ZeroImpl ZeroInstance = new ZeroImpl();

            private bool IsZero
            {
                // Reference comparison is required because both instances carry no state of their
                // own; a second ZeroImpl would read as None.
                get { return ReferenceEquals(this, ZeroInstance); }
            }

            public override string Name
            {
                get { return IsZero ? "Zero" : "None"; }
            }

            public override bool AttemptNormalization
            {
                get { return IsZero; }
            }

            /// <summary>
            /// Both None and Zero return the data type's zero here; None is distinguished only by
            /// AttemptNormalization being false, so callers must check that flag before using this
            /// value.
            /// </summary>
            protected override object TryGetNormalizedStartCore<TData>(
                IRenderableGraph graph, IScaleObserver scale, IList<object> startValues)
            {
                return TryGetDataTypeZeroValue<TData>();
            }
        }

        private sealed class LowestImpl : DataNormalization
        {
            public static readonly LowestImpl Instance = new LowestImpl();

            public override string Name
            {
                get { return "Lowest"; }
            }

            /// <summary>
            /// Picks the smallest start value when every value converts to TData, otherwise falls
            /// back to the type's zero.
            /// </summary>
            protected override object TryGetNormalizedStartCore<TData>(
                IRenderableGraph graph, IScaleObserver scale, IList<object> startValues)
            {
                TData[] convertStartValues;
                object start;
                if (TryConvertStartValues(startValues, out convertStartValues))
                {
                    // Sorting the converted copy ascending puts the lowest value at index zero;
                    // the caller's list is left in its original order.
                    Array.Sort<TData>(convertStartValues, Default<TData>.ComparerObject);
                    // Index zero exists because conversion only succeeds for a non-empty list.
                    start = convertStartValues[0];
                }
                else
                {
                    start = TryGetDataTypeZeroValue<TData>();
                }
                return start;
            }

            /// <summary>
            /// Returns false and a null array when the list is empty, when any value is null, or
            /// when any value fails to convert. One failure stops the loop so later values are not
            /// converted.
            /// </summary>
            private static bool TryConvertStartValues<TData>(
                IList<object> startValues, out TData[] convertedStartValues)
            {
                convertedStartValues = new TData[startValues.Count];
                // An empty list counts as not convertible, so an empty input yields the zero
                // fallback instead of reading a missing first element.
                var areStartValuesConvertable = startValues.Count > 0;
                for (var i = 0; areStartValuesConvertable && i < convertedStartValues.Length; i++)
                {
                    var startValue = startValues[i];
                    if (startValue == null)
                    {
                        areStartValuesConvertable = false;
                    }
                    else
                    {
                        areStartValuesConvertable
                            = startValue.TryConvertToType(out
                                convertedStartValues[i]).IsSuccess();
                    }
                }
                // Partially filled arrays are discarded so a caller never sees a mix of converted
                // and default values.
                if (!areStartValuesConvertable)
                {
                    convertedStartValues = null;
                }
                return areStartValuesConvertable;
            }
        }

        #endregion

        #region Static

        /// <summary>
        /// Do not use any normalization and let the line overshoot the origin.
        /// </summary>
        public static DataNormalization None
        {
            get { return ZeroImpl.NoneInstance; }
        }

        /// <summary>
        /// Start the first data point of a series at the Y=0 coordinate.
        /// </summary>
        public static DataNormalization Zero
        {
            get { return ZeroImpl.ZeroInstance; }
        }

        /// <summary>
        /// Start from the minimum data value on the first visible data point.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design", "CA1720:Identifier 'Single' contains type name",
            Justification = "Not related to System.Single.")]
        public static DataNormalization Lowest
        {
            get { return LowestImpl.Instance; }
        }

        /// <summary>
        /// Gets whether the data should be normalized based on the start value for the line series.
        /// If user uses the TryGetNormalizedStart call in its <see cref="DataNormalization"/>
        /// Definition, then the value here should be model accordingly to take into account whether or not something should be done.
        /// For example, if the user is always trying to normalize off of the lowest value,
        /// then AttemptNormalization should always be true.
        /// </summary>
        /// <value>
        /// A boolean value indicating whether normalization code should be attempted.
        /// </value>
        public virtual bool AttemptNormalization
        {
            // Defaults to true; only the None instance overrides this to false.
            get { return true; }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Gets the start metadata value for a data type.
        /// </summary>
        /// <typeparam name="TData">The data type to determine the start based on.</typeparam>
        /// <param name="graph">The graph.</param>
        /// <param name="scale">The scale for the series affecting the axis for the start.</param>
        /// <param name="startValues">Values of elements within the initial start collection.</param>
        /// <returns>Returns the normalized value of type TData.</returns>
        protected abstract object TryGetNormalizedStartCore<TData>(
            IRenderableGraph graph,
            IScaleObserver scale,
            IList<object> startValues);

        /// <summary>
        /// Helper method to retrieve the zero value for a primitive type.
        /// </summary>
        /// <typeparam name="TData">The type to retrieve the zero value for.</typeparam>
        /// <returns>Will return the value that is equal to zero if it exists.</returns>
        internal static TData TryGetDataTypeZeroValue<TData>()
        {
            // Types whose descriptor is not numeric yield default(TData), so "zero" for such types
            // is whatever the default value is.
            return (Default<TData>.Descriptor as IOpNumeric<TData>)
                .GetValueOrDefault(op => op.Zero);
        }
        /// <summary>
        /// Gets the start metadata value for a data type.
        /// </summary>
        /// <typeparam name="TData">The data type to determine the start based on.</typeparam>
        /// <param name="graph">The graph.</param>
        /// <param name="scale">The scale for the series affecting the axis for the start.</param>
        /// <param name="startValues">Values of elements within the initial start collection.</param>
        /// <returns>Returns the normalized value of type TData.</returns>
        public object TryGetNormalizedStart<TData>(
            IRenderableGraph graph,
            IScaleObserver scale,
            IList<object> startValues)
        {
            // The public entry enforces non-null graph and scale and a non-null, non-empty
            // startValues list; the core overrides rely on this, Lowest in particular.
            DalneLix.NotNull(DalneLix.GuardParam(graph, "graph"));
            DalneLix.NotNull(DalneLix.GuardParam(scale, "scale"));
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(startValues, "startValues")));
            return TryGetNormalizedStartCore<TData>(graph, scale, startValues);
        }

        /// <summary>
        /// Returns the underlying type for a <see cref="DataNormalization"/>. This is always
        /// typeof(DataNormalization).
        /// This is not the same as <see cref="GetType"/>.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get { return typeof(DataNormalization); }
        }

        /// <summary>
        /// Built lazily on first use and kept for the life of the process. There is no lock, so two
        /// threads racing here may each build a maker, and the last assignment wins.
        /// </summary>
        private static IGenericMaker<Func<DataNormalization, IRenderableGraph,
            IScaleObserver, IList<object>, object>> _tryGetNormalizedStartMaker;
        /// <summary>
        /// Dispatches to the generic TryGetNormalizedStart for a runtime Type, so callers that know
        /// the data type only at run time can still reach the generic path.
        /// </summary>
        internal static object TryGetNormalizedStart(
            DataNormalization normalization,
            Type type,
            IRenderableGraph graph,
            IScaleObserver scale,
            IList<object> startValues)
        {
            if (_tryGetNormalizedStartMaker == null)
            {
                // The lambda supplies the method shape for the generic maker. The cached entries
                // pre-bind int, double, DateTime and PrecisionDateTime, each paired with its
                // descriptor type.
                _tryGetNormalizedStartMaker = GenericMemberUtility.CreateMethodMaker<DataNormalization,
                    IRenderableGraph, IScaleObserver, IList<object>, object>(
                        () => InvokeTryGetNormalizedStart<object>(null, null, null, null)
                    ).Cache(InvokeTryGetNormalizedStart<int>,
                        Tuple.Create(typeof(int), typeof(Int32Descriptor))
                    ).Cache(InvokeTryGetNormalizedStart<double>,
                        Tuple.Create(typeof(double), typeof(DoubleDescriptor))
                    ).Cache(InvokeTryGetNormalizedStart<DateTime>,
                        Tuple.Create(typeof(DateTime), typeof(TimeDescriptor))
                    ).Cache(InvokeTryGetNormalizedStart<PrecisionDateTime>,
                        Tuple.Create(typeof(PrecisionDateTime), typeof(PrecisionTimeDescriptor)));
            }
            return _tryGetNormalizedStartMaker.Make(type)(normalization, graph, scale, startValues);
        }
        private static object InvokeTryGetNormalizedStart<TData>(
            DataNormalization normalization, IRenderableGraph graph,
            IScaleObserver scale, IList<object> startValues)
        {
            return normalization.TryGetNormalizedStart<TData>(graph, scale, startValues);
        }
        #endregion
    }
}
