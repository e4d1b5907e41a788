namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Options to configure UI elements in the Create New Component Dialog.
    /// </summary>
    public enum AddNewComponentDialogCreationMode
    {
        /// <summary>
        /// The dialog is being used to create an application.
        /// </summary>
        CreateApplication,

        /// <summary>
        /// The dialog is being used to create a library.
        /// </summary>
        CreateLibrary,

        /// <summary>
        /// The dialog is being used to create either application or library, user can choose.
        /// </summary>
        CreateApplicationOrLibrary
    }
}
