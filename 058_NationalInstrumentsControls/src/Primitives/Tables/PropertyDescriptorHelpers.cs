using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides helper methods for creating descriptors.
    /// </summary>
    public static class PropertyDescriptorHelpers
    {
        /// <summary>
        /// Creates a property descriptor from a value getter that is still compatible with the
        /// <see cref="PropertyDescriptor"/> usage from the XAML binding, but not associated with an
        /// actual property on the type.
        /// </summary>
        /// <typeparam name="T">The type of the object that the getter can work with.</typeparam>
        /// <param name="name">The name of the property.</param>
        /// <param name="getter">The getter.</param>
        /// <returns>A descriptor that can be used anywhere <see cref="PropertyDescriptor"/> is usable.</returns>
        public static PropertyDescriptor CreateDelegatingDescriptor<T>(string name, Func<T, object> getter)
        {
            // The wrapper drops the state argument, which is always null here. No setter is
            // supplied.
            return new DelegatingPropertyDescriptor<T, object>(
                name,
                getter: (t, _) => getter(t),
                setter: null,
                state: null);
        }

        /// <summary>
        /// Creates a property descriptor from a value getter and setter that is still compatible
        /// with the <see cref="PropertyDescriptor"/> usage from the XAML binding, but not associated
        /// with an actual property on the type.
        /// </summary>
        /// <typeparam name="T">The type of the object that the getter can work with.</typeparam>
        /// <param name="name">The name of the property.</param>
        /// <param name="getter">The getter.</param>
        /// <param name="setter">The setter.</param>
        /// <returns>A descriptor that can be used anywhere <see cref="PropertyDescriptor"/> is usable.</returns>
        public static PropertyDescriptor CreateDelegatingDescriptor<T>(string name, Func<T, object> getter, Action<T, object> setter)
        {
            // Adapts the two-argument setter to the three-argument form by ignoring the null
            // state.
            return new DelegatingPropertyDescriptor<T, object>(
                name,
                getter: (t, _) => getter(t),
                setter: (t, _, value) => setter(t, value),
                state: null);
        }

        /// <summary>
        /// Creates a property descriptor from a value getter and setter that adapts them to an indexable
        /// type such as an array or a list whose <c>Item[int]</c> values it indexes.
        /// </summary>
        /// <typeparam name="T">The type of the object that the getter can work with.</typeparam>
        /// <param name="name">The name of the property.</param>
        /// <param name="getter">The getter.</param>
        /// <param name="index">The 0-based index of the value inside the indexable collection type returned by the getter.</param>
        /// <returns>A descriptor that can be used anywhere <see cref="PropertyDescriptor"/> is usable.</returns>
        public static PropertyDescriptor CreateIndexedDescriptor<T>(string name, Func<T, IList> getter, int index)
        {
            // The index travels as state. Both get and set call the getter again, so the getter
            // must return the live collection for a write to land in it. An index outside the list
            // fails in the list's own indexer.
            return new DelegatingPropertyDescriptor<T, int>(
                name,
                getter: (t, i) => getter(t)[i],
                setter: (t, i, value) => getter(t)[i] = value,
                state: index);
        }

        /// <summary>
        /// A property descriptor created from a handful of delegates.
        /// </summary>
        /// <typeparam name="T">The component type of this descriptor.</typeparam>
        /// <typeparam name="TState">The state type used in the functions.</typeparam>
        [DebuggerDisplay("{DebuggerDisplayString,nq}")]
        private sealed class DelegatingPropertyDescriptor<T, TState> : PropertyDescriptor
        {
            /// <summary>
            /// State is handed to both delegates on every call, so one class serves both plain and
            /// indexed descriptors.
            /// </summary>
            private readonly Action<T, TState, object> _setter;
            private readonly Func<T, TState, object> _getter;
            private readonly TState _state;

            /// <summary>
            /// No attributes are passed to the base, so the descriptor carries none.
            /// </summary>
            public DelegatingPropertyDescriptor(
                string name,
                Func<T, TState, object> getter,
                Action<T, TState, object> setter,
                TState state)
                : base(name, null)
            {
                _setter = setter;
                _getter = getter;
                _state = state;
            }

            private string DebuggerDisplayString => $"{nameof(DelegatingPropertyDescriptor<T, TState>)}<{typeof(T).GetDisplayName()}>: \"{Name}\"";
            /// <summary>
            /// Reset and serialization are not supported, and ResetValue does nothing.
            /// </summary>
            public override bool CanResetValue(object component) => false;
            public override Type ComponentType => typeof(T);
            /// <summary>
            /// The component goes through GuardParam and Is&lt;T&gt; before the getter receives it
            /// as T.
            /// </summary>
            public override object GetValue(object component) => _getter(component.GuardParam(nameof(component)).Is<T>().Value, _state);
            public override bool IsReadOnly => _setter == null;
            /// <summary>
            /// The property type is always object, whatever the delegates actually return.
            /// </summary>
            public override Type PropertyType => typeof(object);
            public override void ResetValue(object component) { }
            /// <summary>
            /// A read-only descriptor, one made without a setter, ignores the write.
            /// </summary>
            public override void SetValue(object component, object value) => _setter?.Invoke(component.GuardParam(nameof(component)).Is<T>().Value, _state, value);
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
