using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The core rules of diagrams. A place-resize (an element placed and sized in one gesture, as a structure drawn
    /// around other elements) is marked on its transaction with the tag named <see cref="PlaceResizeTagName"/>.
    /// </summary>
    public partial class CoreBatchRule
    {
        /// <summary>The name of the tag that marks a place-resize.</summary>
        public const string PlaceResizeTagName = "NI.PF.PlaceResize";

        /// <summary>Gets whether the transaction (or the context its rules run in) is a place-resize.</summary>
        /// <param name="owner">The owner of the transaction's tags.</param>
        public static bool IsPlaceResize(ITagCollectionOwner owner)
        {
            return owner != null && owner.HasTag(PlaceResizeTagName);
        }
    }
}
