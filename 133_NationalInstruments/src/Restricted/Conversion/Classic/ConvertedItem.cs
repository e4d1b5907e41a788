/*
 * Records one converted item: its LVPath, its message log, and start and end times from which
 * Duration derives the elapsed seconds.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    class ConvertedItem
    {
        public LVPath Path { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }

        public double Duration
        {
            // Returns fractional seconds, so times 2.5 seconds apart give 2.5; the result is
            // negative if EndTime precedes StartTime.
            get { return EndTime.Subtract(StartTime).TotalSeconds; }
        }

        public IMessageLog Log { get; set; }
    }
}
