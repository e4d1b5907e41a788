using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains a value and a Seal() method that marks it as read-only.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    [Serializable]
    public struct SealableValue<T>: IEquatable<SealableValue<T>>
    {
        /// <summary>
        /// As a struct, every copy gets its own value and seal state; sealing one copy does not
        /// seal the others.
        /// </summary>
        private T _value;
        private readonly AutoSealOptions _autoSealOptions;

        /// <summary>
        /// Construct a SealableValue
        /// </summary>
        /// <param name="options">Policies to enable</param>
        public SealableValue(AutoSealOptions options)
        {
            _value = default;
            _autoSealOptions = options;
            IsSealed = false;
        }

        /// <summary>
        /// Makes the value read-only.
        /// </summary>
        public void Seal()
        {
            IsSealed = true;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <exception cref="InvalidOperationException">The value cannot be changed because Seal() was called.</exception>
        public T Value
        {
            get
            {
                // With SealOnFirstRead, even a read seals the value, so a getter call changes the
                // state.
                if (_autoSealOptions.HasFlag(AutoSealOptions.SealOnFirstRead))
                {
                    Seal();
                }

                return _value;
            }
            set
            {
                if (IsSealed)
                {
                    // Writing the same value after sealing is allowed and does nothing; only a
                    // different value throws.
                    if (!EqualityComparer<T>.Default.Equals(_value, value))
                    {
                        throw new InvalidOperationException("Cannot set Value because Seal() was called.");
                    }
                    return;
                }

                _value = value;
                // Sealing happens after the store, so the first write still takes effect.
                if (_autoSealOptions.HasFlag(AutoSealOptions.SealOnFirstWrite))
                {
                    Seal();
                }
            }
        }

        /// <summary>
        /// Returns a bool indicating whether Seal() has been called.
        /// </summary>
        public bool IsSealed { get; private set; }

        /// <summary>
        /// Returns a bool indicating whether the sealed state, the values and the options are equal.
        /// </summary>
        public bool Equals(SealableValue<T> other)
        {
            // Two wrappers with equal values are still unequal if only one is sealed or their
            // options differ.
            return IsSealed.Equals(other.IsSealed) && EqualityComparer<T>.Default.Equals(_value, other._value) && _autoSealOptions.Equals(other._autoSealOptions);
        }

        /// <summary>
        /// Gets the hash code of the sealed state combined with the current value.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, so equal instances hash the same.
            return HashCodeHelper.CombineHashCodes(IsSealed.GetHashCode(), EqualityComparer<T>.Default.GetHashCode(_value), _autoSealOptions.GetHashCode());
        }

        /// <summary>
        /// Returns a bool indicating whether the object parameter is a SealableValue with the same sealed state, value and options.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if(obj is SealableValue<T> sealableValue)
            {
                return Equals(sealableValue);
            }

            return false;
        }

        /// <summary>
        /// Returns a bool indicating whether both SealableValues have the same sealed state, value and options.
        /// </summary>
        public static bool operator ==(SealableValue<T> x, SealableValue<T> y)
        {
            return x.Equals(y);
        }

        /// <inheritdoc/>
        public static bool operator !=(SealableValue<T> x, SealableValue<T> y)
        {
            return !x.Equals(y);
        }
    }
}
