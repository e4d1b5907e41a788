namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Encapsulates the modality state of a dialog window.
    /// </summary>
    public enum ModalityState
    {
        /// <summary>
        /// This window is not going to block the app pane from taking traffic.
        /// </summary>
        None,

        /// <summary>
        /// The window is going to disable all the app, except for parts that are actively running a modal dialog.
        /// </summary>
        Modal,

        /// <summary>
        /// This window is going to disable all the app, including modal dialogs.
        /// </summary>
        SuperModal,
    }
}
