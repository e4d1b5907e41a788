using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): loads the image of a nine-grid data object from a resource of an
    // assembly, as the image data classes of 309, 341, 351 and 381 do from their LoadData.

    /// <summary>
    /// Loads image data at the fidelity the nine-grid data draws it with.
    /// </summary>
    public static class ZoomFidelity
    {
        /// <summary>Loads the image or vector data of <paramref name="data"/> from the resource at <paramref name="uri"/>.</summary>
        public static void LoadDataImage(NineGridData data, ResourceUri uri)
        {
            data.LoadImage(uri.Uri);
        }
    }
}
