using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FunctionalModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Custom edit control for system project.
    /// </summary>
    internal class SystemDesignEditControl : SystemDiagramEditControl
    {
        /// <summary>
        /// Edit control identifier for layouts. Do not change as this will break compatibility with saved layouts.
        /// </summary>
        public const string EditControlUniqueId = "NI.SystemDesigner.SystemDesignEditControl";

        /// <summary>
        /// Module control id.
        /// </summary>
        public const string TypeString = "SystemDesignEditControl"; 

        /// <inheritdoc/>
        internal override BindingKeyword SystemDiagramEditControlType
        {
            // The layout id doubles as the control type keyword, so both share the value that
            // saved layouts depend on.
            get { return EditControlUniqueId; }
        }

        /// <inheritdoc/>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The preview event tunnels down from this control, so the handler sees the click
            // before child elements can handle it.
            PreviewMouseLeftButtonDown += CreateCommentOnDoubleClick;

            DragDropFromFileExplorerBehavior.SetSupportFileExplorerBehavior(this, 
                new SystemDesignEditControlDragDropBehavior());
        }

        /// <inheritdoc/>
        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            if (command == DocumentCommands.Delete)
            {
                handled = OnDeleteExecuted(command, commandParameter);
            }

            // Reached when the command is not Delete or the close-and-delete step reported false,
            // so the base behavior still applies.
            if (!handled)
            {
                base.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
            }
        }

        /// <summary>
        /// Closes the documents of the selected items, prompting to save, and then executes the delete command.
        /// </summary>
        /// <param name="deleteCommand">The delete command.</param>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>Whether the delete command was handled.</returns>
        private bool OnDeleteExecuted(ICommandEx deleteCommand, object commandParameter)
        {
            var selectedElements = Designer.ViewModel.FindTool<SelectionToolViewModel>().SelectedItems;
            // The delete is passed as a callback, leaving this utility to decide whether and when
            // it runs after the documents close.
            return SystemDocumentViewModelUtilities.CloseDocumentsAndPromptToSaveForSelectedItems(
                Document.DocumentManager,
                selectedElements,
                () => deleteCommand.Execute(commandParameter)
                );
        }

        /// <summary>
        /// Uses double left click mouse event to insert text message on a SystemDiagram.
        /// </summary>
        private void CreateCommentOnDoubleClick(object sender, MouseButtonEventArgs args)
        {
            // Clicks that hit an element drawn over the canvas fail the canvas test and add no
            // comment.
            if (!this.IsDoubleClicked(args) || !this.EventOccuredOnDiagramCanvas(args))
                return;

            var position = new UIPosition(this, args);
            // Handled follows the placement result, so a click that placed nothing still reaches
            // other handlers.
            args.Handled = this.PlaceTextAsComment(string.Empty, position, true);
        }

        /// <summary>
        /// Gets whether the double left click is signaled. Only true when a double left click occured and Designer is
        /// not tracking the user's changes.
        /// </summary>
        private bool IsDoubleClicked(MouseButtonEventArgs args)
        {
            // A triple click reports a count of 3 and is ignored.
            return (args.ClickCount == 2) && !(Designer.ViewModel.IsTrackingUser);
        }
        
        /// <summary>
        /// Gets whether the mouse event occured on SystemDiagramCanvas.
        /// </summary>
        private bool EventOccuredOnDiagramCanvas(MouseEventArgs args)
        {
            var eventPosition = new NationalInstruments.Core.UIPosition(this, args);
            var visualMouseHitInfo = VisualTreeWalker.GetVisualAtPosition(this, eventPosition, null);
            // Only the topmost visual at the point counts, so a hit on anything inside the canvas
            // returns false.
            var visualObject = visualMouseHitInfo.Visual as SystemDiagramCanvas;
            return visualObject != null;
        }
        
        /// <inheritdoc/>
        protected override IEnumerable<IDesignerToolViewModel> GetCustomToolsForDiagram()
        {
            return base.GetCustomToolsForDiagram().Append(new SystemDiagramWiringToolViewModel());
        }
        
        /// <inheritdoc/>
        protected override void SetCustomDiagramAnnotationsCommands(ICommandPresentationContext context)
        {
            base.SetCustomDiagramAnnotationsCommands(context);
            context.Add(CommandHelpers.CreateAdjacentCommand(NationalInstruments.SystemDiagram.Design.ToolbarCommands.ToggleDecorationsVisibility, CommandHelpers.SeparatorItem, false, 0.01), CheckBoxFactory.ForToolBar);
        }
    }
}
