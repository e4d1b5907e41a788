using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class represents the output of the build which can be referenced by other binding targets.
    /// </summary>
    [Serializable]
    public class SourceLibraryBuiltPackage : ExecutionFramework.IBuiltPackage
    {
        /// <summary>
        /// Constructor. Automatically caches the serialized dependencies.
        /// </summary>
        /// <param name="identity">Contains the key information for built package.</param>
        /// <param name="targetIdentity">The target entity vi.</param>
        /// <param name="memberModelDefinitionTypeMap">The represent of component model type map.</param>
        public SourceLibraryBuiltPackage(IRuntimeEntityIdentity identity, string targetIdentity, Dictionary<QualifiedName, BindingKeyword> memberModelDefinitionTypeMap)
        {
            // The map is stored as given, not copied, so later changes by the caller show through
            // this property.
            RuntimeEntityIdentity = identity;
            TargetIdentity = targetIdentity;
            MemberModelDefinitionTypesMap = memberModelDefinitionTypeMap;
        }

        /// <summary>
        /// Gets the contents of the built package.
        /// </summary>
        /// <remarks>Source library binding target doesn't need this method, so return null.</remarks>
        /// <returns>Null.</returns>
        public byte[] GetBinary()
        {
            // Callers must accept a null binary, because this package type never carries built
            // contents.
            return null;
        }

        /// <summary>
        /// Gets the dependencies of the built package.
        /// </summary>
        /// <remarks>Source library binding target doesn't need this method, so return an empty enumerable.</remarks>
        /// <returns>An empty <see cref="IEnumerable{IRuntimeEntityIdentity}"/>.</returns>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // A fresh empty sequence is returned each time, so callers may enumerate it without
            // any null check.
            return Enumerable.Empty<IRuntimeEntityIdentity>();
        }

        /// <summary>
        /// Gets the built package dependencies.
        /// </summary>
        /// <remarks>This property is provided for co-existence with the existing system, which separates out the runtime entity identity from the actual dependencies.</remarks>
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

        /// <summary>
        /// Gets and Sets a token for this package.
        /// </summary>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Gets the name of the file or directory that contains the built file or the content directory associated with this  package instance.
        /// </summary>
        public string TargetIdentity { get; }

        /// <summary>
        /// Gets whether or not the package is valid.
        /// </summary>
        public bool IsPackageValid => true;

        /// <summary>
        /// Gets the MemberModel type map.
        /// </summary>
        public Dictionary<QualifiedName, BindingKeyword> MemberModelDefinitionTypesMap { get; }
    }
}
