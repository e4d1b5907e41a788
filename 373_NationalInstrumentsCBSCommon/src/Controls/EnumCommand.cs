using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A command for controlling which item of a Enum gets reflected in the underlying command.
    /// Uses an EnumValueConverter to convert between the enum and the command.
    /// </summary>
    /// <typeparam name="T">The underlying command type.</typeparam>
    public class EnumCommand<T> : EnumCommand
        where T : PropertySymbolCommand, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumCommand{T}"/> class. 
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public EnumCommand(IChoiceCommandParameter commandParameter)
            : base(new T(), commandParameter)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <param name="valueConverter">The value converter.</param>
        protected EnumCommand(IChoiceCommandParameter commandParameter, IValueConverter valueConverter)
            : base(new T(), commandParameter, valueConverter)
        {
        }
    }

    /// <summary>
    /// A command for controlling which item of a Enum gets reflected in the underlying command.
    /// Uses an EnumValueConverter to convert between the enum and the command.
    /// </summary>
    public class EnumCommand : ShellCommandInstance
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumCommand"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="commandParameter">The command parameter.</param>
        public EnumCommand(PropertySymbolCommand command, IChoiceCommandParameter commandParameter)
            : this(command, commandParameter, new EnumValueConverter(commandParameter))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumCommand"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="commandParameter">The command parameter.</param>
        /// <param name="valueConverter">The value converter.</param>
        protected EnumCommand(PropertySymbolCommand command, IChoiceCommandParameter commandParameter, IValueConverter valueConverter)
            : base(command, commandParameter)
        {
            // Derived from the wrapped command's id so that the two ids differ; an id of "X"
            // becomes "XEnumCommand". The converter set below replaces any converter the wrapped
            // command already had.
            UniqueId = Command.UniqueId + "EnumCommand";
            // The title is copied so that the wrapper shows the same heading as the wrapped
            // command.
            LabelTitle = Command.LabelTitle;

            ((PropertySymbolCommand)Command).Converter = valueConverter;
        }
    }
}
