#region Using directives

using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
#endregion

namespace NationalInstruments.VI.Design
{

    /// <summary>
    /// Contains the view logic for the BuildArray node.
    /// </summary>
    public class BuildArrayViewModel : GrowableNodeGlyphsViewModel<BuildArray>, ICustomizeTerminalVisuals
    {

        /// <summary>Command for ConcatenateInputs.</summary>
        public static readonly ICommandEx ConcatenateInputsCommand =
            new ShellSelectionRelayCommand(OnSetConcatenateInputs, OnCanSetConcatenateInputs)
                {
                    UniqueId = "TELRAVIK.LabVIEW.VI:BuildArray.ConcatenateInputs",
                    LabelTitle = LocalizedStrings.BuildArrayViewModel_ConcatenateInputsCommandName,
                    SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConcatenateInputs_16x16.png"),
                    LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConcatenateInputs_32x32.png"),
                    UIType = "checkBox"
                };

        /// <summary>
        /// Initializes a new instance of the BuildArrayViewModel class.
        /// </summary>
        /// <param name="element">The BuildArray node represented by this viewmodel.</param>
        public BuildArrayViewModel(BuildArray element)
            : base(element)
        {
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildArray");

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri BackgroundUri =>
            new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle_40x10");

        public BuildArray BuildArray => Element as BuildArray;

        /// <summary>
        /// Settable property reflecting the ConcatenateInputsIsRequested model property. Defaults to the actual state if not reasonable.
        /// </summary>
        public bool ConcatenateInputs
        {
            get
            {
                // The getter reads ActualConcatenateInputs while the setter writes
                // ConcatenateInputsIsRequested, so the value read back can differ from the one
                // just set when the model does not honour the request.
                return ConvertToDefault((bool?)GetProperty<BuildArray>(model => model.ActualConcatenateInputs));
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Update ConcatenateInputs"))
                {
                    // Only the requested flag is written; the actual value is left for the model
                    // to derive.
                    Execute<BuildArray>(model => model.ConcatenateInputsIsRequested = value);
                    transaction.Commit();
                }                
            }
        }

        /// <summary>
        /// Listen for model property changes on our Node and take any necessary action.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="transactionItem">A transaction item which can be associated with undo/redo.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only ConcatenateInputsIsRequested is forwarded, so bindings to ConcatenateInputs
            // refresh only when the requested flag changes.
            if (propertyName == "ConcatenateInputsIsRequested")
            {
                NotifyPropertyChanged(nameof(ConcatenateInputs));
            }
        }

        /// <summary>
        /// Called when the context menu is about to open. Can be used to manipulate the context menu.
        /// </summary>
        /// <param name="args">Arguments associated with the context menu.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The entry is added only in editing mode and only when this node itself raised the
            // menu, which keeps it from being added once per node.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && args.ViewModelSource == this)
            {
                args.Add(ConcatenateInputsCommand);
            }
        }

        /// <summary>
        /// Called during creation of the command content.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            { 
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(ConcatenateInputsCommand);
                }
            }
        }

        private static void OnSetConcatenateInputs(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ICheckableCommandParameter checkableParameter)
            {
                var buildArrayViewModels = selection.OfType<BuildArrayViewModel>().ToList();
                bool newConcatenateInputsValue = buildArrayViewModels.Any() && !buildArrayViewModels.All(vm => vm.BuildArray.ActualConcatenateInputs);
                // All selected nodes are set to one value, the inverse of the checked state the box
                // shows; false when none was selected.
                buildArrayViewModels.ForEach(vm => vm.ConcatenateInputs = newConcatenateInputsValue);
                checkableParameter.IsChecked = newConcatenateInputsValue;
            }
        }

        private static bool OnCanSetConcatenateInputs(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ICheckableCommandParameter checkableParameter)
            {
                // The box is checked only when every selected node actually concatenates; an empty
                // selection gives true, because All is true on an empty set.
                checkableParameter.IsChecked = selection.OfType<BuildArrayViewModel>().All(vm => vm.BuildArray.ActualConcatenateInputs);
            }
            var selectedVMs = selection.OfType<BuildArrayViewModel>();
            // The command is enabled only when every selected node can toggle; with zero nodes it
            // stays enabled.
            return selectedVMs.All(vm => vm.BuildArray.CanToggle);
        }

        /// <summary>
        /// Terminal names are always shown, while default values, terminal visuals and wire visuals
        /// are always suppressed for this node.
        /// </summary>
        public bool ShouldShowTerminalNames => true;

        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            return false;
        }

        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            return PlatformVisual.NullVisual;
        }

        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }
    }
}
