// Written for this tree: no part holds the type. LaunchWizard and FinishWizard pass it between the create-subVI
// operation and a wizard that replaces its UI; nothing reads a member of it.
namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Data object containing information for the create sub VI wizard, and the results of the wizard.
    /// </summary>
    public class WizardData
    {
    }
}
