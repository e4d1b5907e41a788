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

        /// <summary>The largest span: its <see cref="SecondsTotal"/> is long.MaxValue.</summary>
        public static readonly PrecisionTimeSpan MaxValue = new PrecisionTimeSpan(long.MaxValue);

        /// <summary>A span of <paramref name="seconds"/> and the fraction <paramref name="fractionalSeconds"/> of a second.</summary>
        public PrecisionTimeSpan(double seconds, double fractionalSeconds)
            : this(seconds + fractionalSeconds)
        {
        }

        /// <summary>The whole seconds of the span.</summary>
        public long SecondsTotal
        {
            get { return _seconds >= long.MaxValue ? long.MaxValue : (long)System.Math.Truncate(_seconds); }
        }

        /// <summary>The fraction of a second beyond <see cref="SecondsTotal"/>, in femtoseconds.</summary>
        public long Femtoseconds
        {
            get { return _seconds >= long.MaxValue ? 0 : (long)((_seconds - System.Math.Truncate(_seconds)) * 1e15); }
        }

        public static bool operator ==(PrecisionTimeSpan left, PrecisionTimeSpan right)
        {
            return left._seconds == right._seconds;
        }

        public static bool operator !=(PrecisionTimeSpan left, PrecisionTimeSpan right)
        {
            return !(left == right);
        }

        public double TotalMilliseconds
        {
            get { return _seconds * 1000; }
        }

        /// <summary>A span of <paramref name="seconds"/>, given as a decimal.</summary>
        public PrecisionTimeSpan(decimal seconds)
            : this((double)seconds)
        {
        }

        /// <summary>A span of whole <paramref name="seconds"/> (binds whole numbers, which would be ambiguous between the double and decimal forms).</summary>
        public PrecisionTimeSpan(long seconds)
            : this((double)seconds)
        {
        }

        /// <summary>The fraction of a second beyond <see cref="SecondsTotal"/>, in seconds.</summary>
        public double SecondsFractional
        {
            get { return _seconds >= long.MaxValue ? 0 : _seconds - System.Math.Truncate(_seconds); }
        }
    }
}
