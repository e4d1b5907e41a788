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

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the factory 362's table view models and 341's hardware
    // views show a choice command with (grid lines, the parts view's size), and the font editor the font style command
    // (several styles at once).

    /// <summary>
    /// Shows a command with a choice parameter as a group of buttons, one a choice. With one choice at a time the chosen
    /// button is pressed and pressing another chooses it (the buttons of the radio group,
    /// <see cref="ChoiceRadioGroupFactory"/>); with <see cref="MultipleChoice"/> (a <see cref="MultipleChoiceCommandParameter"/>)
    /// every chosen value's button is pressed and pressing a button adds or removes its value.
    /// </summary>
    public class ChoiceToggleButtonFactory : ChoiceRadioGroupFactory
    {
        private static readonly Lazy<ChoiceToggleButtonFactory> _forCreatingWidthAdaptableToggleButtonGroup = new Lazy<ChoiceToggleButtonFactory>(
            () => new ChoiceToggleButtonFactory { CreateLabel = true, Orientation = System.Windows.Controls.Orientation.Horizontal });

        /// <summary>Gets the shared factory of labelled button groups whose choices stand side by side across the pane's
        /// width (351's text alignment choice).</summary>
        public static ICommandVisualFactory ForCreatingWidthAdaptableToggleButtonGroup => _forCreatingWidthAdaptableToggleButtonGroup.Value;

        /// <summary>Gets or sets whether several choices may be pressed at once.</summary>
        public bool MultipleChoice { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var visual = base.CreateVisual();
            if (MultipleChoice && visual.Visual is ShellRadioGroup group)
            {
                group.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CommandParameter.Choices")
                {
                    RelativeSource = RelativeSource.Self,
                    Converter = new ChoicesToToggleButtonsConverter(group)
                });
            }
            return visual;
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
