/*
 * Defines a check-box command that adds or removes the element type on the selected item's
 * reference data type. The can-execute handler reads the type of the first selected view model and
 * copies HasReferenceElementType into the check state, so the box shows the current type. The
 * execute handler then flips that state. It either falls back to the base type or specializes the
 * type with Int32, and it writes the result inside one user transaction.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    internal class GenericParameterCommand
    {
        /// <summary>
        /// Built by FormatUniqueId, so the value is DomainName followed by
        /// "GenericParameterCommand.HasGenericUniqueId".
        /// </summary>
        public static readonly string HasGenericUniqueId =
            DataCommsCommandHelper.FormatUniqueId("GenericParameterCommand", "HasGenericUniqueId");

        /// <summary>
        /// The selection flags disallow empty and multiple selection, and both handlers rely on
        /// this when they take selection.First().
        /// </summary>
        public static readonly ICommandEx Command =
            new DataCommsShellSelectionRelayCommand(HandleGenericParameter, CanExecuteGenericParameter)
            {
                LabelTitle = LocalizedStrings.HasElementTypeLabel,
                SmallImageSource = null,
                LargeImageSource = null,
                UniqueId = HasGenericUniqueId,
                UIType = "checkBox",
                SupportsEmptySelection = false,
                SupportsMultipleSelection = false
            };

        private static bool CanExecuteGenericParameter(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataType = DataCommsCommandHelper.GetDataType(selection.First());
            // The command is enabled for any selection; this call only keeps the check box in step
            // with whether the type already has an element type.
            CheckableCommandParameter.SetChecked(parameter, ReferencesTypeUtilities.HasReferenceElementType(dataType));
            return true;
        }

        private static void HandleGenericParameter(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();
            var dataType = DataCommsCommandHelper.GetDataType(viewModel);
            // The current state picks the direction: an existing element type is dropped by
            // returning to the base type, otherwise Int32 becomes the element type.
            if (ReferencesTypeUtilities.HasReferenceElementType(dataType))
            {
                // If SetDataType throws, Commit is skipped and the using block disposes the
                // transaction without committing it.
                using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change Data Type"))
                {
                    DataCommsCommandHelper.SetDataType(viewModel, DataTypesUtilities.GetDataCommsBaseType(dataType));
                    transaction.Commit();
                }
            }
            else
            {
                using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change Data Type"))
                {
                    DataCommsCommandHelper.SetDataType(viewModel, DataTypesUtilities.GetDataCommsSpecializedType(dataType, PFTypes.Int32));
                    transaction.Commit();
                }
            }
        }
    }
}
