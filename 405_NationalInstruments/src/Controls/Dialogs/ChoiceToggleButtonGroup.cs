using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Dialogs
{
    // Written new (declared in no part): the group of toggle buttons that ChoiceToggleButtonFactory shows a command with
    // several choices at once by (the font editor's styles), and that the configuration pane's warm-up makes ahead of time.

    /// <summary>
    /// Shows the choices of its <see cref="MultipleChoiceCommandParameter"/> as toggle buttons, one a choice: a button is
    /// pressed while its value is chosen, and pressing it adds or removes its value and runs the group's command.
    /// </summary>
    public class ChoiceToggleButtonGroup : ShellRadioGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceToggleButtonGroup"/> class.
        /// </summary>
        public ChoiceToggleButtonGroup()
        {
            SetBinding(ItemsSourceProperty, new Binding("CommandParameter.Choices")
            {
                RelativeSource = RelativeSource.Self,
                Converter = new ChoicesToToggleButtonsConverter(this)
            });
        }

        /// <summary>Makes a toggle button of each choice; a button is pressed while its value is chosen, and pressing it
        /// adds or removes its value and runs the group's command.</summary>
        private sealed class ChoicesToToggleButtonsConverter : IValueConverter
        {
            private readonly ShellRadioGroup _group;

            public ChoicesToToggleButtonsConverter(ShellRadioGroup group)
            {
                _group = group;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var choices = value as IEnumerable;
                if (choices == null)
                {
                    return null;
                }
                var buttons = new List<ShellToggleButton>();
                foreach (var choice in choices.OfType<ChoiceCommandParameterChoice>())
                {
                    var button = new ShellToggleButton { Margin = new Thickness(2), DataContext = choice };
                    button.SetBinding(ContentControl.ContentProperty, new Binding("Label"));
                    button.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding("CommandParameter.Chosen")
                    {
                        Source = _group,
                        Mode = BindingMode.OneWay,
                        Converter = new ChosenContainsConverter(choice.Value)
                    });
                    button.Click += (sender, e) => Toggle(choice.Value);
                    buttons.Add(button);
                }
                return buttons;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }

            private void Toggle(object choiceValue)
            {
                var commandParameter = _group.CommandParameter as ICommandParameter;
                if (commandParameter == null)
                {
                    return;
                }
                var chosen = (MultipleChoiceCommandParameter.GetChosen(commandParameter) ?? Enumerable.Empty<object>()).ToList();
                if (chosen.Contains(choiceValue))
                {
                    chosen.Remove(choiceValue);
                }
                else
                {
                    chosen.Add(choiceValue);
                }
                MultipleChoiceCommandParameter.SetChosen(commandParameter, chosen);
                CommandHelpers.ExecuteCommandSource(_group);
            }
        }

        /// <summary>Gets whether a choice's value is among the chosen values.</summary>
        private sealed class ChosenContainsConverter : IValueConverter
        {
            private readonly object _choiceValue;

            public ChosenContainsConverter(object choiceValue)
            {
                _choiceValue = choiceValue;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return (value as IEnumerable)?.Cast<object>().Contains(_choiceValue) ?? false;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
