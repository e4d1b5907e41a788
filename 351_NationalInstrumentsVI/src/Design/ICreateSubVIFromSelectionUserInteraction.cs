using System.Collections.Generic;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.SourceModel;


namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Hint for what method should be called upon continue Execution
    /// 
    /// </summary>
    public delegate System.Threading.Tasks.Task ContinueCreatingSubVI(
        CreateSubVIFromSelectionValidationIssueResponse howHandled);

    /// <summary>
    /// Called when SubVI creation is complete
    /// </summary>
    /// <param name="newMethodCall">User should not rely on this parameter returning
    /// in the case where there were validation errors</param>
    /// <param name="newDocument">User should not rely on this parameter returning
    /// a new Document in the case where there were validation errors</param>
    public delegate void CreateSubVIExecutionComplete(
        CreateSubVIFromSelectionResult result,
        Document newDocument,
        MocCommonMethodCall newMethodCall);

    /// <summary>
    /// Gives the user an opportunity to intercept the flow into 
    /// the create SubVI wizard and it's handling.
    /// </summary>
    public interface ICreateSubVIFromSelectionUserInteraction
    {
        /// <summary>
        /// Ask the user how they wish to create the method call node in the current Block Diagram
        /// </summary>
        /// <returns>null to cancel or an Method Call that previously existed on the diagram.</returns>
        MocCommonMethodCall CreateMethodCall();


        /// <summary>
        /// If there are issues with not creating double linked anchors (Such as passing memory refnums
        /// or datasocket refnums, give the user a chance to handle the issues in either of two ways
        /// 1. Don't create the subVI
        /// 2. Ignore the issues and create the subVI
        /// </summary>
        /// <param name="validationIssues">None if there were no issues.</param>
        /// <param name="continueCreatingSubVICallback">Once the user has made a decision, end
        /// execution of this method, and call this method to resume execution in the algorithm.</param>
        void HandleSelectionValidationIssues(
            IEnumerable<CreateSubVIFromSelectionValidationIssue> validationIssues,
            ContinueCreatingSubVI continueCreatingSubVICallback);

        /// <summary>
        /// After SubVI has been created. Caller callback, for instance to save
        /// the document. Currently used by the unit testing functionality.
        /// </summary>
        /// <param name="newDocument"></param>
        void OnSubDefinitionCreated(
            Document newDocument);

        /// <summary>
        /// Called when SubVI creation is complete - "after all status boxes have vanished"
        /// </summary>
        void HandleExecutionComplete(
            CreateSubVIFromSelectionResult result,
            Document newDocument,
            MocCommonMethodCall newMethodCall);
    }
}
