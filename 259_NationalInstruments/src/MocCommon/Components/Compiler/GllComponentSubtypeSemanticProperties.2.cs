using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// <para>
    /// A class containing remotable properties for the GllComponentSubtype and methods for querying aspects of how the
    /// GllComponentSubtype can behave.  These remotable properties have synchronous access and can be referenced from
    /// the remote domain.
    /// </para>
    /// <para>
    /// This class is meant to be only for querying semantic properties about the
    /// component subtype.
    /// </para>
    /// </summary>
    public sealed class GllComponentSubtypeSemanticProperties : ComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// The names of the platforms that this component subtype supports.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new string[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
        };

        /// <summary>
        /// Gets the localized display name of the component subtype.
        /// </summary>
        public override string ComponentSubtypeDisplayName => LocalizedStrings.GLibraryComponentSubtype_DisplayName;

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
        /// Returns whether a VirtualInstrument modeling definition of a certain kind can be exported as a
        /// particular component subtype.
        /// 
        /// This method has a precondition the modelDefinitionType declares its supporting the category and purpose of a
        /// VirtualInstrument.
        /// </para>
        /// </summary>
        /// <param name="modelDefinitionType">The type of virtual instrument to export.</param>
        /// <returns>
        /// True if the modelDefinitionType is a VirtualInstrument or TypeDefinition model definition.
        /// </returns>
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            // Exact keyword equality is used, unlike the substring test for Application top-level
            // checks, so only these two keywords can be exported.
            return modelDefinitionType == (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" || modelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition";
        }

        /// <summary>
        /// <para>
        /// Returns whether a type definition of a certain kind can be exported as a particular component subtype.
        /// 
        /// This method has a precondition the modelDefinitionType declares its supporting the type category to export.
        /// </para>
        /// </summary>
        /// <param name="modelDefinitionType">The type of model definition to export.</param>
        /// <returns>Always false.</returns>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            // A GLL component is never top level, consistent with its top-level cardinality of
            // Zero.
            return false;
        }

        /// <summary>
        /// Returns whether the provided modeling definition can be always included in a component of this type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type to check.</param>
        /// <returns>Any file other than a MenuDefinition can be always included in a GLL.</returns>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            // As with Application components, only a menu definition is excluded from
            // always-included files.
            return modelDefinitionType != (BindingKeyword)"{http://www.ni.com/PanelCommon}MenuDefinition";
        }
    }
}
