namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Options for creating an Add New Component Dialog.
    /// </summary>
    public enum AddNewComponentDialogCreationMode
    {
        /// <summary>
        /// The option to only display application component templates.
        /// </summary>
        CreateApplication,
        
        /// <summary>
        /// The option to only display library component templates.
        /// </summary>
        CreateLibrary,

        /// <summary>
        /// The option to display library and application component templates.
        /// </summary>
        CreateApplicationOrLibrary
    }
}
