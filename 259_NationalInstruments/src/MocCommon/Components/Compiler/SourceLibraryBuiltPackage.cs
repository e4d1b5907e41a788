/*
 * Holds the result of compiling a source library: its runtime identity, its target name and a map
 * from each member name to its overriding model definition type. It carries no binary and no
 * dependencies and always reports itself valid. The Token is assigned after construction and is
 * saved with the other three values when serialized.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    [Serializable]
    public class SourceLibraryBuiltPackage : IBuiltPackage, ISerializable
    {
        /// <inheritdoc />
        public SourceLibraryBuiltPackage(IRuntimeEntityIdentity identity,
            QualifiedName targetIdentity,
            Dictionary<QualifiedName, BindingKeyword> memberModelDefinitionTypeMap)
        {
            RuntimeEntityIdentity = identity;
            TargetIdentity = targetIdentity;
            MemberModelDefinitionTypesMap = memberModelDefinitionTypeMap;
        }

        /// <summary>
        /// Deserialization constructor; the keys it reads must match the ones GetObjectData writes,
        /// or GetValue fails for a missing name.
        /// </summary>
        protected SourceLibraryBuiltPackage(SerializationInfo info, StreamingContext context)
        {
            RuntimeEntityIdentity = DeserializeValue<IRuntimeEntityIdentity>(info, "RuntimeEntityIdentity");
            TargetIdentity = DeserializeValue<QualifiedName>(info, "TargetIdentity");
            Token = DeserializeValue<BuiltPackageToken>(info, "Token");
            MemberModelDefinitionTypesMap = DeserializeValue<Dictionary<QualifiedName, BindingKeyword>>(info, "MemberModelDefinitionTypesMap");
        }

        /// <summary>
        /// Reads the named value and casts it to T, so a stored value of another type throws on the
        /// cast.
        /// </summary>
        private static T DeserializeValue<T>(SerializationInfo info, string name)
        {
            return (T)info.GetValue(name, typeof(T));
        }

        /// <inheritdoc />
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("RuntimeEntityIdentity", RuntimeEntityIdentity);
            info.AddValue("TargetIdentity", TargetIdentity);
            // Token is written even though the public constructor never sets it, so a package
            // serialized before assignment stores its default.
            info.AddValue("Token", Token);
            info.AddValue("MemberModelDefinitionTypesMap", MemberModelDefinitionTypesMap);
        }

        /// <inheritdoc />
        public byte[] GetBinary()
        {
            // A source library package produces no executable binary, so there is nothing to
            // return.
            return null;
        }

        /// <inheritdoc />
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            return Enumerable.Empty<IRuntimeEntityIdentity>();
        }

        /// <inheritdoc />
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

        /// <inheritdoc />
        public BuiltPackageToken Token { get; set; }

        /// <inheritdoc />
        public QualifiedName TargetIdentity { get; }

        /// <inheritdoc />
        public bool IsPackageValid => true;

        /// <summary>
        /// Gets a mapping between all member names (including overloaded GType member functions) to their overriding model definition types.
        /// </summary>
        public Dictionary<QualifiedName, BindingKeyword> MemberModelDefinitionTypesMap { get; }
    }
}
