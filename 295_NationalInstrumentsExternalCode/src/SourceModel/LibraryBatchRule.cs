/*
 * Keeps the names of library parameters unique within their entry point after each batch of model
 * transactions. The rule reacts to three kinds of transaction: a parameter gaining an owner, a
 * rename of a diagram parameter owned by a parameter, and a newly added entry point. The first two
 * re-check one parameter against its siblings and against diagram parameters it does not own. The
 * third walks every parameter of the entry point in order, so earlier parameters keep their names
 * and later duplicates are renamed. All paths end in SetUniqueLibraryParameterName, and each
 * treats the name "error" as already taken.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Rule to keep library parameter names unique amongst the parameters and diagram parameters of their entry point.
    /// </summary>
    public class LibraryBatchRule : BatchRule
    {
        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            HandleProperties(transactions, context);
        }

        private static void HandleProperties(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // Each transaction is checked against all three cases independently, so one item can
            // match more than one region.
            foreach (TransactionItem transactionItem in transactions)
            {
                # region LibraryParameter or LibraryDiagramParameter name change

                if (transactionItem.TargetElement is LibraryParameter)
                {
                    LibraryParameter libraryParameter = (LibraryParameter)transactionItem.TargetElement;
                    if (transactionItem is OwnerComponentTransactionItem)
                    {
                        OwnerComponentTransactionItem ownerTransactionItem =
                            (OwnerComponentTransactionItem)transactionItem;
                        // A non-null new owner means the parameter was added or moved, so its name
                        // is checked again; a removal with a null owner is ignored.
                        if (ownerTransactionItem.NewOwner != null)
                        {
                            HandleLibraryParameterNameChange(libraryParameter);
                        }
                    }
                }

                if (transactionItem.TargetElement is LibraryDiagramParameter)
                {
                    LibraryParameter libraryParameter =
                        ((LibraryDiagramParameter)transactionItem.TargetElement).Owner as LibraryParameter;
                    if (transactionItem is PropertyTransactionItem)
                    {
                        PropertyTransactionItem properyTransactionItem = (PropertyTransactionItem)transactionItem;
                        // Only a change of the Name property on a diagram parameter owned by a
                        // parameter triggers a check, and it is the owning parameter that may be
                        // renamed.
                        if (libraryParameter != null && properyTransactionItem.PropertyName == "Name")
                        {
                            HandleLibraryParameterNameChange(libraryParameter);
                        }
                    }
                }
                # endregion

                #region LibraryEntryPoint component added
                if (transactionItem.TargetElement is LibraryEntryPoint)
                {
                    LibraryEntryPoint entryPoint = (LibraryEntryPoint)transactionItem.TargetElement;
                    if (transactionItem is OwnerComponentTransactionItem)
                    {
                        OwnerComponentTransactionItem ownerComponentTransactionItem =
                            (OwnerComponentTransactionItem)transactionItem;
                        // Only a fresh insertion, with no previous owner, re-checks every
                        // parameter; moving an existing entry point does not.
                        if (ownerComponentTransactionItem.OldOwner == null && ownerComponentTransactionItem.NewOwner != null)
                        {
                            CheckAndUpdateDuplicateParameters(entryPoint);
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Requires the parameter to sit directly under a LibraryEntryPoint and to have a non-empty
        /// name before collecting the names it must avoid.
        /// </summary>
        private static void HandleLibraryParameterNameChange(LibraryParameter param)
        {
            LibraryEntryPoint entryPoint = param.Owner as LibraryEntryPoint;
            Verifier.Verify(entryPoint, entryPoint != null, ExceptionGenerator.InvalidState,
                "Parameter must have a reference to an EntryPoint");

            string paramName = param.Name;
            Verifier.Verify(paramName, !string.IsNullOrEmpty(paramName), ExceptionGenerator.InvalidOperation,
                "parameter name can not be null");

            // The parameter itself is excluded so that its current name does not count as a clash
            // with itself.
            var existingLibraryParameterNames = entryPoint.Parameters.Where(p => p != param).Select(p => p.Name).ToList();
            existingLibraryParameterNames.Add("error".NotLocalized());
            // This query is deferred, so it is evaluated again on each Contains call in the rename
            // loop and sees any names changed since.
            var existingLibraryDiagramParameterNames =
                from p in entryPoint.DiagramParameters where p.Owner != param select p.Name;

            SetUniqueLibraryParameterName(param, paramName, existingLibraryParameterNames, existingLibraryDiagramParameterNames);
        }

        private static void CheckAndUpdateDuplicateParameters(LibraryEntryPoint entryPoint)
        {
            List<string> parameterNames = new List<string>();
            List<string> diagramParameterNames = new List<string>();
            parameterNames.Add("error".NotLocalized());
            // Seeds the list with diagram parameters that are direct components of the entry
            // point; those of each parameter are added in the loop.
            diagramParameterNames.AddRange(entryPoint.Components.OfType<LibraryDiagramParameter>().Select(d => d.Name));
            foreach (LibraryParameter parameter in entryPoint.Parameters)
            {
                // Each parameter is checked only against parameters processed before it, so with
                // two parameters named "x" the first keeps "x" and the second gets a different
                // name.
                SetUniqueLibraryParameterName(parameter, parameter.Name, parameterNames, diagramParameterNames);
                parameterNames.Add(parameter.Name);
                diagramParameterNames.AddRange(parameter.DiagramParameters.Select(d => d.Name));
            }
        }

        /// <summary>
        /// Adds rejected candidate names to the caller's list, so in
        /// CheckAndUpdateDuplicateParameters they stay excluded for later parameters.
        /// </summary>
        private static void SetUniqueLibraryParameterName(LibraryParameter param,
            string desiredParamName,
            List<string> existingLibraryParameterNames,
            IEnumerable<string> existingLibraryDiagramParameterNames)
        {
            param.Name = UniqueNameHelpers.CreateUniqueName(existingLibraryParameterNames, desiredParamName);

            // Loops while the parameter's input or output diagram parameter name still collides
            // with another diagram parameter name.
            while ((param.Input != null && existingLibraryDiagramParameterNames.Contains(param.Input.Name)) ||
                   (param.Output != null && existingLibraryDiagramParameterNames.Contains(param.Output.Name)))
            {
                // Adding the current name to the excluded list forces CreateUniqueName to return a
                // different candidate on the next pass.
                existingLibraryParameterNames.Add(param.Name);
                param.Name = UniqueNameHelpers.CreateUniqueName(existingLibraryParameterNames, desiredParamName);
            }
        }
    }
}
