namespace NationalInstruments.Core
{
    /// <summary>
    /// Written new (declared in no part; the palette categories of 259/390's components and 341's system documents draw
    /// their palette images with it): a nine-grid image of a palette, drawn for the view model of the view it is shown in
    /// (the palette's destination). In NationalInstruments.Core beside <see cref="NineGridData"/>, the namespace all its
    /// users import.
    /// </summary>
    public class PaletteNineGridData : NineGridData
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteNineGridData"/> class.</summary>
        /// <param name="destination">The view model of the view the image is shown in.</param>
        public PaletteNineGridData(IViewModel destination)
        {
            Destination = destination;
        }

        /// <summary>Gets the view model of the view the image is shown in.</summary>
        public IViewModel Destination { get; }
    }
}
