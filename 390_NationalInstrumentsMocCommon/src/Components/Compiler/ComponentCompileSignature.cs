using System;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Defines a serializable signature for a component compile. Carries extra values on top of
    /// the <see cref="NationalInstruments.Compiler.CompileSignature"/>.
    /// </summary>
    [Serializable]
    public class ComponentCompileSignature : NationalInstruments.Compiler.CompileSignature
    {
        // Used for Component Specific Customized Code Instrumentation
        internal string ComponentSubtypeIdentifier { get; }

        /// <summary>
        /// Constructor for ComponentCompileSignature.
        /// </summary>
        /// <param name="componentName">Subtype of component being compiled. Will be passed to ComponentSubtype.GetCompileSpecification.</param>
        /// <param name="componentSubtypeIdentifier">Used by Components To Build Component Specific Customized Code Instrumentation.</param>
        public ComponentCompileSignature(CompilableDefinitionName componentName, string componentSubtypeIdentifier) :
            base(
                componentName,
                Enumerable.Empty<NationalInstruments.Compiler.CompileSignatureParameter>(),
                NationalInstruments.Dfir.Reentrancy.Unknown,
                false,
                false,
                ThreadAffinity.User,
                false,
                false,
                ExecutionPriority.Normal,
                System.Runtime.InteropServices.CallingConvention.StdCall)
        {
            // An empty identifier is rejected because it becomes part of equality and hashing; a
            // null value would throw in GetHashCode.
            Verifier.VerifyArgumentIsNotNullOrEmpty(componentSubtypeIdentifier, nameof(componentSubtypeIdentifier));
            ComponentSubtypeIdentifier = componentSubtypeIdentifier;
        }

        /// <summary>
        /// Initializes a new instance of ComponentCompileSignature class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The System.Runtime.Serialization.SerializationInfo that holds the serialized
        /// object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The System.Runtime.Serialization.StreamingContext that contains contextual
        /// information about the source or destination.
        /// </param>
        protected ComponentCompileSignature(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key matches the one added in GetObjectData; renaming either breaks
            // round-tripping.
            ComponentSubtypeIdentifier = info.GetString("ComponentSubtypeIdentifier");
        }

        /// <summary>
        /// Implementation of ISerializable.GetObjectData.
        /// </summary>
        /// <param name="info">The serialization information object.</param>
        /// <param name="context">The seraization context.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ComponentSubtypeIdentifier", ComponentSubtypeIdentifier);
        }

        /// <summary>
        /// Helper method to compare fields of this signature with another.
        /// </summary>
        /// <param name="other">The signature to compare with.</param>
        /// <returns>True if the non-method fields of this signature equal the corresponding fields of the other signature.</returns>
        protected override bool EqualsFields(NationalInstruments.Compiler.CompileSignature other)
        {
            // Different concrete types never compare equal, even with identical base fields.
            if (!(other is ComponentCompileSignature sig))
                return false;

            // Equal signatures have equal identifiers, which keeps this consistent with the hash
            // below.
            return base.EqualsFields(other)
                && ComponentSubtypeIdentifier == sig.ComponentSubtypeIdentifier;
        }

        /// <summary>
        /// Serves as the component signature hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current component signature.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065: DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "This is to comply with .Net Coding Guidelines w.r.t GetHashCode.")]
        public override int GetHashCode()
        {
            // The identifier goes into the hash so that signatures differing only by subtype go
            // into different buckets.
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), ComponentSubtypeIdentifier.GetHashCode());
        }
    }
}
