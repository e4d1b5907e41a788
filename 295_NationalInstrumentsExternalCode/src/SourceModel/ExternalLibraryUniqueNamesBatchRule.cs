/*
 * Keeps library parameter names unique within an entry point after a batch of transactions. A
 * library parameter gaining an owner, a Name change on a diagram parameter, or an entry point
 * newly added each leads to a rename through SetUniqueLibraryParameterName. A name must not clash
 * with the other library parameter names or the reserved "error". The loop also requires that the
 * parameter's Input and Output names not appear among the other diagram parameter names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;
namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary> In addition to our standard unique name rule, we need to test against the diagram side of the library's parameters </summary>
    public class ExternalLibraryUniqueNamesBatchRule : BatchRule
    {
        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            HandleProperties(transactions, context);
        }

        private static void HandleProperties(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            foreach (var transaction in transactions)
            {
                // A transaction can match more than one of these checks, because each test is a
                // separate if.
                if (transaction.TargetElement is ExternalLibraryParameter)
                {
                    var parameter = (ExternalLibraryParameter) transaction.TargetElement;
                    // EntryPoint Parameter dropped
                    if (transaction is OwnerComponentTransactionItem ownerComponentTransaction && ownerComponentTransaction.NewOwner != null)
                    {
                        // Owner set to non-null means the parameter was added to, or moved into,
                        // an entry point.
                        HandleLibraryParameterNameChange(parameter);
                    }
                }
                // NameChanged
                if (transaction.TargetElement is ExternalLibraryDiagramParameter)
                {
                    var parameter = ((ExternalLibraryDiagramParameter) transaction.TargetElement).Owner as ExternalLibraryParameter;
                    // Only Name property changes on a diagram parameter that an
                    // ExternalLibraryParameter owns reach here; the owning library parameter is
                    // the one renamed.
                    if (transaction is PropertyTransactionItem propertyTransactionItem && parameter != null && propertyTransactionItem.PropertyName == "Name")
                    {
                        HandleLibraryParameterNameChange(parameter);
                    }
                }
                if (transaction.TargetElement is ExternalLibraryEntryPoint)
                {
                    var entryPoint = (ExternalLibraryEntryPoint) transaction.TargetElement;
                    // Only a fresh addition (old owner null, new owner set) triggers a pass over
                    // all parameters; a move between owners does not.
                    if (transaction is OwnerComponentTransactionItem && ((OwnerComponentTransactionItem) transaction).OldOwner == null &&
                        ((OwnerComponentTransactionItem) transaction).NewOwner != null)
                    {
                        CheckAndUpdateDuplicateParameters(entryPoint);
                    }
                }
            }
        }

        private static void HandleLibraryParameterNameChange(ExternalLibraryParameter parameter)
        {
            // Gather parameter ownerContext
            var entryPoint = parameter.Owner as ExternalLibraryEntryPoint;
            // A library parameter without an entry point owner is an invalid state and is rejected
            // here.
            Verifier.Verify(entryPoint, entryPoint != null, ExceptionGenerator.InvalidState, "Parameter must have a reference to an EntryPoint");

            var nameValue = parameter.Name;
            Verifier.Verify(nameValue, !string.IsNullOrEmpty(nameValue), ExceptionGenerator.InvalidOperation, "parameter name can not be null");

            // Get the lists of taken names
            var existingLibraryParameterNames = entryPoint.Parameters.Where(p => p != parameter).Select(p => p.Name).ToList();
            // "error" is added to the taken names so it is avoided.
            existingLibraryParameterNames.Add("error");
            // Diagram parameters owned by this parameter are left out, so its own Input and Output
            // do not count as clashes. The query is deferred, so each Contains in the rename loop
            // re-runs it.
            var existingLibraryDiagramParameterNames = entryPoint.DiagramParameters.Where(d => d.Owner != parameter).Select(d => d.Name);

            SetUniqueLibraryParameterName(parameter, nameValue, existingLibraryParameterNames, existingLibraryDiagramParameterNames);
        }

        private static void CheckAndUpdateDuplicateParameters(ExternalLibraryEntryPoint entryPoint)
        {
            // Get the lists of taken names
            var existingLibraryParameterNames = new List<string>();
            var existingLibraryDiagramParameterNames = new List<string>();
            // Parameters are processed in order, and names are taken only as each one is handled.
            // For example, with two parameters both named "x", the first keeps "x" and the second
            // must get a different name.
            existingLibraryParameterNames.Add("error");
            existingLibraryDiagramParameterNames.AddRange(entryPoint.Components.OfType<ExternalLibraryDiagramParameter>().Select(d => d.Name));

            foreach (var param in entryPoint.Parameters)
            {
                var nameValue = param.Name;
                SetUniqueLibraryParameterName(param, nameValue, existingLibraryParameterNames, existingLibraryDiagramParameterNames);
                // The name as actually assigned is recorded, so later parameters avoid it.
                existingLibraryParameterNames.Add(param.Name);
                existingLibraryDiagramParameterNames.AddRange(param.DiagramParameters.Select(d => d.Name));
            }
        }

        private static void SetUniqueLibraryParameterName(ExternalLibraryParameter parameter, string desiredParameterName,
            List<string> existingLibraryParameterNames, IEnumerable<string> existingLibraryDiagramParameterNames)
        {
            // Gets a name not in the taken list, starting from the desired name.
            parameter.Name = UniqueNameHelpers.CreateUniqueName(existingLibraryParameterNames, desiredParameterName);
            // Repeats while either diagram-side name is already used elsewhere. Each pass adds the
            // current name to the taken list, so the next candidate from the helper cannot repeat
            // it.
            while ((parameter.Input != null && existingLibraryDiagramParameterNames.Contains(parameter.Input.Name)) ||
                   (parameter.Output != null && existingLibraryDiagramParameterNames.Contains(parameter.Output.Name)))
            {
                // Not strictly necessary to do this twice, but it is not expensive, and it is more correct
                existingLibraryParameterNames.Add(parameter.Name);
                parameter.Name = UniqueNameHelpers.CreateUniqueName(existingLibraryParameterNames, desiredParameterName);
            }
        }
    }
}
