using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.Designer.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// IUserInteraction extension for performing Create Sub VI From Selection
    /// </summary>
    public class LabVIEWCreateSubVIFromSelectionUserInteraction : ICreateSubVIFromSelectionUserInteraction
    {
        /// <summary>
        /// Creates a method call for the new sub VI.
        /// </summary>
        public MocCommonMethodCall CreateMethodCall()
        {
            return MocCommonMethodCall.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Notify the user of any issues and, if the user opts to continue, invokes the
        /// continue callback to possibly do additional work.
        /// </summary>
        /// <param name="validationIssues">The set of issues that were identified 
        /// while validating the selection</param>
        /// <param name="continueCreatingSubVICallback">This callback is used to resume 
        /// the creation process.</param>
        public void HandleSelectionValidationIssues(IEnumerable<CreateSubVIFromSelectionValidationIssue> validationIssues, ContinueCreatingSubVI continueCreatingSubVICallback)
        {
            // With no issues, no dialog is shown and the callback receives ContinueCreatingSubVI.
            CreateSubVIFromSelectionValidationIssueResponse issueResponse = CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI;

            // Issues are asked about in order. Each answer replaces the previous response, and
            // issue kinds not listed here leave it unchanged.
            foreach (CreateSubVIFromSelectionValidationIssue issue in validationIssues)
            {
                switch (issue)
                {
                    case CreateSubVIFromSelectionValidationIssue.LoopContainsDataAccessor:
                        issueResponse = NotifyUserOfValidationIssue(CreateSubVIFromSelectionResources.ValidationIssueLoopContainsDataAccessor, 
                            CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI, CreateSubVIFromSelectionValidationIssueResponse.CancelCreatingSubVI,
                            NIMessageBoxButton.YesNo);
                        break;
                    case CreateSubVIFromSelectionValidationIssue.CaseStructureContainsIndicator:
                        issueResponse = NotifyUserOfValidationIssue(CreateSubVIFromSelectionResources.ValidationIssueCaseStructureContainsIndicator,
                            CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI, CreateSubVIFromSelectionValidationIssueResponse.CancelCreatingSubVI,
                            NIMessageBoxButton.YesNo);
                        break;
                    // For a cycle, accepting still creates the sub VI but leaves the original code
                    // in place. That is why this prompt uses OK/Cancel rather than Yes/No.
                    case CreateSubVIFromSelectionValidationIssue.CycleWouldBeCreated:
                        issueResponse = NotifyUserOfValidationIssue(CreateSubVIFromSelectionResources.ValidationIssueCycleWouldBeCreated,
                            CreateSubVIFromSelectionValidationIssueResponse.CreateSubVIButDoNotReplaceOriginalCode, CreateSubVIFromSelectionValidationIssueResponse.CancelCreatingSubVI,
                            NIMessageBoxButton.OKCancel);
                        break;
                }

                // The first cancel stops any further prompts.
                if(issueResponse == CreateSubVIFromSelectionValidationIssueResponse.CancelCreatingSubVI)
                {
                    break;
                }
            }
            // The callback runs exactly once, on cancel as well, so the caller always receives the
            // final response.
            continueCreatingSubVICallback(issueResponse);
        }

        /// <summary>
        /// Called after a new Sub definition created. Allows the caller to perform 
        /// additional work while the definition is still in memory before the
        /// location is persisted.
        /// </summary>
        /// <param name="newDocument"></param>
        public void OnSubDefinitionCreated(Document newDocument)
        {
            // Disable latch mechanical action of boolean data items
            var newDefinition = (VirtualInstrument)newDocument.Envoy.ReferenceDefinition;
            // The new document's reference definition must be a VirtualInstrument, or the cast
            // throws. Only latched items with a call direction other than None are changed; all
            // other items keep their mechanical action.
            var booleanDataItemsNeedingChange = newDefinition.DataItems.Where(di => di.CallDirection != CallDirection.None)
                .Where(di => di.IsLatched);

            // All changes go into one user transaction. It is committed even when no item needed
            // changing.
            using (var txn = newDefinition.TransactionManager.BeginTransaction("Change Latch Mechanical Action to Switch", TransactionPurpose.User))
            {
                foreach (var dataItem in booleanDataItemsNeedingChange)
                {
                    dataItem.IsLatched = false;
                }

                txn.Commit();
            }
        }

        /// <summary>
        /// Notifies the user of selection validation issues and returns the user's response in a call back.
        /// </summary>
        /// <param name="warningText">The warning the user should be notified of.</param>
        /// <param name="okayButton">Value to give back if user selects the 'Yes' button</param>
        /// <param name="cancelButton">Value to give back if user selects the 'No' button</param>
        /// <param name="messageBoxButton">Button options for the messagebox</param>
        private CreateSubVIFromSelectionValidationIssueResponse NotifyUserOfValidationIssue(string warningText,
            CreateSubVIFromSelectionValidationIssueResponse okayButton,
            CreateSubVIFromSelectionValidationIssueResponse cancelButton,
            NIMessageBoxButton messageBoxButton)
        {
            // Any result other than OK or Yes, including closing the box, yields the cancel value.
            var bddResponse = cancelButton;
            MessageBoxResult mbResult = NIMessageBox.Show(warningText, CreateSubVIFromSelectionResources.CreateSubVIWarning, messageBoxButton);

            // There should be no difference between OK or Yes responses in LabVIEW, but we check both given the expectations of the messagebox.
            if(mbResult == MessageBoxResult.OK || mbResult == MessageBoxResult.Yes)
            {
                bddResponse = okayButton;
            }
            return bddResponse;
        }

        /// <summary>
        /// Notifies the user of the new document creation.
        /// </summary>
        public void HandleExecutionComplete(CreateSubVIFromSelectionResult result, Document newDocument, MocCommonMethodCall newMethodCall)
        {
            // This error is reported with a message only, and no document is opened.
            if (result == CreateSubVIFromSelectionResult.CommonDiagramNotFoundError)
            {
                NIMessageBox.Show(CreateSubVIFromSelectionResources.ResultCommonDiagramNotFoundError, CreateSubVIFromSelectionResources.CreateSubVI);
                return;
            }

            if (newDocument != null)
            {
                IDocumentManager manager = newDocument.DocumentManager;
                // Success opens the new document and shows it. Code-not-replaced opens it through
                // the boolean overload with false. Any other result, or a null document, opens
                // nothing.
                if (result == CreateSubVIFromSelectionResult.Success)
                {
                    manager.EditDocument(newDocument, new EditDocumentInfo
                    {
                        ActivateExistingMode = ActivateExistingMode.LeaveAsIs,
                        FocusMode = ActivationFocusMode.ShowEditDocument,
                    });
                }
                else if (result == CreateSubVIFromSelectionResult.SuccessButCodeNotReplacedWithMethodCall)
                {
                    manager.EditDocument(newDocument, false);
                }
            }
        }
    }
}
