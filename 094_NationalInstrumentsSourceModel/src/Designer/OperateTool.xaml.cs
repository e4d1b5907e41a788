using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// A tool that does not change designer state.
/// </summary>
public partial class OperateTool : UserControl, IDesignerTool
{
    /// <summary>
    /// Initializes a new instance of the <see cref="OperateTool"/> class.
    /// </summary>
    public OperateTool()
    {
        // This creates ToolContent, the Grid that holds Child.
        InitializeComponent();
    }

    /// <summary>
    /// Activate takes the tool away from its parent, and places it into a new,
    /// modal state. Only one tool should be active at a time.
    /// </summary>
    /// <param name="designer">The designer control that this tool will plug into.</param>
    /// <param name="designerPanel">A panel that will give the tool the right dimensions to place itself into.</param>
    /// <param name="isAggregate">True if this Activate was done by being aggregated into another. False if not.</param>
    public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
    {   
        // nothing involved in activating... what did you expect?
    }

    /// <summary>
    /// Deactivate causes the tool to go back to hosting in its parent Canvas. 
    /// Can handle the designer going away, and/or another tool taking over the content,
    /// but that doesn't matter to us. we're a classic tool
    /// </summary>
    /// <param name="designer">The DesignerEditControl hosting this tool (ignored).</param>
    /// <param name="designerDeactivate">
    /// False if some tool is replacing us. True if the designer itself is closing.
    /// </param>
    /// <param name="replacementTool">The tool replacing us. Can be null.</param>
    public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
    {
        // nothing involved in de-activating... what did you expect?
    }

    /// <summary>
    /// Is this an edit tool?
    /// </summary>
    public bool IsEditTool
    {
        // Returning false marks this tool as not an edit tool.
        get { return false; }
    }

    /// <summary>
    /// Is this tool modal? A modal tool must be returned to the original tool, even if the
    /// selected tool hasn't changed.
    /// </summary>
    public bool IsModalTool
    {
        // Returning false means the designer never has to switch back to the original tool when
        // this one is done.
        get { return false; }
    }   

    /// <summary>
    /// Cancel any future operations being aimed at us from the tool.
    /// This method is only important if your tool uses BeginInvoke to force actions in the future.
    /// </summary>
    public void CancelPendingOperations()
    {
        // we don't ever do any actions in the future
    }
    
    /// <summary>
    /// Gets or sets the child being hosted within the tool content.
    /// </summary>
    public FrameworkElement Child
    {
        get
        {
            // This returns the first FrameworkElement child, or null when ToolContent is empty.
            // Children that are not FrameworkElements are skipped.
            return ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault();
        }
        set
        {
            // Setting Child replaces every existing child. Assigning null just empties the grid,
            // so the getter then returns null.
            ToolContent.Children.Clear();
            if (value != null)
            {
                ToolContent.Children.Add(value);
            }
        }
    }

    /// <summary>
    /// Instructs the DesignerEditControl whether or not this IDesignerTool supports custom
    /// event routing to its child visual nodes, if using DesignerWireHelper 
    /// to connect or disconnect wires.
    /// 
    /// If the tool is supporting this behavior, it assumes responsibility for locating
    /// its child nodes by a call to DesignerEditControl.GetPinNear or other mechanism.
    /// </summary>
    /// <returns>True if we should call OnConnectLocation on mouse button 
    /// Down, Move, and Up events.</returns>
    public bool UseCustomEventRouting
    {
        // Returning false means mouse Down, Move and Up are never routed to OnConnectLocation for
        // this tool.
        get { return false; }
    }
}    
}
