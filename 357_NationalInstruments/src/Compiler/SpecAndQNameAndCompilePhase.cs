using NationalInstruments.Core;
using NationalInstruments.Dfir;

using System;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A combination of <see cref="CompilePhase"/> and <see cref="SpecAndQName"/>.
    /// </summary>
    public struct SpecAndQNameAndCompilePhase : IEquatable<SpecAndQNameAndCompilePhase>
    {
        /// <summary>
        /// The <see cref="CompilePhase"/> of this instance.
        /// </summary>
        public CompilePhase Phase { get; }

        /// <summary>
        /// <see cref="SpecAndQName"/> of this instance.  
        /// </summary>
        public SpecAndQName SpecAndQName { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">SpecAndQName of the dependency.</param>
        /// <param name="phase">The CompilePhase of the dependency.</param>
        public SpecAndQNameAndCompilePhase(SpecAndQName name, CompilePhase phase)
        {
            Phase = phase;
            SpecAndQName = name;
        }

        /// <inheritdoc />
        public bool Equals(SpecAndQNameAndCompilePhase other)
        {
            // Both phase and name must match, so the same name in two phases produces two distinct
            // keys.
            return Phase.Equals(other.Phase) && SpecAndQName.Equals(other.SpecAndQName);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is SpecAndQNameAndCompilePhase && Equals((SpecAndQNameAndCompilePhase)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(Phase.GetHashCode(), SpecAndQName.GetHashCode());
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="left">Left side operand.</param>
        /// <param name="right">Right side operand.</param>
        /// <returns>True if 2 dependencies with the same QName and <see cref="CompilePhase"/>; False otherwise.</returns>
        public static bool operator ==(SpecAndQNameAndCompilePhase left, SpecAndQNameAndCompilePhase right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="left">Left side operand.</param>
        /// <param name="right">Right side operand.</param>
        /// <returns>True if 2 dependencies not with the same QName and <see cref="CompilePhase"/>; False otherwise.</returns>
        public static bool operator !=(SpecAndQNameAndCompilePhase left, SpecAndQNameAndCompilePhase right)
        {
            return !left.Equals(right);
        }
    }
}
