using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The base of the view models of a designer's tools that have a visual of their own (<see cref="IDesignerTool"/>):
    /// the tool makes its visual once, when it is first activated, and knows its designer while it is active.
    /// </summary>
    public abstract partial class DesignerToolViewModel : IDesignerToolViewModel, IWeakEventListener
    {
        /// <summary>Gets the visual of the tool, made when the tool is first activated.</summary>
        public IDesignerTool Tool { get; private set; }

        /// <summary>Gets or sets the designer the tool is active in, or null (a tool that works beside another, as the
        /// debugging tool's navigation tool, is given the other's designer without being activated).</summary>
        public DesignerEditControlViewModel Designer { get; set; }

        /// <summary>Gets whether the tool is active in a designer.</summary>
        public bool IsActive => Designer != null;

        /// <summary>Gets the visual of the tool as a platform visual (the null visual before the tool is first activated).</summary>
        public PlatformVisual View => new PlatformVisual(Tool as System.Windows.DependencyObject);

        /// <summary>Gets whether the tool edits the model (a tool that only views or runs it answers false).</summary>
        public virtual bool IsEditTool => true;

        /// <summary>Makes the visual of the tool.</summary>
        /// <returns>The visual.</returns>
        protected abstract IDesignerTool CreateTool();

        /// <summary>Makes the visual of the tool; a tool adds what hangs on its visual after calling the base.</summary>
        protected virtual void InitializeTool()
        {
            Tool = CreateTool();
        }

        /// <summary>Activates the tool in a designer: its visual is made (the first time) and given the designer.</summary>
        /// <param name="designer">The designer.</param>
        /// <param name="isAggregate">Whether the tool is activated as one of the tools of an aggregate tool.</param>
        public virtual void Activate(DesignerEditControlViewModel designer, bool isAggregate)
        {
            if (Designer != designer)
            {
                if (Designer != null)
                {
                    Designer.ViewModelAdded -= OnVisualAdded;
                    Designer.ViewModelRemoved -= OnVisualRemoved;
                }
                if (designer != null)
                {
                    designer.ViewModelAdded += OnVisualAdded;
                    designer.ViewModelRemoved += OnVisualRemoved;
                }
            }
            Designer = designer;
            if (Tool == null)
            {
                InitializeTool();
            }
            if (Tool != null)
            {
                Tool.Designer = designer;
            }
        }

        /// <summary>Deactivates the tool: it forgets its designer.</summary>
        /// <param name="designer">The designer.</param>
        /// <param name="designerDeactivate">Whether the designer itself is deactivated (not only the tool replaced).</param>
        /// <param name="replacementTool">The tool that replaces it, or null.</param>
        public virtual void Deactivate(DesignerEditControlViewModel designer, bool designerDeactivate, IDesignerToolViewModel replacementTool)
        {
            if (Tool != null)
            {
                Tool.Designer = null;
            }
            if (Designer != null)
            {
                Designer.ViewModelAdded -= OnVisualAdded;
                Designer.ViewModelRemoved -= OnVisualRemoved;
            }
            Designer = null;
        }

        /// <summary>Called when a view model joins the designer the tool is active in; nothing by default.</summary>
        /// <param name="viewModel">The view model.</param>
        protected virtual void OnVisualAdded(IViewModel viewModel)
        {
        }

        /// <summary>Called when a view model leaves the designer the tool is active in; nothing by default.</summary>
        /// <param name="viewModel">The view model.</param>
        protected virtual void OnVisualRemoved(IViewModel viewModel)
        {
        }

        /// <summary>Receives the events the tool listens to weakly (<see cref="WeakEventManager"/>); the base takes none.</summary>
        /// <param name="managerType">The event manager's type.</param>
        /// <param name="sender">The source.</param>
        /// <param name="e">The event's data.</param>
        /// <returns>Whether the event was handled.</returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            return false;
        }
    }
}
