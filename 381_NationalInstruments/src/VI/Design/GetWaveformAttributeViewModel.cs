using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the <see cref="GetWaveformAttribute"/> node.
    /// </summary>
    public sealed class GetWaveformAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Command to view GetAllWaveformAttributes property.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetGetAllWaveformAttributes = new ShellSelectionRelayCommand(
            OnSetGetAllAttributes, OnCanSetGetAllAttributes)
        {
            LabelTitle = LocalizedStrings.GetAllAttributesLabel,
            UIType = @"checkBox",
            UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetGetAllWaveformAttributes",
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWaveformAttributeViewModel"/> class.
        /// </summary>
        /// <param name="element">The source model element this view model represents.</param>
        public GetWaveformAttributeViewModel(GetWaveformAttribute element)
            : base(element)
        {
        }

        /// <inheritdoc /> 
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A missing terminal, or one with no wired type, falls back to ValriTor.Unset, which
                // selects the analog icon.
                var waveformTerm = Model.NodeTerminals.FirstOrDefault(term => term.TerminalIdentifier.Equals("waveform"));
                // The icon follows the wired data type, so it changes when a digital waveform is
                // connected or disconnected.
                return (waveformTerm?.DataType ?? ValriTor.Unset).IsDigitalWaveform()
                    ? new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/GetDigitalWaveformAttribute")
                    : new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/GetWaveformAttribute");
            }
        }

        /// <inheritdoc /> 
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The entry is added only in editing context and only when this view model is the
            // source of the menu request.
            if (args.GetBindingKeywords().Contains(BindingKeyword.Editing) &&
                ReferenceEquals(args.ViewModelSource, this))
            {
                args.Add(SetGetAllWaveformAttributes);
            }
        }

        /// <summary>
        /// Allows GetAllAttributes to get and set to the source model.
        /// </summary>
        public bool GetAllAttributes
        {
            get => (bool) GetProperty<GetWaveformAttribute>(e => e.GetAllAttributes);

            set
            {
                // Each direct assignment is its own undoable step. When it is called from the
                // command, it is nested inside that command's transaction.
                using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Set GetAllAttributes"))
                {
                    Execute<GetWaveformAttribute>(
                        delegate(GetWaveformAttribute model) { model.GetAllAttributes = value; });
                    transaction.Commit();
                }
            }
        }

        private GetWaveformAttribute GetWaveformAttributeNode => (GetWaveformAttribute) Element;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The command appears in the Behavior group of the configuration pane, alongside the
            // context menu entry.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(SetGetAllWaveformAttributes);
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(
            Element modelElement,
            string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only this property is re-raised, so bindings such as the checkbox see changes made
            // by the model, including undo and redo.
            if (propertyName == "GetAllAttributes")
                NotifyPropertyChanged(propertyName);
        }
        
        /// <summary>
        /// Determines whether the <see cref="SetGetAllWaveformAttributes"/> command can be executed.
        /// </summary>
        /// <param name="parameter">The parameter of the <see cref="SetGetAllWaveformAttributes"/> command.</param>
        /// <param name="selection">The selected items.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        /// <returns>Always returns true.</returns>
        private static bool OnCanSetGetAllAttributes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The checkbox shows the combined state of the selected nodes of this type: checked,
            // unchecked, or indeterminate when they differ.
            if (parameter is ICheckableCommandParameter checkableCommandParameter)
            {
                checkableCommandParameter.IsChecked = CommandHelpers.GetCheckedState(
                    selection.OfType<GetWaveformAttributeViewModel>(),
                    vm => vm != null && vm.GetAllAttributes);
            }

            // The command is always enabled. This method is used only to refresh the checkbox
            // state.
            return true;
        }

        /// <summary>
        /// Does the work for the <see cref="SetGetAllWaveformAttributes"/> command.
        /// </summary>
        /// <param name="parameter">The parameter of the <see cref="SetGetAllWaveformAttributes"/> command.</param>
        /// <param name="selection">The selected items.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        private static void OnSetGetAllAttributes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only nodes of this type in the selection are acted on. With none selected, the
            // command returns before any transaction is opened.
            var getWaveformAttributeViewModels = selection.OfType<GetWaveformAttributeViewModel>().WhereNotNull();
            var getWaveformAttributeViewModelList = getWaveformAttributeViewModels.ToList();
            if (!getWaveformAttributeViewModelList.Any())
                return;

            bool? checkedState = CommandHelpers.GetCheckedState(
                selection.OfType<GetWaveformAttributeViewModel>(),
                vm => vm != null && vm.GetAllAttributes);

            // A mixed selection gives null, which counts as unchecked here, so the toggle below
            // sets every node to true. Only a fully checked selection is cleared.
            bool setChecked = checkedState.HasValue && checkedState.Value;

            // The outer transaction groups every node's change into one undo step. Each setter
            // opens its own transaction inside it.
            using (IActiveTransaction transaction =
                getWaveformAttributeViewModelList.First().TransactionManager.BeginTransaction("Set GetAllAttributes"))
            {
                // All nodes get the same value, the inverse of the combined state. For example,
                // {true, false} gives null, so both become true, while {true, true} makes both
                // false.
                getWaveformAttributeViewModelList.ForEach(vm => { vm.GetAllAttributes = !setChecked; });
                transaction.Commit();
            }
        }
    }
}
