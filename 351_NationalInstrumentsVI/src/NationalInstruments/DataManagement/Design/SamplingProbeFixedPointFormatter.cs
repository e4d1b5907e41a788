using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using System;
using System.Linq;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formats data based on the supplied fixed-point type.
    /// </summary>
    public class SamplingProbeFixedPointFormatter : LVFixedPointFormatter
	{

        /// <summary>
        /// Creates a new instance of the <see cref="SamplingProbeFixedPointFormatter"/> class.
        /// </summary>
        /// <param name="type">A <see cref="ValriTor"/> describing the fixed-point type that can be formatted.</param>
		public SamplingProbeFixedPointFormatter(ValriTor type)
            : base(type)
        {
            DataType = type;
            RealFixedPointDataType = ValriTor.Unset;
            // Complex fixed-point types carry one component type, rebuilt here from the same left
            // and right widths so each half of the sample can be decoded as a real value. Any
            // other type leaves this as Unset.
            if (DataType.IsUnsignedComplexFixedPoint())
            {
                RealFixedPointDataType = DataType.Factory.MakeUnsignedFixedPoint(DataType.GetLeft(), DataType.GetRight());
            }
            else if (DataType.IsSignedComplexFixedPoint())
            {
                RealFixedPointDataType = DataType.Factory.MakeSignedFixedPoint(DataType.GetLeft(), DataType.GetRight());
            }
            else if (DataType.IsBigComplexFixedPoint())
            {
                RealFixedPointDataType = DataType.Factory.MakeBigFixedPoint(DataType.GetLeft(), DataType.GetRight());
            }
            IsAnyRealFixedPoint = DataType.IsAnyRealFixedPoint();
            IsAnyComplexFixedPoint = DataType.IsAnyComplexFixedPoint();

            // The private copy constructor never builds a ShortFormatter of its own, so this
            // recursion stops after one level.
            ShortFormatter = new SamplingProbeFixedPointFormatter(this);
        }

        /// <summary>
        /// Gets the formatter for values to show shortened versions of certain data types.
        /// </summary>
        public SamplingProbeFixedPointFormatter ShortFormatter { get; private set; }

        /// <summary>
        /// Creates a copy of a fixed-point formatter.
        /// </summary>
        /// <param name="other">
        /// The <see cref="SamplingProbeFixedPointFormatter"/> instance to copy.
        /// </param>
        private SamplingProbeFixedPointFormatter(SamplingProbeFixedPointFormatter other)
            : base(other.DataType)
        {
            DataType = other.DataType;
            RealFixedPointDataType = other.RealFixedPointDataType;
            IsAnyRealFixedPoint = other.IsAnyRealFixedPoint;
            IsAnyComplexFixedPoint = other.IsAnyComplexFixedPoint;
            // The short form is fixed to seven significant digits, whatever format the full
            // formatter uses.
            Format = "G7";

            // The assertion fires when both instances end up with the same format, which would
            // make the short formatter pointless.
            Log.Assert(1689054347, this.Format != other.Format, "sister Format should be different");
        }

        private ValriTor DataType { get; set; }

        private ValriTor RealFixedPointDataType { get; set; }

        private bool IsAnyRealFixedPoint { get; set; }
        private bool IsAnyComplexFixedPoint { get; set; }

        /// <summary>
        /// Formats the data for display on the front panel.
        /// </summary>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            string data = string.Empty;
            if (typeof(TData) == typeof(DigitalSample))
            {
                DigitalSample sample = (DigitalSample)(object)value;
                SamplingProbeHelperFormatter helper = new SamplingProbeHelperFormatter(Format);

                // A single bit that is neither ForceDown nor ForceUp makes the whole value undefined, so it
                // is shown as "X" rather than decoded.
                if (sample.Any(x => x != DigitalState.ForceDown && x != DigitalState.ForceUp))
                {
                    data = "X";
                }
                else if (IsAnyRealFixedPoint)
                {
                    data = helper.FormatRealFixedPoint(sample, args, DataType);
                }
                else if (IsAnyComplexFixedPoint)
                {
                    data = helper.FormatComplexFixedPoint(sample, args, DataType, RealFixedPointDataType);
                }
                else
                {
                    data = base.FormatCore(value, args);
                }
            }
            else
            {
                data = base.FormatCore(value, args);
            }
            // High-impedance and unknown characters from the base formatter are folded into the
            // single "X" marker used for all undefined bits.
            data = data.Replace('Z', 'X').Replace('?', 'X');
            return data;
        }
    }
}
