using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the BuildArray node.
    /// </summary>
    public class BuildArrayViewModel : GrowableNodeGlyphsViewModel<BuildArray>, ICustomizeTerminalVisuals
    {
        #region Commands

        /// <summary>
        /// Concatenate inputs Command.
        /// </summary>
        public static readonly ICommandEx ConcatenateInputsCommand;

        static BuildArrayViewModel()
        {
            // The command is shared by all instances. As a checkBox, its checked state is set
            // through ICheckableCommandParameter.
            var concatenateInputsCommand =
                new ShellSelectionRelayCommand(OnSetConcatenateInputs, OnCanSetConcatenateInputs)
                {
                    UniqueId = "NI.LabVIEW.VI:BuildArray.ConcatenateInputs",
                    LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.BuildArrayViewModel_ConcatenateInputsCommandName,
                    SmallImageSource =
                        VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConcatenateInputs_16x16.png"),
                    LargeImageSource =
                        VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/ConcatenateInputs_32x32.png"),

                    UIType = "checkBox"
                };

            ConcatenateInputsCommand = concatenateInputsCommand;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BuildArrayViewModel class.
        /// </summary>
        /// <param name="element">The BuildArray node.</param>
        public BuildArrayViewModel(BuildArray element)
            : base(element)
        {
        }

        #endregion

        #region ViewModel overrides

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildArray");
            }
        }

        /// <summary>
        /// Gets the model of this viewmodel.
        /// </summary>
        public BuildArray BuildArray
        {
            get
            {
                return Element as BuildArray;
            }
        }
        /// <summary>
        /// Gets or sets the value determing whether inputs are concatenated or not.
        /// </summary>
        public bool ConcatenateInputs
        {
            get
            {
                // A missing value, such as on a mixed selection, is converted to the default.
                return ConvertToDefault(GetProperty<BuildArray, bool?>(model => model.ConcatenateInputs));
            }

            set
            {
                // Each set is a single undoable transaction.
                using (var tx = TransactionManager.BeginTransaction("Update ConcatenateInputs"))
                {
                    Execute<BuildArray>(model =>
                    {
                        model.ConcatenateInputs = value;
                    });
                    tx.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The model change is raised again under the same name so bindings to
            // ConcatenateInputs refresh.
            if (propertyName == "ConcatenateInputs")
            {
                NotifyPropertyChanged(propertyName);
            }
        }
        #endregion

        #region ViewModel Overrides

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Offered only in the Editing context and only for the node that raised the menu, so
            // it is not added twice for multi-selection.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains((BindingKeyword)"Editing") && args.ViewModelSource == this)
            {
                args.Add(ConcatenateInputsCommand);
            }
        }

        /// <inheritdoc />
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

        #endregion

        /// <summary>
        /// Executes the ConcatenateInputs command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        private static void OnSetConcatenateInputs(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                var buildArrayViewModels = selection.OfType<BuildArrayViewModel>().ToList();
                var newConcatenateInputsValue = buildArrayViewModels.Any() && !buildArrayViewModels.All(vm => vm.BuildArray.ConcatenateInputs);
                // All selected nodes are set to the same value, the inverse of the shown checked state.
                // The check box shows false when none are selected.
                buildArrayViewModels.ForEach(vm => vm.ConcatenateInputs = newConcatenateInputsValue);
                checkableParameter.IsChecked = newConcatenateInputsValue;
            }
        }

        /// <summary>
        /// Determines whether the given command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>
        /// True if the <see cref="ConcatenateInputsCommand"/> can be executed; otherwise, false.
        /// </returns>
        private static bool OnCanSetConcatenateInputs(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                // The box shows as checked only when every selected node concatenates, and also
                // when none are selected, because All is true on empty.
                checkableParameter.IsChecked = selection.OfType<BuildArrayViewModel>().All(vm => vm.BuildArray.ConcatenateInputs);
            }

            var viewModels = selection.OfType<BuildArrayViewModel>();

            // The command is enabled only when every selected node can toggle; with zero nodes, the
            // command is enabled.
            return viewModels.All(vm => vm.BuildArray.CanToggle);
        }

        #region ICustomizeTerminalVisuals Members

        /// <inheritdoc />
        public bool ShouldShowTerminalNames
        {
            get { return true; }
        }

        /// <inheritdoc />
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            return false;
        }

        /// <inheritdoc />
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }
        #endregion
    }
}
