namespace NationalInstruments.Restricted.VI.Design
{
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents a palette element that represents a leaf on an unplaced item palette.
    /// </summary>
    public class UnplacedItemsPaletteLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnplacedItemsPaletteLeaf" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="image">The image.</param>
        public UnplacedItemsPaletteLeaf(string name, string image) :
            base(name, image, string.Empty, System.Guid.NewGuid().ToString(), 0.5)
        {
        }
    }
}
