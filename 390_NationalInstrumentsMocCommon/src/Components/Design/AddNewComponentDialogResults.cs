using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Holds the results from the <see cref="AddNewComponentDialog"/>.
    /// </summary>
    public class AddNewComponentDialogResults
    {
        /// <summary>
        /// Gets or sets a value indicating whether the dialog was canceled.
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="ITargetScopeService"/>.
        /// </summary>
        public ITargetScopeService Target { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="IComponentSubtype"/>.
        /// </summary>
        public IComponentSubtype ComponentSubtype { get; set; }

        /// <summary>
        /// Gets or sets the component name.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// Gets or sets the root namespace
        /// </summary>
        public string RootNamespaceName { get; set; }

        /// <summary>
        /// Gets or sets the default name of the first configuration in the component (e.g. "Configuration 0").
        /// </summary>
        public string DefaultConfigurationName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not dependencies should be included.
        /// </summary>
        public bool IncludeDependencies { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="ComponentCreateOptions"/> from the dialog results.
        /// </summary>
        /// <returns>An instance of options that can be passed to a <see cref="IComponentProvider"/>.</returns>
        public ComponentCreateOptions CreateOptions()
        {
            // ComponentSubtype must be set before this call, because reading XmlName throws on
            // null.
            return new ComponentCreateOptions
            {
                DefaultConfigurationName = DefaultConfigurationName,
                ComponentSubtypeIdentifier = ComponentSubtype.XmlName,
                Name = new QualifiedName(ComponentName),
                RootNamespace = NamespaceValidation.ParseUnencodedName(RootNamespaceName),
            };
        }

        /// <summary>
        /// Creates an instance of <see cref="ComponentCreateOptions"/> from the dialog results.
        /// </summary>
        /// <param name="parentFolderRelativePath">Path to the parent folder relative to project directory.</param>
        /// <returns>An instance of options that can be passed to a TObject or IComponentProvider.</returns>
        public ComponentCreateOptions CreateOptions(string parentFolderRelativePath)
        {
            // This overload matches the one above but also records the parent folder, given
            // relative to the project directory.
            return new ComponentCreateOptions
            {
                DefaultConfigurationName = DefaultConfigurationName,
                ComponentSubtypeIdentifier = ComponentSubtype.XmlName,
                Name = new QualifiedName(ComponentName),
                RootNamespace = NamespaceValidation.ParseUnencodedName(RootNamespaceName),
                ParentFolderRelativePath = parentFolderRelativePath
            };
        }
    }
}
