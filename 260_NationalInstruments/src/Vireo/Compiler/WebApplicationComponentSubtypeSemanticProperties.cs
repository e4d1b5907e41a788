/*
 * Answers the build system's questions about the web application type: its display name and
 * identifier, the platforms it targets, and which model types may be top-level, exported or always
 * included. Any number of items can be top-level. Nothing can be exported, because both
 * ExportCardinality and CanBeExported rule it out.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Provides an implementation of the semantic properties for the web application.
    /// </summary>
    public sealed class WebApplicationComponentSubtypeSemanticProperties : BuildableComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// A one-entry whitelist: only the platform catalog name held by this constant is
        /// supported.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new string[] { VireoBrowserSystemModelCatalogConstants.VireoPlatformCatalogName };

        /// <inheritdoc/>
        public override string ComponentSubtypeDisplayName
        {
            get { return LocalizedStrings.WebApplicationComponentSubtype_WebApplicationComponentSubtype; }
        }

        /// <inheritdoc/>
        public override string ComponentSubtypeIdentifier => "WebApplication";

        /// <inheritdoc/>
        public override ComponentCardinality TopLevelCardinality
        {
            get { return ComponentCardinality.ZeroOrMore; }
        }

        /// <inheritdoc/>
        public override ComponentCardinality ExportCardinality
        {
            get { return ComponentCardinality.Never; }
        }

        /// <inheritdoc/>
        protected override IEnumerable<string> SupportedPlatformsWhitelist
        {
            get { return _supportedPlatforms; }
        }

        /// <inheritdoc/>
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            return false;
        }

        /// <inheritdoc/>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            // Compares only the keyword's local name, so its namespace is ignored. It matches the
            // HTML VI type listed in the subtype's supported file types.
            return modelDefinitionType.LocalName == "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument";
        }

        /// <inheritdoc/>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            // Every model type qualifies, whatever its value.
            return true;
        }
    }
}
