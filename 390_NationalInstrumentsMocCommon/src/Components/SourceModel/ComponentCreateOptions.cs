using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The complete set of options required to create a component, including name, parent container, root namespace,
    /// configuration and so on.
    /// </summary>
    public class ComponentCreateOptions
    {
        /// <summary>
        /// Static and reused by every instance, so the same value is used unless a caller assigns a
        /// new name.
        /// </summary>
        private static readonly QualifiedName _defaultName = new QualifiedName("Component.gcomp");
        /// <summary>
        /// The default root namespace is the default name without its ".gcomp" extension.
        /// </summary>
        private static readonly QualifiedName _defaultNamespace = new QualifiedName("Component");

        /// <summary>
        /// Gets an instance containing the default settings for creating a component.
        /// </summary>
        public static ComponentCreateOptions DefaultComponentCreateOptions => new ComponentCreateOptions();

        /// <summary>
        /// Gets or sets the name of the component.
        /// </summary>
        public QualifiedName Name { get; set; } = _defaultName;

        /// <summary>
        /// Gets or sets the project- or scope-relative path to the postion in the hierarchy in which
        /// the component will be created.
        /// </summary>
        public string ParentFolderRelativePath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the subtype-identifier of the component.
        /// </summary>
        public string ComponentSubtypeIdentifier { get; set; } = "G Library";

        /// <summary>
        /// (Advanced) Gets or sets the binding keyword that specifies the model definition type for this component instance. The definition
        /// envoy created will have the specified ModelDefinitionType.
        /// </summary>
        public BindingKeyword OverridingModelDefinitionType { get; internal set; } = ComponentDefinition.ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets or sets the name of the namespace that the component will be created as. 
        /// The syntax of this name is interpreted within the context of the specific component type.
        /// </summary>
        public QualifiedName RootNamespace { get; set; } = _defaultNamespace;

        /// <summary>
        /// Gets or sets the name of the configuration that should be created in the new component.
        /// </summary>
        public string DefaultConfigurationName { get; set; } = ComponentDefinition.InitialConfigurationName;
    }
}
