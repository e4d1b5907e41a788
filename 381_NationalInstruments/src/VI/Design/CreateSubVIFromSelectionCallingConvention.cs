using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Describes possible situations that should make use cancel creating a new SubVI from code selection
    /// </summary>
    public enum CreateSubVIFromSelectionValidationIssue
    {
        /// <summary>
        /// Selection contains a Shared/SafeAccess/Reentrancy/... accessor
        /// </summary>
        LoopContainsDataAccessor,

        /// <summary>
        /// Selection contains a CaseStructure with Indicators
        /// </summary>
        CaseStructureContainsIndicator,

        /// <summary>
        /// Creation of new SubVI will cause a topological cycle during compilation
        /// </summary>
        CycleWouldBeCreated,
    }

    /// <summary>
    /// how to respond to validation issues when creating a new SubVI form code selection
    /// </summary>
    public enum CreateSubVIFromSelectionValidationIssueResponse
    {
        /// <summary>
        /// Don't Create New Sub VI
        /// </summary>
        CancelCreatingSubVI,

        /// <summary>
        /// Create new SubVI and replace selected code with a method call
        /// </summary>
        ContinueCreatingSubVI,

        /// <summary>
        /// Create new SubVI but don't replace selected code with a method call
        /// </summary>
        CreateSubVIButDoNotReplaceOriginalCode,
    }

    /// <summary>
    /// What was the result of a CreateSubVIFromSelection operation
    /// </summary>
    public enum CreateSubVIFromSelectionResult
    {
        /// <summary>
        /// The operation was a complete success
        /// </summary>
        Success,

        /// <summary>
        /// The operation created a new SubVI, but did not replace the selected code with a call to it
        /// </summary>
        SuccessButCodeNotReplacedWithMethodCall,

        /// <summary>
        /// The operation was canceled by the user
        /// </summary>
        OperationCanceledByUser,

        /// <summary>
        /// There was no code selected 
        /// </summary>
        EmptySelectionError,

        /// <summary>
        /// A common diagram could not be found that will contain all of the selected code
        /// </summary>
        CommonDiagramNotFoundError
    }

    /// <summary>
    /// Handler class to indicate a CreateSubVIFromSelection completed. Reports the
    /// result.
    /// </summary>
    public delegate void CreateSubVIExecutionComplete(CreateSubVIFromSelectionResult result,
        Document newDocument, MocCommonMethodCall newMethodCall);

    /// <summary>
    /// Handler class to indicate a launch of the CreateSubVIWizard, prepopulated with the given arguments
    /// </summary>
    public delegate void LaunchWizard(FinishWizard postWizardExecute, CreateSubVIFromSelectionValidationIssueResponse userResponse,
        Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition);

    /// <summary>
    /// Handler class to indicate the wizard has finished, and the calling command can now execute CreateSubVIFromSelection
    /// </summary>
    public delegate void FinishWizard(CreateSubVIExecutionComplete operationCompleteCallback,
        CreateSubVIFromSelectionValidationIssueResponse userResponse, Document newDocument, Diagram diagramToOwnNewSubVICall,
        IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition);

    /// <summary>
    /// Handles the workflow for Creating a new SubVI from a code selection
    /// </summary>
    public interface ICreateSubVIFromSelectionUserInteraction
    {
        /// <summary>
        /// Creates a <see cref="MocCommonMethodCall"/> whose
        /// <see cref="MocCommonMethodCall.MemberName">MemberName</see> and
        /// <see cref="VIMethodCall.Tag">Tag</see> reference the output
        /// of this command operation.
        /// </summary>
        /// <returns>new method call</returns>
        MocCommonMethodCall CreateMethodCall();

        /// <summary>
        /// Handles validation issues in the selected code, using the listed input to drive its workflow
        /// (eg, launch a wizard to receive user input)
        /// </summary>
        /// <param name="validationIssues">list of issues</param>
        /// <param name="continueCreatingSubVICallback">the function to call when the workflow is complete</param>
        void HandleSelectionValidationIssues(IEnumerable<CreateSubVIFromSelectionValidationIssue> validationIssues,
            ContinueCreatingSubVI continueCreatingSubVICallback);

        /// <summary>
        /// Handles whatever is required when the new SubVI has been created
        /// (eg, open a docuemnt window)
        /// </summary>
        /// <param name="newDocument">the new document</param>
        void OnSubDefinitionCreated(Document newDocument);

        /// <summary>
        /// Handles the result of the Create SubVI opration
        /// </summary>
        /// <param name="result">the result</param>
        /// <param name="newDocument">the new document</param>
        /// <param name="newMethodCall">the new method call referencing the document (may be null)</param>
        void HandleExecutionComplete(CreateSubVIFromSelectionResult result, Document newDocument, MocCommonMethodCall newMethodCall);
    }

    /// <summary>
    /// Handler class to indicate whether the CreateSubVIFromSelection commands should continue with their operation or halt.
    /// </summary>
    public delegate Task ContinueCreatingSubVI(CreateSubVIFromSelectionValidationIssueResponse howHandled);
}
