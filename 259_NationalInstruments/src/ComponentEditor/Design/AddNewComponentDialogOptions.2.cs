using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides configuration for the <see cref="AddNewComponentDialog" />.
    /// </summary>
    public class AddNewComponentDialogOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether the distribution target can be changed.
        /// </summary>
        public bool SelectedTargetReadOnly { get; set; }

        /// <summary>
        /// Gets or sets the currently selected distribution target.
        /// </summary>
        public ITargetScopeService SelectedTarget { get; set; }

        /// <summary>
        /// Gets or sets the default distribution name.
        /// </summary>
        public string DefaultComponentName { get; set; }

        /// <summary>
        /// Gets or sets the default configuration name.
        /// </summary>
        public string DefaultConfigurationName { get; set; } = LocalizedStrings.AddNewComponentDialog_DefaultConfigurationName;

        /// <summary>
        /// Gets or sets a value indicating which distribution types the user can be choose from.
        /// </summary>
        public AddNewComponentDialogCreationMode CreationMode { get; set; } = AddNewComponentDialogCreationMode.CreateApplicationOrLibrary;

        /// <summary>
        /// Gets or sets a value to specify the default root namespace.
        /// </summary>
        public string DefaultRootNamespace { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether 
        /// to show or hide include locked source distribution files.
        /// </summary>
        public bool ShowIncludeDependencies { get; set; } = true;
    }
}
