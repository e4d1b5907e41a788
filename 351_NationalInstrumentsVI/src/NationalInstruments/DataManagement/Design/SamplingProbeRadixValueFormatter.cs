using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formats integers based on the supplied type and radix.
    /// </summary>
    public class SamplingProbeRadixValueFormatter : RadixValueFormatter
    {
        private readonly ValriTor _dataType;

        /// <summary>
        /// Creates a new instance of the <see cref="SamplingProbeRadixValueFormatter"/> class.
        /// </summary>
        /// <param name="type">An <see cref="ValriTor"/> describing an integer type that can be formatted.</param>
        /// <param name="radixBase">The <see cref="RadixBase"/> to use when formatting if different from <see cref="RadixValueFormatter.RadixBase"/>.</param>
        public SamplingProbeRadixValueFormatter(ValriTor type, RadixBase radixBase)
			: base(radixBase)
        {
            // Signedness only matters in decimal. In the other bases the raw bit pattern is shown
            // unsigned.
            if (radixBase == RadixBase.Decimal)
            {
                Signed = type.IsSigned();
            }
            _dataType = type;
        }

        /// <summary>
        /// Formats the data for display on the front panel.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="args">The current valuePresenter args.</param>
        /// <returns>The integer value formatted for display on the front panel.</returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            var data = base.FormatCore(value, args);
            if (typeof(TData) == typeof(DigitalSample))
            {
                // Leading zeros from the full bit width are dropped, e.g. "00101" becomes "101".
                // An all-zero value would trim to empty, so it is restored to "0".
                data = data.TrimStart('0');
                data = data.Length > 0 ? data : "0";
                // Enumerations show a member name only in decimal. In the other bases they show
                // the raw value with a prefix.
                if (_dataType.IsEnumeration() && RadixBase== RadixBase.Decimal)
                {
                    return SamplingProbeHelperFormatter.FormatEnumeration((DigitalSample)(object)value, args, _dataType);
                }

                // The prefix marks the base, e.g. hex 1F shows as "x1F". Decimal gets no prefix.
                switch (RadixBase)
                {
                    case RadixBase.Octal:
                        data = "o" + data;
                        break;
                    case RadixBase.Binary:
                        data = "b" + data;
                        break;
                    case RadixBase.Hexadecimal:
                        data = "x" + data;
                        break;
                }
            }
            // Applies to every value type, not only DigitalSample, so undefined bits always read
            // "X".
            data = data.Replace('Z', 'X').Replace('?', 'X');

            return data;
        }
    }
}
