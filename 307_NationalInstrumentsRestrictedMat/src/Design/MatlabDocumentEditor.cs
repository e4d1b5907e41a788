using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// A document editor for .Matlab files.
    /// </summary>
    public partial class MatlabDocumentEditor : DocumentEditControl
    {
        /// <summary>
        /// The unique ID for the Matlab document editor.
        /// </summary>
        public const string UniqueId = "NationalInstruments.Matlab.Design.MatlabDocumentEditor";

        /// <summary>
        /// The palette identifier for the Matlab document editor.
        /// </summary>
        public static readonly string PaletteIdentifier = LocalizationHelpers.NotLocalized("MatlabDocumentEditor");

        /// <summary>
        /// The clipboard data format.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(NationalInstruments.Core.DragDrop.NIDataFormatPrefix + PaletteIdentifier, "Matlab");
        
        /// <summary>
        /// Gets the source Matlab document view model.
        /// </summary>
        public MatlabViewModel DocumentViewModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the designer edit control.
        /// </summary>
        public override DesignerEditControl Designer
        {
            get { return DesignerEditControl; }
        }

        /// <summary>
        /// Initializes a new instance of the MatlabDocumentEditor class.
        /// </summary>
        public MatlabDocumentEditor() : base()
        {
            InitializeComponent();
        }

        /// <summary>Completes pending operations on this document editor.</summary>
        /// <param name="cancel">Whether to cancel all pending operations. Otherwise complete any pending operations.
        /// <note type="note">
        /// For custom editors when user operations are completed or cancelled they can call Shell.CompletePendingOperations to ensure that all edit operations are handled
        /// in consistent way and finished work is commited and pending work is entirely cancelled or finalized.
        /// Only one editor can have pending operations at any time, for example TreeNode editing in the DataTree or CodeEditor text selection.
        /// </note>
        /// </param>
        public override void CompletePendingOperations(bool cancel)
        {
            if (!cancel && KeyboardHelpers.IsFocusUnder(this))
            {
                // When completing edit operations normally, eject the focus from the document
                // to prevent subsequent input from accidentally editing the control.
                KeyboardHelpers.ResetFocus();
            }
            // Runs for both cancel and commit, after any focus reset.
            base.CompletePendingOperations(cancel);
        }

        /// <summary>{@inheritDoc}.</summary>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            
            // Both toolbar commands receive DocumentViewModel as their parameter, and Initialize
            // assigns it. The add-function button goes in the left group.
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    var visualFactory = new ShellToolBarButtonVisualFactory { ShowContentLabel = true };
                    context.Add(
                        (ShellCommandInstance)MatlabCommands.AddFunctionCommand.SetParameter(DocumentViewModel),
                        visualFactory);
                }
                // The open-in-host button is added only while this feature toggle is on, and it
                // goes in the right group. The toggle is read each time the toolbar content is
                // built.
                if (MatlabFeatureToggles.IsOpenInMatlabButtonEnabled)
                {
                    using (context.AddGroup(ShellToolBar.RightGroupCommand))
                    {
                        var openInMatlabVisualFactory = new ShellToolBarButtonVisualFactory { ShowContentLabel = true };
                        context.Add(
                            (ShellCommandInstance) MatlabCommands.OpenInMatlabCommand.SetParameter(DocumentViewModel),
                            openInMatlabVisualFactory);
                    }
                }

            }
        }

        /// <summary>{@inheritDoc}.</summary>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);
            // This cast assumes the context is always the context-menu event args. Any other
            // context type throws InvalidCastException.
            var menuContext = (CreateContextMenuRoutedEventArgs)context;            
            // Delete is offered only when at least one row is selected. If there is no table view
            // model, no Delete entry is added.
            if (DocumentViewModel.TableViewModel != null && DocumentViewModel.TableViewModel.SelectedViewModels.Any())
            {
                menuContext.AddCommands(
                    new ShellCommandInstance(ExternalLibraryCommands.Delete));
            }
        }

        /// <summary>
        /// Invoked when the object is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Checks both DocumentViewModel and its table. If either is null, no selection
            // notification is raised.
            if (DocumentViewModel?.TableViewModel != null)
            {
                NotifySelectionChanged();
            }
        }

        /// <summary>
        /// Notifies that the selection changed.
        /// </summary>
        private void NotifySelectionChanged()
        {
            // Reports the table's current selection as this editor's selection group, so
            // selection-driven commands see the rows selected here.
            RaiseEvent(new SelectionGroupChangedEventArgs(this, DocumentViewModel.TableViewModel.SelectedViewModels));
        }

        /// <summary>Determines whether the associated document object can be printed.
        /// <note type="note">Document object must provide valid graphic definition using source model's <see cref="T:NationalInstruments.Design.Graphic.GraphicExtensions.GetGraphicDefinition(NationalInstruments.SourceModel.Element)">GetGraphicDefinition</see> method.
        /// Graphic definition should include the RootObject - <see cref="T:NationalInstruments.Design.Graphic.GraphicExtensions.GetRootObject(NationalInstruments.Design.Graphic.GraphicDefinition)">GetRootObject</see> method.
        /// </note>        
        /// </summary>
        public override bool CanPrint
        {
            get
            {
                // Printing is never available for this editor.
                return false;
            }
        }

        /// <summary>
        /// This function searches the table for the row view model of the specified content element.
        /// If a row is found, it is shown and selected as the options dictate, and the findComplete Action
        /// is invoked with it. Otherwise the search is left to the base class.
        /// </summary>
        /// <param name="modelElement">The Element to find the row view model for.</param>
        /// <param name="options">The options that dictate how the row should be found and found results are handled.</param>
        /// <param name="findComplete">An Action that is invoked after the row has been found.</param>
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            Element element = modelElement as Element;
            ExternalLibraryTableRowViewModel found = null;
            Content content = element as Content;
            // Non-content elements and the definition itself go to the base search. Only other
            // content is looked up as a table row.
            if (content == null || content is MatlabDefinition )
            {
                base.FindViewModelForModelElement(modelElement, options, findComplete);
            }
            else
            {
                ExternalLibraryTableViewModel library = this.DocumentViewModel.TableViewModel;
                found = library.GetRowViewModelForContent(content);

                // When the content has no row, the base search handles it and decides whether
                // findComplete is invoked.
                if (found == null)
                {
                    base.FindViewModelForModelElement(modelElement, options, findComplete);
                }
                else
                {
                    // The steps run in a fixed order: show, then clear, then select. So with
                    // ClearSelectionFirst set, the found row ends up as the only selection.
                    if (options.Show)
                    {
                        library.ExpandRow(library.GetGlobalRowIndex(found));
                    }

                    if (options.ClearSelectionFirst)
                    {
                        library.ClearSelection();
                    }

                    if (options.SelectItem)
                    {
                        found.IsSelected = true;
                    }

                    //If the findComplete Action is not null, invoke it with the found IViewModel.
                    if (findComplete != null)
                    {
                        // findComplete is optional. When it is null, the row is still shown and
                        // selected as the options request.
                        findComplete(found);
                    }
                }
            }
        }

        /// <summary>Initializes this instance.</summary>
        protected override void Initialize()
        {
            base.Initialize();
            // This cast assumes the view model is a MatlabEditorViewModel. Reading
            // LibraryViewModel creates the view model on first access. Everything below in this
            // method uses DocumentViewModel, so this assignment must come first.
            DocumentViewModel = (((MatlabEditorViewModel)ViewModel).LibraryViewModel);           
            // The table control binds to the table view model, not to the document view model.
            SctControl.DataContext = DocumentViewModel.TableViewModel;
            // passing in the DependencyObject allows the tooltips to have the tooltip text format change based on DPI scaling. 
            DocumentViewModel.BindToView(Designer.EditPanel);            
            if (Designer.ScrollViewer != null)
            {
                // We need this becuase the ScrollBars don't know how to compensate for stuff scaled by a LayoutTransform.
                Designer.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                Designer.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
            // The wheel handler decides per event whether the wheel zooms the grid.
            this.PreviewMouseWheel += PreviewMouseWheelHandler;

            // The grid's scale factor follows this control's WindowZoom, so zooming the window
            // rescales the table.
            this.SetBinding(NationalInstruments.Controls.Primitives.Tables.VirtualizedGrid.ScaleFactorProperty, 
                new Binding { Source = this, Path = new PropertyPath("WindowZoom")});
            // The browse dialog lists only .m and .mlx files.
            PART_PathSelector.Filters.Add(new FileDialogFilter(LocalizedStrings.MatlabDocument_FileBrowseName,new string[]{"m","mlx"}));
            // The path parser comes from the definition for the current target, so typed paths are
            // parsed by that target's rules.
            PART_PathSelector.PathParser = DocumentViewModel.MatlabDefinition.GetPathParserForCurrentTarget();
        }

        /// <summary>
        /// Handle mouse wheel event.
        /// </summary>
        /// <param name="sender">scaling sender.</param>
        /// <param name="e">MouseEventArgs.</param>
        private void PreviewMouseWheelHandler(object sender, MouseWheelEventArgs e)
        {
            // The wheel zooms only when the option key state equals RequireCtrlForZoom. When that
            // setting is true, the key must be down; when false, it must be up. e.Handled takes
            // whatever the zoom call reports, so an event the zoom does not consume keeps routing.
            if (KeyboardHelpers.IsOptionKeyDown() == DesignerEditControlViewModel.RequireCtrlForZoom)
            {
                e.Handled = Designer.ProcessGridMouseWheelZooming(e.Delta);
            }
        }
    }
}
