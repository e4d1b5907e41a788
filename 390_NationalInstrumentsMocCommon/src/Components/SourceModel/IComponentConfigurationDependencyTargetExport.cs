using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides support for component dependency discovery.
    /// </summary>
    [Obsolete("IComponentConfigurationDependencyTargetExport is unused. Use ComponentDefinitionCacheService instead.", false)]
    public interface IComponentConfigurationDependencyTargetExport : IDependencyTargetExport
    {
        /// <summary>
        /// Gets the scope associated with dependency pool.
        /// </summary>
        IQualifiedScope Scope { get; }

        /// <summary>
        /// Gets the <see cref="ComponentConfiguration"/> of the dependency target.
        /// </summary>
        ComponentConfiguration ComponentConfiguration { get; }

        /// <summary>
        /// Gets the name of the configuration.
        /// </summary>
        string ConfigurationName { get; }

        /// <summary>
        /// Gets the IComponentSubtype of the dependency target.
        /// </summary>
        IComponentSubtype ComponentSubtype { get; }

        /// <summary>
        /// Gets the envoy information for all the top level members in the component.
        /// This may be null if there are no top level members.
        /// </summary>
        IEnumerable<EnvoyInformation> TopLevelMembers { get; }

        /// <summary>
        /// Gets the envoy information for all the exported members in the component.
        /// </summary>
        IEnumerable<EnvoyInformation> ExportedMembers { get; }

        /// <summary>
        /// Gets the envoy information for all the always included members in the component.
        /// </summary>
        IEnumerable<EnvoyInformation> AlwaysIncludedMembers { get; }
    }
}
