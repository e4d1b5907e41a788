using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A simple BuiltPackage which just has the item token, identity, and dependencies
    /// </summary>
    [Serializable]
    public class SourceLibraryBuiltPackage : IBuiltPackage, ISerializable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="identity">The associated RuntimeEntityIdentity</param>
        /// <param name="targetIdentity">The target name</param>
        /// <param name="memberModelDefinitionTypeMap">Mapping of QualifiedName of SourceLibrary members to their model definition type for use in VIPM packaging</param>
        public SourceLibraryBuiltPackage(IRuntimeEntityIdentity identity, QualifiedName targetIdentity, Dictionary<QualifiedName, BindingKeyword> memberModelDefinitionTypeMap)
        {
            // The map is stored by reference, not copied; later changes to the caller's dictionary
            // show up here.
            RuntimeEntityIdentity = identity;
            TargetIdentity = targetIdentity;
            MemberModelDefinitionTypesMap = memberModelDefinitionTypeMap;
        }

        /// <summary>
        /// Serialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SourceLibraryBuiltPackage(SerializationInfo info, StreamingContext context)
        {
            // Every field written in GetObjectData must be read back here under the same name, or
            // deserialization throws.
            RuntimeEntityIdentity = DeserializeValue<IRuntimeEntityIdentity>(info, nameof(RuntimeEntityIdentity));
            TargetIdentity = DeserializeValue<QualifiedName>(info, nameof(TargetIdentity));
            // Token is settable and is not given to the public constructor; it is restored here so
            // a cached package keeps its token.
            Token = DeserializeValue<BuiltPackageToken>(info, nameof(Token));
            MemberModelDefinitionTypesMap = DeserializeValue<Dictionary<QualifiedName, BindingKeyword>>(info, nameof(MemberModelDefinitionTypesMap));
        }

        private static T DeserializeValue<T>(SerializationInfo info, string name)
        {
            // GetValue returns null for a stored null, so the cast gives null for reference types
            // such as Token when it was never set.
            return (T) info.GetValue(name, typeof(T));
        }

        /// <summary/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Property names are used as keys, so renaming a property breaks reading data saved
            // before the rename.
            info.AddValue(nameof(RuntimeEntityIdentity), RuntimeEntityIdentity);
            info.AddValue(nameof(TargetIdentity), TargetIdentity);
            info.AddValue(nameof(Token), Token);
            info.AddValue(nameof(MemberModelDefinitionTypesMap), MemberModelDefinitionTypesMap);
        }

        /// <summary/>
        public byte[] GetBinary()
        {
            // There's no built output
            return null;
        }

        /// <summary/>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // The identities of components don't have any dependencies
            return Enumerable.Empty<IRuntimeEntityIdentity>();
        }

        /// <summary/>
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

        /// <summary/>
        public BuiltPackageToken Token { get; set; }

        /// <summary/>
        public QualifiedName TargetIdentity { get; }

        /// <summary/>
        public bool IsPackageValid { get { return true; } }

        /// <summary>
        /// Maps the QualifiedName of SourceLibrary members to their model definition type in VIPM packages
        /// </summary>
        public Dictionary<QualifiedName, BindingKeyword> MemberModelDefinitionTypesMap { get; }
    }
}
