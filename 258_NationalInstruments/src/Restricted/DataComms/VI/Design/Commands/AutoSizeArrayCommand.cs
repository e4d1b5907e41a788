/*
 * Two checkbox commands share one unique id and switch the array inside a selected item's
 * reference type between variable size and fixed size. HandleCanExecute serves both commands. It
 * hides the checkbox unless the reference element type is an array, and otherwise ticks it when
 * that array is variable size. HandleExecute flips whatever state the type currently has.
 * HandleExecuteIONameConstant instead follows the checkbox's checked state, and it also removes or
 * adds the "ElementShapeArraySizeFilter" instance data entry on the IONameConstant model. Each
 * change sets the new data type inside a user transaction and then commits it. Both commands are
 * DataCommsShellSelectionRelayCommand instances, which pass a handler a filtered selection only
 * when it holds exactly one item.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// Class which defines the auto size array related shell commands.
    /// </summary>
    internal class AutoSizeArrayCommand
    {
        #region Fields

        /// <summary>
        /// Unique Id 
        /// </summary>
        public static readonly string AutoSizeUniqueId =
            DataCommsCommandHelper.FormatUniqueId("AutoSizeArrayCommand", "Size");

        /// <summary>
        /// Variable Size Array command for the data accessors and IONameControls.
        /// </summary>
        public static readonly ICommandEx Command =
            new DataCommsShellSelectionRelayCommand(HandleExecute, HandleCanExecute)
            {
                LabelTitle = LocalizedStrings.VariableSizeArray,
                UniqueId = AutoSizeUniqueId,
                UIType = "checkBox"
            };

        /// <summary>
        /// Variable Size Array command for the IONameConstant.
        /// </summary>
        public static readonly ICommandEx CommandIONameConstant =
            new DataCommsShellSelectionRelayCommand(
                    HandleExecuteIONameConstant,
                    HandleCanExecute)
            {
                LabelTitle = LocalizedStrings.VariableSizeArray,
                UniqueId = AutoSizeUniqueId,
                UIType = "checkBox"
            };

        #endregion

        #region Delegate Handlers
        
        /// <summary>
        /// Determines whether data accessor can be a variable size array command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns>whether the command can execute.</returns>
        private static bool HandleCanExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Calling First() here depends on the relay command having already narrowed the
            // selection to a single item, because First() throws on an empty sequence.
            ValriTor dataType = DataCommsCommandHelper.GetDataType(selection.First());
            if (!ReferencesTypeUtilities.HasReferenceElementType(dataType))
            {
                parameter.Visible = false;
                // The handler returns true even when the checkbox is hidden, so visibility alone
                // decides whether the user sees it.
                return true;
            }

            ValriTor refElementType = ReferencesTypeUtilities.GetReferenceElementType(dataType);
            // A reference element type that exists but is not an array, such as a scalar, also
            // hides the checkbox.
            if (!refElementType.IsArray())
            {
                parameter.Visible = false;
                return true;
            }

            // A variable-size array ticks the checkbox and a fixed-size array leaves it unticked,
            // so the tick always reflects the current type.
            parameter.SetChecked(refElementType.IsVariableArray());
            parameter.Visible = true;

            return true;
        }

        /// <summary>
        /// Handler for the execution of data accessor variable size array command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        private static void HandleExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            IViewModel dataAccessor = selection.First();

            ValriTor dataType = DataCommsCommandHelper.GetDataType(dataAccessor);
            // When there is no reference element type, the method returns before opening any
            // transaction, so nothing is recorded.
            if (!ReferencesTypeUtilities.HasReferenceElementType(dataType))
            {
                return;
            }

            // refElementType is only read to learn the current array kind, while the element type
            // from GetReferenceElementTypeUsedWithShapeCommand is what gets wrapped into the new
            // array.
            ValriTor refElementType = ReferencesTypeUtilities.GetReferenceElementType(dataType);

            ValriTor elementType = DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(dataType);

            // The using block disposes the transaction even if SetDataType throws, and Commit is
            // reached only when the type change succeeds.
            using (IActiveTransaction transaction = DataCommsCommandHelper.ExecuteUserTransaction(dataAccessor, "Change Data Type"))
            {
                // This is a toggle. A variable array becomes MakeFixedSizeArray(1) and a fixed
                // array becomes MakeArray(1), and in both cases the result is specialized back
                // into the original reference type.
                DataCommsCommandHelper.SetDataType(
                    dataAccessor,
                    refElementType.IsVariableArray()
                        ? ReferencesTypeUtilities.SpecializeReferenceType(
                            dataType,
                            elementType.MakeFixedSizeArray(1))
                        : ReferencesTypeUtilities.SpecializeReferenceType(
                            dataType,
                            elementType.MakeArray(1)));
                transaction.Commit();
            }
        }

        /// <summary>
        /// Handler for the execution of IONameConstant variable size array command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        private static void HandleExecuteIONameConstant(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            IViewModel dataAccessor = selection.First();
            IONameConstant iONameConstant = dataAccessor.Model as IONameConstant;
            ValriTor dataType = DataCommsCommandHelper.GetDataType(dataAccessor);
            if (!ReferencesTypeUtilities.HasReferenceElementType(dataType))
            {
                return;
            }

            // The direction comes from the checkbox's new checked state rather than from the
            // current type: checked makes a variable array and unchecked makes a fixed one.
            if (((ICheckableCommandParameter) parameter).IsChecked.Value)
            {
                using (IActiveTransaction transaction = DataCommsCommandHelper.ExecuteUserTransaction(dataAccessor, "Make Variable Array"))
                {
                    DataCommsCommandHelper.SetDataType(
                        dataAccessor,
                        ReferencesTypeUtilities.SpecializeReferenceType(
                            dataType,
                            DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(dataType).MakeArray(1)));
                    // A variable array drops the size filter entry, so the constant keeps no
                    // leftover fixed-size setting.
                    iONameConstant.RemoveInstanceDataEntryModel("ElementShapeArraySizeFilter");

                    transaction.Commit();
                }
            }
            else
            {
                using (IActiveTransaction transaction = DataCommsCommandHelper.ExecuteUserTransaction(dataAccessor, "Make Fixed Array"))
                {
                    DataCommsCommandHelper.SetDataType(
                        dataAccessor,
                        ReferencesTypeUtilities.SpecializeReferenceType(
                            dataType,
                            DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(dataType).MakeFixedSizeArray(1)));
                    // A fixed array stores the filter entry with the value (uint)1, alongside the
                    // fixed-size type set just above.
                    iONameConstant.AddInstanceDataEntryModel("ElementShapeArraySizeFilter", (uint)1);

                    transaction.Commit();
                }
            }
        }

        #endregion
    }
}
