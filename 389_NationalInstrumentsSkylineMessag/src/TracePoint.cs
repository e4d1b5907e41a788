/*
 * Holds a named trace point that can be switched on or off and limited to a daily window in
 * minutes since midnight. A string such as "08:00-17:30" is parsed by ParseTimes into start and
 * end minutes. SetTimes stores them, and ValidTime checks them against the local clock, where
 * equal start and end means no window. All state round-trips through ISerializable under fixed key
 * names.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.MessageBus
{
    [Serializable]
    public class TracePoint : ISerializable
    {
        private int _startTime;
        private int _endTime;

        public TracePoint(string name)
        {
            IsEnabled = false;
            Name = name;
            FullName = "<unset>";
            DeclaringClass = "<unset>";
            // A start and end of zero mean no time window, so ValidTime returns true until
            // SetTimes stores a real range.
            _startTime = 0;
            _endTime = 0;
        }

        public TracePoint(bool isEnabled, string name, string fullName, string declaringClass, string times)
        {
            IsEnabled = isEnabled;
            Name = name;
            FullName = fullName;
            DeclaringClass = declaringClass;
            SetTimes(times);
        }

        protected TracePoint(SerializationInfo info, StreamingContext context)
        {
            IsEnabled = info.GetBoolean("IsEnabled");
            Name = info.GetString("Name");
            FullName = info.GetString("FullName");
            DeclaringClass = info.GetString("DeclaringClass");
            // These key names must match the ones GetObjectData writes, or deserialization fails
            // to find the values.
            _startTime = info.GetInt32("_startTime");
            _endTime = info.GetInt32("_endTime");
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IsEnabled", IsEnabled, typeof(bool));
            info.AddValue("Name", Name, typeof(string));
            info.AddValue("FullName", FullName, typeof(string));
            info.AddValue("DeclaringClass", DeclaringClass, typeof(string));
            info.AddValue("_startTime", _startTime, typeof(int));
            info.AddValue("_endTime", _endTime, typeof(int));
        }


        public string Name { get; set; }

        public string FullName { get; set; }

        public string DeclaringClass { get; set; }

        public bool IsEnabled { get; set; }

        public void Enable()
        {
            IsEnabled = true;
        }

        public void Disable()
        {
            IsEnabled = false;
        }

        /// <summary>
        /// Splits on '-' and parses the first two parts, ignoring any others, keeping only hours
        /// and minutes. For example, "22:00-06:30" gives start 1320 and end 390. On any failure it
        /// returns false and leaves both outputs at 0.
        /// </summary>
        public static bool ParseTimes(string times, out int start, out int end)
        {
            start = 0;
            end = 0;
            if (times == null)
            {
                return false;
            }

            string[] timesSplit = times.Split('-');
            if (timesSplit.Length < 2)
            {
                return false;
            }

            if (TimeSpan.TryParse(timesSplit[0], out var startSpan) &&
                TimeSpan.TryParse(timesSplit[1], out var endSpan))
            {
                start = startSpan.Hours * 60 + startSpan.Minutes;
                end = endSpan.Hours * 60 + endSpan.Minutes;
                return true;
            }

            return false;
        }

        public bool SetTimes(string times)
        {
            // The parse result is ignored, so a null or unreadable string resets the window to
            // 0-0, which counts as always valid.
            ParseTimes(times, out var start, out var end);

            bool change = (_startTime != start || _endTime != end);

            _startTime = start;
            _endTime = end;

            return change;
        }

        public bool ValidTime()
        {
            if (_startTime == _endTime)
            {
                // fixing a monitor point for all time, not by time of day, and is always "valid"
                return true;
            }

            DateTime now = DateTime.Now;
            int timeNowInMinutesOfDay = now.Hour * 60 + now.Minute;
            // For start 1320 (22:00) and end 390 (06:30), a time of 23:15 (1395) is inside the
            // window, while 12:00 (720) is not.
            if (_endTime < _startTime)
            {
                // end time is earlier than start time so the specified time range spans midnight
                return timeNowInMinutesOfDay >= _startTime || timeNowInMinutesOfDay <= _endTime;
            }

            // Both bounds are inclusive, so the start minute and the end minute both count as
            // inside the window.
            return timeNowInMinutesOfDay >= _startTime && timeNowInMinutesOfDay <= _endTime;
        }
    }
}
