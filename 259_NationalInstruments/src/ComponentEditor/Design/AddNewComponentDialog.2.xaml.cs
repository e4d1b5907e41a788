namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Mode to use when creating a new component
    /// </summary>
    public enum  AddNewComponentDialogCreationMode
    {
        /// <summary>
        /// Create an application
        /// </summary>
        CreateApplication,
        /// <summary>
        /// Create a library
        /// </summary>
        CreateLibrary,
        /// <summary>
        /// Create application or library
        /// </summary>
        CreateApplicationOrLibrary
    }
}
