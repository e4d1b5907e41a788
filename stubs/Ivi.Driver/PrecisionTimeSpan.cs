// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the time span the IVI interfaces take.
namespace Ivi.Driver
{
    /// <summary>A span of time in seconds.</summary>
    public struct PrecisionTimeSpan
    {
        private readonly double _seconds;

        private PrecisionTimeSpan(double seconds)
        {
            _seconds = seconds;
        }

        public static PrecisionTimeSpan FromSeconds(double seconds)
        {
            return new PrecisionTimeSpan(seconds);
        }

        public double TotalSeconds
        {
            get { return _seconds; }
        }
    }
}
