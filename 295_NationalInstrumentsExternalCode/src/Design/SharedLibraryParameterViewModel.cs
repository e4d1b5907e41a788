/*
 * Shows one shared library function parameter in the designer. Its properties back the
 * configuration pane, and shared static shell commands read and write them for the current
 * selection. An edit flows from a command's Execute handler into a view model property. That
 * property changes the cached ParameterDataTypeSetting for the parameter's current category, then
 * commits a rebuilt SharedLibraryParameterDataType to the model inside a user transaction. Model
 * notifications flow back through ComponentAdded and ModelPropertyChanged, which refresh the
 * per-category cache and raise property changes. Each CanExecute handler decides whether its
 * control is visible for the selection, fills its choice list when needed and sets the shown
 * value, so the pane follows the chosen category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SharedLibrary.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// View model for one parameter. The per-instance state is the settings cache, the button
    /// visibility flag and the two lazily created move commands. Every other member is static
    /// command plumbing shared by all instances, and it receives the selection on each call instead
    /// of holding a view model.
    /// </summary>
    public class SharedLibraryParameterViewModel : ElementViewModel
    {
        /// <summary>
        /// Prefix for every command UniqueId made in this class. It is assigned first in the static
        /// constructor because every later initializer, and both move commands, concatenate it.
        /// </summary>
        private static readonly string _sharedLibraryParameterViewModelUniqueIdPrefix;
        /// <summary>
        /// One editable setting per category this parameter has had while this view model lives.
        /// Switching category keeps the old entry, so switching back restores earlier choices. For
        /// example, a Numeric Int32 parameter switched to String and then back to Numeric gets its
        /// cached Int32 setting's data type again, not a default one.
        /// </summary>
        private readonly Dictionary<ParameterDataTypeCategory, ParameterDataTypeSetting> _parameterDataTypeSettings;
        /// <summary>
        /// Backing field for ButtonVisibility. It starts false for the return parameter and true
        /// for every other parameter.
        /// </summary>
        private bool _visibility;

        /// <summary>
        /// Header and input/output group commands, created once in the static constructor and
        /// shared by every instance.
        /// </summary>
        public static readonly ICommandEx SharedLibraryParameterTypeNameCommand;
        public static readonly ICommandEx InputOutputGroupCommand;
        public static readonly ICommandEx RadioGroupCommand;
        public static readonly ICommandEx ParameterNameCommand;
        public static readonly ICommandEx ParameterConstantCommand;

        /// <summary>
        /// Static choice lists that the CanExecute handlers assign to
        /// ChoiceCommandParameter.Choices. The same array instances are handed out every time, so a
        /// SequenceEqual check against the current Choices tells whether a list has to be swapped.
        /// </summary>
        private static ChoiceCommandParameterChoice[] _parameterDataTypeCategoryChoices;
        private static readonly ChoiceCommandParameterChoice[] _returnDataTypeCategoryChoices;
        private static readonly ChoiceCommandParameterChoice[] _stringTypeChoices;
        private static readonly ChoiceCommandParameterChoice[] _pathTypeChoices;
        private static readonly ChoiceCommandParameterChoice[] _returnStringTypeChoices;
        private static readonly ChoiceCommandParameterChoice[] _refnumNameFormatChoices;
        private static readonly ChoiceCommandParameterChoice[] _numericTypeChoices;
        private static readonly ChoiceCommandParameterChoice[] _booleanTypeChoices;
        private static readonly ChoiceCommandParameterChoice[] _numericTypeChoicesNoComplex;
        private static readonly ChoiceCommandParameterChoice[] _refnumSessionTypeChoice;
        private static readonly ChoiceCommandParameterChoice[] _refnumSessionTypeChoiceIVI;
        private static readonly ChoiceCommandParameterChoice[] _refnumPassingModeChoices;

        /// <summary>
        /// Holds the waveform element types. It is given to the waveform representation command
        /// instance, so that command's CanExecute handler only sets the chosen value.
        /// </summary>
        public static readonly ICommandParameter SetParameterWaveformTypesCommandParameters;
        public static readonly ICommandEx ParameterDataTypeCategoryCommand;
        public static readonly ICommandEx ParameterTypeDefinitionSelectorCommand;
        public static readonly ICommandEx RefnumSelectorCommand;
        public static readonly ICommandEx ParameterNumericRepresentationCommand;
        public static readonly ICommandEx ParameterBooleanRepresentationCommand;
        public static readonly ICommandEx ParameterStringRepresentationCommand;
        public static readonly ICommandEx ParameterPathRepresentationCommand;
        public static readonly ICommandEx ParameterWaveformRepresentationCommand;
        public static readonly ICommandEx ParameterDimensionsCommand;
        /// <summary>
        /// Holds the three array formats for ParameterArrayFormatCommand, supplied when its command
        /// instance is created.
        /// </summary>
        public static readonly ICommandParameter SetParameterArrayFormatCommandParameters;
        public static readonly ICommandEx ParameterArrayFormatCommand;
        /// <summary>
        /// Holds the three adapt-to-type formats for ParameterAdaptToTypeFormatCommand, supplied
        /// when its command instance is created.
        /// </summary>
        public static readonly ICommandParameter SetParameterAdaptToTypeFormatCommandParameters;
        public static readonly ICommandEx ParameterAdaptToTypeFormatCommand;
        public static readonly ICommandEx ParameterMinimumSizeCommand;
        /// <summary>
        /// Same two passing modes as _numericPassingStyleChoices.
        /// ParameterNumericPassingStyleCommand is created without it and gets its list from
        /// CanExecuteParameterNumericPassingStyleChange instead.
        /// </summary>
        public static readonly ICommandParameter SetParameterNumericPassingStyleCommandParameters;

        /// <summary>
        /// Both passing modes, offered when the first selected parameter has a non-complex
        /// representation.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice[] _numericPassingStyleChoices;
        /// <summary>
        /// Only PointerToValue, offered when the first selected parameter has a complex
        /// representation.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice[] _numericPassingStyleChoicesComplex;

        public static readonly ICommandEx ParameterNumericPassingStyleCommand;
        /// <summary>
        /// The three radio buttons share one Execute and one CanExecute handler. They differ only
        /// in the ParameterCallDirection set as their command parameter.
        /// </summary>
        public static readonly ICommandEx RadioButtonInputCommand;
        public static readonly ICommandEx RadioButtonOutputCommand;
        public static readonly ICommandEx RadioButtonInputAndOutputCommand;
        public static readonly ICommandEx RefnumPassingModeCommand;
        public static readonly ICommandEx SharedLibraryParameterIconCommand;

        /// <summary>
        /// Per-instance move commands, created on first access by MoveParameterUp and
        /// MoveParameterDown and then reused.
        /// </summary>
        private ICommandEx _moveParameterUpCommand;
        private ICommandEx _moveParameterDownCommand;

        /// <summary>
        /// Looks up the setting for the category the model currently reports. The constructor, the
        /// DataTypeCategory setter, ComponentAdded and ModelPropertyChanged are the places that add
        /// entries. A category with no entry makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private ParameterDataTypeSetting CurrentSetting
        {
            get { return _parameterDataTypeSettings[DataTypeCategory]; }
        }

        public SharedLibraryParameterViewModel(SharedLibraryParameter parameter)
            : base(parameter)
        {
            // Input is preferred; Output is used only when there is no input side.
            // ModelPropertyChanged handles DataType changes reported by a
            // SharedLibraryDiagramParameter, such as the one added here.
            ExternalLibraryDiagramParameter diagramParameter = parameter.Input ?? parameter.Output;
            if (diagramParameter != null)
            {
                AddElement(diagramParameter);
            }
            // Seeds the cache with a setting that wraps the model's current data type object, so
            // CurrentSetting works from the first read.
            _parameterDataTypeSettings = new Dictionary<ParameterDataTypeCategory, ParameterDataTypeSetting>();
            _parameterDataTypeSettings[parameter.ParameterDataType.Category] = new ParameterDataTypeSetting(parameter.ParameterDataType);
            _visibility = !Parameter.IsReturnParameter;
        }

        /// <summary>
        /// Raises a change notification only when the value really changes.
        /// </summary>
        public bool ButtonVisibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    NotifyPropertyChanged("ButtonVisibility");
                }
            }
        }

        public SharedLibraryParameter Parameter
        {
            get { return (SharedLibraryParameter)Element; }
        }

        /// <summary>
        /// Empty here; derived view models can override it.
        /// </summary>
        public virtual void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
        }

        /// <summary>
        /// Builds a new data type from the current setting before the transaction opens, then
        /// assigns it in one undoable user transaction. BuildParameterDataType also stores the new
        /// object on the setting. That lets ComponentAdded recognize the object by reference and
        /// keep the cached setting instead of rereading it.
        /// </summary>
        private void CommitDataTypeSetting()
        {
            SharedLibraryParameterDataType sharedLibraryParameterDataType = CurrentSetting.BuildParameterDataType();
            TransactionManager.TransactUser("Set parameter data type", () =>
            {
                Parameter.ParameterDataType = sharedLibraryParameterDataType;
            });
        }

        /// <summary>
        /// Reads the category from the model rather than from the cache, so this value is also the
        /// key that CurrentSetting uses.
        /// </summary>
        public ParameterDataTypeCategory DataTypeCategory
        {
            get { return Parameter.ParameterDataType.Category; }
            set
            {
                // Setting the current category again does nothing and opens no transaction.
                if (DataTypeCategory != value)
                {
                    // The first visit to a category creates a default setting through
                    // SharedLibraryParameterDataTypeHelper. Later visits reuse whatever was
                    // cached.
                    if (!_parameterDataTypeSettings.ContainsKey(value))
                    {
                        _parameterDataTypeSettings[value] = ParameterDataTypeSetting.CreateDefault(value);
                    }
                    TransactionManager.TransactUser("Set parameter data type category", () =>
                    {
                        // Assigns the cached setting's existing data type object rather than
                        // rebuilding it. The model therefore gets what that setting last built or
                        // wrapped.
                        Parameter.ParameterDataType = _parameterDataTypeSettings[value].ParameterDataType;
                    });
                }
            }
        }

        /// <summary>
        /// The setting uses NumericRepresentation for the Numeric category, as the element type for
        /// Array, and as the data type of a refnum in Session mode. Like every setting-backed
        /// property below, it commits only when the value differs, so each real change costs one
        /// transaction.
        /// </summary>
        public ParameterNumericType NumericRepresentation
        {
            get { return CurrentSetting.NumericRepresentation; }
            set
            {
                if (CurrentSetting.NumericRepresentation != value)
                {
                    CurrentSetting.NumericRepresentation = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Stored apart from NumericRepresentation; only the Boolean build reads it.
        /// </summary>
        public ParameterBooleanType BooleanRepresentation
        {
            get { return CurrentSetting.BooleanRepresentation; }
            set
            {
                if (CurrentSetting.BooleanRepresentation != value)
                {
                    CurrentSetting.BooleanRepresentation = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Shared by the Numeric and Boolean builds, and read from both kinds of data type by the
        /// setting constructor.
        /// </summary>
        public ParameterNumericPassingMode NumericPassingMode
        {
            get { return CurrentSetting.NumericPassingMode; }
            set
            {
                if (CurrentSetting.NumericPassingMode != value)
                {
                    CurrentSetting.NumericPassingMode = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Used by the String category and by a refnum in Name mode, which builds a RefnumNameType
        /// with it.
        /// </summary>
        public ParameterStringType StringRepresentation
        {
            get { return CurrentSetting.StringRepresentation; }
            set
            {
                if (CurrentSetting.StringRepresentation != value)
                {
                    CurrentSetting.StringRepresentation = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Only the Path category builds with this value.
        /// </summary>
        public ParameterPathType PathRepresentation
        {
            get { return CurrentSetting.PathRepresentation; }
            set
            {
                if (CurrentSetting.PathRepresentation != value)
                {
                    CurrentSetting.PathRepresentation = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Only the Waveform category builds with this value.
        /// </summary>
        public ParameterWaveformType WaveformRepresentation
        {
            get { return CurrentSetting.WaveformRepresentation; }
            set
            {
                if (CurrentSetting.WaveformRepresentation != value)
                {
                    CurrentSetting.WaveformRepresentation = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Changing the format can flip CanHaveMinimumSize. Only a one-dimensional array passed as
        /// ArrayDataPtr keeps its minimum size in the built array.
        /// </summary>
        public ParameterArrayFormat ArrayFormat
        {
            get { return CurrentSetting.ArrayFormat; }
            set
            {
                if (CurrentSetting.ArrayFormat != value)
                {
                    CurrentSetting.ArrayFormat = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Only the AdaptToType category builds with this value.
        /// </summary>
        public ParameterAdaptToTypeFormat AdaptToTypeFormat
        {
            get { return CurrentSetting.AdaptToTypeFormat; }
            set
            {
                if (CurrentSetting.AdaptToTypeFormat != value)
                {
                    CurrentSetting.AdaptToTypeFormat = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Shared by the adapt-to-type selector and the refnum selector. AdaptToType builds a
        /// CustomType with it, and all three refnum modes build with it too.
        /// </summary>
        public QualifiedName TypeDefinitionName
        {
            get { return CurrentSetting.TypedefName; }
            set
            {
                if (CurrentSetting.TypedefName != value)
                {
                    CurrentSetting.TypedefName = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Switching mode changes which refnum type BuildParameterDataType creates. It also changes
        /// whether the numeric or the string representation command is shown for the refnum.
        /// </summary>
        public ParameterRefnumPassingMode RefnumPassingMode
        {
            get { return CurrentSetting.RefnumPassingMode; }
            set
            {
                if (CurrentSetting.RefnumPassingMode != value)
                {
                    CurrentSetting.RefnumPassingMode = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// The refnum builds pass false instead of this value, and the Void and InstanceDataPointer
        /// builds do not take it.
        /// </summary>
        public bool IsConstant
        {
            get { return CurrentSetting.IsConstant; }
            set
            {
                if (CurrentSetting.IsConstant != value)
                {
                    CurrentSetting.IsConstant = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Matches the visibility rule of the constant checkbox: no return parameter and no
        /// InstanceDataPointer.
        /// </summary>
        public bool CanBeConstant
        {
            get { return !IsReturnParameter && DataTypeCategory != ParameterDataTypeCategory.InstanceDataPointer; }
        }

        public SharedLibraryDiagramParameter Input
        {
            get { return (SharedLibraryDiagramParameter)Parameter.Input; }
        }

        public SharedLibraryDiagramParameter Output
        {
            get { return (SharedLibraryDiagramParameter)Parameter.Output; }
        }

        /// <summary>
        /// Kept in the setting even while CanHaveMinimumSize is false; the build then passes an
        /// empty string. A name chosen earlier comes back when the array returns to one dimension
        /// with ArrayDataPtr, as long as the cached setting is not replaced by ComponentAdded or
        /// ModelPropertyChanged.
        /// </summary>
        public string ArrayMinimumSize
        {
            get { return CurrentSetting.MinimumSize; }
            set
            {
                if (CurrentSetting.MinimumSize != value)
                {
                    CurrentSetting.MinimumSize = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Renames the parameter in its own user transaction. ModelPropertyChanged raises
        /// ParameterName later, when the model reports the Name change.
        /// </summary>
        public string ParameterName
        {
            get { return Parameter.Name; }
            set
            {
                if (Parameter.Name != value)
                {
                    TransactionManager.TransactUser("Set parameter name", () =>
                    {
                        Parameter.Name = value;
                    });
                }
            }
        }

        /// <summary>
        /// Read straight from the model. The numeric representation handler checks it for refnum
        /// namespaces, and the minimum size list checks it for integer types.
        /// </summary>
        public ValriTor DataType
        {
            get { return Parameter.DataType; }
        }

        public IEnumerable<SharedLibraryDiagramParameter> DiagramParameters
        {
            get { return Parameter.DiagramParameters; }
        }

        public bool IsReturnParameter
        {
            get { return Parameter.IsReturnParameter; }
        }

        /// <summary>
        /// The range is not checked here. The pane's numeric box limits it to 0 to 31, or to 0 to 1
        /// for waveform categories.
        /// </summary>
        public uint NumberOfDimensions
        {
            get { return CurrentSetting.Dimensions; }
            set
            {
                if (CurrentSetting.Dimensions != value)
                {
                    CurrentSetting.Dimensions = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// Reads and writes the same setting field as NumericPassingMode.
        /// </summary>
        public ParameterNumericPassingMode ParameterNumericPassingMode
        {
            get { return CurrentSetting.NumericPassingMode; }
            set
            {
                if (CurrentSetting.NumericPassingMode != value)
                {
                    CurrentSetting.NumericPassingMode = value;
                    CommitDataTypeSetting();
                }
            }
        }

        /// <summary>
        /// The return parameter cannot be deleted; every other parameter can.
        /// </summary>
        public override bool CanDelete
        {
            get { return !IsReturnParameter; }
        }

        /// <summary>
        /// Runs after the model gets a new component. For a data type component, the cache entry is
        /// kept when it already wraps this very object, which is the case right after
        /// CommitDataTypeSetting or the DataTypeCategory setter assigned it. Any other data type
        /// object replaces the entry with a fresh setting read from that object.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            SharedLibraryParameterDataType dataType = newComponent as SharedLibraryParameterDataType;
            if (dataType != null)
            {
                if (!_parameterDataTypeSettings.ContainsKey(dataType.Category)
                    || !ReferenceEquals(_parameterDataTypeSettings[dataType.Category].ParameterDataType, dataType))
                {
                    _parameterDataTypeSettings[dataType.Category] = new ParameterDataTypeSetting(dataType);
                }
                // Both names are raised so that bindings to the raw type and to the parameter
                // object refresh.
                NotifyPropertyChanged("DataType");
                NotifyPropertyChanged("Parameter");
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // A rename only needs ParameterName. Returning here skips the DataType handling.
            if (propertyName == "Name")
            {
                NotifyPropertyChanged("ParameterName");
                return;
            }
            // A DataType change reported by a diagram parameter rebuilds the cache entry from the
            // owning parameter every time. Values the old setting held beyond what the data type
            // stores are lost, such as a minimum size the build left out because
            // CanHaveMinimumSize was false.
            if (propertyName == "DataType")
            {
                SharedLibraryDiagramParameter diagramParameter = modelElement as SharedLibraryDiagramParameter;
                if (diagramParameter != null)
                {
                    SharedLibraryParameterDataType dataType = (diagramParameter.Owner as SharedLibraryParameter).ParameterDataType;
                    _parameterDataTypeSettings[dataType.Category] = new ParameterDataTypeSetting(dataType);
                }
                NotifyPropertyChanged("DataType");
                NotifyPropertyChanged("Parameter");
            }
        }

        /// <summary>
        /// Registers this view model with the edit control as the designer item for its parameter,
        /// after base initialization. IsSelected also goes through EditControl to reach the
        /// selection tool.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            EditControl.RegisterDesignerItem(this, Parameter);
        }

        /// <summary>
        /// Only a hard selection raises IsSelected, and the notification is raised before
        /// base.Select runs.
        /// </summary>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            if (mode.IsHardSelect)
            {
                NotifyPropertyChanged("IsSelected");
            }
            return base.Select(mode, source, elementSelection, position);
        }

        /// <summary>
        /// Raises IsSelected only if the item had been hard selected, again before the base call.
        /// </summary>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            if (wasHardSelected)
            {
                NotifyPropertyChanged("IsSelected");
            }
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
        }

        /// <summary>
        /// Asks the edit control's selection tool. It returns false when either the edit control or
        /// the tool is absent rather than throwing.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (EditControl != null)
                {
                    SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    if (selectionTool != null)
                    {
                        return selectionTool.IsItemSelected(this);
                    }
                }
                return false;
            }
            // Internal; ExecuteMoveParameter sets it after a move. It acts only when the requested
            // value differs from the tool's current state. Selecting also sets
            // IsEntryPointExpanded on the parent entry point view model, when there is one.
            internal set
            {
                if (EditControl != null)
                {
                    SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(EditControl);
                    if (selectionTool != null && value != selectionTool.IsItemSelected(this))
                    {
                        if (value)
                        {
                            selectionTool.SelectItem(this, true, DesignerSelectionMode.HardSelect);
                            SharedLibraryEntryPointViewModel entryPointViewModel = ParentViewModel as SharedLibraryEntryPointViewModel;
                            if (entryPointViewModel != null)
                            {
                                entryPointViewModel.IsEntryPointExpanded = true;
                            }
                        }
                        else
                        {
                            selectionTool.DeselectItem(this);
                        }
                        NotifyPropertyChanged("IsSelected");
                    }
                }
            }
        }

        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
        }

        /// <summary>
        /// Adds every data type command whatever the category. Each CanExecute handler sets
        /// parameter.Visible, so only the commands that apply to the selection appear. The
        /// input/output group is left out for the return parameter.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                // The name command receives this view model's Name as its command parameter.
                ConfigurationHeaderHelpers.AddConfigurationHeaderContent(
                    context,
                    SharedLibraryParameterIconCommand,
                    ParameterNameCommand.SetParameter(Name),
                    SharedLibraryParameterTypeNameCommand);
            }
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ExternalLibraryCommands.DataTypeGroupCommand))
                {
                    context.Add(ParameterDataTypeCategoryCommand);
                    context.Add(ParameterConstantCommand);
                    context.Add(ParameterTypeDefinitionSelectorCommand);
                    context.Add(RefnumSelectorCommand);
                    context.Add(RefnumPassingModeCommand);
                    context.Add(ParameterNumericRepresentationCommand);
                    context.Add(ParameterBooleanRepresentationCommand);
                    context.Add(ParameterNumericPassingStyleCommand);
                    context.Add(ParameterWaveformRepresentationCommand);
                    context.Add(ParameterStringRepresentationCommand);
                    context.Add(ParameterPathRepresentationCommand);
                    context.Add(ParameterAdaptToTypeFormatCommand);
                    // Starts with a range of 0 to 31. CanExecuteParameterDimensionsChange narrows
                    // it to 0 to 1 for waveform categories.
                    context.Add(ParameterDimensionsCommand, new NumericTextBoxFactory(SolvaNia.UInt32, new NationalInstruments.Controls.Range<uint>(0u, 31u)));
                    context.Add(ParameterArrayFormatCommand);
                    context.Add(ParameterMinimumSizeCommand, ChoiceComboBoxFactory.ForConfigurationPaneEditable);
                }
                if (!IsReturnParameter)
                {
                    using (context.AddGroup(InputOutputGroupCommand))
                    {
                        context.Add(RadioButtonInputCommand, RadioButtonFactory.ForConfigurationPane);
                        context.Add(RadioButtonOutputCommand, RadioButtonFactory.ForConfigurationPane);
                        context.Add(RadioButtonInputAndOutputCommand, RadioButtonFactory.ForConfigurationPane);
                    }
                }
            }
        }

        /// <summary>
        /// Header label only. It sets the text from resources and is always enabled, and the
        /// command is created with no execute handler.
        /// </summary>
        private static bool CanExecuteTypeName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, SharedLibraryCommandsDescriptions.ParameterTypeName);
            return true;
        }

        /// <summary>
        /// Visibility comes from EnumerableHelper.GetCommonBoolean over the selected parameter view
        /// models, with a predicate that rules out the return parameter and InstanceDataPointer.
        /// The same value is returned as the enabled state.
        /// </summary>
        private static bool CanExecuteInputOutputGroupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels,
                par => !par.IsReturnParameter && par.DataTypeCategory != ParameterDataTypeCategory.InstanceDataPointer);
            return parameter.Visible;
        }

        /// <summary>
        /// Always enabled. The matching execute handler below does nothing.
        /// </summary>
        private static bool CanExecuteRadioGroupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        private static void ExecuteRadioGroupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
        }

        /// <summary>
        /// Applies the typed text to the first selected parameter only.
        /// </summary>
        private static void ExecuteParameterNameChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                viewModel.ParameterName = (parameter as TextCommandParameter).Text;
            }
        }

        /// <summary>
        /// Shows the name that EnumerableHelper.GetCommonItem computes over the selection, and
        /// always returns true.
        /// </summary>
        private static bool CanExecuteParameterNameChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            TextCommandParameter.SetText(parameter, EnumerableHelper.GetCommonItem<SharedLibraryParameterViewModel, string>(viewModels, par => par.ParameterName));
            return true;
        }

        /// <summary>
        /// Only the first selected parameter changes, although visibility and the checked state
        /// below consider the whole selection.
        /// </summary>
        private static void ExecuteParameterConstantChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                viewModel.IsConstant = (parameter as CheckableCommandParameter).IsChecked.Value;
            }
        }

        /// <summary>
        /// The checked state is set only while the box is visible, from the common IsConstant value
        /// of the selection.
        /// </summary>
        private static bool CanExecuteParameterConstantChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels, par => par.CanBeConstant);
            if (parameter.Visible)
            {
                CheckableCommandParameter.SetChecked(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, bool>(viewModels, par => par.IsConstant));
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Returns no choices while the parameter is not Active. Otherwise it targets the
        /// referencing envoy of the parameter's parent scope and keeps the accessible type envoys
        /// of the given model definition type. Each envoy becomes one image choice: the relative
        /// dependency name is the value and its user-visible string is the label. The result is a
        /// deferred LINQ query ordered by label, so it is evaluated whenever the choices are
        /// enumerated.
        /// </summary>
        private static IEnumerable<ChoiceCommandParameterChoice> GetNamedTypeCommandParameterChoices(SharedLibraryParameter parameter, string namedTypeModelDefinitionTypeString)
        {
            if (parameter.State != ElementState.Active)
            {
                return Enumerable.Empty<ChoiceCommandParameterChoice>();
            }
            GetLibrary(parameter);
            // The cast requires the parent scope to implement IElementServices; otherwise it
            // throws InvalidCastException.
            Envoy referencingEnvoy = ((IElementServices)parameter.ParentScope).ReferencingEnvoy;
            return GetAccessibleTypeEnvoysOnTarget(referencingEnvoy, (BindingKeyword)namedTypeModelDefinitionTypeString)
                .Select(envoy =>
                {
                    QualifiedName name = envoy.MakeRelativeDependencyName();
                    return CreateImageChoice(name, "Resources/Void_16X16.png", name.ToUserVisibleString());
                })
                .OrderBy(command => command.Label);
        }

        /// <summary>
        /// Null when the parameter's owner is not a SharedLibraryEntryPoint; otherwise that entry
        /// point's library definition.
        /// </summary>
        private static SharedLibraryDefinition GetLibrary(SharedLibraryParameter parameter)
        {
            SharedLibraryEntryPoint entryPoint = parameter.Owner as SharedLibraryEntryPoint;
            if (entryPoint == null)
            {
                return null;
            }
            return entryPoint.SharedLibraryDefinition;
        }

        /// <summary>
        /// Starts from every type the type notification service lists on the target, filtered by
        /// model definition type. User-defined refnum classes follow their own rule in
        /// GetAccessibleUdrEnvoys, and every other type must pass IsEnvoyAccessible.
        /// </summary>
        private static IEnumerable<Envoy> GetAccessibleTypeEnvoysOnTarget(Envoy target, BindingKeyword modelDefinitionType)
        {
            IEnumerable<Envoy> allTypeEnvoysOnTarget = TypeNotificationHelper.GetTypeNotificationService(target).TypesOnTarget
                .Where(envoy => envoy.ModelDefinitionType == modelDefinitionType);
            if (modelDefinitionType == (BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass")
            {
                return GetAccessibleUdrEnvoys(target, allTypeEnvoysOnTarget);
            }
            return allTypeEnvoysOnTarget.Where(envoy => IsEnvoyAccessible(target, envoy));
        }

        /// <summary>
        /// Yields a refnum class envoy when it belongs to the target's component, or when its
        /// manager's referencing envoy is exported by its active component configuration. Unlike
        /// IsEnvoyAccessible, the export check is made on the manager envoy, not on the type envoy
        /// itself. As an iterator, it runs lazily as the caller enumerates.
        /// </summary>
        private static IEnumerable<Envoy> GetAccessibleUdrEnvoys(Envoy target, IEnumerable<Envoy> allTypeEnvoysOnTarget)
        {
            foreach (Envoy envoy in allTypeEnvoysOnTarget)
            {
                if (AreFromSameComponent(target, envoy))
                {
                    yield return envoy;
                    continue;
                }
                Envoy managerEnvoy = envoy.GetEnvoyManager().ReferencingEnvoy;
                if (managerEnvoy.GetActiveComponentConfiguration().IsExportedEnvoy(managerEnvoy))
                {
                    yield return envoy;
                }
            }
        }

        /// <summary>
        /// Two envoys count as the same component when their owning component runtime names are
        /// equal under Equals.
        /// </summary>
        private static bool AreFromSameComponent(Envoy caller, Envoy callee)
        {
            return ComponentNameProviderHelper.GetOwningComponentRuntimeName(caller).Equals(ComponentNameProviderHelper.GetOwningComponentRuntimeName(callee));
        }

        /// <summary>
        /// The same-component test runs first. The export check is reached only for envoys from
        /// other components.
        /// </summary>
        private static bool IsEnvoyAccessible(Envoy caller, Envoy callee)
        {
            return AreFromSameComponent(caller, callee) || callee.GetActiveComponentConfiguration().IsExportedEnvoy(callee);
        }

        /// <summary>
        /// Only the first selected parameter changes. The chosen value is unboxed to
        /// ParameterDataTypeCategory and goes through the DataTypeCategory setter.
        /// </summary>
        private static void ExecuteParameterDataTypeCategoryChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.DataTypeCategory = (ParameterDataTypeCategory)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// The choice list is set only once, when the parameter has none, from the first selected
        /// view model. A return parameter gets the four-item list that starts with Void; any other
        /// parameter gets the ten non-void categories. The chosen value is the category common to
        /// the whole selection.
        /// </summary>
        private static bool CanExecuteParameterDataTypeCategoryChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
            if (choiceParameter.Choices == null)
            {
                choiceParameter.Choices = viewModel.IsReturnParameter ? _returnDataTypeCategoryChoices : _parameterDataTypeCategoryChoices;
            }
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            ChoiceCommandParameter.SetChosen(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, ParameterDataTypeCategory>(viewModels, par => par.DataTypeCategory));
            return true;
        }

        /// <summary>
        /// Writes the chosen value, the relative dependency name built by
        /// GetNamedTypeCommandParameterChoices, to TypeDefinitionName.
        /// </summary>
        private static void ExecuteParameterTypedefSelectorCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.TypeDefinitionName = (QualifiedName)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Shown only for AdaptToType, judged by the first selected parameter.
        /// </summary>
        private static bool CanExecuteParameterTypedefSelectorCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.AdaptToType;
            if (parameter.Visible)
            {
                ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                // On the first visible call no service is attached yet, so one is attached;
                // because Choices is still null, the list is also built. The local variable still
                // holds the lookup made before attaching, so the new service is not consulted on
                // that call.
                TypedefInvalidateService invalidateService = choiceParameter.QueryService<TypedefInvalidateService>().FirstOrDefault();
                if (invalidateService == null)
                {
                    choiceParameter.AttachService(new TypedefInvalidateService(viewModel));
                }
                // Later calls reuse the list until the attached service has seen a DataType
                // change. The flag is then cleared and the list rebuilt, picking up type
                // definitions that appeared or disappeared.
                if (choiceParameter.Choices == null || (invalidateService != null && invalidateService.ReadyToInvalidate))
                {
                    if (invalidateService != null)
                    {
                        invalidateService.ReadyToInvalidate = false;
                    }
                    choiceParameter.Choices = GetNamedTypeCommandParameterChoices((SharedLibraryParameter)viewModel.Model, "NationalInstruments.MocCommon.Modeling.TypeDefinition");
                }
                ChoiceCommandParameter.SetChosen(parameter, viewModel.TypeDefinitionName);
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Shares TypeDefinitionName with the type definition selector, since both store a
        /// qualified type name.
        /// </summary>
        private static void ExecuteRefnumSelectorCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.TypeDefinitionName = (QualifiedName)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Shown only for user-defined refnums. Its choices are built once per command parameter
        /// and, unlike the type definition selector's, never rebuilt.
        /// </summary>
        private static bool CanExecuteRefnumSelectorCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.UserDefinedRefnum;
            if (parameter.Visible)
            {
                ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                if (choiceParameter.Choices == null)
                {
                    choiceParameter.Choices = GetNamedTypeCommandParameterChoices((SharedLibraryParameter)viewModel.Model, "NationalInstruments.VI.SourceModel.UdrClass");
                }
                ChoiceCommandParameter.SetChosen(parameter, viewModel.TypeDefinitionName);
            }
            return parameter.Visible;
        }

        /// <summary>
        /// After storing the representation, a Numeric parameter that became complex is switched to
        /// PointerToValue, which matches _numericPassingStyleChoicesComplex. Each assignment
        /// commits its own transaction: choosing ComplexDouble on an Int32 passed by Value gives
        /// one commit for the type and a second one for the passing mode.
        /// </summary>
        private static void ExecuteParameterNumericRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.NumericRepresentation = (ParameterNumericType)choiceParameter.Value;
                    if (viewModel.DataTypeCategory == ParameterDataTypeCategory.Numeric)
                    {
                        if (viewModel.NumericRepresentation == ParameterNumericType.ComplexSingle
                            || viewModel.NumericRepresentation == ParameterNumericType.ComplexDouble
                            || viewModel.NumericRepresentation == ParameterNumericType.ComplexExtended)
                        {
                            viewModel.NumericPassingMode = ParameterNumericPassingMode.PointerToValue;
                        }
                    }
                }
            }
        }

        private static bool CanExecuteParameterNumericRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                // Visible for Numeric, for Array, where it picks the element type, and for a
                // refnum in Session mode.
                parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.Numeric
                    || viewModel.DataTypeCategory == ParameterDataTypeCategory.Array
                    || viewModel.CurrentSetting.IsRefnumSession;
                if (parameter.Visible)
                {
                    ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                    IEnumerable<ChoiceCommandParameterChoice> choices;
                    // A session refnum whose DataType is in the Ivi or FakeIvi refnum namespace
                    // may only be UInt32; any other session may only be an unsigned pointer-sized
                    // integer. Other parameters get the twelve non-complex types when they are the
                    // return parameter, and all fifteen types otherwise.
                    if (viewModel.CurrentSetting.IsRefnumSession)
                    {
                        if (RefnumAttributes.IsOfUdrNamespace(viewModel.DataType, "Ivi") || RefnumAttributes.IsOfUdrNamespace(viewModel.DataType, "FakeIvi"))
                        {
                            choices = _refnumSessionTypeChoiceIVI;
                        }
                        else
                        {
                            choices = _refnumSessionTypeChoice;
                        }
                    }
                    else
                    {
                        choices = viewModel.IsReturnParameter ? _numericTypeChoicesNoComplex : _numericTypeChoices;
                    }
                    // Replaces Choices only when the list differs, comparing items with
                    // SequenceEqual.
                    if (choiceParameter.Choices == null || !choiceParameter.Choices.SequenceEqual(choices))
                    {
                        choiceParameter.Choices = choices;
                    }
                    ChoiceCommandParameter.SetChosen(parameter, viewModel.NumericRepresentation);
                }
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Unlike most Execute handlers here, this one applies to every selected parameter, with
        /// one commit per parameter.
        /// </summary>
        private static void ExecuteParameterBooleanRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            ChoiceCommandParameter selectedItem = parameter as ChoiceCommandParameter;
            if (selectedItem != null)
            {
                EnumerableHelper.ForEach(viewModels, par =>
                {
                    par.BooleanRepresentation = (ParameterBooleanType)selectedItem.Value;
                });
            }
        }

        /// <summary>
        /// Visibility and the chosen value both come from the whole selection.
        /// </summary>
        private static bool CanExecuteParameterBooleanRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels, par => par.DataTypeCategory == ParameterDataTypeCategory.Boolean);
            if (parameter.Visible)
            {
                // Every boolean uses the same three-item list.
                ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                if (choiceParameter.Choices == null || !choiceParameter.Choices.SequenceEqual(_booleanTypeChoices))
                {
                    choiceParameter.Choices = _booleanTypeChoices;
                }
                ChoiceCommandParameter.SetChosen(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, ParameterBooleanType>(viewModels, par => par.BooleanRepresentation));
            }
            return parameter.Visible;
        }

        private static void ExecuteParameterStringRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.StringRepresentation = (ParameterStringType)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Visible for String and for a refnum in Name mode. A Name refnum offers CStringPtr and
        /// StringHandle, a return string offers CStringPtr and PStringPtr, and other strings offer
        /// all four formats. The refnum test comes first, so it decides the list for any refnum in
        /// Name mode.
        /// </summary>
        private static bool CanExecuteParameterStringRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.String || viewModel.CurrentSetting.IsRefnumName;
                if (parameter.Visible)
                {
                    ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                    ChoiceCommandParameterChoice[] choices;
                    if (viewModel.CurrentSetting.IsRefnumName)
                    {
                        choices = _refnumNameFormatChoices;
                    }
                    else if (viewModel.IsReturnParameter)
                    {
                        choices = _returnStringTypeChoices;
                    }
                    else
                    {
                        choices = _stringTypeChoices;
                    }
                    if (choiceParameter.Choices == null || !choiceParameter.Choices.SequenceEqual(choices))
                    {
                        choiceParameter.Choices = choices;
                    }
                    ChoiceCommandParameter.SetChosen(parameter, viewModel.StringRepresentation);
                }
            }
            return parameter.Visible;
        }

        private static void ExecuteParameterPathRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.PathRepresentation = (ParameterPathType)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Visible only for Path. It always offers the same three formats.
        /// </summary>
        private static bool CanExecuteParameterPathRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.Path;
                if (parameter.Visible)
                {
                    ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                    if (choiceParameter.Choices == null || !choiceParameter.Choices.SequenceEqual(_pathTypeChoices))
                    {
                        choiceParameter.Choices = _pathTypeChoices;
                    }
                    ChoiceCommandParameter.SetChosen(parameter, viewModel.PathRepresentation);
                }
            }
            return parameter.Visible;
        }

        private static void ExecuteParameterWaveformRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.WaveformRepresentation = (ParameterWaveformType)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// No choice list is set here; it comes from SetParameterWaveformTypesCommandParameters,
        /// given to the command instance.
        /// </summary>
        private static bool CanExecuteParameterWaveformRepresentationChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels, par => par.DataTypeCategory == ParameterDataTypeCategory.Waveform);
            if (parameter.Visible)
            {
                ChoiceCommandParameter.SetChosen(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, ParameterWaveformType>(viewModels, par => par.WaveformRepresentation));
            }
            return parameter.Visible;
        }

        /// <summary>
        /// The unboxing cast requires the value to be boxed as uint.
        /// </summary>
        private static void ExecuteParameterDimensionsChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                uint dimensions = (uint)ValueCommandParameter.GetValue(parameter);
                viewModel.NumberOfDimensions = dimensions;
            }
        }

        /// <summary>
        /// The range is set on the associated ShellNumericTextBox on every requery, before
        /// visibility, so it follows category changes: 0 to 1 for Waveform and DigitalWaveform, and
        /// 0 to 31 otherwise. Visibility covers the same three categories as
        /// HasCustomizedNumberOfDimensions.
        /// </summary>
        private static bool CanExecuteParameterDimensionsChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ShellNumericTextBox numericTextBox = parameter.AssociatedVisual as ShellNumericTextBox;
                if (numericTextBox != null)
                {
                    if (viewModel.DataTypeCategory == ParameterDataTypeCategory.Waveform || viewModel.DataTypeCategory == ParameterDataTypeCategory.DigitalWaveform)
                    {
                        numericTextBox.Range = new NationalInstruments.Controls.Range<uint>(0u, 1u);
                    }
                    else
                    {
                        numericTextBox.Range = new NationalInstruments.Controls.Range<uint>(0u, 31u);
                    }
                }
                parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.Array
                    || viewModel.DataTypeCategory == ParameterDataTypeCategory.Waveform
                    || viewModel.DataTypeCategory == ParameterDataTypeCategory.DigitalWaveform;
                if (parameter.Visible)
                {
                    ValueCommandParameter.SetValue(parameter, viewModel.NumberOfDimensions);
                }
            }
            return parameter.Visible;
        }

        private static void ExecuteParameterArrayFormatChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.ArrayFormat = (ParameterArrayFormat)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Visible only when the selection shares the Array category. The list comes from
        /// SetParameterArrayFormatCommandParameters.
        /// </summary>
        private static bool CanExecuteParameterArrayFormatChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels, par => par.DataTypeCategory == ParameterDataTypeCategory.Array);
            if (parameter.Visible)
            {
                ChoiceCommandParameter.SetChosen(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, ParameterArrayFormat>(viewModels, par => par.ArrayFormat));
            }
            return parameter.Visible;
        }

        private static void ExecuteParameterAdaptToTypeFormatChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.AdaptToTypeFormat = (ParameterAdaptToTypeFormat)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Visible only when the selection shares AdaptToType. The list comes from
        /// SetParameterAdaptToTypeFormatCommandParameters.
        /// </summary>
        private static bool CanExecuteParameterAdaptToTypeFormatChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels, par => par.DataTypeCategory == ParameterDataTypeCategory.AdaptToType);
            if (parameter.Visible)
            {
                ChoiceCommandParameter.SetChosen(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, ParameterAdaptToTypeFormat>(viewModels, par => par.AdaptToTypeFormat));
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Stores the chosen value's string form. Picking the &lt;None&gt; entry stores that
        /// literal text.
        /// </summary>
        private static void ExecuteParameterMinimumSizeChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                viewModel.ArrayMinimumSize = ((ChoiceCommandParameter)parameter).Value.ToString();
            }
        }

        private static bool CanExecuteParameterMinimumSizeChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            // The selection is materialized once because it is enumerated three times: for the
            // parent, for visibility and for the common value.
            IList<SharedLibraryParameterViewModel> viewModelList = viewModels as IList<SharedLibraryParameterViewModel> ?? viewModels.ToList();
            // The selection's common parent must be an entry point view model. Otherwise only
            // visibility is set and no list is built.
            SharedLibraryEntryPointViewModel entryPointViewModel = EnumerableHelper.GetCommonItem<SharedLibraryParameterViewModel, IViewModel>(viewModelList, par => par.ParentViewModel) as SharedLibraryEntryPointViewModel;
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModelList, par => par.CurrentSetting.CanHaveMinimumSize);
            if (parameter.Visible && entryPointViewModel != null)
            {
                ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                // Built once per command parameter: the literal <None> followed by the names of
                // the entry point's parameters whose DataType is an integer.
                if (choiceParameter.Choices == null)
                {
                    IEnumerable<string> sizeParameterNames = EnumerableHelper.Prepend(
                        entryPointViewModel.ParameterViewModels
                            .Where(parameterViewModel => parameterViewModel.DataType.IsInteger())
                            .Select(param => param.ParameterName),
                        "<None>");
                    choiceParameter.Choices = sizeParameterNames.Select(minimumSize => CreateChoice(minimumSize, minimumSize));
                }
                string commonMinimumSize = EnumerableHelper.GetCommonItem<SharedLibraryParameterViewModel, string>(viewModelList, par => par.ArrayMinimumSize);
                // When GetCommonItem returns null, an empty string is chosen instead.
                ChoiceCommandParameter.SetChosen(parameter, commonMinimumSize ?? string.Empty);
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Choosing Value on a complex representation downgrades it: ComplexSingle becomes Single,
        /// and ComplexDouble and ComplexExtended become Double. The passing mode commits first,
        /// then the representation in a second transaction. A real, non-complex representation is
        /// left alone.
        /// </summary>
        private static void ExecuteParameterNumericPassingStyleChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.NumericPassingMode = (ParameterNumericPassingMode)choiceParameter.Value;
                    if (viewModel.NumericPassingMode == ParameterNumericPassingMode.Value)
                    {
                        if (viewModel.NumericRepresentation == ParameterNumericType.ComplexSingle)
                        {
                            viewModel.NumericRepresentation = ParameterNumericType.Single;
                            return;
                        }
                        if (viewModel.NumericRepresentation == ParameterNumericType.ComplexDouble || viewModel.NumericRepresentation == ParameterNumericType.ComplexExtended)
                        {
                            viewModel.NumericRepresentation = ParameterNumericType.Double;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shown for Numeric and Boolean parameters that are not the return parameter. The list
        /// depends only on the first selected parameter: a complex representation limits it to
        /// PointerToValue. The chosen value is the passing mode common to the whole selection.
        /// </summary>
        private static bool CanExecuteParameterNumericPassingStyleChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<SharedLibraryParameterViewModel> viewModels = selection.OfType<SharedLibraryParameterViewModel>();
            parameter.Visible = EnumerableHelper.GetCommonBoolean(viewModels,
                par => (par.DataTypeCategory == ParameterDataTypeCategory.Numeric || par.DataTypeCategory == ParameterDataTypeCategory.Boolean) && !par.IsReturnParameter);
            if (parameter.Visible)
            {
                ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                if (choiceParameter != null)
                {
                    SharedLibraryParameterViewModel firstViewModel = viewModels.FirstOrDefault();
                    if (firstViewModel != null)
                    {
                        if (firstViewModel.NumericRepresentation == ParameterNumericType.ComplexSingle
                            || firstViewModel.NumericRepresentation == ParameterNumericType.ComplexDouble
                            || firstViewModel.NumericRepresentation == ParameterNumericType.ComplexExtended)
                        {
                            if (choiceParameter.Choices == null || !choiceParameter.Choices.SequenceEqual(_numericPassingStyleChoicesComplex))
                            {
                                choiceParameter.Choices = _numericPassingStyleChoicesComplex;
                            }
                        }
                        else if (choiceParameter.Choices == null || !choiceParameter.Choices.SequenceEqual(_numericPassingStyleChoices))
                        {
                            choiceParameter.Choices = _numericPassingStyleChoices;
                        }
                    }
                }
                ChoiceCommandParameter.SetChosen(parameter, EnumerableHelper.GetCommonValue<SharedLibraryParameterViewModel, ParameterNumericPassingMode>(viewModels, par => par.NumericPassingMode));
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Hidden for InstanceDataPointer parameters. The current direction comes from which
        /// diagram sides exist and are visible: both give Input | Output, only the input gives
        /// Input, and every other case, including neither, gives Output. Each radio button is
        /// checked when its own direction equals that. First requires at least one selected
        /// parameter view model.
        /// </summary>
        private static bool CanExecuteParameterInputOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ParameterCallDirection commandDirection = (ParameterCallDirection)parameter.Parameter;
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().First();
            parameter.Visible = viewModel.DataTypeCategory != ParameterDataTypeCategory.InstanceDataPointer;
            if (parameter.Visible)
            {
                bool isInput = viewModel.Input != null && viewModel.Input.Visible;
                bool isOutput = viewModel.Output != null && viewModel.Output.Visible;
                ParameterCallDirection currentDirection = isInput
                    ? (isOutput ? ParameterCallDirection.Input | ParameterCallDirection.Output : ParameterCallDirection.Input)
                    : ParameterCallDirection.Output;
                CheckableCommandParameter.SetChecked(parameter, commandDirection == currentDirection);
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Changes the first selected parameter only, through that parameter's own transaction
        /// manager. UpdateDiagramParameterVisibility decides which diagram sides end up visible.
        /// </summary>
        private static void ExecuteParameterInputOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ParameterCallDirection inputOrOutput = (ParameterCallDirection)parameter.Parameter;
            SharedLibraryParameter sharedLibraryParameter = selection.OfType<SharedLibraryParameterViewModel>().Select(vm => vm.Parameter).First();
            sharedLibraryParameter.TransactionManager.TransactUser("Set parameter input or output", () =>
            {
                sharedLibraryParameter.UpdateDiagramParameterVisibility(inputOrOutput);
            });
        }

        private static void ExecuteRefnumPassingModeChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                ChoiceCommandParameter choiceParameter = parameter as ChoiceCommandParameter;
                if (choiceParameter != null)
                {
                    viewModel.RefnumPassingMode = (ParameterRefnumPassingMode)choiceParameter.Value;
                }
            }
        }

        /// <summary>
        /// Shown only for user-defined refnums. The three-mode list is assigned once, when the
        /// parameter has none.
        /// </summary>
        private static bool CanExecuteRefnumPassingModeChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
            parameter.Visible = viewModel.DataTypeCategory == ParameterDataTypeCategory.UserDefinedRefnum;
            if (parameter.Visible)
            {
                ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
                if (choiceParameter.Choices == null)
                {
                    choiceParameter.Choices = _refnumPassingModeChoices;
                }
                ChoiceCommandParameter.SetChosen(parameter, viewModel.RefnumPassingMode);
            }
            return parameter.Visible;
        }

        /// <summary>
        /// Fills the nine-grid parameter with the parent entry point's image, stretched, when both
        /// view models are present. It then returns false in every case.
        /// </summary>
        private static bool CanEditIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            NineGridCommandParameter nineGridParameter = parameter as NineGridCommandParameter;
            if (nineGridParameter != null)
            {
                SharedLibraryParameterViewModel viewModel = selection.OfType<SharedLibraryParameterViewModel>().FirstOrDefault();
                if (viewModel != null)
                {
                    SharedLibraryEntryPointViewModel entryPointViewModel = viewModel.ParentViewModel as SharedLibraryEntryPointViewModel;
                    if (entryPointViewModel != null)
                    {
                        System.Windows.Media.ImageSource imageSource = entryPointViewModel.ImageSource;
                        NineGridData nineGridData = NineGridData.CreateStretchNineGrid();
                        nineGridData.ImageSource = imageSource;
                        nineGridParameter.Data = new RenderDataCollection(nineGridData);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Created on first access and cached. Its command parameter true selects the upward move
        /// in the shared handlers.
        /// </summary>
        public ICommandEx MoveParameterUp
        {
            get
            {
                if (_moveParameterUpCommand == null)
                {
                    _moveParameterUpCommand = new RelayCommandEx(ExecuteMoveParameter, CanMoveParameter)
                        .SetParameter(true)
                        .SetUniqueId(_sharedLibraryParameterViewModelUniqueIdPrefix + "MoveParameterUpCommand");
                }
                return _moveParameterUpCommand;
            }
        }

        /// <summary>
        /// Same handlers as MoveParameterUp, with false as the command parameter for a downward
        /// move.
        /// </summary>
        public ICommandEx MoveParameterDown
        {
            get
            {
                if (_moveParameterDownCommand == null)
                {
                    _moveParameterDownCommand = new RelayCommandEx(ExecuteMoveParameter, CanMoveParameter)
                        .SetParameter(false)
                        .SetUniqueId(_sharedLibraryParameterViewModelUniqueIdPrefix + "MoveParameterDownCommand");
                }
                return _moveParameterDownCommand;
            }
        }

        /// <summary>
        /// Takes the parameters in order, finds the neighbor above or below, and moves this
        /// parameter to the neighbor's index in the entry point's Components, which can differ from
        /// its index in Parameters. It reselects this view model inside the same transaction. It
        /// relies on CanMoveParameter having ruled out the ends, where index - 1 or index + 1 would
        /// be out of range.
        /// </summary>
        private void ExecuteMoveParameter(ICommandParameter parameter)
        {
            bool moveUp = (bool)parameter.Parameter;
            SharedLibraryEntryPoint entryPoint = Parameter.Owner as SharedLibraryEntryPoint;
            SharedLibraryEntryPointViewModel entryPointViewModel = ParentViewModel as SharedLibraryEntryPointViewModel;
            if (entryPoint != null && entryPointViewModel != null)
            {
                entryPoint.TransactionManager.TransactUser("Moving Parameters", () =>
                {
                    List<SharedLibraryParameter> parameters = entryPoint.Parameters.ToList();
                    int index = parameters.IndexOf(Parameter);
                    SharedLibraryParameter neighbor = moveUp ? parameters[index - 1] : parameters[index + 1];
                    entryPoint.MoveParameter(ListHelper.IndexOf<Element>(entryPoint.Components, neighbor), Parameter);
                    IsSelected = true;
                });
            }
        }

        /// <summary>
        /// Never true for the return parameter, or while the library view model is missing or
        /// read-only. Moving up needs an index above 1, so positions 0 and 1 cannot move up; moving
        /// down needs an index below the last. With four parameters, index 1 can only move down and
        /// index 3 can only move up.
        /// </summary>
        private bool CanMoveParameter(ICommandParameter parameter)
        {
            if (IsReturnParameter)
            {
                return false;
            }
            bool moveUp = (bool)parameter.Parameter;
            SharedLibraryEntryPoint entryPoint = Parameter.Owner as SharedLibraryEntryPoint;
            SharedLibraryEntryPointViewModel entryPointViewModel = ParentViewModel as SharedLibraryEntryPointViewModel;
            if (entryPoint != null && entryPointViewModel != null)
            {
                SharedLibraryViewModel libraryViewModel = entryPointViewModel.ParentViewModel as SharedLibraryViewModel;
                if (libraryViewModel == null)
                {
                    return false;
                }
                int index = ListHelper.IndexOf(entryPoint.Parameters, Parameter);
                if (moveUp)
                {
                    return index > 1 && !libraryViewModel.IsReadOnly;
                }
                return index < entryPoint.Parameters.Count() - 1 && !libraryViewModel.IsReadOnly;
            }
            return false;
        }

        /// <summary>
        /// Choice with a value and a label but no image.
        /// </summary>
        private static ChoiceCommandParameterChoice CreateChoice(object value, string label)
        {
            return new ChoiceCommandParameterChoice(value, (System.Windows.Media.ImageSource)null, label);
        }

        /// <summary>
        /// Choice whose image is loaded from resources relative to typeof(IconPanelModel).
        /// </summary>
        private static ChoiceCommandParameterChoice CreateImageChoice(object value, string imagePath, string label)
        {
            return new ChoiceCommandParameterChoice(value, ResourceHelpers.LoadImage(typeof(IconPanelModel), imagePath), label);
        }

        /// <summary>
        /// The prefix must be assigned first, because every UniqueId below concatenates it. The
        /// choice arrays are read only when the handlers run, after this constructor has finished.
        /// </summary>
        static SharedLibraryParameterViewModel()
        {
            _sharedLibraryParameterViewModelUniqueIdPrefix = SharedLibraryCommands.SharedLibraryInterfaceUniqueIdPrefix + "SharedLibraryParameterViewModel.";

            // Header type name command; it has only a CanExecute handler, which sets its text.
            SharedLibraryParameterTypeNameCommand = new ShellSelectionRelayCommand((ShellSelectionRelayCommand.ExecuteHandler)null, CanExecuteTypeName)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "SharedLibraryParameterTypeNameCommand"
            };

            // Group header whose visibility is computed by CanExecuteInputOutputGroupCommand.
            InputOutputGroupCommand = new ShellSelectionRelayCommand((ShellSelectionRelayCommand.ExecuteHandler)null, CanExecuteInputOutputGroupCommand)
            {
                LabelTitle = SharedLibraryCommandsDescriptions.InputOutputGroupTitle,
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "InputOutputGroupCommand",
                Weight = 0.3f
            };

            RadioGroupCommand = new ShellSelectionRelayCommand(ExecuteRadioGroupCommand, CanExecuteRadioGroupCommand)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "RadioGroupCommand",
                Weight = 0.85
            };

            ParameterNameCommand = new ShellSelectionRelayCommand(ExecuteParameterNameChange, CanExecuteParameterNameChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterNameChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.NameCommand,
                UIType = "textBox"
            };

            ParameterConstantCommand = new ShellSelectionRelayCommand(ExecuteParameterConstantChange, CanExecuteParameterConstantChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterConstChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterConstCommand,
                UIType = "checkBox"
            };

            // Ten categories for ordinary parameters; Void is not among them.
            _parameterDataTypeCategoryChoices = new[]
            {
                CreateImageChoice(ParameterDataTypeCategory.Numeric, "Resources/Int8_16x16.png", SharedLibraryCommandsDescriptions.ParameterNumeric),
                CreateImageChoice(ParameterDataTypeCategory.Boolean, "Resources/Boolean_16x16.png", SharedLibraryCommandsDescriptions.ParameterBoolean),
                CreateImageChoice(ParameterDataTypeCategory.Array, "Resources/BrokenArray_16x16.png", SharedLibraryCommandsDescriptions.ParameterArray),
                CreateImageChoice(ParameterDataTypeCategory.String, "Resources/String_16x16.png", SharedLibraryCommandsDescriptions.ParameterString),
                CreateImageChoice(ParameterDataTypeCategory.Path, "Resources/Path_16x16.png", SharedLibraryCommandsDescriptions.ParameterPath),
                CreateImageChoice(ParameterDataTypeCategory.Waveform, "Resources/Waveform_16x16.png", SharedLibraryCommandsDescriptions.ParameterWaveform),
                CreateImageChoice(ParameterDataTypeCategory.DigitalWaveform, "Resources/Waveform_16x16.png", SharedLibraryCommandsDescriptions.ParameterDigitalWaveform),
                CreateImageChoice(ParameterDataTypeCategory.AdaptToType, "Resources/Void_16x16.png", SharedLibraryCommandsDescriptions.ParameterTypeDef),
                CreateImageChoice(ParameterDataTypeCategory.InstanceDataPointer, "Resources/Void_16x16.png", SharedLibraryCommandsDescriptions.ParameterInstanceDataPointer),
                CreateImageChoice(ParameterDataTypeCategory.UserDefinedRefnum, "Resources/Reference_16x16.png", SharedLibraryCommandsDescriptions.ParameterRefnum)
            };

            // Four categories for the return parameter: Void, Numeric, Boolean and String.
            _returnDataTypeCategoryChoices = new[]
            {
                CreateImageChoice(ParameterDataTypeCategory.Void, "Resources/Void_16x16.png", SharedLibraryCommandsDescriptions.ParameterVoid),
                CreateImageChoice(ParameterDataTypeCategory.Numeric, "Resources/Int8_16x16.png", SharedLibraryCommandsDescriptions.ParameterNumeric),
                CreateImageChoice(ParameterDataTypeCategory.Boolean, "Resources/Boolean_16x16.png", SharedLibraryCommandsDescriptions.ParameterBoolean),
                CreateImageChoice(ParameterDataTypeCategory.String, "Resources/String_16x16.png", SharedLibraryCommandsDescriptions.ParameterString)
            };

            // All four string formats, for ordinary string parameters.
            _stringTypeChoices = new[]
            {
                CreateChoice(ParameterStringType.CStringPtr, SharedLibraryCommandsDescriptions.ParameterCString),
                CreateChoice(ParameterStringType.PStringPtr, SharedLibraryCommandsDescriptions.ParameterPString),
                CreateChoice(ParameterStringType.StringHandle, SharedLibraryCommandsDescriptions.ParameterStringHandle),
                CreateChoice(ParameterStringType.StringHandlePtr, SharedLibraryCommandsDescriptions.ParameterStringHandlePtr)
            };

            // The three path formats.
            _pathTypeChoices = new[]
            {
                CreateChoice(ParameterPathType.CStringPtr, SharedLibraryCommandsDescriptions.ParameterCString),
                CreateChoice(ParameterPathType.Path, SharedLibraryCommandsDescriptions.ParameterPathNormal),
                CreateChoice(ParameterPathType.PathPtr, SharedLibraryCommandsDescriptions.ParameterPathPtr)
            };

            // Only the two pointer formats for a returned string.
            _returnStringTypeChoices = new[]
            {
                CreateChoice(ParameterStringType.CStringPtr, SharedLibraryCommandsDescriptions.ParameterCString),
                CreateChoice(ParameterStringType.PStringPtr, SharedLibraryCommandsDescriptions.ParameterPString)
            };

            // The two formats allowed for a refnum passed by name.
            _refnumNameFormatChoices = new[]
            {
                CreateChoice(ParameterStringType.CStringPtr, SharedLibraryCommandsDescriptions.ParameterCString),
                CreateChoice(ParameterStringType.StringHandle, SharedLibraryCommandsDescriptions.ParameterStringHandle)
            };

            // Fifteen numeric types: eight fixed-size integers, two pointer-sized integers,
            // Single, Double and three complex types.
            _numericTypeChoices = new[]
            {
                CreateChoice(ParameterNumericType.Int8, ExternalLibraryDocumentDescriptors.Parameter8BitInt),
                CreateChoice(ParameterNumericType.Int16, ExternalLibraryDocumentDescriptors.Parameter16BitInt),
                CreateChoice(ParameterNumericType.Int32, ExternalLibraryDocumentDescriptors.Parameter32BitInt),
                CreateChoice(ParameterNumericType.Int64, SharedLibraryCommandsDescriptions.Parameter64BitInt),
                CreateChoice(ParameterNumericType.UInt8, ExternalLibraryDocumentDescriptors.Parameter8BitUInt),
                CreateChoice(ParameterNumericType.UInt16, ExternalLibraryDocumentDescriptors.Parameter16BitUInt),
                CreateChoice(ParameterNumericType.UInt32, ExternalLibraryDocumentDescriptors.Parameter32BitUInt),
                CreateChoice(ParameterNumericType.UInt64, SharedLibraryCommandsDescriptions.Parameter64BitUInt),
                CreateChoice(ParameterNumericType.PointerSizedInt, SharedLibraryCommandsDescriptions.ParameterSignedPointerSizedInt),
                CreateChoice(ParameterNumericType.UnsignedPointerSizedInt, SharedLibraryCommandsDescriptions.ParameterUnsignedPointerSizedInt),
                CreateChoice(ParameterNumericType.Single, ExternalLibraryDocumentDescriptors.ParameterSingle),
                CreateChoice(ParameterNumericType.Double, ExternalLibraryDocumentDescriptors.ParameterDouble),
                CreateChoice(ParameterNumericType.ComplexSingle, SharedLibraryCommandsDescriptions.ParameterComplexSingle),
                CreateChoice(ParameterNumericType.ComplexDouble, SharedLibraryCommandsDescriptions.ParameterComplexDouble),
                CreateChoice(ParameterNumericType.ComplexExtended, SharedLibraryCommandsDescriptions.ParameterComplexExtended)
            };

            // The three boolean representations shared by every boolean parameter.
            _booleanTypeChoices = new[]
            {
                CreateChoice(ParameterBooleanType.LVBoolean, SharedLibraryCommandsDescriptions.ParameterBooleanLVBoolean),
                CreateChoice(ParameterBooleanType.LVBooleanU16, SharedLibraryCommandsDescriptions.ParameterBooleanLVBooleanU16),
                CreateChoice(ParameterBooleanType.UInt32, SharedLibraryCommandsDescriptions.ParameterBooleanUInt32)
            };

            // The same list without the three complex types, twelve entries, used for the return
            // parameter.
            _numericTypeChoicesNoComplex = new[]
            {
                CreateChoice(ParameterNumericType.Int8, ExternalLibraryDocumentDescriptors.Parameter8BitInt),
                CreateChoice(ParameterNumericType.Int16, ExternalLibraryDocumentDescriptors.Parameter16BitInt),
                CreateChoice(ParameterNumericType.Int32, ExternalLibraryDocumentDescriptors.Parameter32BitInt),
                CreateChoice(ParameterNumericType.Int64, SharedLibraryCommandsDescriptions.Parameter64BitInt),
                CreateChoice(ParameterNumericType.UInt8, ExternalLibraryDocumentDescriptors.Parameter8BitUInt),
                CreateChoice(ParameterNumericType.UInt16, ExternalLibraryDocumentDescriptors.Parameter16BitUInt),
                CreateChoice(ParameterNumericType.UInt32, ExternalLibraryDocumentDescriptors.Parameter32BitUInt),
                CreateChoice(ParameterNumericType.UInt64, SharedLibraryCommandsDescriptions.Parameter64BitUInt),
                CreateChoice(ParameterNumericType.PointerSizedInt, SharedLibraryCommandsDescriptions.ParameterSignedPointerSizedInt),
                CreateChoice(ParameterNumericType.UnsignedPointerSizedInt, SharedLibraryCommandsDescriptions.ParameterUnsignedPointerSizedInt),
                CreateChoice(ParameterNumericType.Single, SharedLibraryCommandsDescriptions.ParameterSingle),
                CreateChoice(ParameterNumericType.Double, SharedLibraryCommandsDescriptions.ParameterDouble)
            };

            // Single entry used for session refnums outside the Ivi and FakeIvi namespaces.
            _refnumSessionTypeChoice = new[]
            {
                CreateChoice(ParameterNumericType.UnsignedPointerSizedInt, SharedLibraryCommandsDescriptions.ParameterUnsignedPointerSizedInt)
            };

            // Single entry used for session refnums in the Ivi or FakeIvi namespace.
            _refnumSessionTypeChoiceIVI = new[]
            {
                CreateChoice(ParameterNumericType.UInt32, ExternalLibraryDocumentDescriptors.Parameter32BitUInt)
            };

            // The three passing modes for user-defined refnums.
            _refnumPassingModeChoices = new[]
            {
                CreateChoice(ParameterRefnumPassingMode.RefnumObject, SharedLibraryCommandsDescriptions.RefnumObject),
                CreateChoice(ParameterRefnumPassingMode.Name, SharedLibraryCommandsDescriptions.RefnumName),
                CreateChoice(ParameterRefnumPassingMode.Session, SharedLibraryCommandsDescriptions.RefnumSession)
            };

            // Twelve waveform element types: eight integers, Single, Double and two complex types,
            // with no pointer-sized or extended complex entries.
            SetParameterWaveformTypesCommandParameters = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    CreateChoice(ParameterWaveformType.Int8, ExternalLibraryDocumentDescriptors.Parameter8BitInt),
                    CreateChoice(ParameterWaveformType.Int16, ExternalLibraryDocumentDescriptors.Parameter16BitInt),
                    CreateChoice(ParameterWaveformType.Int32, ExternalLibraryDocumentDescriptors.Parameter32BitInt),
                    CreateChoice(ParameterWaveformType.Int64, SharedLibraryCommandsDescriptions.Parameter64BitInt),
                    CreateChoice(ParameterWaveformType.UInt8, ExternalLibraryDocumentDescriptors.Parameter8BitUInt),
                    CreateChoice(ParameterWaveformType.UInt16, ExternalLibraryDocumentDescriptors.Parameter16BitUInt),
                    CreateChoice(ParameterWaveformType.UInt32, ExternalLibraryDocumentDescriptors.Parameter32BitUInt),
                    CreateChoice(ParameterWaveformType.UInt64, SharedLibraryCommandsDescriptions.Parameter64BitUInt),
                    CreateChoice(ParameterWaveformType.Single, SharedLibraryCommandsDescriptions.ParameterSingle),
                    CreateChoice(ParameterWaveformType.Double, SharedLibraryCommandsDescriptions.ParameterDouble),
                    CreateChoice(ParameterWaveformType.ComplexSingle, SharedLibraryCommandsDescriptions.ParameterComplexSingle),
                    CreateChoice(ParameterWaveformType.ComplexDouble, SharedLibraryCommandsDescriptions.ParameterComplexDouble)
                }
            };

            // Category combo box; its list is chosen per selection in
            // CanExecuteParameterDataTypeCategoryChange.
            ParameterDataTypeCategoryCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterDataTypeCategoryChange, CanExecuteParameterDataTypeCategoryChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterDataTypeCategoryChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterDataTypeCommand,
                UIType = "comboBox"
            });

            // Type definition combo box, whose list is rebuilt through TypedefInvalidateService.
            ParameterTypeDefinitionSelectorCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterTypedefSelectorCommand, CanExecuteParameterTypedefSelectorCommand)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterTypeDefinitionSelectorCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.TypeDefinitionCommand,
                UIType = "comboBox"
            });

            RefnumSelectorCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteRefnumSelectorCommand, CanExecuteRefnumSelectorCommand)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterRefnumSelectorCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.RefnumCommand,
                UIType = "comboBox"
            });

            ParameterNumericRepresentationCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterNumericRepresentationChange, CanExecuteParameterNumericRepresentationChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterNumericRepresentationChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterRepresentationCommand,
                UIType = "comboBox"
            });

            ParameterBooleanRepresentationCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterBooleanRepresentationChange, CanExecuteParameterBooleanRepresentationChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterBooleanRepresentationChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterRepresentationCommand,
                UIType = "comboBox"
            });

            ParameterStringRepresentationCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterStringRepresentationChange, CanExecuteParameterStringRepresentationChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterStringRepresentationChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterRepresentationCommand,
                UIType = "comboBox"
            });

            ParameterPathRepresentationCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterPathRepresentationChange, CanExecuteParameterPathRepresentationChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterPathRepresentationChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterRepresentationCommand,
                UIType = "comboBox"
            });

            ParameterWaveformRepresentationCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterWaveformRepresentationChange, CanExecuteParameterWaveformRepresentationChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterWaveformRepresentationChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterRepresentationCommand,
                UIType = "comboBox"
            }, SetParameterWaveformTypesCommandParameters);

            // Numeric box for dimensions; CreateCommandContent supplies the text box factory and
            // its initial range.
            ParameterDimensionsCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterDimensionsChange, CanExecuteParameterDimensionsChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterDimensionsCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterDimensionsCommand
            }, SetParameterWaveformTypesCommandParameters);

            SetParameterArrayFormatCommandParameters = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    CreateChoice(ParameterArrayFormat.ArrayDataPtr, SharedLibraryCommandsDescriptions.ParameterArrayDataPointer),
                    CreateChoice(ParameterArrayFormat.ArrayHandle, SharedLibraryCommandsDescriptions.ParameterArrayHandle),
                    CreateChoice(ParameterArrayFormat.ArrayHandlePtr, SharedLibraryCommandsDescriptions.ParameterArrayHandlePointer)
                }
            };

            ParameterArrayFormatCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterArrayFormatChange, CanExecuteParameterArrayFormatChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterArrayFormatCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterArrayFormatCommand,
                UIType = "comboBox"
            }, SetParameterArrayFormatCommandParameters);

            SetParameterAdaptToTypeFormatCommandParameters = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    CreateChoice(ParameterAdaptToTypeFormat.HandlesByValue, SharedLibraryCommandsDescriptions.ParameterHandlesByValue),
                    CreateChoice(ParameterAdaptToTypeFormat.PointersToHandles, SharedLibraryCommandsDescriptions.ParameterPointerToHandles),
                    CreateChoice(ParameterAdaptToTypeFormat.ArrayDataPtr, SharedLibraryCommandsDescriptions.ParameterArrayDataPointer)
                }
            };

            ParameterAdaptToTypeFormatCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterAdaptToTypeFormatChange, CanExecuteParameterAdaptToTypeFormatChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterAdaptToTypeFormatCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterAdaptToTypeFormatCommand,
                UIType = "comboBox"
            }, SetParameterAdaptToTypeFormatCommandParameters);

            // Editable combo box; its choices are built from the entry point's integer parameters
            // in CanExecuteParameterMinimumSizeChange.
            ParameterMinimumSizeCommand = new ShellSelectionRelayCommand(ExecuteParameterMinimumSizeChange, CanExecuteParameterMinimumSizeChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterMinimumSizeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterMinimumSizeCommand,
                UIType = "comboBox"
            };

            SetParameterNumericPassingStyleCommandParameters = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    CreateChoice(ParameterNumericPassingMode.Value, SharedLibraryCommandsDescriptions.ParameterValue),
                    CreateChoice(ParameterNumericPassingMode.PointerToValue, SharedLibraryCommandsDescriptions.ParameterPointerToValue)
                }
            };

            _numericPassingStyleChoices = new[]
            {
                CreateChoice(ParameterNumericPassingMode.Value, SharedLibraryCommandsDescriptions.ParameterValue),
                CreateChoice(ParameterNumericPassingMode.PointerToValue, SharedLibraryCommandsDescriptions.ParameterPointerToValue)
            };

            _numericPassingStyleChoicesComplex = new[]
            {
                CreateChoice(ParameterNumericPassingMode.PointerToValue, SharedLibraryCommandsDescriptions.ParameterPointerToValue)
            };

            // This unique id differs from the one given to the numeric representation command.
            ParameterNumericPassingStyleCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteParameterNumericPassingStyleChange, CanExecuteParameterNumericPassingStyleChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "ParameterNumericPassingStyleChangeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterNumericPassingCommand,
                UIType = "comboBox"
            });

            // Weights increase in the order Input, Output, Input and Output. Each button carries
            // its direction through SetParameter.
            RadioButtonInputCommand = new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
            {
                UIType = "radioButton",
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "RadioButtonInputCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterInputRadioButtonCommand,
                Weight = 0.85
            }.SetParameter(ParameterCallDirection.Input);

            RadioButtonOutputCommand = new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
            {
                UIType = "radioButton",
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "RadioButtonOutputCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterOutputRadioButtonCommand,
                Weight = 0.86
            }.SetParameter(ParameterCallDirection.Output);

            RadioButtonInputAndOutputCommand = new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
            {
                UIType = "radioButton",
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "RadioButtonInputAndOutputCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.ParameterInputAndOutputRadioButtonCommand,
                Weight = 0.87
            }.SetParameter(ParameterCallDirection.Input | ParameterCallDirection.Output);

            RefnumPassingModeCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteRefnumPassingModeChange, CanExecuteRefnumPassingModeChange)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "RefnumPassingModeCommand",
                LabelTitle = SharedLibraryCommandsDescriptions.RefnumPassingModeCommand,
                UIType = "comboBox"
            });

            // Header icon command, created with only a CanExecute handler, CanEditIcon.
            SharedLibraryParameterIconCommand = new ShellSelectionRelayCommand((ShellSelectionRelayCommand.ExecuteHandler)null, CanEditIcon)
            {
                UniqueId = _sharedLibraryParameterViewModelUniqueIdPrefix + "SharedLibraryParameterIconCommand"
            };
        }

        /// <summary>
        /// Flat, mutable copy of every field any category can use, read from a data type and turned
        /// back into a new one by BuildParameterDataType. Fields outside the current category keep
        /// whatever they held. In a setting read from a data type, fields that category does not
        /// set keep their default values.
        /// </summary>
        private class ParameterDataTypeSetting
        {
            public ParameterDataTypeCategory DataTypeCategory { get; set; }

            public ParameterNumericType NumericRepresentation { get; set; }

            public ParameterBooleanType BooleanRepresentation { get; set; }

            public ParameterNumericPassingMode NumericPassingMode { get; set; }

            public ParameterStringType StringRepresentation { get; set; }

            public ParameterPathType PathRepresentation { get; set; }

            public ParameterWaveformType WaveformRepresentation { get; set; }

            public ParameterArrayFormat ArrayFormat { get; set; }

            public ParameterAdaptToTypeFormat AdaptToTypeFormat { get; set; }

            public string MinimumSize { get; set; }

            public uint Dimensions { get; set; }

            public bool IsConstant { get; set; }

            /// <summary>
            /// The data type this setting was read from or last built. Each BuildParameterDataType
            /// call replaces it.
            /// </summary>
            public SharedLibraryParameterDataType ParameterDataType { get; private set; }

            public QualifiedName TypedefName { get; set; }

            public ParameterRefnumPassingMode RefnumPassingMode { get; set; }

            /// <summary>
            /// True in two cases only: a one-dimensional Array passed as ArrayDataPtr, or a String
            /// passed as CStringPtr. Every other category, Path included, gives false, and the
            /// build then passes an empty minimum size. For example, an Array with Dimensions 2
            /// builds with an empty minimum size even if MinimumSize holds a name.
            /// </summary>
            public bool CanHaveMinimumSize
            {
                get
                {
                    return (DataTypeCategory == ParameterDataTypeCategory.Array && Dimensions == 1u && ArrayFormat == ParameterArrayFormat.ArrayDataPtr)
                        || (DataTypeCategory == ParameterDataTypeCategory.String && StringRepresentation == ParameterStringType.CStringPtr);
                }
            }

            /// <summary>
            /// Session mode makes the numeric representation command offer a single session type.
            /// </summary>
            public bool IsRefnumSession
            {
                get { return DataTypeCategory == ParameterDataTypeCategory.UserDefinedRefnum && RefnumPassingMode == ParameterRefnumPassingMode.Session; }
            }

            /// <summary>
            /// Name mode makes the string representation command offer the refnum name formats.
            /// </summary>
            public bool IsRefnumName
            {
                get { return DataTypeCategory == ParameterDataTypeCategory.UserDefinedRefnum && RefnumPassingMode == ParameterRefnumPassingMode.Name; }
            }

            /// <summary>
            /// The three categories whose dimensions can be set, the same set that makes the
            /// dimensions box visible.
            /// </summary>
            public bool HasCustomizedNumberOfDimensions
            {
                get
                {
                    return DataTypeCategory == ParameterDataTypeCategory.Array
                        || DataTypeCategory == ParameterDataTypeCategory.Waveform
                        || DataTypeCategory == ParameterDataTypeCategory.DigitalWaveform;
                }
            }

            /// <summary>
            /// Wraps the helper's default data type for the category, so its fields are read like
            /// those of any existing type.
            /// </summary>
            public static ParameterDataTypeSetting CreateDefault(ParameterDataTypeCategory category)
            {
                return new ParameterDataTypeSetting(SharedLibraryParameterDataTypeHelper.CreateDefault(category));
            }

            /// <summary>
            /// Reads the category-specific fields by casting to the concrete type for the category;
            /// the cast throws if the object does not match. A category outside the handled values
            /// throws InvalidEnumArgumentException. Constant is read for every category before the
            /// switch.
            /// </summary>
            public ParameterDataTypeSetting(SharedLibraryParameterDataType dataType)
            {
                ParameterDataType = dataType;
                DataTypeCategory = dataType.Category;
                IsConstant = dataType.Constant;
                switch (DataTypeCategory)
                {
                    case ParameterDataTypeCategory.Numeric:
                        NumericType numericType = (NumericType)dataType;
                        NumericRepresentation = numericType.DataType;
                        NumericPassingMode = numericType.PassingMode;
                        return;
                    // A boolean's passing mode lands in NumericPassingMode, the field the Boolean
                    // build reads back.
                    case ParameterDataTypeCategory.Boolean:
                        BooleanType booleanType = (BooleanType)dataType;
                        BooleanRepresentation = booleanType.DataType;
                        NumericPassingMode = booleanType.PassingMode;
                        return;
                    case ParameterDataTypeCategory.String:
                        StringType stringType = (StringType)dataType;
                        StringRepresentation = stringType.Format;
                        MinimumSize = stringType.MinimumSize;
                        return;
                    case ParameterDataTypeCategory.Path:
                        PathType pathType = (PathType)dataType;
                        PathRepresentation = pathType.Format;
                        MinimumSize = pathType.MinimumSize;
                        return;
                    case ParameterDataTypeCategory.Array:
                        ArrayType arrayType = (ArrayType)dataType;
                        NumericRepresentation = arrayType.ElementDataType;
                        Dimensions = arrayType.Dimensions;
                        ArrayFormat = arrayType.Format;
                        MinimumSize = arrayType.MinimumSize;
                        return;
                    case ParameterDataTypeCategory.Waveform:
                        WaveformType waveformType = (WaveformType)dataType;
                        WaveformRepresentation = waveformType.DataType;
                        Dimensions = waveformType.Dimensions;
                        return;
                    case ParameterDataTypeCategory.DigitalWaveform:
                        DigitalWaveformType digitalWaveformType = (DigitalWaveformType)dataType;
                        Dimensions = digitalWaveformType.Dimensions;
                        return;
                    case ParameterDataTypeCategory.AdaptToType:
                        CustomType customType = (CustomType)dataType;
                        AdaptToTypeFormat = customType.Format;
                        TypedefName = customType.TypeName;
                        return;
                    // Defaults let a later mode switch build something valid. A RefnumObject
                    // refnum switched to Name builds with CStringPtr, and one switched to Session
                    // builds with an unsigned pointer-sized integer. The subtype of the current
                    // mode then overwrites its own field.
                    case ParameterDataTypeCategory.UserDefinedRefnum:
                        RefnumBase refnum = (RefnumBase)dataType;
                        RefnumPassingMode = refnum.PassingMode;
                        TypedefName = refnum.TypeName;
                        StringRepresentation = ParameterStringType.CStringPtr;
                        NumericRepresentation = ParameterNumericType.UnsignedPointerSizedInt;
                        if (refnum.PassingMode == ParameterRefnumPassingMode.Name)
                        {
                            StringRepresentation = ((RefnumNameType)refnum).Format;
                            return;
                        }
                        if (refnum.PassingMode == ParameterRefnumPassingMode.Session)
                        {
                            NumericRepresentation = ((RefnumSessionType)refnum).DataType;
                        }
                        return;
                    // These categories carry nothing beyond the constant flag read above.
                    case ParameterDataTypeCategory.Void:
                    case ParameterDataTypeCategory.InstanceDataPointer:
                        return;
                    default:
                        throw new InvalidEnumArgumentException("dataType", (int)DataTypeCategory, typeof(ParameterDataTypeCategory));
                }
            }

            /// <summary>
            /// Creates a new data type from the fields of the current category, remembers it in
            /// ParameterDataType and returns it. Unknown categories throw
            /// InvalidEnumArgumentException.
            /// </summary>
            public SharedLibraryParameterDataType BuildParameterDataType()
            {
                switch (DataTypeCategory)
                {
                    case ParameterDataTypeCategory.Void:
                        ParameterDataType = VoidType.CreateDefault(ElementCreateInfo.ForNew);
                        break;
                    case ParameterDataTypeCategory.Numeric:
                        ParameterDataType = NumericType.Create(NumericRepresentation, NumericPassingMode, IsConstant);
                        break;
                    case ParameterDataTypeCategory.Boolean:
                        ParameterDataType = BooleanType.Create(BooleanRepresentation, NumericPassingMode, IsConstant);
                        break;
                    case ParameterDataTypeCategory.String:
                        // The minimum size is passed only when CanHaveMinimumSize holds, and an
                        // empty string otherwise.
                        ParameterDataType = StringType.Create(StringRepresentation, CanHaveMinimumSize ? MinimumSize : string.Empty, IsConstant);
                        break;
                    case ParameterDataTypeCategory.Path:
                        ParameterDataType = PathType.Create(PathRepresentation, CanHaveMinimumSize ? MinimumSize : string.Empty, IsConstant);
                        break;
                    case ParameterDataTypeCategory.Array:
                        ParameterDataType = ArrayType.Create(NumericRepresentation, Dimensions, ArrayFormat, CanHaveMinimumSize ? MinimumSize : string.Empty, IsConstant);
                        break;
                    case ParameterDataTypeCategory.Waveform:
                        ParameterDataType = WaveformType.Create(WaveformRepresentation, Dimensions, IsConstant);
                        break;
                    case ParameterDataTypeCategory.DigitalWaveform:
                        ParameterDataType = DigitalWaveformType.Create(Dimensions, IsConstant);
                        break;
                    case ParameterDataTypeCategory.AdaptToType:
                        ParameterDataType = CustomType.Create(TypedefName, AdaptToTypeFormat, false, IsConstant);
                        break;
                    case ParameterDataTypeCategory.InstanceDataPointer:
                        ParameterDataType = InstanceDataPointType.CreateDefault(ElementCreateInfo.ForNew);
                        break;
                    case ParameterDataTypeCategory.UserDefinedRefnum:
                        // RefnumObject and Name are checked explicitly; any other mode builds a
                        // session refnum from NumericRepresentation.
                        if (RefnumPassingMode == ParameterRefnumPassingMode.RefnumObject)
                        {
                            ParameterDataType = RefnumType.Create(TypedefName, false);
                        }
                        else if (RefnumPassingMode == ParameterRefnumPassingMode.Name)
                        {
                            ParameterDataType = RefnumNameType.Create(TypedefName, StringRepresentation, false);
                        }
                        else
                        {
                            ParameterDataType = RefnumSessionType.Create(TypedefName, NumericRepresentation, false);
                        }
                        break;
                    default:
                        throw new InvalidEnumArgumentException("Unknown parameter data type category.");
                }
                return ParameterDataType;
            }
        }

        /// <summary>
        /// Attached to the type definition selector's choice parameter. It observes the view
        /// model's input or output diagram parameter and raises a flag when the type list should be
        /// rebuilt.
        /// </summary>
        private class TypedefInvalidateService : IModelObserver
        {
            public TypedefInvalidateService(SharedLibraryParameterViewModel viewModel)
            {
                // When the parameter has neither side, nothing is observed and the flag never
                // turns on, so the first list is kept.
                ExternalLibraryDiagramParameter diagramParameter = viewModel.Parameter.Input ?? viewModel.Parameter.Output;
                if (diagramParameter != null)
                {
                    viewModel.NotificationManager.AddObserver(diagramParameter, this);
                }
            }

            public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                // Only DataType changes matter. InvalidateRequerySuggested asks WPF to requery
                // commands, so CanExecuteParameterTypedefSelectorCommand runs again and sees the
                // flag.
                if (propertyName == "DataType")
                {
                    ReadyToInvalidate = true;
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                }
            }

            public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
            {
            }

            public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
            {
            }

            public bool ModelDetached(Element modelElement)
            {
                return true;
            }

            /// <summary>
            /// Set by ModelPropertyChanged and cleared by the CanExecute handler when it rebuilds
            /// the list.
            /// </summary>
            public bool ReadyToInvalidate { get; set; }
        }
    }
}
