// Written for the build: the range types that the analysis assembly names and no part declares (only the
// members its callers use).
using System;
using System.Globalization;

namespace NationalInstruments.Vision
{
    /// <summary>A range with a minimum and a maximum value.</summary>
    public interface IRange
    {
        /// <summary>Gets or sets the minimum value of the range.</summary>
        double Minimum { get; set; }

        /// <summary>Gets or sets the maximum value of the range.</summary>
        double Maximum { get; set; }
    }

    /// <summary>A range of values, which raises <see cref="PropertyChanged"/> when a bound is set.</summary>
    [Serializable]
    public sealed class Range : IRange
    {
        // The owners (the classifier options) write these directly when they copy values read from a native
        // session, so that the copy raises no PropertyChanged.
        internal double _min;
        internal double _max;

        /// <summary>Raised when <see cref="Minimum"/> or <see cref="Maximum"/> is set.</summary>
        public event EventHandler<EventArgs> PropertyChanged;

        /// <summary>Initializes a new range from 0 to 0.</summary>
        public Range()
            : this(0.0, 0.0)
        {
        }

        /// <summary>Initializes a new range.</summary>
        public Range(double minimum, double maximum)
        {
            _min = minimum;
            _max = maximum;
        }

        /// <summary>Gets or sets the minimum value of the range.</summary>
        public double Minimum
        {
            get { return _min; }
            set
            {
                _min = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets the maximum value of the range.</summary>
        public double Maximum
        {
            get { return _max; }
            set
            {
                _max = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged()
        {
            EventHandler<EventArgs> handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public bool Equals(Range other)
        {
            return other != null && _min == other._min && _max == other._max;
        }

        public override bool Equals(object obj)
        {
            return obj is Range && Equals((Range)obj);
        }

        public override int GetHashCode()
        {
            return _min.GetHashCode() ^ _max.GetHashCode();
        }

        public override string ToString()
        {
            return "Range: Minimum=" + _min.ToString(CultureInfo.CurrentCulture) + ", Maximum=" + _max.ToString(CultureInfo.CurrentCulture);
        }
    }
}
