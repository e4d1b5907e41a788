using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Semantic properties for LibraryComponentSubtype
    /// </summary>
    public sealed class LibraryComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// Only the host platform is reported buildable by IsBuildableOnPlatform, so listing
        /// real-time, FPGA and Vireo here widens what the base class accepts without making the
        /// library buildable on those targets.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
            ComponentSubtypePlatformTypeConstants.RealTimePlatform,
            ComponentSubtypePlatformTypeConstants.FpgaPlatform,
            ComponentSubtypePlatformTypeConstants.VireoPlatform,
        };

        /// <summary>
        /// Gets a value indicating whether diagrams can be protected
        /// </summary>
        public override bool CanDiagramsBeProtected => true;

        /// <summary>
        /// Gets the cardinality for instances of this element within other elements
        /// </summary>
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.Never;

        /// <summary>
        /// Gets the cardinality for instances of this element within File Exports
        /// </summary>
        public override ComponentCardinality ExportCardinality => ComponentCardinality.ZeroOrMore;

        /// <summary>
        /// Gets the list of platforms this component subtype can build on
        /// </summary>
        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        /// <summary>
        /// Checks if this element can be exported as a component shipped to somebody else, such as a CodeGen Plugin Component or a G Library Component
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type</param>
        /// <returns>True if the element can be exported (e.g. a Packed Project Library), false otherwise (e.g. a Standard Library).</returns>
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            // The G Library can be exported in any format.
            return true;
        }

        /// <summary>
        /// Checks if this component definition can be top-level (i.e. the main definition) for a file export
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type</param>
        /// <returns>True if this component definition element can be "main" in a file export, false otherwise.</returns>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            //Libraries do not define an entry point and so cannot be top level
            return false;
        }

        /// <summary>
        /// Checks if this element can be included as a file in file exports, without necessarily being referenced by any other file export item
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type</param>
        /// <returns>True if the element can be exported as something that doesn't have to be required by other elements, false otherwise</returns>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            // Returning true lets a library be included in a file export on its own, since it has
            // no entry point that another item would need to reference.
            return true;
        }

        /// <summary>
        /// Gets the display name of component subtype.
        /// </summary>
        public override string ComponentSubtypeDisplayName
        {
            get
            {
                // The display name depends on a feature toggle, so it may change between sessions;
                // anything that persists or compares subtypes should use
                // ComponentSubtypeIdentifier instead.
                return ComponentEditorFeatureToggles.IsCLibraryComponentSubtypeEnabled
                    ? LocalizedStrings.GLibraryComponentSubtype_DisplayName
                    : LocalizedStrings.LibraryComponentSubtype_DisplayName;
            }
        }

        /// <summary>
        /// Gets the identifier of component subtype.
        /// Localization should not be used for this property.
        /// </summary>
        public override string ComponentSubtypeIdentifier => "G Library";

        /// <summary>
        /// Checks if this component can be built on a given platform
        /// </summary>
        /// <param name="platformName">Platform to check</param>
        /// <returns>True if the specified paltform can be built on this platform type, false otherwise.</returns>
        public override bool IsBuildableOnPlatform(XName platformName)
        {
            // Only the local name is compared, so a platform name with the host local name in any
            // XML namespace counts as buildable.
            return platformName.LocalName == ComponentSubtypePlatformTypeConstants.HostPlatform;
        }
    }
}
