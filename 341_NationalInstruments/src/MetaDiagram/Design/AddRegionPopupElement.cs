using NationalInstruments.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Contains the image, name, palette element and a command to add a palette element.
    /// </summary>
    public class AddRegionPopupElement
    {
        /// <summary>
        /// Creates an instance of AddRegionPopupElement
        /// </summary>
        /// <param name="command">the command to add the palette element</param>
        /// <param name="paletteElement">the palette element</param>
        /// <param name="image">the image fo the element</param>
        /// <param name="smallImage">a modified small image of the element</param>
        public AddRegionPopupElement(ISystemDiagramAddCommand command, PaletteElementLeaf paletteElement, ImageSource image, ImageSource smallImage)
        {
            // All four arguments are stored as given; only the palette element is dereferenced
            // here, so a null palette element throws before the object exists.
            Command = command;
            PaletteElement = paletteElement;
            ImageSource = image;
            SmallImage = smallImage;
            // Text is fixed at construction, so a later change to the palette element's display
            // string is not picked up.
            Text = paletteElement.Display;
        }

        /// <summary>
        /// Gets the text for this entry.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Gets the palette element for this entry.
        /// </summary>
        public PaletteElementLeaf PaletteElement { get; }

        /// <summary>
        /// Gets the image for this entry.
        /// </summary>
        public ImageSource ImageSource { get; private set; }

        /// <summary>
        /// Gets the image for this entry.
        /// </summary>
        public ImageSource SmallImage { get; }

        /// <summary>
        /// Gets the command used to add the palette element for this entry.
        /// </summary>
        public ISystemDiagramAddCommand Command { get; }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Equality rests only on the palette element's unique id. Two entries with different
            // commands or images but the same id compare equal, and a null or foreign object
            // compares unequal unless the id itself is null.
            return ((obj as AddRegionPopupElement)?.PaletteElement.UniqueId) == PaletteElement.UniqueId;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Must hash the same id that Equals compares, so equal entries land in the same bucket
            // of a set or dictionary.
            return PaletteElement.UniqueId.GetHashCode();
        }
    }
}
