using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts the items of a command parameter to the command sources that present them: each command
    /// gets a new source from the factory with the command set on it; any other item is kept as it is.
    /// </summary>
    public class CommandToCommandSourceConverter : IValueConverter
    {
        private readonly Func<object, ICommandSourceEx> _createCommandSource;

        /// <summary>
        /// Constructs a converter that makes each command source with <paramref name="createCommandSource"/>,
        /// which is handed the item.
        /// </summary>
        public CommandToCommandSourceConverter(Func<object, ICommandSourceEx> createCommandSource)
        {
            _createCommandSource = createCommandSource;
        }

        /// <summary>
        /// Converts an enumerable of items to a list of command sources; a value that is no enumerable gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var items = value as IEnumerable;
            if (items == null)
            {
                return null;
            }
            var sources = new List<object>();
            foreach (var item in items)
            {
                var command = item as ICommand;
                if (command == null)
                {
                    sources.Add(item);
                    continue;
                }
                var source = _createCommandSource(item);
                source.Command = command;
                sources.Add(source);
            }
            return sources;
        }

        /// <summary>
        /// Command sources are not converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
