namespace NationalInstruments.Design
{
    // Written new: whether a placement came from a paste, which part 318's PanelTool reads (a paste of several labeled
    // controls starts no label edit).
    public partial class PlacementReleaseEventArgs
    {
        /// <summary>Gets whether the items were placed by a paste (set by the paste that placed them).</summary>
        public bool IsPaste { get; internal set; }
    }
}
