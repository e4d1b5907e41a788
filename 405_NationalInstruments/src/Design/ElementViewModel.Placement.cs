namespace NationalInstruments.Design
{
    // Written new: the placement hook the view models of parts 258, 309, 341 and 351 override (a literal or comment
    // placed from the palette starts its edit); the placement tool calls it for each view model it placed
    // (PlacementViewModel.Place).
    public partial class ElementViewModel
    {
        /// <summary>Called once the view model's element was placed in its designer (dropped from a palette), with the
        /// placement's arguments; nothing by default.</summary>
        /// <param name="args">The placement: the view models of all the items placed, and how it ended.</param>
        public virtual void Placed(PlacementReleaseEventArgs args)
        {
        }
    }
}
