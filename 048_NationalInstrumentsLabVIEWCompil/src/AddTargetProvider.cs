using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// IPushRibbonContent implementation that provides an owned ribbon 
    /// for loosely coupled targets added outside the context of any
    /// other target.
    /// </summary>
    [Export(typeof(IPushRibbonContent))]
    public class AddTargetProvider : IPushRibbonContent
    {
        /// <summary>
        /// Created once in the constructor and only returned by the properties, so the host always
        /// sees the same collection instances; this provider adds no bindings of its own, so both
        /// stay empty.
        /// </summary>
        private CommandBindingCollection _commandBindings;
        private InputBindingCollection _inputBindings;

        /// <summary>
        /// Constructor.  Initializes collections of bindings.
        /// </summary>
        public AddTargetProvider()
        {
            _commandBindings = new CommandBindingCollection();
            _inputBindings = new InputBindingCollection();
        }

        /// <summary>
        /// Gets a collection of CommandBindings to add to MainWindow.
        /// </summary>
        public CommandBindingCollection CommandBindings
        {
            // Returns the shared instance rather than a copy, so anything the host adds to it is
            // kept here.
            get { return _commandBindings; }
        }

        /// <summary>
        /// Gets a collection of key InputBindings to add to MainWindow.
        /// </summary>
        public InputBindingCollection InputBindings
        {
            get { return _inputBindings; }
        }
        #region IPushRibbonContent members

        /// <summary>
        /// Create content to be hosted in the ribbon.
        /// </summary>
        /// <returns>Content in the ribbon.</returns>
        /// <remarks>
        /// The returned collction may be static or a dynamically generated
        /// snapshot of the current state.  If the layout of returned collection changes
        /// then the provider should implement IDynamicRibbonContent
        /// to allow the ribbon to be refreshed with the updated layout.
        /// </remarks>
        public IEnumerable<Control> CreateProjectRibbonContent()
        {
            // A new ribbon group is built on every call, so each caller gets its own control with
            // its own combo box state.
            return new List<Control> { new AddTargetRibbonGroup() };
        }

        /// <summary>
        /// Create content to be hosted in the ribbon.
        /// </summary>
        /// <returns>Content in the ribbon.</returns>
        /// <remarks>
        /// The returned content may be static or a dynamically generated
        /// snapshot of the current state of the selection.  If the layout of returned
        /// content changes then the provider should implement IDynamicRibbonContent
        /// to allow the ribbon to be refreshed with the updated layout.
        /// </remarks>
        public IEnumerable<Control> CreateViewRibbonContent()
        {
            // Null rather than an empty sequence means this provider contributes nothing to the
            // view ribbon; callers must handle null.
            return null;
        }

        /// <summary>
        /// Create content to be hosted in the ribbon.
        /// </summary>
        /// <returns>Content in the ribbon.</returns>
        /// <param name="document">The document being viewed.</param>
        /// <remarks>
        /// The returned content may be static or a dynamically generated
        /// snapshot of the current state of the selection.  If the layout of returned
        /// content changes then the provider should implement IDynamicRibbonContent
        /// to allow the ribbon to be refreshed with the updated layout.
        /// </remarks>
        public IEnumerable<Control> CreateRibbonContentForDocument(Document document)
        {
            // No per-document content; the target group lives only in the project ribbon.
            return null;
        }

        /// <summary>
        /// Create content to be hosted in the ribbon.
        /// </summary>
        /// <returns>Content in the ribbon.</returns>
        /// <param name="element">Element the framework is providing content for.</param>
        /// <remarks>
        /// The returned content may be static or a dynamically generated
        /// snapshot of the current state of the selection.  If the layout of returned
        /// content changes then the provider should implement IDynamicRibbonContent
        /// to allow the ribbon to be refreshed with the updated layout.
        /// </remarks>
        public IEnumerable<Control> CreateRibbonContentForElement(System.Windows.FrameworkElement element)
        {
            // No per-element content; callers must handle null.
            return null;
        }

        /// <summary>
        /// Create content to be hosted in the ribbon.
        /// </summary>
        /// <param name="selection">
        /// Current selection, which may be empty.
        /// </param>
        /// <returns>Content in the ribbon.</returns>
        /// <remarks>
        /// Each selected element has been added to the selection with a selection key.
        /// If the selected element implemnts ISelectable, then the selection key
        /// is provided by ISelectable.SelectionKey.  Otherwise, it is the same
        /// as the selected element.
        /// 
        /// The returned content may be static or a dynamically generated
        /// snapshot of the current state of the selection.  If the layout of returned
        /// content changes then the provider should implement IDynamicRibbonContent
        /// to allow the ribbon to be refreshed with the updated layout.
        /// </remarks>
        public IEnumerable<Control> CreateRibbonContentForSelection(IEnumerable<IDesignerItem> selection)
        {
            // Selection never changes what this provider shows, so an empty or full selection both
            // return null.
            return null;
        }

        /// <summary>
        /// Create content to be hosted in the ribbon.
        /// </summary>
        /// <param name="toolWindowType">Type of tool window.</param>
        /// <param name="toolWindow">Tool window instance.</param>
        /// <returns>Content in the ribbon.</returns>
        /// <remarks>
        /// Type of tool window is provided via the Id of the fully constructed
        /// ToolWindowType instance.
        /// 
        /// The returned content may be static or a dynamically generated
        /// snapshot of the current state of the selection.  If the layout of returned
        /// content changes then the provider should implement IDynamicRibbonContent
        /// to allow the ribbon to be refreshed with the updated layout.
        /// </remarks>
        public IEnumerable<Control> CreateRibbonContentForToolWindow(Guid toolWindowType, Control toolWindow)
        {
            // No content for any tool window, whatever its type.
            return null;
        }
        #endregion
    }
}
