using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{ 
    /// <summary>
    /// Defines the interface for a persistence mechanism for package map files.
    /// </summary>
    interface IPackageMapPersistence
    { 
        /// <summary>
        /// Finds file path mappings to a specific <paramref name="path"/>.
        /// </summary>
        /// <param name="path">The path to lookup.</param>
        /// <returns>An enumeration of paths for the specified path.</returns>
        IEnumerable<string> FindFilePathMappings(LVPath path);

        /// <summary>
        /// Finds primitive ID mappings for a specific primitive ID.
        /// </summary>
        /// <param name="primitiveId">The primitive ID to lookup.</param>
        /// <returns>An enumeration of paths for the specified primitive ID.</returns>
        IEnumerable<string> FindPrimitiveIdMappings(PrimitiveId primitiveId);

        /// <summary>
        /// Finds refnum type mappings for a specific <paramref name="typeQualifiedName"/>.
        /// </summary>
        /// <param name="typeQualifiedName">The refnum type qualified name to lookup.</param>
        /// <returns>An enumeration of paths for the specified refnum type.</returns>
        IEnumerable<string> FindRefnumTypeMappings(QualifiedName typeQualifiedName);

        /// <summary>
        /// Adds a set of mappings associated with a package.
        /// </summary>
        /// <param name="mappingSources">The set of mapping sources.</param>
        /// <param name="package">The package to which the mapping sources should be added.</param>
        void AddMappings(IEnumerable<MappingSource> mappingSources, string package);
    }
}
