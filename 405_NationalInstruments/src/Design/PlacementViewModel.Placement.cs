using NationalInstruments.SourceModel;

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

        /// <summary>
        /// Places an element the factory makes (309's data accessor duplicates itself so) at a position of the designer's
        /// panel, in one user transaction, and tells of the placement as <see cref="Place"/> does; this tool places at once.
        /// </summary>
        /// <param name="elementFactory">Makes the element (in the transaction).</param>
        /// <param name="position">Where the element goes, or the invalid position to leave it where the factory put it.</param>
        public void BeginPlacement(System.Func<SourceModel.Element> elementFactory, Core.UIPosition position)
        {
            var designer = Designer;
            var root = designer?.RootModel;
            if (root == null)
            {
                return;
            }
            SourceModel.Element element = null;
            root.TransactionManager.TransactUser("Place", () =>
            {
                element = elementFactory();
                if (element is SourceModel.IViewElement view && position != Core.UIPosition.InvalidPosition)
                {
                    var point = position.GetPosition(designer.EditPanel);
                    view.Left = point.X;
                    view.Top = point.Y;
                }
            });
            if (element != null)
            {
                FirePlacementRelease(designer, PlacementStatus.Placed, new[] { element }, false);
            }
        }

        /// <summary>Finishes the placement of the items placed and selected. This view model places nothing itself, so
        /// nothing is left to finish in it.</summary>
        public virtual void FinishSelectedItemPlacement()
        {
        }
    }
}
