/*
 * The step control builds its preview updates with Preview; Project is the other context.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal enum DesignerWizardUpdateContext
    {
        Preview,
        Project
    }
}
