/*
 * Adds one factory method that builds a Control-based update for a given context.
 */
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal interface IDaqWindowsFormsDesignerWizard : IDesignerWizard
    {
        DesignerWizardUpdate<Control> CreateUpdate(DesignerWizardUpdateContext context);
    }
}
