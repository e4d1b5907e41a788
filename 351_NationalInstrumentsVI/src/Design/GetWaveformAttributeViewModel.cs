using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the GetWaveformAttribute Primitive.
    /// </summary>   
    public sealed class GetWaveformAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetWaveformAttributeViewModel"/> class.
        /// </summary>
        public GetWaveformAttributeViewModel(GetWaveformAttribute element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The icon depends on the wired data type, so it is worked out again each time it is
            // read rather than cached.
            get
            {
                // Matches the terminal by the identifier "waveform"; if that identifier changes,
                // the lookup fails and the analog icon is always shown.
                NodeTerminal waveformTerminal = Model.NodeTerminals.FirstOrDefault(term =>
                    term.TerminalIdentifier.Equals("waveform"));
                // With no terminal, ValriTor.Unset is used; it is not a digital waveform, so the
                // plain waveform icon is shown.
                if ((waveformTerminal == null ? ValriTor.Unset : waveformTerminal.DataType).IsDigitalWaveform())
                {
                    return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/GetDigitalWaveformAttribute");
                }
                else
                {
                    return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/GetWaveformAttribute");
                }
            }
        }

        /// <summary>
        /// Add context menu items to this objects's context menu.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Keeps the base menu items; the toggle is only added when editing and the menu comes
            // from this node itself.
            base.OnCreateContextMenu(args);

            // Only Primitive layers should have these functions
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && (args.ViewModelSource == this))
            {
                args.Add(SetGetAllWaveformAttributes);
            }
        }

        /// <summary>
        /// Get or sets whether the name/value pair list returns all attributes in the waveform.
        /// </summary>
        public bool GetAllAttributes
        {
            // Reads through GetProperty so the value comes from the model element; the cast
            // assumes a bool result.
            get { return (bool)GetProperty<GetWaveformAttribute>((e) => e.GetAllAttributes); }
            set
            {
                // Every write is wrapped in its own user-facing transaction so it can be undone as
                // a single step.
                using (var txn = TransactionManager.BeginTransaction("Set GetAllAttributes", TransactionPurpose.UserProgrammatic))
                {
                    Execute<GetWaveformAttribute>((model) => { model.GetAllAttributes = value; });
                    txn.Commit();
                }
            }
        }

        private GetWaveformAttribute GetWaveformAttributeNode
        {
            get { return Element as GetWaveformAttribute; }
        }

        /// <summary>
        /// Create the CommandPresentationContent for the node.
        /// </summary>
        /// <param name="context">context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added first, then the all-attributes checkbox is added to the
            // Behavior group.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(SetGetAllWaveformAttributes);
                }
            }
        }

        /// <summary>
        /// Execute code when properties on the model element are changed.
        /// </summary>
        /// <param name="modelElement">model element</param>
        /// <param name="propertyName">property name</param>
        /// <param name="transactionItem">int transaction item</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only this property is forwarded so bindings to GetAllAttributes refresh after model
            // edits, undo and redo.
            if (propertyName == "GetAllAttributes")
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Always enabled; it sets the checkbox from the selection, which for mixed values is
        /// neither checked nor unchecked.
        /// </summary>
        private static bool OnCanSetGetAllAttributes(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cp = parameter as ICheckableCommandParameter;
            if (cp != null)
            {
                cp.IsChecked = CommandHelpers.GetCheckedState(selection.OfType<GetWaveformAttributeViewModel>(),
                    (vm) => vm != null && vm.GetAllAttributes);
            }
            return true;
        }

        private static void OnSetGetAllAttributes(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var vms = selection.OfType<GetWaveformAttributeViewModel>().WhereNotNull();
            if (vms.Any())
            {
                var currentState = CommandHelpers.GetCheckedState(selection.OfType<GetWaveformAttributeViewModel>(), (vm) => vm != null && vm.GetAllAttributes);
                // A mixed or unchecked selection counts as not checked, so a click turns every
                // node on; only an all-true selection is turned off.
                bool setChecked = currentState != null && (bool)currentState;
                // One outer transaction across the selection so the toggle undoes as a single
                // step.
                using (var txn = vms.First().TransactionManager.BeginTransaction("Set GetAllAttributes", TransactionPurpose.UserProgrammatic))
                {
                    vms.ForEach((vm) => vm.GetAllAttributes = !setChecked);
                    txn.Commit();
                }
            }
        }

        static GetWaveformAttributeViewModel()
        {
            SetGetAllWaveformAttributes = new ShellSelectionRelayCommand(OnSetGetAllAttributes, OnCanSetGetAllAttributes)
            {
                LabelTitle = LocalizedStrings.GetAllAttributesLabel,
                UIType = "checkBox",
                UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetGetAllWaveformAttributes",
            };
        }

        /// <summary>
        /// Command that toggles whether all attributes of the waveform are returned.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetGetAllWaveformAttributes;
    }
}
