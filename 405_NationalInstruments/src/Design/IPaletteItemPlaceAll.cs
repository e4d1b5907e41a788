using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A palette category of unplaced items that offers to place them all at once (written new from its implementers,
    /// the unplaced-items palette categories of 341 and 351).
    /// </summary>
    public interface IPaletteItemPlaceAll
    {
        /// <summary>Gets the command that places every unplaced item of the category.</summary>
        ICommandEx PlaceAllCommand { get; }
    }
}
