using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    using LS = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;

    /// <summary>
    /// Contains editor configuration options.
    /// </summary>
    public class AddNewComponentDialogOptions
    {
        /// <summary>
        /// Gets or sets a value that determines whether or not the target combobox is in read-only mode.
        /// </summary>
        public bool SelectedTargetReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value that identifies the <see cref="IComponentProvider"/>s shown by the dialog.
        /// </summary>
        public AddNewComponentDialogCreationMode CreationMode { get; set; } = AddNewComponentDialogCreationMode.CreateApplicationOrLibrary;

        /// <summary>
        /// Gets or sets the selected target.
        /// </summary>
        public ITargetScopeService SelectedTarget { get; set; }

        /// <summary>
        /// Gets or sets the default component name.
        /// </summary>
        public string DefaultComponentName { get; set; }

        /// <summary>
        /// Gets or sets the root namespace on the dialog.
        /// </summary>
        public string DefaultRootNamespace { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the default name of the first configuration in the component (e.g. "Configuration 0").
        /// </summary>
        public string DefaultConfigurationName { get; set; } = LS.AddNewComponentDialog_DefaultConfigurationName;

        /// <summary>
        /// Gets or sets a value that determines whether or not to show the include dependencies option.
        /// </summary>
        public bool ShowIncludeDependencies { get; set; } = true;
    }
}
