/*
 * Defines the shell commands that edit shared-variable and tag data types from the selected view
 * model. The write and timestamp checkboxes flip one interface on the current variable type. The
 * class dropdown rebuilds the variable type for a chosen class and carries over its read, write
 * and timestamp interfaces. The tag interface checkboxes either toggle constraints on a tag type
 * or set three-state filter entries on an IONameConstant. Every handler reads only the first
 * selected item and wraps its change in one user transaction that is committed before the
 * transaction is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// Checkbox command that adds or removes the write-access interface on a shared-variable type.
    /// </summary>
    internal class SharedVariableWriteCommand
    {
        // Unique ID for find and replace all CommandIDs at once.
        public static readonly string AccessWriteUniqueId = DataCommsCommandHelper.FormatUniqueId(
            nameof(SharedVariableWriteCommand),
            "VariableAllowWrite");

        /// <summary>
        /// One static command instance serves every view model; the handlers get the target from
        /// the selection passed to each call.
        /// </summary>
        public static readonly ICommandEx Command = new DataCommsShellSelectionRelayCommand(HandleExecute, HandleCanExecute)
        {
            LabelTitle = LocalizedStrings.VariableRailWriteAccessLabel,
            UniqueId = AccessWriteUniqueId,
            UIType = "checkBox"
        };

        /// <summary>
        /// Sets the checkbox to show whether write access is present now, and reports whether the
        /// command applies. It applies to plain variable types and to IO variable container types.
        /// </summary>
        private static bool HandleCanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // First() throws on an empty selection, so the shell must always pass at least one
            // item.
            var viewModel = selection.First();
            var type = viewModel.GetDataType();
            ((ICheckableCommandParameter)parameter).IsChecked = type.IsSharedVariableWriteInterface();
            return type.IsVariableType() || type.IsIOVariableContainerType();
        }

        private static void HandleExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = selection.First();

            // The type change runs inside a user transaction. Without Commit the change is not
            // kept when the using block disposes the transaction.
            using (IActiveTransaction activeTransaction = viewModel.ExecuteUserTransaction("Toggle Write Command"))
            {
                // Passes a test for whether the write interface is present and the builder step
                // that adds it. The helper uses these to produce the toggled type.
                viewModel.SetDataType(viewModel.GetDataTypeWithInterfaceToggleFromViewModel(
                    type => type.IsSharedVariableWriteInterface(), builder => builder.AddWriteAccess()));
                activeTransaction.Commit();
            }
        }
    }

    /// <summary>
    /// Dropdown command that replaces a variable's type with the type for the chosen variable
    /// class.
    /// </summary>
    internal class SharedVariableClassSelectionCommand
    {
        // Unique ID for find and replace all CommandIDs at once.
        public static readonly string ClassSelectionUniqueId = DataCommsCommandHelper.FormatUniqueId(
            nameof(SharedVariableClassSelectionCommand),
            "VariableClassSelectionCommand"); // No culture specific UniqueID pattern 

        public static readonly ICommandEx Command = new DataCommsShellSelectionRelayCommand(ExecuteClassSelection, CanExecuteClassSelection)
        {
            LabelTitle = LocalizedStrings.VariableRailClassSelection,
            UniqueId = ClassSelectionUniqueId,

            // This command is being used by a ComboBox (which is inherently multi-select by default),
            // but we need to be able to map the resulting selection back to a uniquely identifiable item.
            // Thus, this custom command must opt out of multiple selection.
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Enables the dropdown only for variable object or variable engine types. On the first
        /// call it fills the choices and preselects the current class.
        /// </summary>
        private static bool CanExecuteClassSelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var type = selection.First().GetDataType();

            // Returns false before the parameter is cast, so non-variable selections never touch
            // the choice list.
            if (!type.IsVariableObjectType() && !type.IsVariableEngineType())
            {
                return false;
            }

            var choiceCommandParameter = (ChoiceCommandParameter)parameter;

            // Choices is built only while it is still null. Later calls keep the existing list and
            // the user's current choice.
            if (choiceCommandParameter.Choices == null)
            {
                // the choice parameter indirectly calls CanExecuteClassSelection
                var shellSelectionChoices = new List<ChoiceCommandParameterChoice>();
                shellSelectionChoices.AddRange(SharedVariableCommandHelper.PSPClassesChoices.Value);
                // IO classes appear only while the IO variable feature toggle is on. With it off,
                // only the PSP class choices are listed.
                if (DataCommsFeatureToggles.IsEnableIOVariableEnabled)
                {
                    shellSelectionChoices.AddRange(SharedVariableCommandHelper.IOClassesChoices.Value);
                }

                // Maps the type's refnum UDR class to its class name. The indexer throws if the
                // class is not a key in NamesMap.
                var refnumClass = type.GetRefnumUdrClass();
                var selectedClass = SharedVariableCommandHelper.NamesMap.Value[refnumClass];

                // Choices must be set before the preselection, and First() throws unless some
                // choice's value equals the mapped class name.
                choiceCommandParameter.Choices = shellSelectionChoices;

                // Set default value for the dropdown by selecting the underlying type 
                choiceCommandParameter.Chosen = shellSelectionChoices.First(item => (string)item.Value == selectedClass).Value;
            }
            // Returning true also keeps the dropdown visible for supported types.
            parameter.Visible = true;
            return true;
        }

        /// <summary>
        /// Builds the new data type for the chosen class and writes it back in one transaction. For
        /// the four variable classes, the interfaces already on the current type are kept.
        /// </summary>
        private static void ExecuteClassSelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ValriTor variableType;
            // The chosen value is read as a string and compared with the VariableClassNames
            // constants.
            var variableClass = ChoiceCommandParameter.GetChosen(parameter) as string;
            var isIOVariableContainer = variableClass == VariableClassNames.IOVariableContainer;

            var viewModel = selection.First();
            var dataType = viewModel.GetDataType();

            // Only Variable, PSPVariable, IOVariable and IOVariableContainer take the builder
            // path. Any other class name is looked up as a finished type.
            if (isIOVariableContainer || variableClass == VariableClassNames.Variable
                               || variableClass == VariableClassNames.PSPVariable
                               || variableClass == VariableClassNames.IOVariable)
            {
                // If the current type has an element type, that element is kept by specializing
                // the generic reference for the new class. Otherwise the class's non-generic
                // reference type is used.
                if (dataType.HasReferenceElementType())
                {
                    ValriTor elementType = dataType.GetReferenceElementType();

                    // IO Variable Containers only work with an array type. In this case, because we
                    // know that there are no array types defined in the project, we know that the
                    // referenced type is the de facto default array type, which just happens to
                    // be a 1D array of booleans.
                    if (isIOVariableContainer && !elementType.IsArray())
                    {
                        elementType = PFTypes.BooleanArray1D;
                    }

                    // For example, switching a reference with a non-array element to
                    // IOVariableContainer specializes the container's generic reference with
                    // PFTypes.BooleanArray1D. Switching it to PSPVariable specializes the PSP
                    // reference with the original element.
                    variableType = SharedVariableCommandHelper.GenericReferenceMap.Value[variableClass].SpecializeReferenceType(elementType);
                }
                else
                {
                    variableType = SharedVariableCommandHelper.ReferenceMap.Value[variableClass];
                }

                // Read, write and timestamp interfaces are copied from the old type onto the new
                // one, in that order.
                SharedVariableTypeBuilder builder = new SharedVariableTypeBuilder(variableType);

                if (dataType.IsSharedVariableReadInterface())
                {
                    builder.AddReadAccess();
                }

                if (dataType.IsSharedVariableWriteInterface())
                {
                    builder.AddWriteAccess();
                }

                // Timestamps are never carried onto an IO variable container. This matches the
                // timestamp command, which is disabled for containers.
                if (dataType.IsSharedVariableReadTimestampInterface() && !isIOVariableContainer)
                {
                    builder.AddTimestamps();
                }

                variableType = builder.CreateType();
            }
            else
            {
                // Classes outside the four variable classes take the mapped type as it is, so no
                // interfaces are copied from the old type.
                variableType = SharedVariableCommandHelper.ReferenceMap.Value[variableClass];
            }

            // The new type is set and committed as one undoable step.
            using (IActiveTransaction activeTransaction = viewModel.ExecuteUserTransaction("Change Data Type"))
            {
                viewModel.SetDataType(variableType);
                activeTransaction.Commit();
            }
        }
    }

    /// <summary>
    /// Builds the tag interface checkbox commands and the logic behind them. One set of checkboxes
    /// edits the constraints on tag types for data accessors and name controls. The other set
    /// stores three-state filter flags on IONameConstant models.
    /// </summary>
    internal class TagInterfaceChecksCommand
    {
        // Identifier for creating the Unique Id on each of the tag interface commands.
        internal static readonly string TagInterfaceChecksCommandIdentifier = nameof(TagInterfaceChecksCommand);

        /// <summary>
        /// Gets the shell command group that is the parent of each of the tag interface checkbox commands.
        /// </summary>
        public static readonly ICommandEx GroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.InterfaceCommandLabel,
            UniqueId = DataCommsCommandHelper.FormatUniqueId(
                nameof(TagInterfaceChecksCommand),
                "TagInterfacesGroup",
                "Command"),
            Weight = 0.5
        };

        /// <summary>
        /// Maps each localized interface label to the instance-data key that stores its filter flag
        /// on an IONameConstant.
        /// </summary>
        private static readonly Lazy<Dictionary<string, string>> _ioNameLabelToFilterMap = new Lazy<Dictionary<string, string>>(() =>
            new Dictionary<string, string>
            {
                [LocalizedStrings.ReadType] = "ReadInterfaceFilter",
                [LocalizedStrings.WriteType] = "WriteInterfaceFilter",
                [LocalizedStrings.DeterministicAccessType] = "DeterministicAccessInterfaceFilter",
                [LocalizedStrings.TimestampType] = "TimestampsInterfaceFilter"
            });

        /// <summary>
        /// Label-to-interface map for tag endpoint types. It has entries for all four interfaces.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ValriTor>> _tagEndpointMap = new Lazy<Dictionary<string, ValriTor>>(() =>
            new Dictionary<string, ValriTor>
            {
                [LocalizedStrings.ReadType] = TagInterfaces.TagReadInterface,
                [LocalizedStrings.WriteType] = TagInterfaces.TagWriteInterface,
                [LocalizedStrings.TimestampType] = TagInterfaces.TagTimestampsInterface,
                [LocalizedStrings.DeterministicAccessType] = TagInterfaces.TagDeterministicAccessInterface
            });

        /// <summary>
        /// Label-to-interface map for tag configuration types. It has entries only for timestamps
        /// and deterministic access, so read and write labels are not keys here.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ValriTor>> _tagConfigurationMap = new Lazy<Dictionary<string, ValriTor>>(() =>
            new Dictionary<string, ValriTor>
            {
                [LocalizedStrings.TimestampType] = TagInterfaces.TagConfigurationTimestampsInterface,
                [LocalizedStrings.DeterministicAccessType] = TagInterfaces.TagConfigurationDeterministicAccessInterface
            });

        /// <summary>
        /// Creates a dictionary that receives in string interface names and returns a command to the checkbox in the tag interface button port/property node.
        /// </summary>
        /// <returns>Dictionary of string keys to checkbox commands.</returns>
        private static Dictionary<string, ShellSelectionRelayCommand> CreateInterfaceToCheckboxesDictionary(
            ShellSelectionRelayCommand.CanExecuteHandler canExecuteHandler,
            ShellSelectionRelayCommand.ExecuteHandler executeHandler)
        {
            // Builds one checkbox command per interface label. All four share the same two
            // handlers, and the label is passed back to them as the command parameter.
            Dictionary<string, ShellSelectionRelayCommand> interfaceToCheckBoxDictionary = new Dictionary<string, ShellSelectionRelayCommand>();

            List<string> interfaceNames = new List<string>
            {
                LocalizedStrings.ReadType,
                LocalizedStrings.WriteType,
                LocalizedStrings.DeterministicAccessType,
                LocalizedStrings.TimestampType
            };

            // The localized label is both the dictionary key and part of the UniqueId. Add throws
            // if two labels resolve to the same text.
            foreach (string interfaceName in interfaceNames)
            {
                ShellSelectionRelayCommand command = new DataCommsShellSelectionRelayCommand(
                    executeHandler,
                    canExecuteHandler)
                {
                    LabelTitle = interfaceName,
                    UniqueId = DataCommsCommandHelper.FormatUniqueId(TagInterfaceChecksCommandIdentifier, interfaceName),
                    UIType = "checkBox"
                };
                interfaceToCheckBoxDictionary.Add(interfaceName, command);
            }
            return interfaceToCheckBoxDictionary;
        }

        /// <summary>
        /// Lazy builds each dictionary once, on first lookup. Both sets use the same labels but are
        /// wired to different handlers.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ShellSelectionRelayCommand>> _interfaceToCheckboxesDictionaryForDataAccessorAndNameControl =
            new Lazy<Dictionary<string, ShellSelectionRelayCommand>>(() => CreateInterfaceToCheckboxesDictionary(CanHandleInterfaceForDataAccessorAndNameControl, HandleInterfaceForDataAccessorAndNameControl));

        /// <summary>
        /// Lookups by a label that is not one of the four localized labels throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ShellSelectionRelayCommand>> _interfaceToCheckboxesDictionaryIONameLiteral =
            new Lazy<Dictionary<string, ShellSelectionRelayCommand>>(() => CreateInterfaceToCheckboxesDictionary(CanHandleInterfaceIONameLiteral, HandleInterfaceIONameLiteral));

        /// <summary>
        /// Returns the checkbox commands for I/O Name Constants based off input interface name.
        /// </summary>
        /// <returns>The checkbox commands for I/O Name Constants.</returns>
        public static ICommandEx CommandIONameLiteral(string interfaceName) => _interfaceToCheckboxesDictionaryIONameLiteral.Value[interfaceName];

        /// <summary>
        /// Returns the checkbox commands for data accessors and name controls based off input interface name.
        /// </summary>
        /// <returns>The checkbox commands for data accessors and name controls.</returns>
        public static ICommandEx CommandDataAccessorAndNameControl(string interfaceName) => _interfaceToCheckboxesDictionaryForDataAccessorAndNameControl.Value[interfaceName];

        /// <summary>
        /// Chooses the label map from the kind of tag type. Endpoints are checked before
        /// configurations.
        /// </summary>
        public static Dictionary<string, ValriTor> GetLabelToTypeDictionary(ValriTor type)
        {
            if (TagInterfaces.IsTagEndpoint(type))
            {
                return _tagEndpointMap.Value;
            }
            else if (TagInterfaces.IsTagConfiguration(type))
            {
                return _tagConfigurationMap.Value;
            }
            // For any other type there is no map. Callers index the result directly, so they
            // depend on the type being a tag endpoint or configuration.
            return null;
        }
        /// <summary>
        /// Shows the IONameConstant's stored filter flag as a three-state checkbox. A missing entry
        /// shows as the indeterminate state.
        /// </summary>
        private static bool CanHandleInterfaceIONameLiteral(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The as-cast yields null for other models, so this handler expects the selected model
            // to be an IONameConstant.
            var ioNameConstant = selection.First().Model as IONameConstant;

            // if no name is given, ignore updating the checked state
            if (parameter.Parameter == null)
            {
                // With no label there is nothing to look up. The command stays enabled and the
                // checked state is left as it was.
                return true;
            }
            var interfaceName = (string)parameter.Parameter;

            // So that the CheckBox handle the correct boolean state, if a checkbox is
            // checked or unchecked, Boolean will be returned, else the inherit state will be returned (null value).
            var associatedCheckBox = (ShellCheckBox)parameter.AssociatedVisual;
            // Three-state mode has to be on before IsChecked is set, so that a null value can be
            // displayed.
            associatedCheckBox.IsThreeState = true;

            ((ICheckableCommandParameter)parameter).IsChecked =
                (bool?)ioNameConstant.GetInstanceDataDictionaryProperty(_ioNameLabelToFilterMap.Value[interfaceName]);
            return true;
        }

        /// <summary>
        /// Moves the filter flag for the clicked label one step through a cycle and commits the
        /// change in one transaction.
        /// </summary>
        private static void HandleInterfaceIONameLiteral(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var interfaceName = (string)parameter.Parameter;
            IViewModel viewModel = selection.First();
            using (IActiveTransaction activeTransaction = viewModel.ExecuteUserTransaction(
                "Set the Interface on InstanceDataEntryModel"))
            {
                IONameConstant ioNameConstant = viewModel.Model as IONameConstant;
                // The stored value is read as a bool?, and a missing entry comes back as null.
                var hasProperty = (bool?)ioNameConstant.GetInstanceDataDictionaryProperty(_ioNameLabelToFilterMap.Value[interfaceName]);
                // The 'hasProperty.HasValue == false' state will only show when the user
                // hasn't set any of the checkboxes to true/false.
                if (!hasProperty.HasValue)
                {
                    // The cycle is unset to false, then false to true, then true back to unset.
                    // For example, three clicks on a fresh constant store false, then true, then
                    // remove the entry.
                    ioNameConstant.AddInstanceDataEntryModel(
                    _ioNameLabelToFilterMap.Value[interfaceName],
                    false);
                }
                else if (hasProperty.Value)
                {
                    ioNameConstant.RemoveInstanceDataEntryModel(
                        _ioNameLabelToFilterMap.Value[interfaceName]);
                }
                else
                {
                    ioNameConstant.AddInstanceDataEntryModel(
                        _ioNameLabelToFilterMap.Value[interfaceName],
                        true);
                }
                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Enables a tag interface checkbox and sets it checked when the type's constraints already
        /// include that interface.
        /// </summary>
        private static bool CanHandleInterfaceForDataAccessorAndNameControl(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ValriTor dataType = selection.First().GetDataType();
            // A missing label or an unset data type disables the checkbox before any map lookup
            // runs.
            if ((parameter.Parameter == null) || dataType.IsUnset())
            {
                return false;
            }

            var interfaceName = (string)parameter.Parameter;

            // Configuration types only have keys for the timestamp and deterministic access
            // labels. Any other label must not reach this lookup for them.
            ValriTor newInterface = GetLabelToTypeDictionary(dataType)[interfaceName];

            List<ValriTor> constraints = dataType.GetConstraints().ToList();

            // For generic references the interface is specialized to the element type before
            // comparing, because the stored constraints carry that element type.
            if (dataType.HasReferenceElementType())
            {
                ((ICheckableCommandParameter)parameter).IsChecked = constraints.Any(
                c => c.Equals(newInterface.SpecializeReferenceType(dataType.GetReferenceElementType())));
            }
            else
            {
                ((ICheckableCommandParameter)parameter).IsChecked = constraints.Any(
                c => c.Equals(newInterface));
            }
            return true;
        }

        /// <summary>
        /// Replaces the selected item's data type with the toggled version from HandleInterface
        /// inside one transaction.
        /// </summary>
        private static void HandleInterfaceForDataAccessorAndNameControl(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IViewModel viewModel = selection.First();
            // Reads the type from the first selected item. This is the same model that receives
            // the new type.
            ValriTor dataType = selection.First().GetDataType();
            using (IActiveTransaction activeTransaction = viewModel.ExecuteUserTransaction(
                "Toggle tag interface"))
            {
                viewModel.SetDataType(HandleInterface(dataType, (string)parameter.Parameter));
                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Add or remove tag interface.
        /// </summary>
        /// <param name="dataType">The data type that will have its interfaces changed.</param>
        /// <param name="labelTitle">The LabelTitle property of the command parameter used to determine what interface to toggle.</param>
        /// <returns>Updated data type.</returns>
        private static ValriTor HandleInterface(ValriTor dataType, string labelTitle)
        {
            // Specialization mirrors the check in CanHandleInterfaceForDataAccessorAndNameControl,
            // so the checkbox state and the toggle compare the same interface value.
            ValriTor newInterface = GetLabelToTypeDictionary(dataType)[labelTitle];
            if (dataType.HasReferenceElementType())
            {
                newInterface = newInterface.SpecializeReferenceType(dataType.GetReferenceElementType());
            }

            // The toggle direction comes from the current constraints. If the interface is absent
            // it is added, and if present it is removed.
            bool requestedAdd = !dataType.GetConstraints().Any(c => newInterface.Equals(c));

            // Both helpers return a new type value. The caller must set it on the view model for
            // the change to take effect.
            return requestedAdd ? dataType.AddConstraintToGenericTypeWithConstraints(newInterface) :
                dataType.RemoveConstraintFromGenericTypeWithConstraints(newInterface);
        }
    }

    /// <summary>
    /// Checkbox command that adds or removes the read-timestamp interface on a shared-variable
    /// type.
    /// </summary>
    internal class SharedVariableTimestampCommand
    {
        // Unique ID for find and replace all CommandIDs at once.
        public static readonly string ReadTimestampUniqueId = DataCommsCommandHelper.FormatUniqueId(
            nameof(SharedVariableTimestampCommand),
            "VariableReadTimestamp");

        public static readonly ICommandEx Command = new DataCommsShellSelectionRelayCommand(ExecuteToggleReadTimestamp, CanExecuteToggleReadTimestamp)
        {
            LabelTitle = LocalizedStrings.VariableRailReadTimestampLabel,
            UniqueId = ReadTimestampUniqueId,
            UIType = "checkBox"
        };

        /// <summary>
        /// Shows whether timestamps are present and enables the command for variable types.
        /// </summary>
        private static bool CanExecuteToggleReadTimestamp(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var type = selection.First().GetDataType();
            ((ICheckableCommandParameter)parameter).IsChecked = type.IsSharedVariableReadTimestampInterface();
            // IO variable containers are excluded, which matches the class selection step that
            // never copies timestamps onto containers.
            return type.IsVariableType() && !type.IsIOVariableContainerType();
        }

        /// <summary>
        /// Toggles the timestamp interface through the same helper as the write command, with a
        /// timestamp test and AddTimestamps as the builder step.
        /// </summary>
        private static void ExecuteToggleReadTimestamp(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = selection.First();
            using (IActiveTransaction activeTransaction = viewModel.ExecuteUserTransaction("Toggle Timestamp Interface"))
            {
                viewModel.SetDataType(viewModel.GetDataTypeWithInterfaceToggleFromViewModel(
                    type => type.IsSharedVariableReadTimestampInterface(), builder => builder.AddTimestamps()));
                activeTransaction.Commit();
            }
        }
    }
}
