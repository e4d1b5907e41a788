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

        /// <summary>
        /// Gets the zoom stop (a percentage) nearest to a scale (212's linked zoom to fit: 0.8 with a stop of 75 gives 75); with
        /// no stops, the scale itself in percent, rounded.
        /// </summary>
        /// <param name="scale">The scale (1 is 100 percent).</param>
        /// <param name="zoomStops">The zoom stops in percent, or null.</param>
        /// <returns>The zoom level in percent.</returns>
        public static int GetClosestZoomLevel(double scale, System.Collections.ObjectModel.ReadOnlyCollection<int> zoomStops)
        {
            var percent = scale * 100;
            if (zoomStops == null || zoomStops.Count == 0)
            {
                return (int)System.Math.Round(percent);
            }
            return System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(zoomStops, stop => System.Math.Abs(stop - percent)));
        }
    }
}
