using System;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Kind of input selected in the wizard.
    /// </summary>
    public enum FileType
    {
        LabVIEWProject = 0,
        LabVIEWVI = 1,
        Folder = 2,
        LLB = 3,
        Control = 4,
        LVClass = 5,
        LVLib = 6,
        PaletteMenu = 7,
        RuntimeMenu = 8,
        VITemplate = 9,
        /// <summary>
        /// None and Other are placed after the concrete kinds, so the lower values are unchanged;
        /// new kinds must be added after Other to keep existing numbers.
        /// </summary>
        None = 10,
        Other = 11,
    }

    /// <summary>
    /// Raises a request to change the input view.
    /// </summary>
    public interface IChangeInputView<T> where T : EventArgs
    {
        /// <summary>
        /// Raised when the input view should change.
        /// </summary>
        event EventHandler<T> ChangeInputView;
    }

    /// <summary>
    /// Raises a request to change the wizard view.
    /// </summary>
    public interface IChangeWizardView<T> where T : EventArgs
    {
        /// <summary>
        /// Raised when the wizard view should change.
        /// </summary>
        event EventHandler<T> ChangeWizardView;
    }

    /// <summary>
    /// Stage of the input view.
    /// </summary>
    public enum InputViewStage
    {
        DragAndDropView = 0,
        DragHoverView = 1,
        DropView = 2,
    }

    /// <summary>
    /// Action chosen in the missing packages dialog.
    /// </summary>
    public enum MissingPackagesDialogAction
    {
        Continue = 0,
        Cancel = 1,
    }

    /// <summary>
    /// Action chosen in the password prompt dialog.
    /// </summary>
    public enum PasswordPromptDialogAction
    {
        Confirm = 0,
        /// <summary>
        /// SkipCurrent skips only the current file, while SkipAll skips all later prompts; Cancel
        /// stops the whole operation.
        /// </summary>
        SkipCurrent = 1,
        SkipAll = 2,
        Cancel = 3,
    }

    /// <summary>
    /// Stage of the wizard.
    /// </summary>
    public enum WizardStage
    {
        /// <summary>
        /// The values follow the order of the wizard stages from input to packages.
        /// </summary>
        InputView = 0,
        SettingsView = 1,
        ConversionView = 2,
        PreviewView = 3,
        PackagesView = 4,
    }
}
