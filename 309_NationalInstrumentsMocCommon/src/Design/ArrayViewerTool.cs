/*
 * Defines a designer tool for array viewers and the view model that creates it and, once the tool
 * is initialized, attaches a handler that fills the tool's context menu. The handler adds nothing
 * when no visual lies under the click position or CanCreateContextMenu is false. For an array
 * viewer selection it adds the dimension commands unless the selected element depends on a type
 * definition. It adds scroll bar and index editor entries under Visible Parts when the source view
 * model, or its parent, is an ArrayViewerViewModel.
 */
using System;
using System.Windows;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.MocCommon.Resources;
using Expander = System.Windows.Controls.Expander;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Designer tool for ArrayViewer
    /// </summary>
    internal sealed class ArrayViewerTool : DesignerTool
    {
        public ArrayViewerTool(ArrayViewerToolViewModel viewModel)
            : base(viewModel)
        {
        }
    }

    /// <summary>
    /// Array viewer tool view model.
    /// </summary>
    public class ArrayViewerToolViewModel : DesignerToolViewModel
    {
        /// <summary>
        /// Gets or sets a value that determines whether a context menu can be created for the tool.
        /// </summary>
        public bool CanCreateContextMenu { get; set; } = true;

        /// <summary>
        /// Set once in the constructor and returned by IsEditTool.
        /// </summary>
        private readonly bool _isEditTool;

        public ArrayViewerToolViewModel(bool isEditTool) : base()
        {
            _isEditTool = isEditTool;
        }

        protected override IDesignerTool CreateTool()
        {
            return new ArrayViewerTool(this);
        }

        protected override void InitializeTool()
        {
            base.InitializeTool();
            // Runs after the base initialization; the handler is attached to the tool cast to a
            // visual, so context menu requests raised there reach HandleCreateContextMenu.
            ContextMenuSupport.AddCreateContextMenuHandler(
                PlatformVisual.CastToVisual(Tool),
                new RoutedEventHandler(HandleCreateContextMenu));
        }

        public override bool IsEditTool
        {
            get
            {
                return _isEditTool;
            }
        }

        private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
            var args = ((CreateContextMenuRoutedEventArgs)routedEventArgs);
            if ((VisualTreeWalker.GetVisualAtPosition(View, args.Position) == PlatformVisual.NullVisual) || !CanCreateContextMenu) 
            {
                return;
            }
            // Only the first selected item decides. If it is not an IArrayViewerViewModel, or the
            // selection is empty, no entries are added.
            if (args.Selection.FirstOrDefault() is IArrayViewerViewModel)
            {
                if (!TypeDefinitionSupport.HasTypeDefinitionDependency(args.Selection.First().Model as NationalInstruments.SourceModel.Element))
                {
                    // A separator placed next to AddDimensionCommand is added before the dimension
                    // commands themselves.
                    args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(MocCommonArrayCommands.AddDimensionCommand)));
                    args.Add(new ShellCommandInstance(MocCommonArrayCommands.AddDimensionCommand));
                    args.Add(new ShellCommandInstance(MocCommonArrayCommands.RemoveDimensionCommand));
                    args.Add(new ShellCommandInstance(MocCommonArrayCommands.ChangeToScalarCommand));
                }
                if (args.ViewModelSource is ArrayViewerViewModel || args.ViewModelSource.ParentViewModel is ArrayViewerViewModel)
                {
                    // All three entries are nested under the Visible Parts menu, with weights .1,
                    // .2 and .3 for the horizontal scroll bar, the vertical scroll bar and the
                    // index editor.
                    args.Add(new ShellCommandInstance(ArrayViewerViewModel.HorizontalScrollBarVisibilityCommand) { LabelTitle = LocalizedStrings.MocCommonArrayCommands_VisibleParts_HorizontalScrollBar, PopupMenuParent = ContextMenuCommands.VisiblePartsMenuCommand, Weight = .1 });
                    args.Add(new ShellCommandInstance(ArrayViewerViewModel.VerticalScrollBarVisibilityCommand) { LabelTitle = LocalizedStrings.MocCommonArrayCommands_VisibleParts_VerticalScrollBar, PopupMenuParent = ContextMenuCommands.VisiblePartsMenuCommand, Weight = .2 });
                    args.Add(new ShellCommandInstance(ArrayViewerViewModel.IndexEditorVisibilityCommand) { PopupMenuParent = ContextMenuCommands.VisiblePartsMenuCommand, Weight = .3 });
                }
            }
        }
    }
}
