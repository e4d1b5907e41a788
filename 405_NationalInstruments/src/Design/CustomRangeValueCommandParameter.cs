using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new from its caller (362's axis digit count command): the value parameter of a command shown in a numeric
    /// text box whose range the command sets each time it is asked whether it can run
    /// (<see cref="NumericTextBoxFactory.UseDynamicRange"/>).
    /// </summary>
    public class CustomRangeValueCommandParameter : ValueCommandParameter
    {
        /// <summary>Gets or sets the range the value is kept in.</summary>
        public Range<int> Range { get; set; }
    }
}
