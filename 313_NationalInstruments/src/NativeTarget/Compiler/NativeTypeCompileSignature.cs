using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Signature for a compiled LabVIEW native type
    /// </summary>
    [Serializable]
    public class NativeTypeCompileSignature : TypeCompileSignature, ISupportDynamicApis, ISignatureWithClassRuntimeNameMapping
    {
        /// <summary>
        /// Creates a new type compile signature
        /// </summary>
        /// <param name="type">The type in the signature</param>
        /// <param name="name">The name of the compilable entity in the signature</param>
        /// <param name="apiInformation">Set of APIs called by this compile signature.</param>
        /// <param name="typeToRuntimeName">The class runtime name mapping to copy into the signature</param>
        public NativeTypeCompileSignature(ValriTor type, CompilableDefinitionName name, DynamicApiInformation apiInformation,
            ClassRuntimeNameMapping typeToRuntimeName)
            : base(type, name)
        {
            DynamicApiInformation = apiInformation;
            // The mapping is rebuilt from the argument instead of storing the caller's instance.
            // Equality, hashing and serialization all read this field.
            _classRuntimeNameMapping = new ClassRuntimeNameMapping(typeToRuntimeName);
        }

        /// <summary>
        /// Fills the ClassRuntimeNameMapping class for the given type
        /// </summary>
        internal static ClassRuntimeNameMapping FillClassRuntimeNameMapping(NationalInstruments.Dfir.DfirRoot type,
            ClassRuntimeNameMapping classRuntimeNameMapping)
        {
            // The aggregator starts from a new mapping built from the argument. That new mapping,
            // not the argument, is what gets filled and returned.
            var typeInfoAggregator =
                new NativeSourceBasedTypeInfoAggregator(new ClassRuntimeNameMapping(classRuntimeNameMapping));
            var typeDfirType = NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionDfirRootType(type);
            // A user-defined class is cached under the runtime name from its own compile
            // specification. The ancestor search then starts from its base type. Any other type is
            // searched from the type itself.
            if (typeDfirType.IsUserDefinedClass())
            {
                typeInfoAggregator.CacheClassRuntimeName(typeDfirType, type.CompileSpecification.RuntimeName);
                typeDfirType = typeDfirType.GetBaseType();
            }

            // Each public user-defined class or ancestor found is cached with no explicit runtime
            // name.
            var ancestorClasses = FindPublicUserDefinedClassesAndAncestors.Find(typeDfirType);
            foreach (var baseClass in ancestorClasses)
            {
                typeInfoAggregator.CacheClassRuntimeName(baseClass);
            }
            return typeInfoAggregator.ClassRuntimeNameMapping;
        }

        #region ISignatureWithClassRuntimeNameMapping Members

        /// <summary>
        /// Gets the class runtime name mapping of the signature
        /// </summary>
        public ICopyOnlyClassRuntimeNameMapping SignatureClassRuntimeNameMapping
        {
            get
            {
                return _classRuntimeNameMapping;
            }
        }

        #endregion

        /// <summary>
        /// Gets the set of dynamic APIs in the signature
        /// </summary>
        public DynamicApiInformation DynamicApiInformation { get; }

        /// <summary>
        /// Checks if another NativeTypeCompileSignature is equal to this one
        /// </summary>
        /// <param name="other">The other NativeTypeCompileSignature</param>
        public bool Equals(NativeTypeCompileSignature other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return EqualsFields(other);
        }

        /// <summary>
        /// Checks if an object is equal to this NativeTypeCompileSignature
        /// </summary>
        /// <param name="obj">The object to check for equality</param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact runtime type must match, so a subclass instance never equals a base
            // instance. This keeps equality symmetric.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((NativeTypeCompileSignature)obj);
        }

        /// <summary>
        /// Gets the hash code for a NativeTypeCompileSignature
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the same three parts that EqualsFields compares, so equal signatures
            // hash equal.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    base.GetHashCode(),
                    DynamicApiInformation.GetHashCode()),
                _classRuntimeNameMapping.GetHashCode());
        }

        /// <summary>
        /// Checks if two NativeTypeCompileSignatures are equal
        /// </summary>
        /// <param name="left">The first NativeTypeCompileSignature</param>
        /// <param name="right">The second NativeTypeCompileSignature</param>
        public static bool operator ==(NativeTypeCompileSignature left, NativeTypeCompileSignature right)
        {
            // The static object.Equals returns true for two nulls and false for one null.
            // Otherwise it calls the virtual Equals, so this operator never recurses into itself.
            return Equals(left, right);
        }

        /// <summary>
        /// Checks if two NativeTypeCompileSignatures are not equal
        /// </summary>
        /// <param name="left">The first NativeTypeCompileSignature</param>
        /// <param name="right">The second NativeTypeCompileSignature</param>
        public static bool operator !=(NativeTypeCompileSignature left, NativeTypeCompileSignature right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc />
        protected override bool EqualsFields(CompileSignature other)
        {
            var otherNative = other as NativeTypeCompileSignature;
            // Any other signature type is unequal. Base fields are checked before the API
            // information and the mapping.
            if (otherNative != null && base.EqualsFields(other))
            {
                if (DynamicApiInformation.Equals(otherNative.DynamicApiInformation))
                {
                    return _classRuntimeNameMapping.Equals(otherNative._classRuntimeNameMapping);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a string that represents the current <see cref="NativeTypeCompileSignature"/>.
        /// </summary>
        /// <returns>
        /// The string representation of this compile signature.
        /// </returns>
        public override string ToString()
        {
            // Only the type is printed, so unequal signatures can produce the same text.
            return this.SignatureType.AsFormattedStringSingleLine;
        }

        /// <summary>
        /// Serialization constructor - used for remoting
        /// </summary>
        /// <param name="info">Serialization data</param>
        /// <param name="context">Serialization Context</param>
        protected NativeTypeCompileSignature(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Keys must match the ones written in GetObjectData. The mapping is rebuilt from its
            // own serialized data, not read as an object.
            DynamicApiInformation = (DynamicApiInformation)info.GetValue("DynamicApiInformation", typeof(DynamicApiInformation));
            _classRuntimeNameMapping = ClassRuntimeNameMapping.CreateFromSerializedData(_nativeTypeCompileSignatureClassRuntimeNameMappingDataSerializationId, info);
        }

        /// <summary>
        /// Gets the data from this object that should be serialized
        /// </summary>
        /// <param name="info">Object to contain the information to be serialized</param>
        /// <param name="context">Serialization Context</param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DynamicApiInformation", DynamicApiInformation);
            // The mapping goes out as its serializable data under the constant key, not as the
            // field itself.
            info.AddValue(_nativeTypeCompileSignatureClassRuntimeNameMappingDataSerializationId, _classRuntimeNameMapping.GetSerializableData());
        }

        #region private members

        /// <summary>
        /// Renaming this key makes previously serialized signatures unreadable.
        /// </summary>
        private const string _nativeTypeCompileSignatureClassRuntimeNameMappingDataSerializationId = "_nativeTypeCompileSignatureClassRuntimeNameMapping";

        /// <summary>
        /// Excluded from default serialization because GetObjectData writes it explicitly.
        /// </summary>
        [NonSerialized]
        private readonly ClassRuntimeNameMapping _classRuntimeNameMapping;

        #endregion
    }
}
