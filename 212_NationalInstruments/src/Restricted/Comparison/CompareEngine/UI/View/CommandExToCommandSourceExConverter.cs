/*
 * Turns a bound sequence of commands into a list of popup menu items for one-way binding;
 * converting back always throws.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows.Data;
	using NationalInstruments.Controls;
	using NationalInstruments.Core;

	/// <summary>
	/// A value converter that converts ICommandEx (enumerable) to ICommandSourceEx (enumerable)
	/// </summary>
	public class CommandExToCommandSourceExConverter : IValueConverter
	{
		/// <inheritdoc/>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null or non-enumerable value gives an empty list, never null.
			var commandList = value as IEnumerable;
			var commandSourceList = new List<ICommandSourceEx>();

			if (commandList != null)
			{
				foreach (var o in commandList)
				{
					// An item that is not an ICommandEx still gets a menu item with a null
					// Command, so the output has as many items as the input.
					var menuItem = new PopupMenuItem(true) { Command = o as ICommandEx };
					commandSourceList.Add(menuItem);
				}
			}

			return commandSourceList;
		}

		/// <inheritdoc/>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new InvalidOperationException("[Internal Error] Do not support convert back.");
		}
	}
}
