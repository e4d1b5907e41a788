using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Represents a call into a clone of another VI.
    /// </summary>
    [DebuggerDisplay("CallStackEntry: VIName={VIName}, CloneNumber={CloneNumber}, CallerIdentifier={CallerIdentifier}")]
    public struct CallStackEntry : IEquatable<CallStackEntry>
    {
        /// <summary>
        /// Creates a new <see cref="CallStackEntry"/> instance.
        /// </summary>
        /// <param name="viName">The name of the called VI</param>
        /// <param name="callerIdentifier">Identifier of the call site</param>
        /// <param name="cloneNumber">
        /// The number of the clone being called into, or -1 for a VI main call.
        /// 0 for non reentrant VIs.
        /// </param>
        /// <param name="compiledOwningComponentRuntimeName">Compiled owning component runtime name for the VI.</param>
        public CallStackEntry(
            string viName,
            string callerIdentifier,
            int cloneNumber,
            string compiledOwningComponentRuntimeName)
        {
            // Null arguments become empty strings, so an entry built with a null name equals one
            // built with an empty name.
            VIName = viName ?? string.Empty;
            CallerIdentifier = callerIdentifier ?? string.Empty;
            CloneNumber = cloneNumber;
            CompiledOwningComponentRuntimeName = compiledOwningComponentRuntimeName ?? string.Empty;
        }

        /// <summary>
        /// The identifier of the call site that resulted in this entry being added to the stack.
        /// </summary>
        public string CallerIdentifier { get; }

        /// <summary>
        /// The name of the called VI.
        /// </summary>
        public string VIName { get; }

        /// <summary>
        /// Returns the compiled owning component runtime name for the instance.
        /// </summary>
        public string CompiledOwningComponentRuntimeName { get; }

        /// <summary>
        /// The clone number that is being called into, or -1 for a VI main call.
        /// </summary>
        public int CloneNumber { get; }

        /// <inheritdoc />
        public bool Equals(CallStackEntry other)
        {
            // The comparison is ordinal and case-sensitive, and all four fields must match. Calls
            // into the same VI with different clone numbers, for example 0 and 3, are different
            // entries.
            return string.Equals(CallerIdentifier, other.CallerIdentifier, StringComparison.Ordinal) &&
                   string.Equals(VIName, other.VIName, StringComparison.Ordinal) &&
                   string.Equals(CompiledOwningComponentRuntimeName, other.CompiledOwningComponentRuntimeName, StringComparison.Ordinal) &&
                   (CloneNumber == other.CloneNumber);
        }

        /// <inheritdoc />
        public override bool Equals([NotNullWhen(true)] object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            // This is false for a boxed value of any other type. A boxed CallStackEntry falls
            // through to the typed comparison.
            return (obj is CallStackEntry) && Equals((CallStackEntry)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The ?. guards cover default(CallStackEntry), which skips the constructor and leaves
            // the strings null. The fields used here match those in Equals, so equal entries hash
            // equal.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(
               HashCodeHelper.CombineHashCodes(CallerIdentifier?.GetHashCode(), VIName?.GetHashCode()),
               CloneNumber), CompiledOwningComponentRuntimeName?.GetHashCode());
        }

        /// <inheritdoc />
        public static bool operator ==(CallStackEntry left, CallStackEntry right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(CallStackEntry left, CallStackEntry right)
        {
            return !left.Equals(right);
        }
    }
}
