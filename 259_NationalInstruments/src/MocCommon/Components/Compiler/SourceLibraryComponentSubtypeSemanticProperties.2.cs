using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// <para>
    /// A class containing remotable properties for the SourceLibraryComponentSubtype and methods for querying aspects of how the
    /// SourceLibraryComponentSubtype can behave.  These remotable properties have synchronous access and can be referenced from
    /// the remote domain.
    /// </para>
    /// <para>
    /// This class is meant to be only for querying semantic properties about the
    /// component subtype.
    /// </para>
    /// </summary>
    public sealed class SourceLibraryComponentSubtypeSemanticProperties : ComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// The names of the platforms that this component subtype supports.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new string[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
            ComponentSubtypePlatformTypeConstants.RealTimePlatform,
            ComponentSubtypePlatformTypeConstants.FpgaPlatform,
            ComponentSubtypePlatformTypeConstants.VireoPlatform,
        };

        /// <summary>
        /// Gets the localized display name of the component subtype.
        /// </summary>
        public override string ComponentSubtypeDisplayName => LocalizedStrings.SourceLibraryComponentSubtype_DisplayName;

        /// <summary>
        /// <para>
        /// Gets whether a component of this subtype can be a top-level component, always required to be only 0 or 1
        /// top-level components during build.
        /// </para>
        /// </summary>
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.Zero;

        /// <summary>
        /// <para>
        /// Gets whether a component of this subtype can be exported, either a component must be exported or not.
        /// </para>
        /// </summary>
        public override ComponentCardinality ExportCardinality => ComponentCardinality.ZeroOrMore;

        /// <summary>
        /// Gets the names of the platforms that this component subtype can run on.
        /// </summary>
        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        /// <summary>
        /// <para>
        /// Returns whether <see cref="NationalInstruments.Dfir.Diagram.DiagramSource.SourceProtection"/> should be used
        /// to protect diagram source in top level components unconditionally.
        /// </para>
        /// </summary>
        public override bool CanDiagramsBeProtected => true;

        /// <summary>
        /// <para>
        /// Specifies whether this component subtype can export definitions of the given model definition type.
        /// </para>
        /// </summary>
        /// <param name="modelDefinitionType">Specifies the type of model definition to export.</param>
        /// <returns>Always true.</returns>
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            // Don't check category
            return true;
        }

        /// <summary>
        /// <para>
        /// Specifies whether a definition of the given model definition type can be top-level in this component subtype.
        /// </para>
        /// </summary>
        /// <param name="modelDefinitionType">Specifies the type of model definition to check.</param>
        /// <returns>False, since component subtype is not top-level</returns>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            // Source libraries are never top level, matching a top-level cardinality of Zero.
            return false;
        }

        /// <summary>
        /// Returns whether the provided modeling definition can be always included when creating a component of this type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type to check.</param>
        /// <returns>Any file can be always included in a SourceLibrary.</returns>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            // Every model definition type may be always included, including menu definitions,
            // unlike Application and GLL components.
            return true;
        }
    }
}
