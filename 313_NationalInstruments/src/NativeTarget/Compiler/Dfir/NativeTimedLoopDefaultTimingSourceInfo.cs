namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Default timing source info for a native timed loop.
    /// </summary>
    public class NativeTimedLoopDefaultTimingSourceInfo
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="isSourceWired">Whether the source input is wired.</param>
        /// <param name="isStructureNameWired">Whether the timing name input is wired.</param>
        /// <param name="alarmName">The alarm name.</param>
        /// <param name="defaultSourceName">The default source name.</param>
        /// <param name="defaultSourceType">The default source type.</param>
        public NativeTimedLoopDefaultTimingSourceInfo(bool isSourceWired, bool isStructureNameWired, string alarmName, string defaultSourceName, string defaultSourceType)
        {
            // This object only carries values; no argument is checked, and null strings are stored
            // as given.
            DefaultSourceType = defaultSourceType;
            DefaultSourceName = defaultSourceName;
            AlarmName = alarmName;
            IsStructureNameWired = isStructureNameWired;
            IsSourceWired = isSourceWired;
        }

        /// <summary>
        /// Gets a value indicating whether the source input is wired.
        /// </summary>
        public bool IsSourceWired { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the timing name input is wired.
        /// </summary>
        public bool IsStructureNameWired { get; private set; }

        /// <summary>
        /// Gets alarm name.
        /// </summary>
        /// <returns>
        /// The alarm name.
        /// </returns>
        public string AlarmName { get; private set; }

        /// <summary>
        /// Gets default source name.
        /// </summary>
        /// <returns>
        /// The default source name.
        /// </returns>
        public string DefaultSourceName { get; private set; }

        /// <summary>
        /// Gets default source type.
        /// </summary>
        /// <returns>
        /// The default source type.
        /// </returns>
        public string DefaultSourceType { get; private set; }
    }
}
