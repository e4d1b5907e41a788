using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the view model of a panel's image decorations (ImageModel); the designer makes it
    // for every image, as ShapeViewModel for shapes (362's boolean buttons tell their image parts by it).

    /// <summary>
    /// The view model of an image on a panel.
    /// </summary>
    public class ImageViewModel : VisualViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ImageViewModel"/> class.</summary>
        /// <param name="model">The image.</param>
        public ImageViewModel(Element model)
            : base(model)
        {
        }
    }
}
