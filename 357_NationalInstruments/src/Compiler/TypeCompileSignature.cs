using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Compilable signature that can compile non-invokable items that have types associated with them.
    /// This includes variables, constants and types.
    /// </summary>
    [Serializable]
    public class TypeCompileSignature : CompileSignature, IEquatable<TypeCompileSignature>
    {
        private ValriTor _typeSignature;

        /// <summary>
        /// Initializes an instance of type <see cref="TypeCompileSignature"/>
        /// </summary>
        /// <param name="type">The type that is the signature</param>
        /// <param name="name">The name of the structural definition being compiled</param>
        /// <param name="componentName">The component that owns this item if any</param>
        /// <param name="threadAffinity">The thread affinity</param>
        /// <param name="callingConvention">The calling convention</param>
        protected TypeCompileSignature(ValriTor type, string name, string componentName, ThreadAffinity threadAffinity, System.Runtime.InteropServices.CallingConvention callingConvention) : base (name, componentName, null, Reentrancy.Stateless, false, false, threadAffinity, false, false, ExecutionPriority.Normal, callingConvention)
        {
            // An unset type is rejected, since it would be the whole signature.
            Verifier.Verify(type, !type.IsUnset(), ExceptionGenerator.Argument, nameof(type));
            _typeSignature = type;
        }

        /// <summary>
        /// Initializes an instance of type <see cref="TypeCompileSignature"/>
        /// </summary>
        /// <param name="type">The type that is the signature</param>
        /// <param name="name">The name of the structural definition being compiled</param>
        public TypeCompileSignature(ValriTor type, CompilableDefinitionName name)
            : this(type, name.DfirRootNameToRuntimeString(), name.OwningComponentRuntimeName, ThreadAffinity.SameAsCaller, System.Runtime.InteropServices.CallingConvention.Winapi)
        { }

        /// <summary>
        /// Gets the signature type for invokable compilables.
        /// </summary>
        public override ValriTor SignatureType => _typeSignature;

        /// <summary>
        /// Determines whether the two TypeCompileSignatures are equal.
        /// </summary>
        /// <param name="other">The other CompileSignature to test.</param>
        /// <returns>True if the CompileSignatures are equal.</returns>
        public bool Equals(TypeCompileSignature other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // This also compares the base fields; EqualsFields compares only the type.
            return base.Equals(other) && SignatureType.Equals(other.SignatureType);
        }

        /// <summary>
        /// Determines whether the two TypeCompileSignatures are equal.
        /// </summary>
        /// <param name="obj">The other CompileSignature to test.</param>
        /// <returns>True if the CompileSignatures are equal.</returns>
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
            // Exact runtime type match is required, so a derived signature never equals its base
            // one, which keeps Equals symmetric.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TypeCompileSignature)obj);
        }

        /// <summary>
        /// Computes hash code for the signature.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Multiplying by 397, an odd prime, mixes the base hash before the XOR, so swapped
            // values rarely collide. Equal signatures have equal types and base fields, so their
            // hashes agree.
            return (base.GetHashCode() * 397 ) ^ SignatureType.GetHashCode();
        }

        /// <summary>
        /// Checks if two CompileSignatures are the same.
        /// </summary>
        /// <param name="left">Left compile signature.</param>
        /// <param name="right">Right compile signature.</param>
        /// <returns>True if the compile signatures are equal, otherwise False.</returns>
        public static bool operator ==(TypeCompileSignature left, TypeCompileSignature right)
        {
            // The static object.Equals handles nulls: two nulls are equal, one null is not, and
            // otherwise the virtual Equals is called.
            return Equals(left, right);
        }

        /// <summary>
        /// Checks if two CompileSignatures are different.
        /// </summary>
        /// <param name="left">Left compile signature.</param>
        /// <param name="right">Right compile signature.</param>
        /// <returns>True if the compile signatures are different, otherwise False.</returns>
        public static bool operator !=(TypeCompileSignature left, TypeCompileSignature right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Determines whether the two invokable compile signatures are equal.
        /// </summary>
        /// <param name="other">The other CompileSignature to test.</param>
        /// <returns></returns>
        protected override bool EqualsFields(CompileSignature other)
        {
            if (other is TypeCompileSignature otherTypeSignature)
            {
                return SignatureType.Equals(otherTypeSignature.SignatureType);
            }
            return false;
        }

        /// <summary>
        /// Logical constructor for deserialization
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected TypeCompileSignature(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The keys must match those written in GetObjectData; the type id and XML together
            // rebuild the ValriTor.
            _typeSignature = CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(info.GetString("TypeSignatureXml"), info.GetString("TypeSignatureId"), context);
        }

        /// <summary>
        /// Serializes the type specific information of this signature
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            var serializationInfoForSingleType = CompileCacheSolvaNiaerializationHelpers.GetSerializationInformationForSingleType(SignatureType, context);
            // The type is stored as an id plus an XML table, not as an ValriTor object graph.
            info.AddValue("TypeSignatureId", serializationInfoForSingleType.TypeId);
            info.AddValue("TypeSignatureXml", serializationInfoForSingleType.SolvaNiaSerializedAsXml);
        }
    }
}
