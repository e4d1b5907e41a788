using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Informs the user how to scale a given set of plot data.
    /// </summary>
    /// <seealso cref="DataDimension.Scale"/>
    public abstract class DataDimensionScale
    {
        /// <summary>
        /// The default x-axis. Unless changed by the user on charts, this represents the physical x-axis.
        /// </summary>
        /// <seealso cref="DataDimension.Scale"/>
        public static DataDimensionScale IndependentScale { get { return PredefinedImpl.IndependentInstance; } }

        /// <summary>
        /// The default y-axis. Unless changed by the user on charts, this represents the physical y-axis.
        /// </summary>
        /// <seealso cref="DataDimension.Scale"/>
        public static DataDimensionScale DependentScale { get { return PredefinedImpl.DependentInstance; } }

        /// <summary>
        /// Creates a scale that specifies the given scale to directly use.
        /// </summary>
        /// <param name="scale">The scale to use then plotting.</param>
        /// <returns>A new scale object.</returns>
        public static DataDimensionScale FromScale(Primitives.IScale scale)
        {
            // A null scale is rejected here, so ScaleImpl can return its stored scale without
            // checking it.
            DalneLix.NotNull(DalneLix.GuardParam(scale, "scale"));

            return new ScaleImpl(scale);
        }

        /// <summary>
        /// Creates a scale that gets its data from a dependency property on the binding's target.
        /// </summary>
        /// <param name="property">The property to retrieve the data from.</param>
        /// <param name="converter">Converts the raw value from the property's value to a data object of the desired type.</param>
        /// <returns>A new scale object.</returns>
        public static DataDimensionScale FromProperty(DependencyProperty property, Func<object, DataDimensionArgs, DataDimensionScale> converter)
        {
            DalneLix.NotNull(DalneLix.GuardParam(property, "property"));
            DalneLix.NotNull(DalneLix.GuardParam(converter, "converter"));

            return new PropertyImpl(property, converter);
        }

        /// <summary>
        /// Gets a value that indicates whether the definition of this scale can change based on the binding's target object.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the definition of this scale changes; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsInstanceSpecific { get { return false; } }

        /// <summary>
        /// Gets the scale corresponding to this scale specification.
        /// </summary>
        /// <remarks>
        /// This is intended to only be used by the data operation system.
        /// </remarks>
        public Primitives.IScale GetScale(DataDimensionArgs args)
        {
            // Public entry point. It checks args once, so the GetScaleCore overrides may treat
            // args as non-null.
            DalneLix.NotNull(DalneLix.GuardParam(args, "args")); 

            return GetScaleCore(args);
        }

        /// <inheritdoc cref="GetScale"/>
        protected abstract Primitives.IScale GetScaleCore(DataDimensionArgs args);

        /// <summary>
        /// Determines whether the specified <see cref="DataDimensionScale" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public sealed override bool Equals(object obj)
        {
            var other = obj as DataDimensionScale;
            // This covers null and any object that is not a scale. EqualsCore is reached only with
            // a non-null DataDimensionScale, which is the rule its remarks promise.
            return other != null && EqualsCore(other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="DataDimensionScale" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The other object to compare.</param>
        /// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// Clients can safely assume that <paramref name="other"/> is non-<c>null</c> and is not hidden by derived classes.
        /// </remarks>
        protected abstract bool EqualsCore(DataDimensionScale other);
        
        /// <summary>
        /// Returns the hash code.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // Every instance returns the same hash code, which keeps it consistent with the
            // value-based EqualsCore overrides. Hash-based collections still work but degrade to
            // linear search, and each call logs a warning.
            Log.Warning("DataDimensionScale", "Data operation objects are not intended for use as dictionary keys.");
            return 0;
        }

        /// <summary>
        /// Wraps a scale so that it always reads from the given instance rather than from the args'
        /// Source. For example, a property-based scale is then resolved against this fixed object.
        /// </summary>
        internal static DataDimensionScale GetInstanceSpecificProxy(DataDimensionScale scale, DependencyObject instance)
        {
            DalneLix.NotNull(DalneLix.GuardParam(scale, "scale"));
            DalneLix.NotNull(DalneLix.GuardParam(instance, "instance"));

            return new InstanceDependentProxyImpl(scale, instance);
        }

        /// <summary>
        /// There are exactly two instances, one per orientation, created once. That is why
        /// reference equality is enough for this type.
        /// </summary>
        private sealed class PredefinedImpl : DataDimensionScale
        {
            public static readonly PredefinedImpl IndependentInstance = new PredefinedImpl(Orientation.Horizontal);
            public static readonly PredefinedImpl DependentInstance = new PredefinedImpl(Orientation.Vertical);

            private readonly Orientation _orientation;

            private PredefinedImpl(Orientation orientation)
            {
                _orientation = orientation;
            }

            /// <inheritdoc/>
            protected override Primitives.IScale GetScaleCore(DataDimensionArgs args)
            {
                // The axis is resolved each time from the graph for this plot. A change of axis
                // assignment on the graph is therefore picked up without making a new scale.
                return args.Context.GetAxis(args.Plot, _orientation);
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionScale other)
            {
                // There are only two private singletons, so being the same reference is the same
                // as being equal.
                return ReferenceEquals(this, other);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return _orientation == Orientation.Horizontal ? "IndependentScale" : "DependentScale";
            }
        }

        /// <summary>
        /// Returns one fixed scale whatever the args hold, so it is never instance specific.
        /// </summary>
        private sealed class ScaleImpl : DataDimensionScale
        {
            private readonly Primitives.IScale _scale;

            public ScaleImpl(Primitives.IScale scale)
            {
                _scale = scale;
            }

            /// <inheritdoc/>
            protected override Primitives.IScale GetScaleCore(DataDimensionArgs args)
            {
                return _scale;
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionScale other)
            {
                // Equality is delegated to the wrapped IScale's own Equals.
                var o = other as ScaleImpl;
                return o != null &&
                    Equals(_scale, o._scale);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return "Scale: " + _scale;
            }
        }

        /// <summary>
        /// Resolves the scale from a dependency property on the args' Source each time it is asked.
        /// This is why it reports being instance specific.
        /// </summary>
        private sealed class PropertyImpl : DataDimensionScale
        {
            private readonly DependencyProperty _property;
            private readonly Func<object, DataDimensionArgs, DataDimensionScale> _converter;

            public PropertyImpl(DependencyProperty property, Func<object, DataDimensionArgs, DataDimensionScale> converter)
            {
                _property = property;
                _converter = converter;
            }

            /// <inheritdoc/>
            public override bool IsInstanceSpecific { get { return true; } }

            /// <inheritdoc/>
            protected override Primitives.IScale GetScaleCore(DataDimensionArgs args)
            {
                // The value is read fresh on every call, so a change to the property takes effect
                // on the next query.
                var value = args.Source.GetValue(_property);
                var scale = _converter(value, args);
                // A null result from the converter is reported as a failed guard here, before
                // scale.GetScale below could dereference null.
                DalneLix.GuardValue(this, "_converter").Satisfies(scale != null, "Converter given to DataDimensionSource.FromProperty returned null.");
                // The converted scale may itself be a property or proxy scale. It is resolved
                // again through the public entry point with the same args.
                return scale.GetScale(args);
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionScale other)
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
                // The text names the property as OwnerType.Name and Name, for example "Property:
                // Graph.MyScale".
                return "Property: {0}.{1}".FormatWithCurrentCulture(_property.OwnerType.Name, _property.Name);
            }
        }

        /// <summary>
        /// Replaces the args' Source with a fixed instance before handing off to the wrapped scale.
        /// Plot and Context are passed through unchanged.
        /// </summary>
        private sealed class InstanceDependentProxyImpl : DataDimensionScale
        {
            private readonly DataDimensionScale _scale;
            private readonly DependencyObject _instance;

            public InstanceDependentProxyImpl(DataDimensionScale scale, DependencyObject instance)
            {
                _scale = scale;
                _instance = instance;
            }

            /// <inheritdoc/>
            protected override Primitives.IScale GetScaleCore(DataDimensionArgs args)
            {
                // A new args object is built because DataDimensionArgs is immutable. Its
                // constructor checks again that none of the three values is null.
                var innerArgs = new DataDimensionArgs(_instance, args.Plot, args.Context);
                // GetScaleCore is called directly, skipping the args check in GetScale, because
                // innerArgs was just validated by its constructor.
                return _scale.GetScaleCore(innerArgs);
            }

            /// <inheritdoc/>
            protected override bool EqualsCore(DataDimensionScale other)
            {
                // Two proxies are equal only when both the wrapped scale and the instance are
                // equal.
                var o = other as InstanceDependentProxyImpl;
                return o != null &&
                    Equals(_scale, o._scale) &&
                    Equals(_instance, o._instance);
            }

            /// <summary>
            /// Returns a string representation of this instance.
            /// </summary>
            public override string ToString()
            {
                return _scale + ", Instance=" + _instance;
            }
        }
    }
}
