namespace NationalInstruments.Controls
{
    /// <summary>Specifies how a time formatter shows a time value: as an absolute time stamp, as a relative time, or as relative seconds.</summary>
    public enum DisplayMode
    {
        /// <summary>An absolute time stamp.</summary>
        Absolute = 0,
        /// <summary>A relative time (hours, minutes and seconds).</summary>
        RelativeTime,
        /// <summary>A relative number of seconds.</summary>
        RelativeSeconds,
    }
}
