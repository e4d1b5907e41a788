/*
 * Turns a sequence of choice objects into a list of shell radio buttons, one for each
 * ChoiceCommandParameterChoice. Each button shows its choice's Label and is checked when the
 * enclosing ShellRadioGroup's CommandParameter.Chosen equals that choice's Value. Clicking a
 * button runs the group's command through CommandHelpers.ExecuteCommandSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Core.ValueConverters;

namespace NationalInstruments.Controls.Shell
{
    [ValueConversion(typeof(IEnumerable), typeof(bool))]
    internal class ChoiceToRadioConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var choices = value as IEnumerable;
            // A null or non-enumerable input yields null rather than an empty list.
            if (choices == null)
                return null;

            var result = new List<ShellRadioButton>();

            // Items of other types are skipped, so a sequence with no matching choices gives an
            // empty list.
            foreach (var choice in choices.OfType<ChoiceCommandParameterChoice>())
            {
                var radio = new ShellRadioButton();
                radio.Click += HandleRadioClick;
                radio.Margin = new Thickness(2);
                radio.DataContext = choice;
                radio.SetBinding(ShellRadioButton.ContentProperty, new Binding("Label"));
                // The binding source is the nearest ShellRadioGroup ancestor, so IsChecked
                // resolves only once the button sits inside such a group.
                radio.SetBinding(ShellRadioButton.IsCheckedProperty, new Binding("CommandParameter.Chosen")
                {
                    Converter = new IsEqualConverter(),
                    ConverterParameter = choice.Value,
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(ShellRadioGroup), 1)
                });

                result.Add(radio);
            }

            return result;
        }

        private void HandleRadioClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var radioGroup = (sender as ShellRadioButton).FindAncestorOfType<ShellRadioGroup>();

            // Clicks outside a group, or on a group whose parameter is another type, do nothing.
            if (radioGroup != null && radioGroup.CommandParameter is ChoiceCommandParameter)
            {
                CommandHelpers.ExecuteCommandSource(radioGroup);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
