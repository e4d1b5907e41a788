/*
 * Pairs a caller's compile specification with one dependency it holds, for use as a hash-set
 * element. Two instances are equal only when both parts are equal, and the hash combines both
 * parts, so the same dependency held by two different callers is kept as two distinct entries.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;

namespace NationalInstruments.Compiler
{

    /// <summary>
    /// Contains the information that was used to create a <see cref="NationalInstruments.Dfir.DfirDependency"/>
    /// </summary>
    internal struct DependerAndDependency: IEquatable<DependerAndDependency>
    {
        public DependerAndDependency(CompileSpecification depender, DfirDependency dependency)
        {
            Depender = depender;
            Dependency = dependency;
        }

        public CompileSpecification Depender { get; }
        public DfirDependency Dependency { get; }

        /// <inheritdoc/>
        public bool Equals(DependerAndDependency other)
        {
            // The static Equals overload compares the dependencies by value and returns true when
            // both are null, without calling a method on a null instance.
            return Depender.Equals(other.Depender) && Equals(Dependency, other.Dependency);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(Depender.GetHashCode(), Dependency.GetHashCode());
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            return obj is DependerAndDependency && Equals((DependerAndDependency)obj);
        }

        public static bool operator ==(DependerAndDependency left, DependerAndDependency right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DependerAndDependency left, DependerAndDependency right)
        {
            return !left.Equals(right);
        }
    }
}
