/*
 * Defines the static shell commands behind the JavaScript library source table. They set an entry
 * point's JavaScript global, change the data type category and representation of selected
 * parameters, and label parameters as control or indicator. Each command pairs a query callback
 * with a handler. The query fills the command parameter (text, choice list, selected choice) from
 * the current selection and returns whether the command is enabled. The handler writes the change
 * to the model inside a user transaction. Representation choices are built from the category of
 * the first selected parameter, and every choice label comes from UserStringsForTypes through
 * ToUserString.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// Provides a list of commands to be used in the JavaScript library source table.
    /// </summary>
    public static class JSSourceTableCommands
    {
        /// <summary>
        /// Shared prefix that the UniqueId of every command in this class is built from, by
        /// concatenating it with a command-specific suffix.
        /// </summary>
        private static readonly string JSLibraryInterfaceUniqueIdPrefix = "NI.JSLI";

        /// <summary>
        /// Gets the ShellSelectionCommand that sets the JavaScript global of the selected entry point.
        /// </summary>
        public static readonly ICommandEx JavaScriptGlobalCommand = new ShellSelectionRelayCommand(ExecuteJavaScriptGlobalChange, CanExecuteJavaScriptGlobalChange)
        {
            LabelTitle = LocalizedStrings.JSLibrary_JavaScriptGlobalCommand,
            UniqueId = JSLibraryInterfaceUniqueIdPrefix + "EntryPointJavaScriptGlobalCommand",
            UIType = "textBox"
        };

        /// <summary>
        /// Gets the ShellSelectionCommand instance that changes the data type category of the selected parameters.
        /// </summary>
        public static readonly ICommandEx DataTypeCategoryCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(HandleChangeDataTypeCategory, CanChangeDataTypeCategory)
        {
            UniqueId = JSLibraryInterfaceUniqueIdPrefix + "DataTypeCategoryChangeCommand",
            LabelTitle = LocalizedStrings.JSLibraryParameter_Type,
            UIType = "comboBox"
        });

        #region Private Class Variables

        /// <summary>
        /// Choices used when every selected parameter is a return parameter. Only this list
        /// contains Void, and Void comes first, so it is the fallback in CanChangeDataTypeCategory
        /// when no choice is selected yet.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice[] _returnDataTypeCategoryChoices = new[]
        {
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Void,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/Void_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterVoid),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Numeric,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/Int8_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterNumeric),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Boolean,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/Boolean_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterBoolean),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.String,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/String_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterString),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Array,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/BrokenArray_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterArray),
        };

        /// <summary>
        /// Choices used for ordinary parameters and for mixed selections: the return list without
        /// Void, so Numeric comes first and is the fallback here.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice[] _parameterDataTypeCategoryChoices = new[]
        {
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Numeric,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/Int8_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterNumeric),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Boolean,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/Boolean_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterBoolean),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.String,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/String_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterString),
            new ChoiceCommandParameterChoice(
                DataTypeCategoryCommandChoice.Array,
                ResourceHelpers.LoadBitmapImage(typeof(IconPanelModel), "Resources/BrokenArray_16x16.png"),
                ExternalLibraryDocumentDescriptors.ParameterArray),
        };

        /// <summary>
        /// Combo box for picking a representation within the parameter's category.
        /// CanChangeTypeRepresentation replaces its choice list from the first selected parameter's
        /// category each time it is queried.
        /// </summary>
        internal static readonly ICommandEx RepresentationCategoryCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(HandleChangeRepresentation, CanChangeTypeRepresentation)
        {
            UniqueId = JSLibraryInterfaceUniqueIdPrefix + "JSRepresentationCategoryChangeCommand",
            LabelTitle = LocalizedStrings.JSLibraryParameter_LVRepresentation,
            UIType = "comboBox"
        });

        /// <summary>
        /// Display strings read by ToUserString. Each array type shares the string of its element
        /// type, so Int8Array1D and Int8 show the same label. A type missing from this table makes
        /// ToUserString throw when a choice list is built.
        /// </summary>
        private static readonly IDictionary<ValriTor, string> UserStringsForTypes = new Dictionary<ValriTor, string>
        {
            { JSTypes.Int8, ExternalLibraryDocumentDescriptors.Parameter8BitInt },
            { JSTypes.Int16, ExternalLibraryDocumentDescriptors.Parameter16BitInt },
            { JSTypes.Int32, ExternalLibraryDocumentDescriptors.Parameter32BitInt },
            { JSTypes.UInt8, ExternalLibraryDocumentDescriptors.Parameter8BitUInt },
            { JSTypes.UInt16, ExternalLibraryDocumentDescriptors.Parameter16BitUInt },
            { JSTypes.UInt32, ExternalLibraryDocumentDescriptors.Parameter32BitUInt },
            { JSTypes.Single, ExternalLibraryDocumentDescriptors.ParameterSingle },
            { JSTypes.Double, ExternalLibraryDocumentDescriptors.ParameterDouble },
            { JSTypes.String, ExternalLibraryDocumentDescriptors.ParameterString },
            { JSTypes.Boolean, ExternalLibraryDocumentDescriptors.ParameterBoolean },
            { JSTypes.Int8Array1D, ExternalLibraryDocumentDescriptors.Parameter8BitInt },
            { JSTypes.Int16Array1D, ExternalLibraryDocumentDescriptors.Parameter16BitInt },
            { JSTypes.Int32Array1D, ExternalLibraryDocumentDescriptors.Parameter32BitInt },
            { JSTypes.UInt8Array1D, ExternalLibraryDocumentDescriptors.Parameter8BitUInt },
            { JSTypes.UInt16Array1D, ExternalLibraryDocumentDescriptors.Parameter16BitUInt },
            { JSTypes.UInt32Array1D, ExternalLibraryDocumentDescriptors.Parameter32BitUInt },
            { JSTypes.SingleArray1D, ExternalLibraryDocumentDescriptors.ParameterSingle },
            { JSTypes.DoubleArray1D, ExternalLibraryDocumentDescriptors.ParameterDouble },
            { JSTypes.Undefined, LocalizedStrings.JSDataType_Undefined }
        };

        #endregion

        #region JavaScript Global

        /// <summary>
        /// Writes the text-box value to the first selected entry point only; other selected entry
        /// points keep their symbols. Does nothing when the selection holds no entry point.
        /// </summary>
        private static void ExecuteJavaScriptGlobalChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameter = selection.OfType<JSLibraryEntryPointViewModel>().FirstOrDefault();
            if (selectedParameter != null)
            {
                // The symbol is set inside a transaction opened on the entry point's own
                // transaction manager and committed right away. The cast requires the command
                // parameter to be a TextCommandParameter.
                using (var transaction = selectedParameter.EntryPoint.TransactionManager.BeginTransaction("Set entry point's JavaScript global",
                    TransactionPurpose.User))
                {
                    selectedParameter.EntryPoint.Symbol = ((TextCommandParameter)parameter).Text;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Always enabled, even with no entry point selected. Fills the text box with the symbol
        /// that EnumerableHelper.GetCommonItem reports as common to the selected entry points.
        /// </summary>
        private static bool CanExecuteJavaScriptGlobalChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var entryPoints = selection.OfType<JSLibraryEntryPointViewModel>();
            TextCommandParameter.SetText(parameter, EnumerableHelper.GetCommonItem(entryPoints, entryPoint => entryPoint.EntryPoint.Symbol));
            return true;
        }

        #endregion

        #region Data Type Category

        /// <summary>
        /// Sets every selected parameter to the chosen category and to that category's default data
        /// type. All parameters change inside one transaction opened on the first parameter's
        /// transaction manager, so they are committed together.
        /// </summary>
        private static void HandleChangeDataTypeCategory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameters = selection.OfType<JSLibraryParameterViewModel>().ToList();
            if (selectedParameters.Any())
            {
                var choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    var selectedParameter = selectedParameters.First().Parameter;
                    using (var transaction = ((Element)selectedParameter).TransactionManager.BeginTransaction("update parameter data types", TransactionPurpose.User))
                    {
                        foreach (var parameterViewModel in selectedParameters)
                        {
                            // Local function registered below as a post-transaction side effect.
                            // It recomputes the category from the parameter's stored data type
                            // rather than from the chosen value, then refreshes command content so
                            // the view model matches the model after the transaction.
                            void ResetCategory()
                            {
                                parameterViewModel.TypeCategory = DataTypeCategories.CreateDataTypeCategory(parameterViewModel.Parameter.ParameterDataType.MethodCallParameterType());
                                site.RefreshCommandContent(RefreshCommandOption.Default);
                            }
                            // Update type category
                            parameterViewModel.TypeCategory = DataTypeCategories.GetDataTypeCategory(((DataTypeCategoryCommandChoice)choiceParameter.Value));
                            // Update the LV Data Type
                            var newParameterDataType = DataTypeCategories.CreateDefaultParameterDataType(parameterViewModel.TypeCategory);
                            // Replaces the data type outright, so any representation picked
                            // earlier is discarded in favour of the new category's default.
                            parameterViewModel.Parameter.ParameterDataType = newParameterDataType;

                            ((Element)parameterViewModel.Parameter).TransactionManager.AttachNamedPostTransactionSideEffect(parameterViewModel, "update type category", ResetCategory);
                        }
                        // Committed once, after every selected parameter has been updated.
                        transaction.Commit();
                    }

                    // Refreshes command content after the commit, so choices derived from the
                    // category, such as the representation list, are rebuilt for the new category.
                    site.RefreshCommandContent(RefreshCommandOption.Default);
                }
            }
        }

        /// <summary>
        /// Enabled whenever at least one parameter is selected. It also supplies the choice list
        /// and keeps the selected choice in step with the selection.
        /// </summary>
        private static bool CanChangeDataTypeCategory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameters = selection.OfType<JSLibraryParameterViewModel>().ToList();
            // If the selection holds no parameters, disable the command.
            if (selectedParameters.IsEmpty())
            {
                return false;
            }

            var dataTypeCategoryParameter = (ChoiceCommandParameter)parameter;
            // Choices are assigned only while null, so the decision between the return list and
            // the parameter list is made on the first query. Later queries on the same command
            // parameter keep that list.
            if (dataTypeCategoryParameter.Choices == null) // the only way to know the model is a return parameter is to check the parameter
            {
                // Only a selection made entirely of return parameters gets the list with Void. An
                // empty selection cannot reach here because of the check above.
                var isReturnParameter = selectedParameters.All(item => item.Parameter.IsReturnParameter);
                dataTypeCategoryParameter.Choices = isReturnParameter ? _returnDataTypeCategoryChoices : _parameterDataTypeCategoryChoices;
            }

            // If the types are the same, set the value so we are in sync
            var dataType = selectedParameters.Select(item => item.TypeCategory);
            // Counts distinct categories using the equality of the category objects. For example,
            // two Numeric parameters and one String parameter give 2.
            var currentTypeCategory = dataType.Distinct().Count();
            // The combo box is synced only when all selected parameters share one category. With
            // mixed categories the previous SelectedChoice is left unchanged.
            if (currentTypeCategory == 1)
            {
                var selectedParameterDataTypeCategoryCommandChoice = DataTypeCategories.GetCommandChoice(dataType.First());
                var selectedChoice =
                    dataTypeCategoryParameter.Choices.FirstOrDefault(
                        choice =>
                        (DataTypeCategoryCommandChoice) choice.Value ==
                        selectedParameterDataTypeCategoryCommandChoice);
                // If the shared category has no matching choice (for example Void against the list
                // without Void), the existing selection is kept.
                if (selectedChoice != null)
                    dataTypeCategoryParameter.SelectedChoice = selectedChoice;
                // When nothing was ever selected, the first choice is used: Void for return
                // parameters, Numeric otherwise.
                if (dataTypeCategoryParameter.SelectedChoice == null)
                    dataTypeCategoryParameter.SelectedChoice = dataTypeCategoryParameter.Choices.First();
            }
            return true;
        }

        #endregion

        #region Type Representation

        /// <summary>
        /// Applies the chosen representation to every selected parameter inside one transaction
        /// opened on the first parameter's transaction manager. Unlike the category handler, it
        /// registers no side effect and does not refresh command content.
        /// </summary>
        private static void HandleChangeRepresentation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameters = selection.OfType<JSLibraryParameterViewModel>().ToList();
            if (selectedParameters.Any())
            {
                var choiceParameter = parameter as ChoiceCommandParameter;
                    if (choiceParameter != null)
                {
                    var selectedParameter = selectedParameters.First().Parameter;
                    using (var transaction = ((Element)selectedParameter).TransactionManager.BeginTransaction("update parameter data type", TransactionPurpose.User))
                    {
                        foreach (var parameterViewModel in selectedParameters)
                        {
                            // Computed inside the loop, once per parameter, from the same choice;
                            // every parameter therefore gets a data type built from the same
                            // representation.
                            var newParameterDataType = GetParameterDataTypeBasedOnChoice(choiceParameter);
                            
                            parameterViewModel.Parameter.ParameterDataType = newParameterDataType;
                        }

                        transaction.Commit();
                    }
                }

            }
        }

        /// <summary>
        /// Enabled whenever at least one parameter is selected. The choice list always comes from
        /// the first parameter's category, so a selection that mixes categories shows only the
        /// first category's representations.
        /// </summary>
        private static bool CanChangeTypeRepresentation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameters = selection.OfType<JSLibraryParameterViewModel>().ToList();
            // If the selection holds no parameters, disable the command.
            if (selectedParameters.IsEmpty())
            {
                return false;
            }

            var selectedParameter = (ChoiceCommandParameter)parameter;
            selectedParameter.Choices = GetTypeRepresentationChoices(selectedParameters.First().TypeCategory);

            // If the types are the same, set the value so we are in sync
            var representations = selectedParameters.Select(item => item.Parameter.ParameterDataType.MethodCallParameterType()).Distinct().Count();
            if (representations == 1)
            {
                var parameterDataType = selectedParameters.First().Parameter.ParameterDataType;
                var commandChoice = DataTypeRepresentations.GetCommandChoice(parameterDataType.MethodCallParameterType());
                if (parameterDataType != null)
                {
                    // Looks up the choice whose representation value matches the shared type. If
                    // none matches, SelectedChoice keeps its previous value.
                    var choice = selectedParameter.Choices.FirstOrDefault(c => (DataTypeRepresentationCommandChoice) c.Value == commandChoice);
                    if (choice != null)
                        selectedParameter.SelectedChoice = choice;
                }

                // If still nothing is selected, a choice is built from the category's
                // DefaultLVType instead of being taken from the Choices list. Its label goes
                // through ToUserString, so that type must be in UserStringsForTypes.
                if (selectedParameter.SelectedChoice == null)
                {
                    var defaultLvType = selectedParameters.First().TypeCategory.DefaultLVType;
                    var choiceCommandValue = DataTypeRepresentations.GetCommandChoice(defaultLvType);
                    selectedParameter.SelectedChoice = new ChoiceCommandParameterChoice(
                        choiceCommandValue,
                        PlatformImage.NullImage,
                        defaultLvType.ToUserString());
                }
            }

            return true;
        }

        /// <summary>
        /// Extension used for every choice label in this class. It throws ArgumentException for any
        /// type not among the 19 keys of UserStringsForTypes.
        /// </summary>
        private static string ToUserString(this ValriTor type)
        {
            if (UserStringsForTypes.ContainsKey(type))
                return UserStringsForTypes[type];
            throw new System.ArgumentException($"No user string found for type {type}");
        }

        /// <summary>
        /// Lazy iterator: its body runs only when Choices is enumerated, and each enumeration
        /// builds new choice objects. One LVType without a user string makes that enumeration
        /// throw.
        /// </summary>
        private static IEnumerable<ChoiceCommandParameterChoice> GetTypeRepresentationChoices(DataTypeCategory dataTypeCategory)
        {
            foreach (var type in dataTypeCategory.LVTypes)
            {
                var commandChoiceValue = DataTypeRepresentations.GetCommandChoice(type);
                yield return new ChoiceCommandParameterChoice(commandChoiceValue,
                    PlatformImage.NullImage, type.ToUserString());
            }
        }

        /// <summary>
        /// Lists the JavaScript types for one type of the category. Each choice's value is the type
        /// itself, whereas the representation choices above carry a
        /// DataTypeRepresentationCommandChoice.
        /// </summary>
        private static IEnumerable<ChoiceCommandParameterChoice> GetJSTypeRepresentationChoices(DataTypeCategory dataTypeCategory, ValriTor lvType)
        {
            foreach (var type in dataTypeCategory.JSTypesForLVType[lvType])
            {
                yield return new ChoiceCommandParameterChoice(type,
                    PlatformImage.NullImage, type.ToUserString());
            }
        }

        /// <summary>
        /// Two-step mapping: command choice to type through DataTypeRepresentations, then to a
        /// ParameterDataType through DataTypeCategories. The cast requires the selected value to be
        /// a DataTypeRepresentationCommandChoice.
        /// </summary>
        private static ParameterDataType GetParameterDataTypeBasedOnChoice(ChoiceCommandParameter selectedItem)
        {
            var lvType = DataTypeRepresentations.GetDataTypeRepresentation((DataTypeRepresentationCommandChoice)selectedItem.Value);
            var newParameterDataType = DataTypeCategories.CreateParameterDataType(lvType);
            return newParameterDataType;
        }
        #endregion

        #region JS Type Representation

        /// <summary>
        /// Query for JSRepresentationCategoryCommand. Its choices come from the first selected
        /// parameter's category and current type. Unlike the representation query, it does not
        /// compare the selection to find a shared value.
        /// </summary>
        private static bool CanChangeJSTypeRepresentation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameters = selection.OfType<JSLibraryParameterViewModel>().ToList();
            // If the selection holds no parameters, disable the command.
            if (selectedParameters.IsEmpty())
            {
                return false;
            }
            var selectedParameter = (ChoiceCommandParameter)parameter;
            ValriTor lvType = selectedParameters.First().Parameter.ParameterDataType.MethodCallParameterType();
            selectedParameter.Choices = GetJSTypeRepresentationChoices(selectedParameters.First().TypeCategory, lvType);
            // SelectedChoice is set only when empty, to the first JavaScript type listed for the
            // current type. For a type with an empty list, First throws.
            if (selectedParameter.SelectedChoice == null)
            {
                var defaultType = selectedParameters.First().TypeCategory.JSTypesForLVType[lvType].First();
                selectedParameter.SelectedChoice = new ChoiceCommandParameterChoice(
                    defaultType,
                    PlatformImage.NullImage,
                    defaultType.ToUserString());
            }
            return true;
        }
        #endregion

        #region Input Output and Panel Models

        /// <summary>
        /// Built with no execute handler, so this combo box gets its choices and selection from
        /// CanChangeJSTypeRepresentation but applies nothing when changed.
        /// </summary>
        internal static readonly ICommandEx JSRepresentationCategoryCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(null, CanChangeJSTypeRepresentation)
        {
            UniqueId = JSLibraryInterfaceUniqueIdPrefix + "JSRepresentationCategoryChangeCommand",
            LabelTitle = LocalizedStrings.JSLibraryParameter_JSRepresentation,
            UIType = "comboBox"
        });

        /// <summary>
        /// Gets the ShellCommand to assign parameter group for all selected parameters.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "group",
            Justification = "The naming convention of this command for the JS Library should be consistant with the naming of the command in external code library.")]
        public static readonly ICommandEx InputOutputGroupCommand = new ShellSelectionRelayCommand(null, null)
        {
            LabelTitle = LocalizedStrings.JSLibraryParameter_InputOutputGroupCommand,
            UniqueId = JSLibraryInterfaceUniqueIdPrefix + "InputOutputGroupCommand",
            Weight = 0.3f,
        };

        /// <summary>
        /// Gets the ShellCommand that labels the selected parameters as controls or indicators.
        /// </summary>
        public static readonly ICommandEx InputOutputCommand = new ShellSelectionRelayCommand(null, CanExecuteInputOutputCommand)
        {
            UniqueId = JSLibraryInterfaceUniqueIdPrefix + "InputOutputCommand",
        };

        /// <summary>
        /// Enabled whenever at least one parameter is selected. The label is Indicator when every
        /// selected parameter is a return parameter, Control when none is, and an empty string for
        /// a mix. For example, three selected with one return gives a count of 1, which matches
        /// neither case, so the label is empty.
        /// </summary>
        private static bool CanExecuteInputOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedParameters = selection.OfType<JSLibraryParameterViewModel>().ToList();

            if (selectedParameters.IsEmpty())
            {
                return false;
            }

            int returnParameterCount = selectedParameters.Count(item => item.Parameter.IsReturnParameter);

            var checkBoxLabel = string.Empty;
            if (returnParameterCount == selectedParameters.Count)
            {
                checkBoxLabel = LocalizedStrings.JSLibraryParameter_Indicator;
            }
            else if (returnParameterCount == 0)
            {
                checkBoxLabel = LocalizedStrings.JSLibraryParameter_Control;
            }

            TextCommandParameter.SetText(parameter, checkBoxLabel);

            return true;
        }

        #endregion
    }
}
