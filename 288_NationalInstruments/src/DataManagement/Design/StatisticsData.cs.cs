using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a measurement statistics dataset.
    /// </summary>
    public class StatisticsData : INotifyPropertyChanged
    {
        /// <summary>
        /// Built once for the type, with the culture current at that moment. A later change of
        /// CurrentCulture does not reach the formatted values.
        /// </summary>
        private static readonly ValuePresenterArgs MeasurementValueFormatterArgs = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);

        /// <summary>
        /// Fallback used whenever MeasurementValueFormatter is null, so last, minimum and maximum
        /// always go through a formatter with unit.
        /// </summary>
        private static readonly IMeasurementValueFormatter DefaultMeasurementValueFormatter = new AdaptivePrecisionDoubleValueFormatter(null);

        private string _name;
        private int _index;

        private double _lastValue;
        private double _max;
        private double _min;
        private double _standardDeviation;
        private double _roomMeanSquared;

        private IMeasurementValueFormatter _measurementValueFormatter;

        /// <summary>
        /// Only last, minimum and maximum use this path. They are in the series' own units, so they
        /// follow its formatter.
        /// </summary>
        private string FormatMeasurementValue(double value)
        {
            if (MeasurementValueFormatter != null)
            {
                return MeasurementValueFormatter.FormatValueWithUnit(value, MeasurementValueFormatterArgs);
            }

            return DefaultMeasurementValueFormatter.FormatValueWithUnit(value, MeasurementValueFormatterArgs);
        }

        /// <summary>
        /// Standard deviation and root mean square skip the series formatter. They always show six
        /// decimals with group separators in the current culture, e.g. 1234.5 becomes
        /// "1,234.500000" under en-US.
        /// </summary>
        private string FormatCalculatedValue(double value)
        {
            return value.ToString("N6", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets or sets a friendly, human-readable name of the dataset.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets the stable, application-internal identifier used to reference the dataset.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                // The table view model sets this to the series' position in the source signal
                // list. Hidden series produce no row, so this can differ from the row number.
                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        /// <summary>
        /// Gets or sets the measurements object to format the data.
        /// </summary>
        public IMeasurementValueFormatter MeasurementValueFormatter
        {
            get
            {
                return _measurementValueFormatter;
            }

            set
            {
                // Update data type when measurement changes. Other statistics such as Standard Deviation do not involve format change.
                _measurementValueFormatter = value;
                OnPropertyChanged(nameof(LastValue));
                OnPropertyChanged(nameof(LastValueFormatted));
                OnPropertyChanged(nameof(Max));
                OnPropertyChanged(nameof(MaxFormatted));
                OnPropertyChanged(nameof(Min));
                OnPropertyChanged(nameof(MinFormatted));
            }
        }

        /// <summary>
        /// Gets or sets the last value in the data buffer.
        /// </summary>
        public double LastValue
        {
            get
            {
                return _lastValue;
            }

            set
            {
                _lastValue = value;
                OnPropertyChanged(nameof(LastValue));
                OnPropertyChanged(nameof(LastValueFormatted));
            }
        }

        /// <summary>
        /// Gets the formatted last value using the user-selected measurement formatter.
        /// </summary>
        public string LastValueFormatted
        {
            get
            {
                return FormatMeasurementValue(LastValue);
            }
        }

        /// <summary>
        /// Gets or sets the maximum value in the data buffer.
        /// </summary>
        public double Max
        {
            get
            {
                return _max;
            }

            set
            {
                _max = value;
                OnPropertyChanged(nameof(Max));
                OnPropertyChanged(nameof(MaxFormatted));
            }
        }

        /// <summary>
        /// Gets the formatted maximum value in the data buffer using the user-selected measurement formatter.
        /// </summary>
        public string MaxFormatted
        {
            get
            {
                return FormatMeasurementValue(Max);
            }
        }

        /// <summary>
        /// Gets or sets the Minimum value in the data buffer.
        /// </summary>
        public double Min
        {
            get
            {
                return _min;
            }

            set
            {
                _min = value;
                OnPropertyChanged(nameof(Min));
                OnPropertyChanged(nameof(MinFormatted));
            }
        }

        /// <summary>
        /// Gets the formatted minimum value in the data buffer using the user-selected measurement formatter.
        /// </summary>
        public string MinFormatted
        {
            get
            {
                return FormatMeasurementValue(Min);
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation of the data in the buffer.
        /// </summary>
        public double StandardDeviation
        {
            get
            {
                return _standardDeviation;
            }

            set
            {
                _standardDeviation = value;
                OnPropertyChanged(nameof(StandardDeviation));
                OnPropertyChanged(nameof(StandardDeviationFormatted));
            }
        }

        /// <summary>
        /// Gets the formatted standard deviation of the data in the buffer.
        /// </summary>
        public string StandardDeviationFormatted
        {
            get
            {
                return FormatCalculatedValue(StandardDeviation);
            }
        }

        /// <summary>
        /// Gets or sets the root mean squared value of the data in the buffer.
        /// </summary>
        public double RootMeanSquared
        {
            get
            {
                return _roomMeanSquared;
            }

            set
            {
                _roomMeanSquared = value;
                OnPropertyChanged(nameof(RootMeanSquared));
                OnPropertyChanged(nameof(RootMeanSquaredFormatted));
            }
        }

        /// <summary>
        /// Gets the formatted root mean squared value of the data in the buffer.
        /// </summary>
        public string RootMeanSquaredFormatted
        {
            get
            {
                return FormatCalculatedValue(RootMeanSquared);
            }
        }

        /// <summary>
        /// Gets an array of double values containing the statistics data.
        /// </summary>
        /// <returns>Data as array of Double.</returns>
        public Double[] GetDataArray()
        {
            // This order (last, minimum, maximum, RMS, standard deviation) fixes the captured data
            // columns, and the length sets how many there are. ToString uses the same order.
            return new Double[] { LastValue, Min, Max, RootMeanSquared, StandardDeviation };
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises a PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            // Setters pass explicit names because each also raises its formatted companion, which
            // CallerMemberName cannot supply.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Builds one tab-separated clipboard row from the formatted strings, so cells carry
            // units and culture separators rather than raw doubles.
            return String.Join("\t", LastValueFormatted, MinFormatted, MaxFormatted, RootMeanSquaredFormatted, StandardDeviationFormatted);
        }
    }
}
