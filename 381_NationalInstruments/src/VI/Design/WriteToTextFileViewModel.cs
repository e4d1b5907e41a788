using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a view model for the LabVIEW Write to Text File primitive.
    /// </summary>
    public sealed class WriteToTextFileViewModel : NodeViewModel
    {
        #region Rendering

        /// <summary>
        /// Gets render data representing LabVIEW's WriteToTextFile node.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The primitive rectangle is yielded first so the icon image drawn after it lands
                // on top.
                yield return StockAssets.GetPrimitiveRectangle(this);

                ViewModelImageData image = new ViewModelImageData(this);
                // The icon follows the model's ConvertEndOfLine flag; ModelPropertyChanged calls
                // InvalidateRender when that flag changes, so this getter runs again and the icon
                // switches.
                if (this.ConvertEndOfLine)
                {
                    image.ImageUri = new ResourceUri(typeof(VIResourceKey),
                        @"Design/ViewModel/Resources/WriteToTextFileConvertEOL");
                }
                else
                {
                    image.ImageUri = new ResourceUri(typeof(VIResourceKey),
                        @"Design/ViewModel/Resources/WriteToTextFile");
                }

                yield return image;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="WriteToTextFile"/> associated with this <see cref="WriteToTextFileViewModel"/>.
        /// </summary>
        public WriteToTextFile WriteToTextFileNode
        {
            // The cast assumes Element is the WriteToTextFile passed to the constructor, the only
            // way this view model is built.
            get { return (WriteToTextFile)Element; }
        }
        #endregion

        #region Menu Commands
        /// <summary>
        /// Gets a command that toggles the ConvertEndOfLine property on and off.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetConvertEndOfLineCommand =
            new ShellSelectionRelayCommand(OnSetConvertEOL, OnCanSetConvertEOL)
            {
                LabelTitle = LocalizedStrings.SetConvertEndOfLineCommandLabel,
                UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetConvertEndOfLineCommand",
                UIType = "checkBox"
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
                // Adding the command to the Behavior group of the configuration pane shows it as a
                // checkbox next to the other behavior options.
                context.Add(SetConvertEndOfLineCommand);
            }
        }

        /// <summary>
        /// Event handler for CreateContextMenu for handling "Convert EOL to platform" context menu item
        /// </summary>
        /// <param name="args">Event arguments</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The item is added only when editing, and only for the view model the menu was opened
            // on, so a selection of several blocks still gets one entry.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains(BindingKeyword.Editing)
                && args.ViewModelSource == this)
            {
                args.Add(SetConvertEndOfLineCommand);
            }
        }
        #endregion

        #region Miscellaneous
        /// <summary>
        /// Gets/sets if the end of line for each line in the text to write is converted to the native
        /// end-of-line format for the computer before writing to the file.
        /// </summary>
        public bool ConvertEndOfLine
        {
            // The cast to bool expects GetProperty to return the flag's value for the model
            // element.
            get { return (bool)GetProperty<WriteToTextFile>(e => e.ConvertEndOfLine); }
            set
            {
                // Each single set gets its own transaction, so one undo reverts it. When the
                // command handler sets the flag inside its outer transaction, the changes to all
                // blocks are grouped into that one undo step.
                using (var transaction = this.TransactionManager.BeginTransaction(@"Set ConvertEOL"))
                {
                    this.Execute<WriteToTextFile>(model => model.ConvertEndOfLine = value);
                    transaction.Commit(); 
                }
            }
        }

        /// <summary>
        /// Gets small image source for ConvertEoL menu item.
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
            // Only ConvertEndOfLine changes raise a notification and a redraw here. Other
            // properties are left to the base class.
            if (propertyName == nameof(ConvertEndOfLine))
            {
                NotifyPropertyChanged(propertyName);
                InvalidateRender();
            }
        }


        /// <summary>
        /// Command handler called when the user clicks the ConvertEOL menu item.
        /// </summary>
        /// <param name="parameter">The command parameter, in this case the boolean value which specifies a check box state.</param>
        /// <param name="selection">The selected ViewModel elements.</param>
        private static void OnSetConvertEOL(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The selection can mix block types. Only write blocks are toggled, and other selected
            // items are skipped.
            var viewModels = selection.OfType<WriteToTextFileViewModel>().WhereNotNull();
            if (viewModels.Any())
            {
                // GetCheckedState returns null when the selection is mixed. Because of this, a
                // mixed selection counts as unchecked, and every block is set to true. Example:
                // one block on and one off gives null, so setChecked is false and both are set to
                // true. Only a selection that is all on turns them all off.
                var checkedState = CommandHelpers.GetCheckedState(viewModels, vm => vm != null && vm.ConvertEndOfLine);
                bool setChecked = checkedState.HasValue && checkedState.Value;
                
                // One outer transaction taken from the first block wraps every per-block set, so
                // toggling many blocks is a single undoable step.
                using (var transaction = viewModels.First().TransactionManager.BeginTransaction("Set ConvertEOL"))
                {
                    EnumerableHelper.ForEach(viewModels, vm => vm.ConvertEndOfLine = !setChecked);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Determines whether the SetConvertEOLCommand can execute.
        /// </summary>
        /// <param name="parameter">The command parameter, in this case SelectionListItemData which can be used to set check box state.</param>
        /// <param name="selection">The selected ViewModel elements.</param>
        private static bool OnCanSetConvertEOL(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                // The checkbox shows the shared state of the selection: checked, unchecked, or
                // indeterminate when GetCheckedState returns null.
                checkableParameter.IsChecked = CommandHelpers.GetCheckedState(
                    selection.OfType<WriteToTextFileViewModel>(), vm => vm != null && vm.ConvertEndOfLine);
            }

            // The command is always enabled. The handler itself does nothing when no write block
            // is selected.
            return true;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="WriteToTextFileViewModel"/> class.
        /// </summary>
        /// <param name="element">The primitive <see cref="WriteToTextFile"/> associated with this <see cref="WriteToTextFileViewModel"/>.</param>
        public WriteToTextFileViewModel(WriteToTextFile element) : base(element)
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
                return new ResourceUri(typeof(VIModelResources), @"Design/Resources/WriteToTextFile");
            }
        }
        #endregion
    }
}
