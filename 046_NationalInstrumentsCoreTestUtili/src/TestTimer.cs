/*
 * Measures wall-clock intervals in whole milliseconds and keeps each interval in a list.
 * StartTimer sets the start time, StopTimer or NextLap appends the time since that start, and
 * GetTotalElapsedTime sums the list. A start must be set before measuring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace NationalInstruments.Core.TestUtilities
{
    public class TestTimer
    {
        private DateTime _startTime;
        private List<int> _times;
        private TestContext _context;

        public TestTimer(TestContext context, string name)
            : this(context, name, 4)
        {
        }

        public TestTimer(TestContext context, string name, int numberOfLaps)
        {
            _context = context;
            Name = name;
            // numberOfLaps only sets the list's initial capacity, so more laps can still be
            // recorded.
            _times = new List<int>(numberOfLaps);
            _startTime = DateTime.MinValue;
        }

        public void StartTimer()
        {
            _startTime = DateTime.Now;
        }

        public int GetTotalElapsedTime()
        {
            return _times.Sum();
        }

        public List<int> GetElapsedTimes()
        {
            return _times;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The start is not reset, so a second call measures again from the same start and not from
        /// the previous stop.
        /// </summary>
        public int StopTimer()
        {
            var elapsedTime = (int)(DateTime.Now - _startTime).TotalMilliseconds; 
            _times.Add(elapsedTime);
            return elapsedTime;
        }

        /// <summary>
        /// When startNextLap is true, the next lap starts at the instant this lap ended, so laps
        /// follow each other without gaps. When it is false, StartTimer must be called again.
        /// </summary>
        public void NextLap(bool startNextLap)
        {
            var nextLietStartTime = DateTime.Now;
            _times.Add((int)(nextLietStartTime - _startTime).TotalMilliseconds);

            if (startNextLap)
            {
                _startTime = nextLietStartTime;
            }
            else
            {
                _startTime = DateTime.MinValue;
            }
        }
    }
}
