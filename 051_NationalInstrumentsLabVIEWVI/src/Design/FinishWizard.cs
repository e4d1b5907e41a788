namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Invoke this callback when the create sub VI wizard completed successfully.
    /// </summary>
    /// <param name="operationCompleteCallback">Callback invoked after the operation is complete.</param>
    /// <param name="wizardData">The results of the Wizard.</param>
    public delegate void FinishWizard(CreateSubVIExecutionComplete operationCompleteCallback, WizardData wizardData);
}
