using System.Collections.Generic;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Component subtype semantic properties for gll
    /// </summary>
    public sealed class GllComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// Libraries of this kind build only for the host platform and can never be top-level,
        /// since both TopLevelCardinality and CanBeTopLevel forbid it. Exports must exactly equal
        /// the VirtualInstrument or TypeDefinition type names; the application kind uses a
        /// substring match instead. Every definition type except the MenuDefinition keyword may be
        /// always included.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
        };

        /// <summary>
        /// Returns its component subtype displayname.
        /// </summary>
        public override string ComponentSubtypeDisplayName => LocalizedStrings.GLibraryComponentSubtype_DisplayName;

        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier => GLibraryComponentSubtype.Identifier;

        /// <summary>
        /// Returns cardinality for top level node.
        /// </summary>
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.Zero;

        /// <summary>
        /// Returns cardinality for exported node (if any).
        /// </summary>
        public override ComponentCardinality ExportCardinality => ComponentCardinality.ZeroOrMore;

        /// <summary>
        /// Gets the list of platforms that match a user-provided whitelist.
        /// </summary>
        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for GLL component type.
        /// </summary>
        public override bool CanBeExported(BindingKeyword modelDefinitionType) =>
            modelDefinitionType == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" || modelDefinitionType == "NationalInstruments.MocCommon.Modeling.TypeDefinition";

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for GLL component type.
        /// </summary>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType) => false;

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for GLL component type.
        /// </summary>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType) =>
            modelDefinitionType != "{http://www.ni.com/PanelCommon}MenuDefinition";
    }
}
