using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element of a palette: a category or an item.
    /// </summary>
    public abstract class PaletteElement
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteElement"/> class.</summary>
        protected PaletteElement()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PaletteElement"/> class.</summary>
        /// <param name="display">The name shown.</param>
        /// <param name="image">The path of its image.</param>
        /// <param name="uniqueId">Its unique identifier.</param>
        /// <param name="weight">Its weight (the order among its siblings).</param>
        protected PaletteElement(string display, string image, string uniqueId, double weight)
        {
            Display = display;
            Image = image;
            UniqueId = uniqueId;
            Weight = weight;
        }

        /// <summary>Gets or sets the name shown.</summary>
        public string Display { get; set; }

        /// <summary>Gets or sets the path of its image.</summary>
        public string Image { get; set; }

        /// <summary>Gets or sets the unique identifier.</summary>
        public string UniqueId { get; set; }

        /// <summary>Gets or sets the weight: the order among its siblings.</summary>
        public double Weight { get; set; }

        /// <summary>Gets the category that holds the element.</summary>
        public PaletteElementCategory Parent { get; internal set; }

        /// <summary>Gets the palette of the element, or null when it is in none.</summary>
        public Palette Palette => Parent?.Palette ?? OwningPalette;

        internal Palette OwningPalette { get; set; }

        /// <summary>Gets the element and everything below it, depth first.</summary>
        public virtual IEnumerable<PaletteElement> GetSelfAndDescendants()
        {
            yield return this;
        }
    }

    /// <summary>
    /// An item of a palette: what is dropped.
    /// </summary>
    public class PaletteElementLeaf : PaletteElement
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteElementLeaf"/> class.</summary>
        public PaletteElementLeaf()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PaletteElementLeaf"/> class.</summary>
        public PaletteElementLeaf(string display, string image, string uniqueId, double weight)
            : base(display, image, uniqueId, weight)
        {
        }
    }
}
