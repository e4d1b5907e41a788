namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Launches a wizard in place of the provided UI for create sub VI from selection.
    /// </summary>
    /// <param name="postWizardExecute">Action to invoke after the user has confirmed parameters selected in the sub VI UI.
    /// </param>
    /// <param name="wizardData">Data object containing information for the wizard.</param>
    public delegate void LaunchWizard(FinishWizard postWizardExecute, WizardData wizardData);
}
