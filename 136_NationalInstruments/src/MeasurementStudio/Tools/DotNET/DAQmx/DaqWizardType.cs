namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx
{
    /// <summary>
    /// Specifies the type of wizard being launched.
    /// </summary>
    internal enum DaqWizardType
    {
        /// <summary>
        /// Specifies the Add New Item Wizard.
        /// </summary>
        AddItem = 0,

        /// <summary>
        /// Specifies the New Project wizard.
        /// </summary>
        Project = 1
    }
}
