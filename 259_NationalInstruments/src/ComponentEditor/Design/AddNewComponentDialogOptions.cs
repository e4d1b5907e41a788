using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Options that can be taken by the AddNewComponentDialog
    /// </summary>
    public class AddNewComponentDialogOptions
    {
        /// <summary>
        /// Overriding the target to lock the ModelDefinition to the preselected target.
        /// </summary>
        public bool SelectedTargetReadOnly { get; set; }

        /// <summary>
        /// Selected target preselected in the Add New Component Dialog. Only applicable if the dialog was opened from Solution Explorer.
        /// </summary>
        public ITargetScopeService SelectedTarget { get; set; }

        /// <summary>
        /// Default component name to appear in the Add New Component Dialog.
        /// </summary>
        public string DefaultComponentName { get; set; }

        /// <summary>
        /// Creation mode to determines ComponentSubtype available by default.
        /// </summary>
        public AddNewComponentDialogCreationMode CreationMode { get; set; } = AddNewComponentDialogCreationMode.CreateApplicationOrLibrary;

        /// <summary>
        /// Default root namespace to appear in the Add New Component Dialog.
        /// </summary>
        public string DefaultRootNamespace { get; set; } = string.Empty;

        /// <summary>
        /// Default configuration name to appear in the Add New Component Dialog.
        /// </summary>
        public string DefaultConfigurationName { get; set; } = LocalizedStrings.AddNewComponentDialog_DefaultConfigurationName;

        /// <summary>
        /// Option to show or hide IncludeDependencies in the Add New Component Dialog.
        /// </summary>
        public bool ShowIncludeDependencies { get; set; } = true;
    }
}
