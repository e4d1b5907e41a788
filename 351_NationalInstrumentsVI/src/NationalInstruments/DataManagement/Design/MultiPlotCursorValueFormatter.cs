using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formatter that ensures that multi plot cursor shows the correct values.
    /// </summary>
    public class MultiPlotCursorValueFormatter : GeneralValueFormatter
    {
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Expected layout: [x, sample, formatter, optional value shown at the cursor]. With no
            // fourth element, the sample itself is formatted.
            if (value is IList<object> cursorValues)
            {
                object sample = cursorValues.Count > 1 ? cursorValues.ElementAt(1) : null;
                var formatter = cursorValues.Count > 2 ? cursorValues.ElementAt(2) as IValueFormatter : null;
                //this is because when someone inserts a new signal(x) on the top of a waveform(y) before, the sample(x) 
                //value isn't updated at the moment and so, the value formatter is a hex instead of binary.
                //Therefore, to keep y value related to the first value of the cursor and x value formatted according to
                //its dataset type, it was necessary to add a value (x radix) to the cursor values.
                object radix = cursorValues.Count > 3 ? cursorValues.ElementAt(3) : sample;
                if (formatter != null)
                {
                    // Only DigitalSample and DigitalState can be formatted. Anything else, or a
                    // missing formatter, yields an empty string.
                    switch (radix)
                    {
                        case DigitalSample _:
                        {
                            return formatter.Format((DigitalSample)radix, args);
                        }
                        case DigitalState _:
                        {
                            return formatter.Format((DigitalState)radix, args);
                        }
                    }
                }
                return string.Empty;
            }
            return string.Empty;
        }
    }
}
