using System.Windows;

using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Called from LaunchWizard when that code wants the create subvi library operation to continue
    /// execution.
    /// </summary>
    public delegate void FinishWizard(CreateSubVIExecutionComplete operationCompleteCallback,
        CreateSubVIFromSelectionValidationIssueResponse userResponse,
        Document newDocument,
        Diagram diagramToOwnNewSubVICall,
        IActiveTransaction originalDiagramTopLevelTransaction,
        Point newSubVIPosition);

    /// <summary>
    /// Called after the user has gone through whatever course they and the ICreateSubVIFromSelectionUserInteraction
    /// interface implementer deemed necessary, to perform the work of actually creating the subVI.
    /// </summary>
    public delegate void LaunchWizard(FinishWizard postWizardExecute,
        CreateSubVIFromSelectionValidationIssueResponse userResponse,
        Document newDocument,
        Diagram diagramToOwnNewSubVICall,
        IActiveTransaction originalDiagramTopLevelTransaction,
        Point newSubVIPosition);
}
