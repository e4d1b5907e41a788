// Written new: the placement tool's members the context palette windows call once they placed an item.
namespace NationalInstruments.Design
{
    public partial class PlacementViewModel
    {
        /// <summary>Gets the placement tool of a designer (its active tool when that places items), or null.</summary>
        /// <param name="designer">The designer.</param>
        /// <returns>The tool, or null.</returns>
        public static PlacementViewModel GetPlacementTool(DesignerEditControlViewModel designer)
        {
            return designer?.FindTool<PlacementViewModel>();
        }

        /// <summary>Finishes the placement of the items placed and selected. This view model places nothing itself, so
        /// nothing is left to finish in it.</summary>
        public virtual void FinishSelectedItemPlacement()
        {
        }
    }
}
