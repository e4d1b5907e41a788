using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Contains the results of the <see cref="AddNewComponentDialog"/>.
    /// </summary>
    public class AddNewComponentDialogResults
    {
        /// <summary>
        /// Value is true if the user canceled the dialog; otherwise false.
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// The <see cref="NationalInstruments.SourceModel.ITargetScopeService"/> the user selected.
        /// </summary>
        public ITargetScopeService Target { get; set; }

        /// <summary>
        /// The <see cref="IComponentSubtype"/> the user selected.
        /// </summary>
        public IComponentSubtype ComponentSubtype { get; set; }

        /// <summary>
        /// The distribution name the user entered.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// The root namespace name the user entered.
        /// </summary>
        public string RootNamespaceName { get; set; }

        /// <summary>
        /// The configuration name the user entered.
        /// </summary>
        public string DefaultConfigurationName { get; set; }

        /// <summary>
        /// The flag to include dependencies.
        /// </summary>
        public bool IncludeDependencies { get; set; }

        /// <summary>
        /// Create options used to create the component configuration.
        /// </summary>
        /// <returns>Returns an instance of <see cref="ComponentCreateOptions"/>.</returns>
        public ComponentCreateOptions CreateOptions()
        {
            // ComponentSubtype must not be null here. Canceled results can carry a null subtype,
            // because the view model copies whatever is selected. Target and IncludeDependencies
            // are not carried into the options.
            ComponentCreateOptions options = new ComponentCreateOptions()
            {
                DefaultConfigurationName = DefaultConfigurationName,
                ComponentSubtypeIdentifier = ComponentSubtype.XmlName,
                Name = new QualifiedName(ComponentName),
                RootNamespace = NamespaceValidation.ParseUnencodedName(RootNamespaceName),
            };

            return options;
        }
    }
}
