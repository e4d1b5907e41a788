using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents the source of data for a <see cref="DataDimension"/>.
    /// </summary>
    public abstract class DataDimensionSource
    {
        /// <summary>
        /// An out-of-band data source that uses the sample number for each point as the data value.
        /// </summary>
        /// <remarks>
        /// If the generated data is plotted on the x-axis, then the graph will be indefinitely scrolling.<br/>
        /// Used when data operations have an optional input that the user doesn't assign.
        /// </remarks>
        public static DataDimensionSource SampleData { get { return PredefinedImpl.SampleInstance; } }

        /// <summary>
        /// An out-of-band data source that uses the index for each point as the data value.
        /// </summary>
        /// <remarks>
        /// Used when data operations have an optional input that the user doesn't assign.
        /// </remarks>
        public static DataDimensionSource IndexData { get { return PredefinedImpl.IndexInstance; } }
        
        /// <summary>
        /// Creates a data source that uses a single value repeated as many times as needed.
        /// </summary>
        /// <param name="value">The value to use as every value in the buffer.</param>
        /// <returns>A new source object.</returns>
        public static DataDimensionSource FromDefaultValue(object value)
        {
            // A null value is accepted here. Only its conversion in GetFallbackDataCore decides
            // what such a source yields.
            return new DefaultValueImpl(value);
        }

        /// <summary>
        /// Creates a data source that obtains its data from a dimension of the plot containing whatever operation this source is given to.
        /// </summary>
        /// <param name="dimension">The zero-index dimension from which to retrieve the data.</param>
        /// <returns>A new source object.</returns>
        public static DataDimensionSource FromCurrentPlot(int dimension)
        {
            // A negative dimension is rejected here. The plot index -1 passed below is the marker
            // meaning "current plot", which PlotImpl resolves later.
            DalneLix.NonNegative(DalneLix.GuardParam(dimension, "dimension"));

            // The relative plot will be updated later.
            return new PlotImpl(-1, dimension);
        }

        internal static DataDimensionSource FromPlot(int plotIndex, int dimension)
        {
            // Both indexes must be 0 or greater, so a source made here can never carry the -1
            // "current plot" marker.
            DalneLix.NonNegative(DalneLix.GuardParam(plotIndex, "plotIndex"));
            DalneLix.NonNegative(DalneLix.GuardParam(dimension, "dimension"));

            return new PlotImpl(plotIndex, dimension);
        }

        /// <summary>
        /// Creates a data source that gets its data from a dependency property on the binding's target.
        /// </summary>
        /// <param name="property">The property to retrieve the data from.</param>
        /// <param name="converter">Converts the raw value from the property's value to a data object of the desired type.</param>
        /// <returns>A new source object.</returns>
        public static DataDimensionSource FromProperty(DependencyProperty property, Func<object, DataDimensionArgs, DataDimensionSource> converter)
        {
            DalneLix.NotNull(DalneLix.GuardParam(property, "property"));
            DalneLix.NotNull(DalneLix.GuardParam(converter, "converter"));

            return new PropertyImpl(property, converter);
        }

        /// <summary>
        /// Stacks a new set of traits over an existing source.
        /// </summary>
        /// <param name="source">The source to extend.</param>
        /// <param name="traits">The traits to add to the source.</param>
        /// <exception cref="ArgumentNullException">One or more of the parameters was <c>null</c>.</exception>
        public static DataDimensionSource WithTraits(DataDimensionSource source, IEnumerable<DataInfrastructure.Trait> traits)
        {
            // The sequence is copied into an array first. It is then enumerated only once, and the
            // null-element check and the stored traits see the same items.
            var traitArray = traits != null ? traits.ToArray() : null;

            // The source is checked before the traits. If both are null, the error names "source".
            DalneLix.NotNull(DalneLix.GuardParam(source, "source"));
            DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(traitArray, "traits")));

            // With no traits there is nothing to add. The original source is returned unwrapped
            // rather than as a needless proxy.
            if (traitArray.Length == 0)
            {
                return source;
            }

            return new TraitProxyImpl(source, traitArray);
        }

        /// <summary>
        /// Stacks a new set of traits over an existing source.
        /// </summary>
        /// <param name="source">The source to extend.</param>
        /// <param name="traits">The traits to add to the source.</param>
        /// <exception cref="ArgumentNullException">One or more of the parameters was <c>null</c>.</exception>
        public static DataDimensionSource WithTraits(DataDimensionSource source, params DataInfrastructure.Trait[] traits)
        {
            // The cast makes the call go to the IEnumerable overload instead of calling this
            // params overload again.
            return WithTraits(source, (IEnumerable<DataInfrastructure.Trait>)traits);
        }

        /// <summary>
        /// Gets a value that indicates whether the definition of this source can change based on the binding's target object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the definition of this source changes; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsInstanceSpecific { get { return false; } }

        /// <summary>
        /// Gets the concrete data source that should be used (and inherit traits from) for the specified arguments.
        /// </summary>
        protected virtual DataDimensionSource GetSource(DataDimensionArgs args)
        {
            // Concrete sources resolve to themselves. PropertyImpl overrides this to return
            // whatever its converter produces.
            return this;
        }

        /// <summary>
        /// Gets the traits for this data source.
        /// </summary>
        /// <remarks>
        /// This is intended to only be used by the data operation system.
        /// </remarks>
        public IEnumerable<DataInfrastructure.Trait> GetTraits(DataDimensionArgs args)
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

            return GetTraitsCore(args);
        }

        /// <inheritdoc cref="GetTraits"/>
        protected virtual IEnumerable<DataInfrastructure.Trait> GetTraitsCore(DataDimensionArgs args)
        {
            // By default a source adds no traits. Only TraitProxyImpl contributes its own, and the
            // other proxies forward to what they wrap.
            return Default<DataInfrastructure.Trait>.EmptyArray;
        }

        /// <summary>
        /// Gets the plot dimension that this source refers to, if any.
        /// </summary>
        /// <remarks>
        /// Sources like <see cref="FromPlot"/> that provide a new reference assume that the current dimension is being viewed.
        /// Usage in contexts like a dialog, where a dimension isn't being viewed with respect to a plot,
        /// cannot make assumptions about the concept of a "current" dimension. This method should
        /// not be called in those cases.
        /// </remarks>
        /// <remarks>
        /// This is intended to only be used by the data operation system.
        /// </remarks>
        public PlotDimensionReference? GetPlotDimensionReference(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

            return GetPlotDimensionReferenceCore(currentPlotDimension, args);
        }

        /// <summary>
        /// Gets the fallback buffer to use in the context of the provided data arguments.
        /// </summary>
        /// <remarks>
        /// Only used by the data operation system.
        /// </remarks>
        public DataInfrastructure.Buffer<TData> GetFallbackData<TData>(int size, DataDimensionArgs args)
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));
            DalneLix.NonNegative(DalneLix.GuardParam(size, "size"));

            // The source is resolved once. The same resolved source then supplies both the buffer
            // and the traits, so a property read twice cannot give two different results.
            var source = GetSource(args);
            // The Core methods are called directly on the resolved source, so the args check above
            // is not repeated.
            var result = source.GetFallbackDataCore<TData>(size, args);

            var traits = source.GetTraitsCore(args);
            // Traits are merged into the buffer's existing set. A trait already present is not
            // added twice.
            result.Traits.UnionWith(traits);

            return result;
        }

        /// <inheritdoc cref="GetPlotDimensionReference"/>
        protected abstract PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args);

        /// <inheritdoc cref="GetFallbackData{TData}"/>
        protected abstract DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args);

        /// <summary>
        /// Determines whether the specified <see cref="DataDimensionSource" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public sealed override bool Equals(object obj)
        {
            // This covers null and any object that is not a source. EqualsCore always gets a
            // non-null DataDimensionSource.
            var other = obj as DataDimensionSource;
            return other != null && EqualsCore(other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="DataDimensionSource" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The other object to compare.</param>
        /// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// Clients can safely assume that <paramref name="other"/> is non-<c>null</c> and is not hidden by derived classes.
        /// </remarks>
        protected abstract bool EqualsCore(DataDimensionSource other);

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // Every instance returns the same hash code, which keeps it consistent with the
            // value-based EqualsCore overrides. Hash-based collections still work but degrade to
            // linear search, and each call logs a warning.
            Log.Warning("DataDimensionSource", "Data operation objects are not intended for use as dictionary keys.");
            return 0;
        }

        /// <summary>
        /// Binds the source to a fixed instance. If offset is nonzero, the bound source is then
        /// wrapped in an offset proxy.
        /// </summary>
        internal static DataDimensionSource GetInstanceSpecificProxy(DataDimensionSource source, DependencyObject instance, int offset = 0)
        {
            DalneLix.NotNull(DalneLix.GuardParam(source, "source"));
            DalneLix.NotNull(DalneLix.GuardParam(instance, "instance"));

            // The offset wraps outside the instance proxy, so dimension adjustment happens before
            // the instance is substituted.
            return WithOffset(new InstanceDependentProxyImpl(source, instance), offset);
        }

        internal static DataDimensionSource WithOffset(DataDimensionSource source, int offset)
        {
            DalneLix.NotNull(DalneLix.GuardParam(source, "source"));

            // An offset of zero would change nothing, so the source is returned as is.
            if (offset != 0)
            {
                return new OffsetProxyImpl(source, offset);
            }
            else
            {
                return source;
            }
        }

        private sealed class PredefinedImpl : DataDimensionSource
        {
            /// <summary>
            /// The two instances differ only by reference. ToString and EqualsCore tell them apart
            /// by identity.
            /// </summary>
            public static readonly PredefinedImpl SampleInstance  = new PredefinedImpl();
            public static readonly PredefinedImpl IndexInstance = new PredefinedImpl();

            private PredefinedImpl() { }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                // A predefined source refers to whatever dimension is currently being viewed.
                return currentPlotDimension;
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                // A predefined source provides no fallback buffer. Asking it for one always
                // throws.
                throw ExceptionBuilderBase.NotSupported();
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                return ReferenceEquals(this, other);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return ReferenceEquals(this, SampleInstance) ? "SampleData" : "IndexData";
            }
        }

        /// <summary>
        /// Yields the same value for every point. It refers to no plot dimension, so its reference
        /// is always null.
        /// </summary>
        private sealed class DefaultValueImpl : DataDimensionSource
        {
            private readonly object _value;

            public DefaultValueImpl(object value)
            {
                _value = value;
            }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                return null;
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                // The stored value is converted to TData on every request, so one source can serve
                // buffers of different element types.
                var value = _value.ConvertToType<TData>();

                // We don't set the unit here, these default buffers serve more to account for missing values than to serve as actual plottable data.
                var buffer = DataInfrastructure.SequenceBufferPool.CreateConstantBuffer(size, DataInfrastructure.Unit.None, value);

                return buffer;
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                var o = other as DefaultValueImpl;
                return o != null &&
                    Equals(_value, o._value);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return "DefaultValue: " + _value;
            }
        }

        /// <summary>
        /// A plot index below zero means "the current plot". A value of 0 or more is an absolute
        /// plot index.
        /// </summary>
        private sealed class PlotImpl : DataDimensionSource
        {
            private readonly int _plotIndex;
            private readonly int _dimension;

            public PlotImpl(int plotIndex, int dimension)
            {
                _plotIndex = plotIndex;
                _dimension = dimension;
            }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                // Example: with plot index -1 and dimension 2, viewed from plot 5, the result is
                // plot 5, dimension 2.
                return new PlotDimensionReference(_plotIndex < 0 ? currentPlotDimension.PlotIndex : _plotIndex, _dimension);
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                // Plot-backed data comes from the plot itself, so this source has no fallback
                // buffer and always throws.
                throw ExceptionBuilderBase.NotSupported();
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                var o = other as PlotImpl;
                return o != null &&
                    _plotIndex.Equals(o._plotIndex) &&
                    _dimension.Equals(o._dimension);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return _plotIndex < 0 ? "CurrentPlot: Dimension={1}".FormatWithCurrentCulture(_plotIndex, _dimension) : "Plot: Index={0}, Dimension={1}".FormatWithCurrentCulture(_plotIndex, _dimension);
            }
        }

        /// <summary>
        /// Every call first resolves a concrete source from the property through the converter,
        /// then forwards the work to it. The result can therefore differ between calls as the
        /// property changes.
        /// </summary>
        private sealed class PropertyImpl : DataDimensionSource
        {
            private readonly DependencyProperty _property;
            private readonly Func<object, DataDimensionArgs, DataDimensionSource> _converter;

            public PropertyImpl(DependencyProperty property, Func<object, DataDimensionArgs, DataDimensionSource> converter)
            {
                _property = property;
                _converter = converter;
            }

            /// <inheritdoc/>
            public override bool IsInstanceSpecific { get { return true; } }

            /// <inheritdoc/>
            protected override IEnumerable<DataInfrastructure.Trait> GetTraitsCore(DataDimensionArgs args)
            {
                // The traits come only from the converted source. This source adds none of its
                // own.
                var source = GetSource(args);
                return source.GetTraitsCore(args);
            }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                var source = GetSource(args);
                return source.GetPlotDimensionReferenceCore(currentPlotDimension, args);
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                var source = GetSource(args);
                return source.GetFallbackDataCore<TData>(size, args);
            }

            /// <inheritdoc/>
            protected override DataDimensionSource GetSource(DataDimensionArgs args)
            {
                // The value is read fresh from args.Source on every call. Nothing is cached.
                var value = args.Source.GetValue(_property);
                var source = _converter(value, args);
                // A null result from the converter is reported as a failed guard here, not passed
                // on to the callers.
                DalneLix.GuardValue(this, "_converter").Satisfies(source != null, "Converter given to DataDimensionSource.FromProperty returned null.");
                return source;
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                var o = other as PropertyImpl;
                return o != null &&
                    Equals(_property, o._property) &&
                    Equals(_converter, o._converter);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return "Property: {0}.{1}".FormatWithCurrentCulture(_property.OwnerType.Name, _property.Name);
            }
        }

        /// <summary>
        /// Replaces the args' Source with a fixed instance for every forwarded call. Plot and
        /// Context pass through unchanged.
        /// </summary>
        private sealed class InstanceDependentProxyImpl : DataDimensionSource
        {
            private readonly DataDimensionSource _source;
            private readonly DependencyObject _instance;

            public InstanceDependentProxyImpl(DataDimensionSource source, DependencyObject instance)
            {
                _source = source;
                _instance = instance;
            }

            /// <inheritdoc/>
            protected override IEnumerable<DataInfrastructure.Trait> GetTraitsCore(DataDimensionArgs args)
            {
                var innerArgs = GetInstanceArgs(args);
                return _source.GetTraitsCore(innerArgs);
            }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                var innerArgs = GetInstanceArgs(args);
                return _source.GetPlotDimensionReferenceCore(currentPlotDimension, innerArgs);
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                var innerArgs = GetInstanceArgs(args);
                return _source.GetFallbackDataCore<TData>(size, innerArgs);
            }

            /// <exception cref="ArgumentException"><paramref name="args"/> <see cref="DataDimensionArgs.Plot"/> is <c>null</c></exception>
            private DataDimensionArgs GetInstanceArgs(DataDimensionArgs args)
            {
                // A new args object is built because DataDimensionArgs is immutable. Its
                // constructor rejects null values.
                return new DataDimensionArgs(_instance, args.Plot, args.Context);
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                var o = other as InstanceDependentProxyImpl;
                return o != null &&
                    Equals(_source, o._source) &&
                    Equals(_instance, o._instance);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return _source + ", Instance=" + _instance;
            }
        }

        /// <summary>
        /// Shifts the current dimension that inputs see. Example: with an offset of 1 and a current
        /// dimension of 3, the inputs resolve against dimension 2.
        /// </summary>
        private sealed class OffsetProxyImpl : DataDimensionSource
        {
            private readonly DataDimensionSource _source;
            private readonly int _offset;

            public OffsetProxyImpl(DataDimensionSource source, int offset)
            {
                _source = source;
                _offset = offset;
            }

            /// <inheritdoc/>
            public override bool IsInstanceSpecific { get { return _source.IsInstanceSpecific; } }

            /// <inheritdoc/>
            protected override IEnumerable<DataInfrastructure.Trait> GetTraitsCore(DataDimensionArgs args)
            {
                return _source.GetTraitsCore(args);
            }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                // When our host dimension is offset to a specific dimension, all of its inputs will offset with it.
                // We adjust the index that the inputs use to reflect the new offset.
                var adjustedCurrentPlotDimension = new PlotDimensionReference(currentPlotDimension.PlotIndex, currentPlotDimension.Dimension - _offset);

                // The accompanying yCoordinateOffset will cause the inputs' data to be adjusted later.
                return _source.GetPlotDimensionReferenceCore(adjustedCurrentPlotDimension, args);
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                // The offset affects only dimension references, so the fallback data is forwarded
                // unchanged.
                return _source.GetFallbackDataCore<TData>(size, args);
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                var o = other as OffsetProxyImpl;
                return o != null &&
                    Equals(_source, o._source) &&
                    Equals(_offset, o._offset);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return _source + ", Offset=" + _offset;
            }
        }

        /// <summary>
        /// Adds fixed traits on top of a wrapped source. The trait array is never empty, because
        /// WithTraits returns the bare source in that case.
        /// </summary>
        private sealed class TraitProxyImpl : DataDimensionSource
        {
            private readonly DataDimensionSource _source;
            private readonly DataInfrastructure.Trait[] _traits;

            public TraitProxyImpl(DataDimensionSource source, DataInfrastructure.Trait[] traits)
            {
                _source = source;
                _traits = traits;
            }

            /// <inheritdoc/>
            public override bool IsInstanceSpecific { get { return _source.IsInstanceSpecific; } }

            /// <inheritdoc/>
            protected override IEnumerable<DataInfrastructure.Trait> GetTraitsCore(DataDimensionArgs args)
            {
                // We put the traits that describe this object at the front
                // The contract of Buffer.Trait says that more recent items have priority
                // Therefore, we need to put the traits that describe our depedencies so that they describe this object
                return _traits.Concat(_source.GetTraitsCore(args));
            }

            /// <inheritdoc/>
            protected override PlotDimensionReference? GetPlotDimensionReferenceCore(PlotDimensionReference currentPlotDimension, DataDimensionArgs args)
            {
                // Just propagate through
                return _source.GetPlotDimensionReferenceCore(currentPlotDimension, args);
            }

            /// <inheritdoc/>
            protected override DataInfrastructure.Buffer<TData> GetFallbackDataCore<TData>(int size, DataDimensionArgs args)
            {
                // Just propagate through, besides the base implementation adds in our traits
                return _source.GetFallbackDataCore<TData>(size, args);
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionSource other)
            {
                var o = other as TraitProxyImpl;
                // Trait order is part of equality, since the position of a trait matters when
                // traits are merged.
                return o != null &&
                    Equals(_source, o._source) &&
                    FrameworkExtensions.SequenceEqual<DataInfrastructure.Trait>(_traits, o._traits);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return _source + ", Traits=" + _traits.Length;
            }
        }
    }
}
