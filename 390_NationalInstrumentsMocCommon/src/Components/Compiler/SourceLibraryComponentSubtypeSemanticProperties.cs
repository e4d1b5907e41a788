/*
 * Defines the semantic rules for the source library subtype. It is never top level, every
 * definition type may be exported and always included, and its diagrams may be protected. Four
 * platforms are whitelisted: host, real-time, FPGA and Vireo. When the TreatSourceLibrariesAsGlls
 * toggle is on, the subtype behaves like a G Library for building and naming. Only the host
 * platform is then buildable, and the display name becomes the generic library label.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Semantic properties for the source target component subtype.
    /// </summary>
    public sealed class SourceLibraryComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <inheritdoc />
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.Disallowed;

        /// <inheritdoc />
        public override ComponentCardinality ExportCardinality => ComponentCardinality.Allowed;

        /// <inheritdoc />
        public override bool CanDiagramsBeProtected => true;

        /// <summary>
        /// A static array shared by all instances and exposed through SupportedPlatformsWhitelist,
        /// which the base class reads.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms =
            new[]
            {
                ComponentSubtypePlatformTypeConstants.HostPlatform,
                ComponentSubtypePlatformTypeConstants.RealTimePlatform,
                ComponentSubtypePlatformTypeConstants.FpgaPlatform,
                ComponentSubtypePlatformTypeConstants.VireoPlatform
            };

        /// <inheritdoc />
        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        /// <inheritdoc />
        public override bool IsBuildableOnPlatform(XName platformName)
        {
            // Treat source libraries as GLLs if the Feature Toggle is on
            if (ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
            {
                // Only the local name is compared, so the XName namespace is ignored. While the
                // toggle is on, just the host platform qualifies, even though three other
                // platforms are whitelisted.
                return platformName.LocalName == ComponentSubtypePlatformTypeConstants.HostPlatform;
            }
            else
            {
                // With the toggle off, the base class makes the decision.
                return base.IsBuildableOnPlatform(platformName);
            }
        }

        /// <inheritdoc />
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            // Unlike the G Library rules, no definition type is filtered here, and no toggle is
            // consulted.
            return true;
        }

        /// <inheritdoc />
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            return false;
        }

        /// <inheritdoc />
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            return true;
        }

        /// <inheritdoc />
        public override string ComponentSubtypeDisplayName
        {
            get
            {
                if (!ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
                {
                    // Toggle off: the source library label. Toggle on: the same generic library
                    // label the G Library shows when the C library subtype is disabled.
                    return LocalizedStrings.SourceLibraryComponentSubtype_DisplayName;
                }
                else
                {
                    return LocalizedStrings.LibraryComponentSubtype_DisplayName;
                }
            }
        }

        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier => SourceLibraryComponentSubtype.Identifier;
    }
}
