using System.Collections.Generic;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Protected interface for the Component Subtype semantic properties model.
    /// </summary>
    public sealed class ApplicationComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// Applications build only for the host and real-time platforms. Nothing may be exported
        /// even though ExportCardinality allows many. A definition may be top-level when its local
        /// name contains the VirtualInstrument type name, a substring match. At most one top-level
        /// definition is allowed. Every definition type except the MenuDefinition keyword may be
        /// always included.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
            ComponentSubtypePlatformTypeConstants.RealTimePlatform,
        };

        /// <summary>
        /// Returns its component subtype displayname.
        /// </summary>
        public override string ComponentSubtypeDisplayName => LocalizedStrings.ApplicationComponentSubtype_DisplayName;

        /// <summary>
        /// Returns cardinality for top level node.
        /// </summary>
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.OneOrLess;

        /// <summary>
        /// Returns cardinality for exported node (if any).
        /// </summary>
        public override ComponentCardinality ExportCardinality => ComponentCardinality.ZeroOrMore;

        /// <summary>
        /// Gets the list of platforms that match a user-provided whitelist.
        /// </summary>
        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        /// <summary>
        /// Returns if its maybe exported model definition can be exported.
        /// </summary>
        public override bool CanBeExported(BindingKeyword modelDefinitionType) => false;

        /// <summary>
        /// Returns if its maybe top level model definition can be top level.
        /// </summary>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType) => 
            modelDefinitionType.LocalName.Contains("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument");

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for Application component type.
        /// </summary>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType) =>
            modelDefinitionType != "{http://www.ni.com/PanelCommon}MenuDefinition";
    }
}
