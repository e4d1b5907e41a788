using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formats data based on the supplied composite type.
    /// </summary>
    public class CompositeTypeValueFormatter : RadixValueFormatter
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CompositeTypeValueFormatter"/> class.
        /// </summary>
        /// <param name="dataType">An <see cref="ValriTor"/> describing the composite type that can be formatted.</param>
        public CompositeTypeValueFormatter(ValriTor dataType)
		{
            DataType = dataType;
        }

		private ValriTor DataType { get; }

        /// <summary>
        /// Formats the data for display on the front panel.
        /// </summary>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            string data;
            if (typeof(TData) == typeof(DigitalSample))
            {
                DigitalSample sample = (DigitalSample)(object)value;
                SamplingProbeHelperFormatter helper = new SamplingProbeHelperFormatter();
                
                // Any non-cluster composite is treated as an array.
                data = DataType.IsCluster() ? helper.FormatCluster(sample, args, DataType) : helper.FormatArray(sample, args, DataType);
            }
            else
            {
                data = base.FormatCore(value, args);
            }
            // Same mapping as the other probe formatters: 'Z' and '?' are both shown as "X".
            data = data.Replace('Z', 'X').Replace('?', 'X');

            return data;
        }
    }
}
