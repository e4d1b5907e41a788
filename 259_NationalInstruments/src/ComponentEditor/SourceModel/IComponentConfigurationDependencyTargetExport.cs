using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>Dependency target export for changes inside a ComponentConfiguration.</summary>
    public interface IComponentConfigurationDependencyTargetExport : IDependencyTargetExport
    {
        /// <summary>The export scope for this export.</summary>
        IQualifiedScope Scope { get; }

        /// <summary>The configuration for this target.</summary>
        ComponentConfiguration ComponentConfiguration { get; }

        /// <summary>The name of the configuration for this target.</summary>
        string ConfigurationName { get; }

        /// <summary>The <see cref="IComponentSubtype"/> of this configuration.</summary>
        IComponentSubtype ComponentSubtype { get; }

        /// <summary>Lists all the envoys that are exported explicitly by users.</summary>
        IEnumerable<QualifiedName> TopLevelEnvoys { get; }

        /// <summary>Lists all the envoys that are exported, either implicitly or explicitly.</summary>
        IEnumerable<QualifiedName> ExportedEnvoys { get; }

        /// <summary>
        /// Lists all the envoys in the ExportedEnvoys set that can never be excluded from this component target.
        /// </summary>
        IEnumerable<QualifiedName> AlwaysIncludedEnvoys { get; }
    }
}
