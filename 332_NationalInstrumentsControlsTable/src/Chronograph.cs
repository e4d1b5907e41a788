/*
 * Measures wall-clock milliseconds in UTC, summed over start and stop intervals. Start and Stop do
 * nothing when called twice in a row, and Stop adds the open interval to ElapsedTime. The
 * extension methods let callers hold a possibly null timer and skip the call when it is null.
 */
using System;

namespace NationalInstruments.Controls.Tables
{
    public class Chronograph
    {
        private bool _isRunning;

        public string Name { get; private set; }

        public DateTime StartTime { get; private set; }

        public int ElapsedTime { get; private set; }

        /// <summary>
        /// While stopped this reports 0, not ElapsedTime; while running it adds the open interval,
        /// e.g. ElapsedTime 200 plus 50 ms since Start gives 250.
        /// </summary>
        public int RunningElapsedTime => _isRunning ? ElapsedTime + (int)(DateTime.UtcNow - StartTime).TotalMilliseconds : 0;

        public Chronograph(string name)
        {
            Name = name;
        }

        internal void Start()
        {
            if (!_isRunning)
            {
                StartTime = DateTime.UtcNow;
                _isRunning = true;
            }
        }

        internal void Stop()
        {
            if (_isRunning)
            {
                ElapsedTime += (int)(DateTime.UtcNow - StartTime).TotalMilliseconds;
                _isRunning = false;
            }
        }

        /// <summary>
        /// Reset leaves _isRunning unchanged, so a running timer keeps running from the new
        /// StartTime with ElapsedTime cleared.
        /// </summary>
        internal void Reset()
        {
            StartTime = DateTime.UtcNow;
            ElapsedTime = 0;
        }
    }

    public static class ChronographExtensions
    {
        public static void CheckNullStart(this Chronograph timer)
        {
            timer?.Start();
        }

        public static void CheckNullStop(this Chronograph timer)
        {
            timer?.Stop();
        }

        public static void CheckNullReset(this Chronograph timer)
        {
            timer?.Reset();
        }
    }
}
