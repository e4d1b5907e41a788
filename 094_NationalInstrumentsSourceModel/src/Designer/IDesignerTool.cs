using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Tools are used to process user Mouse interaction with the element area.
    /// </summary>
    public interface IDesignerTool
    {
        /// <summary>
        /// Called when the tool is activated.
        /// </summary>
        /// <param name="designer">
        /// The designer edit control in which the tool is being activated.
        /// </param>
        /// <param name="designerPanel">
        /// The panel on which the designer's canvas is displayed.
        /// </param>
        /// <param name="isAggregate">
        /// Whether or not the tool is the wrapped or aggregate tool.  
        /// </param>
        void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate);

        /// <summary>
        /// Called when the tool is deactivated.
        /// </summary>
        /// <param name="designer">
        /// the designer edit control that this tool is bound to.
        /// </param>
        /// <param name="designerDeactivate">
        /// Is the deactivation caused by the designer restart for removal of listeners (for example) or
        /// the actual switch of the toold.
        /// </param>
        /// <param name="replacementTool">
        /// Will contain tool that will be replacing current tool. May be null.
        /// </param>
        void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool);
       
        /// <summary>
        /// True if the tool wants to be an edit tool, this controls things such as
        /// whether the palette is active and whether the file editing commands are
        /// enabled.
        /// </summary>
        bool IsEditTool { get; }
        
        /// <summary>
        /// True if this tool is a modal tool, a modal tool will capture all interactions until it is finished
        /// and switch back. Placement Tool Adorners are examples of modal tools.
        /// </summary>
        bool IsModalTool { get; }

        /// <summary>
        /// Called to cancel any outstanding operations.
        /// </summary>
        void CancelPendingOperations();

        /// <summary>
        /// Gets or sets the adorner for the Tool. The control adds all adorners returned in the
        /// Elements collection as the ChildElement of a specialized adorner which implement IDesignerToolAdorner.
        /// Also when IsEditTool is true the NodeViewModefAdorner is added and when IsModalTool is true the tool is raised
        /// above the rest of the adorners.
        /// </summary>
        FrameworkElement Child { get; set; }

        /// <summary>
        /// Gets a value indicating whether this tool manually determines and calls handlers in an appropriate order.
        /// When a tool returns true, certain events will first be sent to the ModelElementContainerAdorner Adorners for
        /// selected model elements then to the tool.  When a tool returns true, certain events will
        /// first be sent to the designer, then to the tool, and then to the ModelElementAdorner adorners for selected model elements.
        /// </summary>        
        bool UseCustomEventRouting { get; }
    }
}
