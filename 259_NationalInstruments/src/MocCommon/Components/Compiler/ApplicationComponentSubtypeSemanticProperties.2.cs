using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// <para>
    /// A class containing remotable properties for the ApplicationComponentSubtype and methods for querying aspects of how the
    /// ApplicationComponentSubtype can behave.  These remotable properties have synchronous access and can be referenced from
    /// the remote domain.
    /// </para>
    /// <para>
    /// This class is meant to be only for querying semantic properties about the
    /// component subtype.
    /// </para>
    /// </summary>
    public sealed class ApplicationComponentSubtypeSemanticProperties : ComponentSubtypeSemanticPropertiesBase
    {
        /// <summary>
        /// The names of the platforms that the Application component subtype supports.
        /// </summary>
        private static readonly IEnumerable<string> _supportedPlatforms = new string[]
        {
            ComponentSubtypePlatformTypeConstants.HostPlatform,
            ComponentSubtypePlatformTypeConstants.RealTimePlatform
        };

        /// <summary>
        /// Gets the localized display name of the component subtype.
        /// </summary>
        public override string ComponentSubtypeDisplayName => LocalizedStrings.ApplicationComponentSubtype_DisplayName;

        /// <summary>
        /// Gets the identifier of the component subtype.
        /// </summary>
        public override string ComponentSubtypeIdentifier => ApplicationComponentSubtype.Identifier;

        /// <summary>
        /// <para>
        /// Gets whether a component of this subtype can be a top-level component, always required to be only zero or 1
        /// top-level components during build.
        /// </para>
        /// </summary>
        public override ComponentCardinality TopLevelCardinality => ComponentCardinality.ZeroOrOne;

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
        /// Returns whether a VirtualInstrument modeling definition of a certain kind can be exported as a particular component subtype.
        /// 
        /// This method has a precondition the modelDefinitionType declares its supporting the category and purpose of a
        /// VirtualInstrument.
        /// </para>
        /// </summary>
        /// <param name="modelDefinitionType">The type of virtual instrument to export.</param>
        /// <returns>Always false.</returns>
        public override bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            // Don't want them to be able to export modeling keywords on a ComponentSubtype.
            return false;
        }

        /// <summary>
        /// <para>
        /// Returns whether a type definition of a certain kind can be exported as a particular component subtype.
        /// 
        /// This method has a precondition the modelDefinitionType declares its supporting the type category to export.
        /// </para>
        /// </summary>
        /// <param name="modelDefinitionType">The type of model definition to export.</param>
        /// <returns>True if the modelDefinitionType is a VirtualInstrument model definition</returns>
        public override bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            // A substring match on the local name is used, so any keyword whose local name
            // contains the VirtualInstrument type name qualifies as a top-level definition.
            return modelDefinitionType.LocalName.Contains("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument");
        }

        /// <summary>
        /// Returns whether the provided modeling definition can be always included in a component of this type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type to check.</param>
        /// <returns>Any file other than a MenuDefinition can be always included in an Application component.</returns>
        public override bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            // Only a menu definition is refused; the keyword is compared with its namespace
            // included, so the namespace must match exactly.
            return modelDefinitionType != (BindingKeyword)"{http://www.ni.com/PanelCommon}MenuDefinition";
        }
    }
}
