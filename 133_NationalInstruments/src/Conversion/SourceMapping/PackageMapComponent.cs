using Foundation;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents a component that contributes entries to a package map.
    /// </summary>
    public interface IPackageMapComponent
    {
        /// <summary>
        /// Finds the set of mappings registered for a given path.
        /// </summary>
        /// <param name="sourcePath">The path to find mappings for.</param>
        /// <returns>The set of retargetable paths mapped to the path.</returns>
        IEnumerable<string> FindSourcePathMappings(LVPath sourcePath);

        /// <summary>
        /// Find the set of retargetable paths mapped for the given type.
        /// </summary>
        /// <remarks>
        /// The resulting set of paths need not mandate that qualifed name it's found at is the source, as the
        /// specified <paramref name="qualifiedName"/> may be assigned to multiple paths at runtime due to
        /// conditional dependencies.
        ///
        /// The qualified name cannot be provided as a strict pair, as we cannot currently ensure retargetable path
        /// uniqueness. The qualified name provided is used to reverse map and find all mapped paths which produce
        /// a qualified name with the same name as the one here. This may result in many mappings to be returned.
        /// </remarks>
        IEnumerable<string> FindQualifiedNameMappings(QualifiedName qualifiedName);

        /// <summary>
        /// Find the set of retargetable paths mapped for the given primitive.
        /// </summary>
        /// <remarks>
        /// This behaves similarly to <see cref="FindQualifiedNameMappings(QualifiedName)">FindQualifiedNameMappings</see>,
        /// in that it may return multiple results for a single <paramref name="sourcePrimitiveId"/>.
        /// </remarks>
        /// <param name="sourcePrimitiveId">The <see cref="PrimitiveId"/> of a node to find retargetable paths for.</param>
        /// <returns>The set of retargetable paths mapped to the path.</returns>
        IEnumerable<string> FindSourcePrimitiveIdMappings(PrimitiveId sourcePrimitiveId);
    }

    /// <summary>
    /// MEF metadata view for a PackageMap.
    /// </summary>
    [Preserve(AllMembers = true)]
    [MetadataViewImplementation(typeof(PackageMapComponentMetadataView))]
    public interface IPackageMapComponentMetadata
    {
        /// <summary>
        /// The set of source paths rooted by a path in this component.
        /// </summary>
        [DefaultValue(null)]
        IEnumerable<string> RootSourcePaths { get; }
        
        /// <summary>
        /// The set of qualified names rooted in a subpackage path in this component.
        /// </summary>
        [DefaultValue(null)]
        IEnumerable<QualifiedName> SourceQualifiedNames { get; }

        /// <summary>
        /// The set of primitive IDs rooted in a subpackage path in this component.
        /// </summary>
        [DefaultValue(null)]
        IEnumerable<PrimitiveId> SourcePrimitiveIds { get; }

        /// <summary>
        /// Whether or not this component is from an installed package.
        /// </summary>
        bool FromInstalledPackage { get; }

        /// <summary>
        /// The file path this component originated from.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// A package reference identifying the package in the source package database.
        /// </summary>
        string PackageReference { get; }
    }
}
