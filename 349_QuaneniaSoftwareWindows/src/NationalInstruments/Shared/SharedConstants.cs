/*
 * Float zoom constants: a default of 100, steps of 10, and a 10–400 range.
 */
namespace NationalInstruments.Shared
{
    public class SharedConstants
    {
        public const float DefaultZoomLevel = 100f;
        public const float ZoomStepSize = 10f;

        /// <summary>
        /// The default of 100 lies inside this range.
        /// </summary>
        public const float MinimumZoomLevel = 10f;
        public const float MaximumZoomLevel = 400f;
    }
}
