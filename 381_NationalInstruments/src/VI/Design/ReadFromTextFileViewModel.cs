using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a view model for the LabVIEW Read from Text File primitive.
    /// </summary>
    public sealed class ReadFromTextFileViewModel : NodeViewModel
    {
        #region Rendering

        /// <summary>
        /// Gets render data representing LabVIEW's ReadFromTextFile node.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The primitive rectangle is yielded first so the icon image drawn after it lands
                // on top.
                yield return StockAssets.GetPrimitiveRectangle(this);

                var image = new ViewModelImageData(this);
                // The two flags give four icons, one for each combination. A new icon option would
                // need its own branch here and in ModelPropertyChanged.
                if (this.ConvertEndOfLine)
                {
                    if (this.ReadLines)
                    {
                        image.ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/ReadLinesConvertEOL");
                    }
                    else
                    {
                        image.ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/ReadFromTextFileConvertEOL");
                    }
                }
                else if (this.ReadLines)
                {
                    image.ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/ReadLines");
                }
                else
                {
                    image.ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/ReadFromTextFile");
                }

                yield return image;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="ReadFromTextFile"/> associated with this <see cref="ReadFromTextFileViewModel"/>.
        /// </summary>
        public ReadFromTextFile ReadFromTextFileNode
        {
            // The cast assumes Element is the ReadFromTextFile passed to the constructor.
            get { return (ReadFromTextFile)Element; }
        }
        #endregion

        #region Menu Commands
        /// <summary>
        /// Gets a command that toggles the ReadLines property on and off.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetReadLinesCommand =
            new ShellSelectionRelayCommand(OnSetReadLines, OnCanSetReadLines)
            {
                LabelTitle = LocalizedStrings.SetReadLinesCommandLabel,
                UIType = "checkBox",
                UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetReadLinesCommand"
            };

        /// <summary>
        /// Gets a command that toggles the ConvertEndOfLine property on and off.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetConvertEndOfLineCommand =
            new ShellSelectionRelayCommand(OnSetConvertEOL, OnCanSetConvertEOL)
            {
                LabelTitle = LocalizedStrings.SetConvertEndOfLineCommandLabel,
                UIType = "checkBox",
                UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetConvertEndOfLineCommand"
            };


        /// <summary>
        /// Implementation of <see cref="ElementViewModel.CreateCommandContent"/>.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext"/> that represents the contextual ~commands~ to present.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The configuration pane lists Read Lines before Convert EOL, while the context
                // menu adds them in the opposite order.
                context.Add(SetReadLinesCommand);
                context.Add(SetConvertEndOfLineCommand);
            }
        }

        /// <summary>
        /// Event handler for CreateContextMenu for handling "Read Lines" and "Convert EOL to platform" context menu items.
        /// </summary>
        /// <param name="args">Event arguments</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The items are added only when editing, and only for the view model the menu was
            // opened on, so a selection of several blocks gets one set of entries.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing)
                && args.ViewModelSource == this)
            {
                args.Add(SetConvertEndOfLineCommand);
                args.Add(SetReadLinesCommand);
            }
        }
        #endregion

        #region Miscellaneous
        /// <summary>
        /// Gets/sets if the Read Line option is enabled.
        /// </summary>
        public bool ReadLines
        {
            get { return (bool)GetProperty<ReadFromTextFile>(e => e.ReadLines); }
            set
            { 
                // Each single set gets its own transaction. Inside the command handler's outer
                // transaction, the changes to all blocks become one undo step.
                using (var transaction = this.TransactionManager.BeginTransaction("Set ReadLines"))
                {
                    this.Execute<ReadFromTextFile>(model => model.ReadLines = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets/sets if the end of line for each line of the text read from the file is converted to the native
        /// end-of-line format for the computer.
        /// </summary>
        public bool ConvertEndOfLine
        {
            get { return (bool)GetProperty<ReadFromTextFile>(e => e.ConvertEndOfLine); }
            set
            {
                // Each single set gets its own transaction. Inside the command handler's outer
                // transaction, the changes to all blocks become one undo step.
                using (var transaction = this.TransactionManager.BeginTransaction(@"Set ConvertEOL"))
                {
                    this.Execute<ReadFromTextFile>(model => model.ConvertEndOfLine = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets a small image source for the "Read Lines" menu item.
        /// </summary>
        public ImageSource ReadLinesSmallImage
        {
            get { return SetReadLinesCommand.SmallImageSource; }
        }

        /// <summary>
        /// Gets a small image source for the "Convert EOL" menu item.
        /// </summary>
        public ImageSource ConvertEndOfLineSmallImage
        {
            get { return SetConvertEndOfLineCommand.SmallImageSource; }
        }

        /// <summary>
        /// Called when a property changes in the model.
        /// </summary>
        /// <param name="modelElement">The element that was modified.</param>
        /// <param name="propertyName">The name of the property that was modified.</param>
        /// <param name="transactionItem">The TransactionItem that caused the modification, or null if not from a transaction.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The case labels are the property names as strings, so renaming either property
            // without changing them stops the notification and the icon redraw.
            switch (propertyName)
            {
                case "ReadLines":
                    NotifyPropertyChanged("ReadLines");
                    InvalidateRender();
                    break;
                case "ConvertEndOfLine":
                    NotifyPropertyChanged("ConvertEndOfLine");
                    InvalidateRender();
                    break;
            }
        }

        /// <summary>
        /// Command handler called when the user clicks the ReadLines menu item.
        /// </summary>
        /// <param name="parameter">The command parameter, in this case the boolean value which specifies a check box state.</param>
        /// <param name="selection">The selected ViewModel elements.</param>
        private static void OnSetReadLines(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only read blocks in the selection are toggled. Any other selected view models are
            // ignored.
            var viewModels = selection.OfType<ReadFromTextFileViewModel>().WhereNotNull();
            if (viewModels.Any())
            {
                // A mixed selection gives null, which counts as unchecked, so every block is set
                // to true. Only a selection that is all on turns them all off.
                var checkedState = CommandHelpers.GetCheckedState(viewModels, vm => vm != null && vm.ReadLines);
                bool setChecked = checkedState.HasValue && checkedState.Value;

                // One outer transaction taken from the first block groups every per-block change,
                // so the toggle is undone in one step.
                using (var transaction = viewModels.First().TransactionManager.BeginTransaction("Set ReadLines"))
                {
                    EnumerableHelper.ForEach(viewModels, vm => vm.ReadLines = !setChecked);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Determines whether the SetReadLines command can execute.
        /// </summary>
        /// <param name="parameter">The command parameter, in this case SelectionListItemData which can be used to set check box state.</param>
        /// <param name="selection">The selected ViewModel elements.</param>
        private static bool OnCanSetReadLines(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                // The checkbox shows the shared ReadLines state of the selection, or indeterminate
                // when the selection is mixed.
                checkableParameter.IsChecked = CommandHelpers.GetCheckedState(
                    selection.OfType<ReadFromTextFileViewModel>(), vm => vm != null && vm.ReadLines);
            }

            // The command is always enabled. The handler does nothing when no read block is
            // selected.
            return true;
        }

        /// <summary>
        /// Command handler called when the user clicks the ConvertEOL menu item.
        /// </summary>
        /// <param name="parameter">The command parameter, in this case the boolean value which specifies a check box state.</param>
        /// <param name="selection">The selected ViewModel elements.</param>
        private static void OnSetConvertEOL(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModels = selection.OfType<ReadFromTextFileViewModel>().WhereNotNull();
            if (viewModels.Any())
            {
                // The state is computed from the same read blocks that are toggled. A mixed
                // selection gives null, which counts as unchecked, so every block is set to true.
                var checkedState = CommandHelpers.GetCheckedState(
                    selection.OfType<ReadFromTextFileViewModel>(), vm => vm != null && vm.ConvertEndOfLine);
                bool setChecked = checkedState.HasValue && checkedState.Value;
                
                // One outer transaction groups every per-block ConvertEndOfLine change into a
                // single undo step.
                using (var transaction = viewModels.First().TransactionManager.BeginTransaction("Set ConvertEOL"))
                {
                    EnumerableHelper.ForEach(viewModels, vm => vm.ConvertEndOfLine = !setChecked);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Determines whether the SetConvertEOL command can execute.
        /// </summary>
        /// <param name="parameter">The command parameter, in this case SelectionListItemData which can be used to set check box state.</param>
        /// <param name="selection">The selected ViewModel elements.</param>
        private static bool OnCanSetConvertEOL(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                // The checkbox shows the shared ConvertEndOfLine state of the selection, or
                // indeterminate when the selection is mixed.
                checkableParameter.IsChecked = CommandHelpers.GetCheckedState(
                    selection.OfType<ReadFromTextFileViewModel>(), vm => vm != null && vm.ConvertEndOfLine);
            }

            // The command is always enabled. The handler does nothing when no read block is
            // selected.
            return true;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadFromTextFileViewModel"/> class.
        /// </summary>
        /// <param name="element">The primitive <see cref="ReadFromTextFile"/> associated with this <see cref="ReadFromTextFileViewModel"/>.</param>
        public ReadFromTextFileViewModel(ReadFromTextFile element) : base(element)
        {
        }
        #endregion

        #region Helper Members
        /// <summary>
        /// Gets the URI of the foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(VIModelResources), @"Design/Resources/ReadFromTextFile");
            }
        }
        #endregion
    }
}
