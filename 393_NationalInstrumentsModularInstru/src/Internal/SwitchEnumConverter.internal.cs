/*
 * Translates path-capability values in both directions between the IVI switch enumeration and this
 * driver's SwitchPathCapability enumeration. Each method uses a switch that pairs the six named
 * members, including pairs whose names differ, such as PathAvailable with Available and
 * PathUnsupported with Unsupported.
 */
namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal static class SwitchEnumConverter
    {
        internal static SwitchPathCapability ConvertToSpecificDriverEnum(Ivi.Swtch.PathCapability source)
        {
            switch (source)
            {
                case Ivi.Swtch.PathCapability.PathAvailable:
                    return SwitchPathCapability.Available;
                case Ivi.Swtch.PathCapability.ChannelNotAvailable:
                    return SwitchPathCapability.ChannelNotAvailable;
                case Ivi.Swtch.PathCapability.PathExists:
                    return SwitchPathCapability.Exists;
                case Ivi.Swtch.PathCapability.ResourceInUse:
                    return SwitchPathCapability.ResourceInUse;
                case Ivi.Swtch.PathCapability.SourceConflict:
                    return SwitchPathCapability.SourceConflict;
                case Ivi.Swtch.PathCapability.PathUnsupported:
                    return SwitchPathCapability.Unsupported;
                // A value with no named case is cast across by its underlying integer, so it
                // passes through unchanged instead of throwing.
                default:
                    return (SwitchPathCapability)source;
            }
        }

        /// <summary>
        /// Reverses ConvertToSpecificDriverEnum for the six named members, so converting a named
        /// value one way and then back returns the same member.
        /// </summary>
        internal static Ivi.Swtch.PathCapability ConvertToIviEnum(SwitchPathCapability source)
        {
            switch (source)
            {
                case SwitchPathCapability.Available:
                    return Ivi.Swtch.PathCapability.PathAvailable;
                case SwitchPathCapability.ChannelNotAvailable:
                    return Ivi.Swtch.PathCapability.ChannelNotAvailable;
                case SwitchPathCapability.Exists:
                    return Ivi.Swtch.PathCapability.PathExists;
                case SwitchPathCapability.ResourceInUse:
                    return Ivi.Swtch.PathCapability.ResourceInUse;
                case SwitchPathCapability.SourceConflict:
                    return Ivi.Swtch.PathCapability.SourceConflict;
                case SwitchPathCapability.Unsupported:
                    return Ivi.Swtch.PathCapability.PathUnsupported;
                // Unmatched values keep their integer here too, as in the other direction.
                default:
                    return (Ivi.Swtch.PathCapability)source;
            }
        }
    }
}
