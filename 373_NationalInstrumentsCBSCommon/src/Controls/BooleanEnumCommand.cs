using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Boolean command.
    /// </summary>
    public class BooleanEnumCommand<T> : EnumCommand<T>
        where T : PropertySymbolCommand, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanEnumCommand{T}"/> class.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public BooleanEnumCommand(IChoiceCommandParameter commandParameter)
            : base(commandParameter, new BooleanRepresentedAsDoubleEnumValueConverter(commandParameter))
        {
        }
    }
}
