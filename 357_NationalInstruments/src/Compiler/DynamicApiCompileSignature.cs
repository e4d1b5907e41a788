using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A compile signature that is used only for dynamic API definitions.
    /// </summary>
    [Serializable]
    public sealed class DynamicApiCompileSignature : CompileSignature, IEquatable<DynamicApiCompileSignature>
    {
        /// <summary>
        /// Primary constructor for <see cref="DynamicApiCompileSignature"/> objects.
        /// </summary>
        public DynamicApiCompileSignature(CompilableDefinitionName name)
            : base(name, Enumerable.Empty<CompileSignatureParameter>(), Reentrancy.None, false, false, ThreadAffinity.Standard, false, false, ExecutionPriority.Normal, CallingConvention.StdCall)
        {
        }

        #region IEquatable<CompileSignature> Members

        /// <summary>
        /// Returns true if this instance equals provided instance.
        /// </summary>
        public bool Equals(DynamicApiCompileSignature other)
        {
            // Full recursion on all members except name is performed thanks to the Equals override
            // which always does so.  This is by design- equals is global in this respect.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return base.Equals(other);
        }

        #endregion

        #region Object Method Overrides

        /// <summary>
        /// Returns true if obj is a CompileSignature and obj's fields are equal to this instance's fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DynamicApiCompileSignature)obj);
        }

        /// <summary>
        /// Gets a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplied so that a matching base signature hashes differently here; equal objects
            // still get equal hashes.
            return base.GetHashCode() * 397;
        }

        /// <summary>
        /// Returns true if left is equal to right.
        /// </summary>
        public static bool operator ==(DynamicApiCompileSignature left, DynamicApiCompileSignature right)
        {
            // The static object.Equals handles null on either side and then calls the override, so
            // operands are not compared by reference alone.
            return Equals(left, right);
        }

        /// <summary>
        /// Returns true if left is not equal to right.
        /// </summary>
        public static bool operator !=(DynamicApiCompileSignature left, DynamicApiCompileSignature right)
        {
            return !Equals(left, right);
        }

        #endregion Object Method Overrides

        #region Serialization Constructor and Methods

        /// <summary>
        /// ISerializable constructor.
        /// </summary>
        private DynamicApiCompileSignature(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Serialization Constructor and Methods
    }
}
