namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents the key frame data we need to have to display an entry in the timeline viewer.
    /// </summary>
    public class TimelineKeyFrameData
    {
        /// <summary>
        /// The viewer treats this value as milliseconds. It divides by 1000 to compare against the
        /// axis, which is in seconds.
        /// </summary>
        private int _time;
        private object _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineKeyFrameData"/> class.
        /// </summary>
        /// <param name="time">The time of the key frame.</param>
        /// <param name="value">The associated value of the key frame.</param>
        public TimelineKeyFrameData(int time, object value)
        {
            // Time and value are fixed once built. Moving a key frame means replacing the object
            // in the collection.
            _time = time;
            _value = value;
        }

        /// <summary>
        /// Gets the time of the key frame.
        /// </summary>
        public int Time
        {
            get
            {
                return _time;
            }
        }

        /// <summary>
        /// Gets the value associated with this key frame.
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
        }
    }
}
