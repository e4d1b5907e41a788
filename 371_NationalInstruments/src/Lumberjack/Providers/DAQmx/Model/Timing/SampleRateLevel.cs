/*
 * Sample rate levels, each tied to a display name through a VisualNameKey resource.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    public enum SampleRateLevel
    {
        /// <summary>
        /// Members take implicit values in declaration order, Slow 0 through OnDemand 6, so
        /// reordering them changes the numeric value of every member that moves.
        /// </summary>
        [VisualNameKey(VisualNameResources.FastestBackwardLinking)]
        Slow,

        [VisualNameKey(VisualNameResources.SecondFastestBackwardLinking)]
        Medium,

        [VisualNameKey(VisualNameResources.ThirdFastestBackwardLinking)]
        Fast,

        [VisualNameKey(VisualNameResources.FourthFastestBackwardLinking)]
        Counter,

        [VisualNameKey(VisualNameResources.FifthFastestBackwardLinking)]
        LegacyCounter,

        [VisualNameKey(VisualNameResources.SixthFastestBackwardLinking)]
        Digital,

        [VisualNameKey(VisualNameResources.OnDemandBackwardLinking)]
        OnDemand
    }
}
