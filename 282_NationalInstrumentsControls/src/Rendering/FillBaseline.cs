using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Restricted;
using NationalInstruments;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Defines a single value for the baseline of a channel fill.
    /// </summary>
    [TypeConverter(typeof(Converters.EnumObjectConverter<FillBaseline>))]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = Strings.EnumObjectImplementsEquals)]
    public abstract class FillBaseline : EnumObject
    {
        /// <summary>
        /// Gets a baseline data source with a constant value of negative infinity.
        /// </summary>
        public static FillBaseline NegativeInfinity
        {
            get { return ValueImpl.NegativeInfinityInstance; }
        }

        /// <summary>
        /// Gets a baseline data source with a constant value of positive infinity.
        /// </summary>
        public static FillBaseline PositiveInfinity
        {
            get { return ValueImpl.PositiveInfinityInstance; }
        }

        /// <summary>
        /// Gets a baseline data source with a constant value of zero.
        /// </summary>
        public static FillBaseline Zero
        {
            get { return ValueImpl.ZeroInstance; }
        }

        /// <summary>
        /// Creates a <see cref="FillBaseline"/> for a constant value.
        /// </summary>
        /// <param name="value">Any type of value.</param>
        /// <returns>Constant valued baseline.</returns>
        public static FillBaseline CreateValue(object value)
        {
            // Null is rejected here because the constructor calls ToString on the value.
            value.GuardParam("value").NotNull();
            return new ValueImpl(value);
        }

        internal static FillBaseline CreatePlotBaseline(int plotIndex)
        {
            // Plot indices start at zero, so negative values are rejected.
            plotIndex.GuardParam("plotIndex").NonNegative();
            return new PlotImpl(plotIndex);
        }

        /// <inheritdoc/>
        protected FillBaseline()
        { }

        /// <summary>
        /// Gets the type of the underlying value, which should be treated as a logical distinction that is fixed
        /// for any two instances that are declared with the same type's default constructor.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get { return typeof(FillBaseline); }
        }

        /// <summary>
        /// Invokes the underlying delegate or property setter to retrieve the value now.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        public abstract DataDimensionSource GetDataSource();

        /// <summary>
        /// Gets data of the same size that returns the fill baseline value that this instance represents.
        /// </summary>
        /// <param name="initialData">The data to use as the basis for the example data.</param>
        /// <returns>The example data.</returns>
        public RelativeDataCollection GetExampleData(RelativeDataCollection initialData)
        {
            initialData.GuardParam("initialData").NotNull();
            // The core is only called for data of size > 0; callers dispose the result, so empty
            // data gives the shared empty collection, not their own.
            if (initialData.Size == 0)
            {
                return RelativeDataCollection.Empty;
            }
            // Each buffer is copied into a readable form before the subclass sees it.
            return GetExampleDataCore(initialData.Select(b => b.GetReadable()).ToArray());
        }

        /// <summary>
        /// Gets data of the same size that returns the fill baseline value that this instance represents.  Only called if
        /// initialData has size > 0.
        /// </summary>
        /// <param name="copiedData">The data copied from the non-zero size buffers in <see cref="GetExampleData"/>.</param>
        /// <returns>The example data.</returns>
        protected abstract RelativeDataCollection GetExampleDataCore(Buffer<double>[] copiedData);

        internal virtual int? PlotIndex
        {
            get { return null; }
        }

        private sealed class ValueImpl : FillBaseline
        {

            #region Static Fields

            /// <summary>
            /// Shared instances behind the static properties; CreateValue always returns a new
            /// object.
            /// </summary>
            public static readonly ValueImpl NegativeInfinityInstance = new ValueImpl(double.NegativeInfinity);
            public static readonly ValueImpl PositiveInfinityInstance = new ValueImpl(double.PositiveInfinity);
            public static readonly ValueImpl ZeroInstance = new ValueImpl(0.0);

            #endregion

            #region Fields

            private readonly object _value;
            private readonly double _doubleValue;
            private readonly string _name;

            #endregion

            #region Constructor

            public ValueImpl(object value)
            {
                _value = value;
                _name = null;
                // The value is parsed from its string form using the current culture; anything
                // unparsable becomes NaN and keeps the generic name "Value".
                if (!Double.TryParse(value.ToString(), out _doubleValue))
                {
                    _doubleValue = Double.NaN;
                    return;
                }

                if (Double.IsNegativeInfinity(_doubleValue))
                {
                    _name = nameof(NegativeInfinity);
                }
                else if (Double.IsPositiveInfinity(_doubleValue))
                {
                    _name = nameof(PositiveInfinity);
                }
                else if (_doubleValue.IsExactly(0.0))
                {
                    _name = nameof(Zero);
                }
            }

            #endregion

            #region Public and Protected Methods

            /// <inheritdoc/>
            public override string Name
            {
                get { return _name ?? "Value".NotLocalized(); }
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                // The named constants print as their name; any other value prints with invariant
                // formatting, for example "Value:2.5".
                return _name ?? String.Format(CultureInfo.InvariantCulture, "Value:{0}", _value);
            }

            public override DataDimensionSource GetDataSource()
            {
                return DataDimensionSource.WithTraits(DataDimensionSource.FromDefaultValue(_value), new NamedValueTrait(BufferExtensions.GeneratedData, true));
            }

            /// <inheritdoc/>
            protected override RelativeDataCollection GetExampleDataCore(Buffer<double>[] copiedData)
            {
                double dv;
                // The baseline is placed in relative units: a negative value at the bottom (0), a
                // value above 1 at the top (1), and anything from 0 to 1, or NaN, at the middle
                // (0.5).
                if (0.0 > _doubleValue) { dv = 0.0; }
                else if (1.0 < _doubleValue) { dv = 1.0; }
                else { dv = 0.5; }
                // Assumes the copied data holds at least an X buffer and a Y buffer at indices 0
                // and 1.
                var x = copiedData[0];
                var y = copiedData[1];
                return new RelativeDataCollection(x, y, SequenceBufferPool.CreateConstantBuffer(y.Size, RelativeValueUnit.Instance, dv), x);
            }

            #endregion

            #region Protected Methods
            /// <inheritdoc/>
            protected override int CompareParameters(EnumObject other)
            {
                // Compares ToString text, so instances with the same name or printed value compare
                // as equal in order.
                return String.CompareOrdinal(this.ToString(), other.ToString());
            }
            #endregion

        }

        private sealed class PlotImpl : FillBaseline
        {
            private readonly int _plotIndex;

            public PlotImpl(int plotIndex)
            {
                _plotIndex = plotIndex;
            }

            /// <inheritdoc/>
            protected override RelativeDataCollection GetExampleDataCore(Buffer<double>[] copiedData)
            {
                var x = copiedData[0];
                var y = copiedData[1];
                // The example baseline follows the plot at half its height, so the fill between
                // the two stays visible.
                double[] d = y.Select(dv => 0.5 * dv).ToArray();
                return new RelativeDataCollection(x, y,
                    d.ToBuffer(),
                    x);
            }

            public override string Name
            {
                get { return "Plot".NotLocalized(); }
            }

            internal override int? PlotIndex
            {
                get { return _plotIndex; }
            }

            public override DataDimensionSource GetDataSource()
            {
                // Reads the dependent dimension (index 1) of the plot at _plotIndex.
                return DataDimensionSource.FromPlot(_plotIndex, 1);
            }

            public override string ToString()
            {
                return Name + ": " + _plotIndex.ToString(CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Two plot baselines are equal when they point at the same plot index, which matches
            /// GetHashCode returning that index.
            /// </summary>
            public override bool Equals(object obj)
            {
                var plotImpl = obj as PlotImpl;
                return plotImpl != null && plotImpl._plotIndex == _plotIndex;
            }

            public override int GetHashCode()
            {
                return _plotIndex;
            }
        }
    }
}
