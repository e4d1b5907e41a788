using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Results from the Add New Component Dialog.
    /// </summary>
    public class AddNewComponentDialogResults
    {
        /// <summary>
        /// Whether the user canceled the Add New Component Dialog
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// Target selected in the Add New Component Dialog.
        /// </summary>
        public ITargetScopeService Target { get; set; }

        /// <summary>
        /// ComponentSubtype selected in the Add New Component Dialog.
        /// </summary>
        public IComponentSubtype ComponentSubtype { get; set; }

        /// <summary>
        /// Component name of the new component.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// Root namespace name of the new component.
        /// </summary>
        public string RootNamespaceName { get; set; }

        /// <summary>
        /// Default configuration name of the new component.
        /// </summary>
        public string DefaultConfigurationName { get; set; }     

        /// <summary>
        /// Whether the new component should include its dependency components.
        /// </summary>
        public bool IncludeDependencies { get; set; }

        /// <summary>
        /// Creates new ComponentCreateOptions based on AddNewComponentDialogResults
        /// </summary>
        /// <returns></returns>
        public ComponentCreateOptions CreateOptions()
        {
            // ComponentSubtype must be set before this is called, because its XmlName is read
            // here. Only the root namespace is parsed. The name is wrapped as given, so it must
            // already carry the .gcomp extension, as it does when the view model builds these
            // results.
            return new ComponentCreateOptions
            {
                DefaultConfigurationName = DefaultConfigurationName,
                ComponentSubtypeIdentifier = ComponentSubtype.XmlName,
                Name = new QualifiedName(ComponentName),
                RootNamespace = NamespaceValidation.ParseUnencodedName(RootNamespaceName)
            };
        }
    }
}
