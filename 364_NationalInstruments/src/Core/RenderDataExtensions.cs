using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extensions for the <see cref="RenderData"/>.
    /// </summary>
    public static class RenderDataExtensions
    {
        /// <summary>
        /// Gets a RenderDataCollection from a single RenderData.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static RenderDataCollection AsRenderDataCollection(this RenderData data)
        {
            // Wraps the single item in a new collection on every call, so changes to the
            // collection do not affect other calls.
            return new RenderDataCollection(data);
        }
    }
}
