namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Specifies the mode of a designer wizard.
    /// </summary>
    public enum DesignerWizardMode
    {
        /// <summary>
        /// The wizard is being displayed interactively.
        /// </summary>
        Interactive,

        /// <summary>
        /// The wizard is performing its action in the background.
        /// </summary>
        Silent
    }
}
