using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// The semantic properties of the C library component subtype (<see cref="CLibraryComponentSubtype"/>): a library
    /// of the host platform with no top-level member, whose exports are the VIs it makes C entry points of (the VIs
    /// CLibraryBatchRule configures).
    /// </summary>
    internal sealed class CLibraryComponentSubtypeSemanticProperties : ComponentSubtypeSemanticPropertiesBase
    {
        private static readonly IEnumerable<string> _supportedPlatforms = new[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
        };

        public override string ComponentSubtypeDisplayName => LocalizedStrings.CLibraryComponentSubtype_DisplayName;

        public override string ComponentSubtypeIdentifier => CLibraryComponentSubtype.Identifier;

        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.Zero;

        public override ComponentCardinality ExportCardinality => ComponentCardinality.ZeroOrMore;

        protected override IEnumerable<string> SupportedPlatformsWhitelist => _supportedPlatforms;

        public override bool CanBeExported(BindingKeyword modelDefinitionType) => modelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword;

        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType) => false;

        /// <summary>
        /// As the other native library (GLL): every member but a menu definition can be always included.
        /// </summary>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType) => modelDefinitionType != (BindingKeyword)"{http://www.ni.com/PanelCommon}MenuDefinition";
    }
}
