/*
 * Kinds of scale a channel can use.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Persisted for backwards compatibility")]
    public enum ScaleType
    {
        None,
        Linear,
        InverseLinear,
        DynamicSensitivity,
        TwoPoint,
        Strain,
        /// <summary>
        /// The explicit numbers pin the encoder members at 6 to 11, which are also their implicit
        /// positions, so None is 0, Strain is 5 and PulseCounter follows as 12. Adding a member
        /// before Strain would make Strain 6, the same value as LinearPulseEncoder, and C# would
        /// accept the duplicate without complaint.
        /// </summary>
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        LinearPulseEncoder = 6,
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        AngularPulseEncoder = 7,
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        LinearQuadratureEncoder = 8,
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        AngularQuadratureEncoder = 9,
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        LinearPositionEncoder = 10,
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        AngularPositionEncoder = 11,
        [ExcludeFromSodFile("Deprecated with NI-DAQmx 9.0 and FlexLogger 4.7")]
        PulseCounter
    }
}
