using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Interface defining methods during the process of creating a sub VI from selection.
    /// </summary>
    public interface ICreateSubVIFromSelectionUserInteraction
    {
        /// <summary>
        /// Creates a method call.
        /// </summary>
        /// <returns>Newly created method call.</returns>
        MethodCall CreateMethodCall();

        /// <summary>
        /// Handles selection validation issues.
        /// </summary>
        /// <param name="validationIssues">List of validation issues for current selection.</param>
        /// <param name="continueCreatingSubVICallback">Callback to be invoked when the <paramref name="validationIssues"/>
        /// list is empty or once the issues raised are resolved/handled.</param>
        void HandleSelectionValidationIssues(List<CreateSubVIFromSelectionValidationIssue> validationIssues, 
            ContinueCreatingSubVI continueCreatingSubVICallback);
    }
}
