namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Represents a component designer that allows users to execute designer wizards.
    /// </summary>
    public interface IDaqComponentDesigner
    {
        /// <summary>
        /// Runs the designer wizard.
        /// </summary>
        /// <param name="mode">The mode of the designer wizard.</param>
        void RunDesignerWizard(DesignerWizardMode mode);
    }
}
