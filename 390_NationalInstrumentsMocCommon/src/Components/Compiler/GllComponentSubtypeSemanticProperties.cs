/*
 * Defines the semantic rules for the G Library component subtype: its display name, identifier,
 * cardinalities, supported platforms, and which model definition types may be exported, made top
 * level or always included. Two feature toggles change the answers. With the C library subtype
 * disabled, the generic library label is shown instead of the G-specific one. With source
 * libraries treated as GLLs, every export and always-include check passes. Only the host platform
 * is whitelisted, and no definition type can ever be top level.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Semantic properties for the G Library subtype.
    /// </summary>
    public sealed class GllComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <inheritdoc />
        public override string ComponentSubtypeDisplayName
        {
            get
            {
                // With the C library subtype toggle off, the generic library label is returned
                // rather than the G Library label.
                if (!ComponentEditorFeatureToggles.IsCLibraryComponentSubtypeEnabled)
                {
                    return LocalizedStrings.LibraryComponentSubtype_DisplayName;
                }
                return LocalizedStrings.GLibraryComponentSubtype_DisplayName;
            }
        }

        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier => GLibraryComponentSubtype.Identifier;

        /// <inheritdoc />
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.Disallowed;

        /// <inheritdoc />
        public override ComponentCardinality ExportCardinality => ComponentCardinality.Allowed;

        /// <summary>
        /// Static, so one array is shared by every instance, and it is handed out through
        /// SupportedPlatformsWhitelist; the host platform is its only entry.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new[] { ComponentSubtypePlatformTypeConstants.HostPlatform };

        /// <inheritdoc />
        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        /// <inheritdoc />
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            // With the toggle on, any definition type is exportable. Otherwise only type
            // definitions, LabVIEW definitions and UDR definitions pass, matched by their envoy
            // keywords.
            if (ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
            {
                return true;
            }
            return modelDefinitionType == TypeDefinition.ModelDefinitionTypeEnvoyKeyword ||
                   modelDefinitionType == LabVIEWDefinitionProvider.ModelDefinitionTypeEnvoyKeyword ||
                   modelDefinitionType == UdrDefinition.ModelDefinitionTypeEnvoyKeyword;
        }

        /// <inheritdoc />
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            // Matches TopLevelCardinality being Disallowed: the answer is false whatever the
            // definition type.
            return false;
        }

        /// <inheritdoc />
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            // Remove restriction if active.
            if (ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
            {
                // The toggle lifts the menu-definition exclusion below, so every definition type
                // passes.
                return true;
            }

            //Not yet working in G Libraries (not a major issue as functions cannot exist at the top level)
            return modelDefinitionType != MenuDefinition.ModelDefinitionTypeEnvoyKeyword;
        }
    }
}
