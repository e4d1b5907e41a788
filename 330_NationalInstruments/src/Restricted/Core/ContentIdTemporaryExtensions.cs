/*
 * Returns a ContentId's numeric IdValue after asserting the GUID-content-id feature toggle is
 * disabled, because with it enabled callers should use IdGuid.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.Core
{
    public static class ContentIdTemporaryExtensions 
    {
        public static uint GetIdValueFromContentId(ContentId contentId)
        {
            // The toggle state is read from a static value cache that
            // RuntimeSerializationFeatureToggles creates once.
            Compile.Assert(!RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled, "This is placeholder for using GUID content ids, use contentId.IdGuid.");
            return contentId.IdValue;
        }
    }
}
