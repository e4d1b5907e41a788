using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The IPlacementHelperMasterTool expects a placement tool to invoke the ToolHelperSetup method in the helper.
    /// This returns a tool that the placement tool treats just like any other IDesignerTool.
    /// </summary>
    /// <remarks>
    ///     Example workflow:
    ///     1) The placement tool takes a node and element associated with that node and asks for a helper tool.
    ///     2) GetHelperToolType, which determines what kind of tool will handle the nodes element.
    ///     3) Once match is found, the associated IPlacementHelperTool is created, this tool is used for a helper.
    ///     4) If all goes well, the tool is set up (IPlacementHelperTool.Initialize) then invoked with ToolHelperSetup().
    ///     5) Some designer tool is returned, which the placement tool holds onto, and treats as a sub tool (see IDesignerTool).
    ///     6) The helper tool does whatever it wants, then informs the placement tool it is done, so its adorners should be loaded.
    ///     7) The placement tool waits for a return response from the helper & loades any associated adorners.
    /// </remarks>
    public interface IPlacementHelperTool
    {
        /// <summary>
        /// This is called before ToolHelperSetup to allow the helper to have direct reference to the element for which it is responsible in
        /// many cases.
        /// </summary>
        /// <param name="associatedElement">The element the helper tool is being created for</param>
        void Initialize(NationalInstruments.SourceModel.Modeling.Element associatedElement);
    
        /// <summary>
        /// The heart of the helper tool, the PlacementTool will call this version when it has just 1 node.
        /// </summary>
        /// <param name="node">The node that is the source of the tool (have already been checked for a match to its metadata)</param>
        /// <param name="ui">The ui element of the source node (the node's UI will have already been translated before this is called)</param>
        /// <param name="placementTool">The parent placement tool, so that it may be informed the helper tool is done</param>
        /// <returns>The tool which will contain and execute the helper portion of the placement</returns>
        IDesignerTool ToolHelperSetup(object node, UIElement ui, PlacementTool placementTool);
    }
}
