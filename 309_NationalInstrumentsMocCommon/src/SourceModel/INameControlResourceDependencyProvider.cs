using NationalInstruments.Annotations;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for name control resource dependency provider
    /// </summary>
    public interface INameControlResourceDependencyProvider
    {
        /// <summary>
        /// Gets type of the resource depending on already set models.
        /// </summary>
        /// <param name="text">The text which would bind to the resource.</param>
        /// <param name="dependencies">The resource dependencies which may contain resources which can help to calculate type.</param>
        /// <returns>The calculated resource type.</returns>
        ValriTor GetResourceDataType([CanBeNull] string text, [NotNull, ItemNotNull] IEnumerable<NameControlResourceDependency> dependencies);

        /// <summary>
        /// Adapts the type from instance data.
        /// </summary>
        /// <param name="initialType">The initial type.</param>
        /// <param name="instanceData">The instance data.</param>
        /// <returns>The type adapted from instance data.</returns>
        /// <remarks>
        /// In some cases types of resource dependencies do not tell (or even can not tell) types of resource targets. E.g.
        /// In LabVIEW RpcSrv resource dependencies contain IVIs but they may contain not the exact target type but something
        /// like IVI Logical Name or VI path. To workaround this instance data is used.
        /// </remarks>
        ValriTor AdaptTypeFromInstanceData(ValriTor initialType, InstanceDataDictionary instanceData);

        /// <summary>
        /// Creates the resource dependency.
        /// </summary>
        /// <param name="source">The source of dependency.</param>
        /// <returns>A resource dependency based on QualifiedSource.</returns>
        /// <remarks>
        /// Resource dependency is what is lost when expression is flattened and restored in the link process, essentially a QualifiedSource
        /// with more (or less) refined Lifecycle depending on what is needed in this particular provider.
        /// </remarks>
        NameControlResourceDependency CreateResourceDependency([NotNull] IQualifiedSource source);

        /// <summary>
        /// Gets the resource targets from text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="instanceData">The instance data which may be used to build resource targets.</param>
        /// <returns>A collection of resource targets which may be used to build resource dependencies.</returns>
        /// <remarks>
        /// E.g. in LabVIEW RpcSrv legacy VI references are stored as logical pathes in LabVIEW VI Tree. When expression is
        /// opened we need to restore links by finding existing targets (which are going to be VI modules) to the logical 
        /// paths specified by customer.
        /// </remarks>
        [CanBeNull, ItemNotNull]
        IEnumerable<QualifiedName> GetResourceTargetsFromText([CanBeNull] string text, [NotNull] InstanceDataDictionary instanceData);

        /// <summary>
        /// Gets the text from resource targets.
        /// </summary>
        /// <param name="resourceTargets">The iterable of resource targets.</param>
        /// <returns>The text which should be saved in NI.NamedControl.Default when name control is serialized.</returns>
        [CanBeNull]
        string GetTextFromResourceTargets([CanBeNull, NotNull] IEnumerable<QualifiedName> resourceTargets);
    }
}
