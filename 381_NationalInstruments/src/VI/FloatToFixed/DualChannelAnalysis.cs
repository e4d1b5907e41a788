/*
 * Compares a variance channel with a golden reference, pair by pair, to report a signal-to-noise
 * ratio and an underflow percentage. Each pair goes through Add(Datum, Datum), which adds the
 * golden value's square to Norm and the squared difference to Distance, counts underflows and
 * updates progress. SignalToNoiseRatio and UnderflowPercentage are derived from these totals each
 * time they are read. Progress and completion are reported against ExpectedNumberOfValues through
 * events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.VI;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
    public sealed class DualChannelAnalysis : IDualChannelSummary, INotifyProgress
    {
        /// <summary>
        /// Sum of squared differences between golden and variance values, built up by Add.
        /// </summary>
        private double Distance { get; set; }

        /// <summary>
        /// Sum of squared golden values, built up by Add.
        /// </summary>
        private double Norm { get; set; }

        /// <summary>
        /// Computes 10 * log10(Norm / Distance), with checks in order: no pairs gives NaN,
        /// identical channels give +infinity, an all-zero golden channel gives -infinity. Example:
        /// Norm 50 and Distance 0.5 give 20 dB.
        /// </summary>
        public double SignalToNoiseRatio
        {
            get
            {
                if (NumberOfValues == 0)
                {
                    return double.NaN;
                }
                if (this.Distance == 0.0)
                {
                    return double.PositiveInfinity;
                }
                if (this.Norm == 0.0)
                {
                    return double.NegativeInfinity;
                }
                return 10.0 * Math.Log10(this.Norm / this.Distance);
            }
        }

        private long UnderflowCount { get; set; }

        /// <summary>
        /// Share of all pairs counted as underflow, as a percentage; NaN before any pair is added.
        /// </summary>
        public double UnderflowPercentage
        {
            get
            {
                return NumberOfValues == 0 ? double.NaN : (UnderflowCount * 100.0 / NumberOfValues);
            }
        }

        public long NumberOfValues { get; private set; }

        public DualChannelAnalysis()
            : this(new Datum[] { }, new Datum[] { })
        {
        }

        /// <summary>
        /// The totals are zeroed before the initial pairs are added, because Add only accumulates
        /// into them.
        /// </summary>
        public DualChannelAnalysis(IEnumerable<Datum> valuesVariance, IEnumerable<Datum> valuesGolden)
        {
            Distance = 0.0;
            Norm = 0.0;
            UnderflowCount = 0;
            NumberOfValues = 0;
            Add(valuesVariance, valuesGolden);
        }

        public void Add(IEnumerable<Datum> valuesVariance, IEnumerable<Datum> valuesGolden)
        {
            var count0 = valuesVariance.Count();
            var count1 = valuesGolden.Count();
            using (var en0 = valuesVariance.GetEnumerator())
            {
                // Pairs are taken in order and driven by the reference sequence, ending with the
                // shorter sequence; both sequences are enumerated, and the counts computed above
                // are not used in the pairing.
                foreach (var datum1 in valuesGolden)
                {
                    if (!en0.MoveNext())
                    {
                        break;
                    }
                    var datum0 = en0.Current;
                    Add(datum0, datum1);
                }
            }
        }

        /// <summary>
        /// A pair counts as underflow only when the variance value is exactly zero, the golden
        /// value is nonzero and the variance datum's Overflow is zero.
        /// </summary>
        public void Add(Datum valueVariance, Datum valueGolden)
        {
            Norm += valueGolden.Value * valueGolden.Value;
            var distance = valueGolden.Value - valueVariance.Value;
            Distance += distance * distance;

            if (valueVariance.Value == 0 && (valueGolden.Value != 0) && (valueVariance.Overflow == 0))
            {
                UnderflowCount++;
            }
            NumberOfValues++;
            UpdateProgress();
        }

        /// <summary>
        /// NaN and the infinities become fixed text; anything else shows at most two decimals in
        /// the invariant culture, so 20.456 becomes "20.46" and 20 becomes "20".
        /// </summary>
        public static string FormatSignalToNoiseRatio(double signalToNoiseRatio)
        {
            if (double.IsNaN(signalToNoiseRatio))
            {
                return "NA";
            }
            if (double.IsPositiveInfinity(signalToNoiseRatio))
            {
                return "+Inf";
            }
            if (double.IsNegativeInfinity(signalToNoiseRatio))
            {
                return "-Inf";
            }

            return string.Format(CultureInfo.InvariantCulture, "{0:0.##}", signalToNoiseRatio);
        }

        /// <summary>
        /// -1 means no expected count, so progress stays 0 and IsComplete stays false until a
        /// non-negative count is set.
        /// </summary>
        private long _expectedNumberOfValues = -1;

        public long ExpectedNumberOfValues
        {
            get { return _expectedNumberOfValues; }
            set
            {
                if (_expectedNumberOfValues == value)
                {
                    return;
                }

                _expectedNumberOfValues = value;
                UpdateProgress();
            }
        }

        public bool IsComplete
        {
            get { return _percentage >= 100; }
        }

        private int _percentage;

        public int ProgressPercentage
        {
            get { return _percentage; }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            var progressChangedHandler = ProgressChanged;
            if (progressChangedHandler != null)
            {
                progressChangedHandler(this, e);
            }
        }

        public event EventHandler ProgressCompleted;

        private void OnProgressCompleted()
        {
            var progressCompletedHandler = ProgressCompleted;
            if (progressCompletedHandler != null)
            {
                progressCompletedHandler(this, EventArgs.Empty);
            }
        }

        public double TimeTakenInSeconds
        {
            get { throw new NotSupportedException("DualChannelAnalysis does not support TimeTakenInSeconds."); }
        }

        /// <summary>
        /// Progress is the integer percentage of pairs over ExpectedNumberOfValues, so 3 of 4 gives
        /// 75; events fire only on change, and ProgressCompleted follows whenever the value reaches
        /// 100 or more.
        /// </summary>
        private void UpdateProgress()
        {
            var progress = 0;
            if (ExpectedNumberOfValues > 0)
            {
                progress = Convert.ToInt32(100L * NumberOfValues / ExpectedNumberOfValues);
            }
            else if (ExpectedNumberOfValues == 0)
            {
                progress = NumberOfValues >= 0 ? 100 : -100;
            }
            if (progress != _percentage)
            {
                _percentage = progress;
                OnProgressChanged(new ProgressChangedEventArgs(progress, null));
                if (IsComplete)
                {
                    OnProgressCompleted();
                }
            }
        }
    }
}
