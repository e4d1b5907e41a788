/*
 * Wraps a FunctionReentrancy enum value in an immutable object whose equality, hash code and
 * display text all come from that one value. The typed Equals decides equality, and Equals(object)
 * and the two operators lead into it. ToString returns the localized name of the enum member
 * through LocalizationHelpers.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The reentrant property for a function or subVI.
    /// </summary>
    public sealed class LocalizableFunctionReentrancy : IEquatable<LocalizableFunctionReentrancy>
    {
        private readonly FunctionReentrancy _functionReentrancy;

        /// <inheritdoc />
        public bool Equals(LocalizableFunctionReentrancy other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Two distinct instances are equal exactly when they hold the same enum member.
            return _functionReentrancy == other._functionReentrancy;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // A boxed FunctionReentrancy, or an object of any other type, compares unequal.
            return obj is LocalizableFunctionReentrancy && Equals((LocalizableFunctionReentrancy)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Using the enum's integer as the hash keeps equal instances on equal hashes, because
            // two wrappers of the same member always produce the same number.
            return (int)_functionReentrancy;
        }

        /// <summary>
        /// Equals operator.
        /// </summary>
        public static bool operator ==(LocalizableFunctionReentrancy left, LocalizableFunctionReentrancy right)
        {
            // object.Equals(left, right) gives true for two nulls and false when only one is null,
            // so neither operator throws on a null operand before the typed Equals runs.
            return Equals(left, right);
        }

        /// <summary>
        /// Not equals operator.
        /// </summary>
        public static bool operator !=(LocalizableFunctionReentrancy left, LocalizableFunctionReentrancy right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Gets the reentrancy.
        /// </summary>
        public FunctionReentrancy Reentrancy
        {
            get
            {
                return _functionReentrancy;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizableFunctionReentrancy"/> class.
        /// </summary>
        public LocalizableFunctionReentrancy(FunctionReentrancy reentrancy)
        {
            _functionReentrancy = reentrancy;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return LocalizationHelpers.GetLocalizedEnumString<FunctionReentrancy>(_functionReentrancy);
        }
    }
}
