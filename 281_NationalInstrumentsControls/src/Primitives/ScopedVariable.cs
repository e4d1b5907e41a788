using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Represents a variable whose value may be changed temporarily.</summary>
    /// <typeparam name="T">The type of the variable.</typeparam>
    public class ScopedVariable<T>
    {
        /// <summary>Initializes a new instance of the <see cref="ScopedVariable{T}"/> class, whose default value is the default of <typeparamref name="T"/>.</summary>
        /// <param name="name">The name of the variable.</param>
        public ScopedVariable(string name)
            : this(name, default(T))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ScopedVariable{T}"/> class.</summary>
        /// <param name="name">The name of the variable.</param>
        /// <param name="defaultValue">The default value of the variable.</param>
        public ScopedVariable(string name, T defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
            // Starting at the default value means IsSet is false until SetValue is called.
            Value = defaultValue;
        }

        /// <summary>Gets the name of this instance.</summary>
        /// <returns>The name of this instance.</returns>
        public string Name { get; }

        /// <summary>Gets the default value of this variable.</summary>
        /// <returns>The default value of this variable.</returns>
        public T DefaultValue { get; }

        /// <summary>Gets the current value of this variable.</summary>
        /// <returns>The current value of this variable.</returns>
        public T Value { get; private set; }

        /// <summary>Gets a value indicating whether this instance has been set to a non-default value.</summary>
        /// <returns>True if this instance has been set; False, otherwise.</returns>
        public bool IsSet => !EqualityComparer<T>.Default.Equals(Value, DefaultValue);

        /// <summary>Sets the value of this variable for the current scope.</summary>
        /// <param name="newValue">The new value of this variable.</param>
        /// <returns>An <see cref="IDisposable"/> that resets the value of this variable to <see cref="DefaultValue"/>.</returns>
        public IDisposable SetValue(T newValue)
        {
            // The previous value is not saved. Disposing always restores DefaultValue, so inside
            // nested SetValue scopes the inner dispose also clears the outer value.
            Value = newValue;

            return new ResetValue(this);
        }

        /// <summary>Tries to set the value of this variable for the current scope.</summary>
        /// <param name="newValue">The new value of this instance.</param>
        /// <returns>If this instance has been set or the <paramref name="newValue"/> is equal to <see cref="DefaultValue"/>, null; otherwise an <see cref="IDisposable"/> that resets the value of this variable to <see cref="DefaultValue"/>.</returns>
        public IDisposable TrySetValue(T newValue)
        {
            // A null result works in a using statement. Only the scope that actually changed the
            // value resets it, which avoids the nested-reset problem that SetValue has.
            return IsSet || EqualityComparer<T>.Default.Equals(newValue, DefaultValue) ? null : SetValue(newValue);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{GetType().GetDisplayName()} {Name}: Value={Value}, IsSet={IsSet}";
        }

        /// <summary>Resets the value of this instance to <see cref="DefaultValue"/>.</summary>
        protected virtual void Reset() => Value = DefaultValue;

        private sealed class ResetValue : IDisposable
        {
            private ScopedVariable<T> _variable;

            /// <summary>Initializes a new instance of the <see cref="ResetValue"/> class.</summary>
            /// <param name="variable">The variable.</param>
            public ResetValue(ScopedVariable<T> variable)
            {
                _variable = variable;
            }

            public void Dispose()
            {
                // A second Dispose does nothing, because the reference is dropped after the first
                // reset.
                if (_variable != null)
                {
                    _variable.Reset();
                    _variable = null;
                }
            }
        }
    }
}
