using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Supports editing for a <see cref="SystemDefinition"/>.
    /// </summary>
    internal sealed class SystemDesignEditControl : SystemDiagramEditControl
    {
        /// <summary>
        /// The <see cref="BindingKeyword"/> string that is bound to the name of this diagram
        /// when it is displayed to the user for an "Edit With..." command.
        /// </summary>
        /// <remarks>
        /// For all shipping System Designer editors, this value bound as a keyword in LVAs
        /// for <c>_dispatchOnSystemDiagramDocumentCommand_.lvclass:ExecuteSystemDiagramCommand.vi</c>.
        /// </remarks>
        public const string TypeString = "SystemDesignEditControl";

        /// <summary>
        /// The edit-control type keyword is the public unique id, so extensions keyed on that
        /// string bind to this control.
        /// </summary>
        internal override BindingKeyword SystemDiagramEditControlType =>
            (BindingKeyword)EditControlUniqueId;

        private DesignViewSoftwareDragDropPolicy _softwareDragDropPolicy;

        /// <summary>
        /// The unique id for the edit control, used by extensions when defining context
        /// help so that it can link correctly when the original SystemDesigner edit
        /// control is used.  Extensions building on top of SystemDesigner should not
        /// set their context help for their command to have this prefix (as they will
        /// not be able to, since this is marked as public due to design limitations).
        /// </summary>
        public const string EditControlUniqueId = "NI.SystemDesigner.SystemDesignEditControl";

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The preview (tunneling) event is used, so this handler sees the double click before
            // child elements can mark it handled.
            PreviewMouseLeftButtonDown += CreateCommentOnDoubleClick;
            DragDropFromFileExplorerBehavior.SetSupportFileExplorerBehavior(this,
                new SystemDesignEditControlDragDropBehavior());
            // The drag-drop policy depends on the canvas, which is only available once base
            // initialization has run.
            _softwareDragDropPolicy = new DesignViewSoftwareDragDropPolicy(this, _systemDiagramCanvas);
        }

        protected override void OnCleanup()
        {
            // The policy is cleaned up before base cleanup, while the control is still intact.
            _softwareDragDropPolicy.OnCleanup();
            _softwareDragDropPolicy = null;
            base.OnCleanup();
        }

        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // Backspace is treated exactly like Delete.
            if ((command == DocumentCommands.Delete) || (command == DocumentCommands.Backspace))
            {
                ExecuteDeleteCommand();
                handled = true;
                return;
            }

            if (command == DocumentCommands.Cut)
            {
                // Cut routes through the same delete workflow as Delete, with only the selection
                // tool's cut action substituted.
                ExecuteCutCommand();
                handled = true;
                return;
            }

            base.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        private void ExecuteDeleteCommand()
        {
            var selectionTool = Designer.ViewModel.FindTool<SelectionToolViewModel>();
            var selection = selectionTool.SelectedItems;
            SystemDocumentViewModelUtilities.ExecuteDeleteCommand(
                Document.DocumentManager,
                selection,
                selectionTool.DeleteSelectedItems);
        }

        private void ExecuteCutCommand()
        {
            var selectionTool = Designer.ViewModel.FindTool<SelectionToolViewModel>();
            var selection = selectionTool.SelectedItems;
            SystemDocumentViewModelUtilities.ExecuteDeleteCommand(
                Document.DocumentManager,
                selection,
                selectionTool.CutSelectedItems);
        }

        private void CreateCommentOnDoubleClick(object sender, MouseButtonEventArgs args)
        {
            // A double click anywhere other than the bare canvas, such as on an item, is left for
            // other handlers.
            if (!IsDoubleClicked(args) || !EventOccurredOnDiagramCanvas(args))
            {
                return;
            }

            // The event is marked handled only when a comment was actually placed, so a failed
            // placement still lets the click propagate.
            args.Handled = PlaceTextAsComment(string.Empty, new UIPosition(this, args), true);
        }

        /// <summary>
        /// Double clicks are ignored while the designer is tracking the user, so an in-progress
        /// interaction does not create comments.
        /// </summary>
        private bool IsDoubleClicked(MouseButtonEventArgs args) => args.ClickCount == 2 && !Designer.ViewModel.IsTrackingUser;

        private bool EventOccurredOnDiagramCanvas(MouseEventArgs args)
        {
            UIPosition position = new UIPosition(this, args);
            return VisualTreeWalker.GetVisualAtPosition(this, position, null).Visual is SystemDiagramCanvas;
        }

        protected override IEnumerable<IDesignerToolViewModel> GetCustomToolsForDiagram() =>
            base.GetCustomToolsForDiagram().Append(new SystemDiagramWiringToolViewModel());

        protected override void SetCustomDiagramAnnotationsCommands(ICommandPresentationContext context)
        {
            base.SetCustomDiagramAnnotationsCommands(context);
            // The decorations toggle is placed next to a separator, at weight 0.01.
            context.Add(CommandHelpers.CreateAdjacentCommand(ToolbarCommands.ToggleDecorationsVisibility, CommandHelpers.SeparatorItem, false, 0.01));
        }
    }
}
