using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Component subtype semantic properties for SourceLibrary
    /// </summary>
    public sealed class SourceLibraryComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// The base whitelist applies only while the treat-as-library toggle is off. With it on,
        /// IsBuildableOnPlatform accepts only HostPlatform, compares the local name alone and
        /// ignores the whitelist, so RealTimePlatform, FpgaPlatform and VireoPlatform are refused.
        /// Every definition type may be exported and always included, none may be top-level, and
        /// diagrams may be protected, unlike the other kinds.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
            ComponentSubtypePlatformTypeConstants.RealTimePlatform,
            ComponentSubtypePlatformTypeConstants.FpgaPlatform,
            ComponentSubtypePlatformTypeConstants.VireoPlatform,
        };

        /// <summary>
        /// Returns its component subtype displayname.
        /// </summary>
        public override string ComponentSubtypeDisplayName => LocalizedStrings.SourceLibraryComponentSubtype_DisplayName;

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
        /// Returns whether or not the subtype is buildable on a particular platform
        /// </summary>
        /// <param name="platformName">The platform to check if buildable on</param>
        /// <returns>True if buildable on platform; false otherwise.</returns>
        public override bool IsBuildableOnPlatform(XName platformName)
        {
            // In GLL feature toggle mode, we need to override this value to allow building source libraries as GLLs.
            if (FeatureToggles.ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
                return platformName.LocalName == ComponentSubtypePlatformTypeConstants.HostPlatform;
            else return base.IsBuildableOnPlatform(platformName);
        }

        /// <summary>
        /// Returns whether diagrams for this component subtype type are allowed to be protected
        /// </summary>
        public override bool CanDiagramsBeProtected => true;

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for SourceLibrary component type.
        /// </summary>
        public override bool CanBeExported(BindingKeyword modelDefinitionType) => true;

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for SourceLibrary component type.
        /// </summary>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType) => false;

        /// <summary>
        /// Checks if the definition type is a handled whitelisted for SourceLibrary component type.
        /// </summary>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType) => true;
    }
}
