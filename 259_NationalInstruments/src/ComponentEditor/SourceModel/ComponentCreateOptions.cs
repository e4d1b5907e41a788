using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Options used for creating a new <see cref="ComponentDefinition"/>. Includes options for naming, sub-typing, and other behaviors.
    /// </summary>
    public class ComponentCreateOptions
    {
        /// <summary>
        /// Shared immutable defaults. Each options instance starts with these and may replace them.
        /// </summary>
        private static readonly QualifiedName _defaultName = new QualifiedName("Component.gcomp");
        private static readonly QualifiedName _defaultNamespace = new QualifiedName("Component");

        /// <summary>
        /// Gets or sets the name of the component to be created.
        /// </summary>
        public QualifiedName Name { get; set; } = _defaultName;

        /// <summary>
        /// Gets or sets the identifier for the sub-type of component to be created.
        /// </summary>
        public string ComponentSubtypeIdentifier { get; set; } = "Source";

        /// <summary>
        /// Gets or sets an alternate model definition type.
        /// </summary>
        public BindingKeyword OverridingModelDefinitionType { get;
            // Only assembly-internal code may change the model definition type. External callers
            // always create a standard component.
            internal set; } = ComponentDefinition.ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets or sets the default root namespace for the new <see cref="ComponentDefinition"/>.
        /// </summary>
        public QualifiedName RootNamespace { get; set; } = _defaultNamespace;

        /// <summary>
        /// Gets or sets the initial configuration name to be included in the new <see cref="ComponentDefinition"/>.
        /// </summary>
        public string DefaultConfigurationName { get; set; } = ComponentDefinition.InitialConfigurationName;

        /// <summary>
        /// Gets the default <see cref="ComponentCreateOptions"/>.
        /// </summary>
        public static ComponentCreateOptions DefaultComponentCreateOptions => new ComponentCreateOptions();
    }
}
