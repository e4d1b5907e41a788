// Stand-in for the FPGA module's design helpers that its linear-algebra view model bases (LinearAlgebra*ViewModelBase, which the
// multirate diagram's linear-algebra view models in 263 derive from) share: the configuration pane content built from a view model's
// commands, a command's value (and choices) shown from the selected view models, and a command's value set on each of them (their
// setters transact the change). A choice is labelled with its enum name or its text; the module's own strings are absent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Fpga.Design
{
    /// <summary>
    /// The command handling the linear-algebra view model bases share.
    /// </summary>
    internal static class LinearAlgebraViewModelCommands
    {
        /// <summary>Adds each of a view model's commands to the behavior group of the configuration pane.</summary>
        public static void AddCommands(ICommandPresentationContext context, Dictionary<string, ICommandEx> commands)
        {
            using (context.AddConfigurationPaneContent(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                foreach (var command in commands.Values)
                {
                    context.Add(command);
                }
            }
        }

        /// <summary>
        /// Shows the selected view models' common value (none where they differ) and, for a choice parameter, the first one's
        /// choices; the command can execute when the selection holds such a view model.
        /// </summary>
        public static bool ShowValue<TViewModel>(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<TViewModel, object> value,
            Func<TViewModel, IEnumerable<ChoiceCommandParameterChoice>> choices = null)
            where TViewModel : class
        {
            var viewModels = (selection ?? Enumerable.Empty<IViewModel>()).OfType<TViewModel>().ToArray();
            if (viewModels.Length == 0)
            {
                return false;
            }
            if (choices != null && parameter is IChoiceCommandParameter choiceParameter)
            {
                choiceParameter.Choices = choices(viewModels[0]);
            }
            if (parameter is IValueCommandParameter valueParameter)
            {
                valueParameter.Value = EnumerableHelper.GetCommonItem(viewModels, value);
            }
            return true;
        }

        /// <summary>Sets the parameter's value on each selected view model; a parameter without a value changes nothing.</summary>
        public static void SetValue<TViewModel, TValue>(ICommandParameter parameter, IEnumerable<IViewModel> selection, Action<TViewModel, TValue> setter)
        {
            var value = (parameter as IValueCommandParameter)?.Value;
            if (value == null || selection == null)
            {
                return;
            }
            var typedValue = (TValue)Convert.ChangeType(value, typeof(TValue), CultureInfo.InvariantCulture);
            foreach (var viewModel in selection.OfType<TViewModel>().ToArray())
            {
                setter(viewModel, typedValue);
            }
        }

        /// <summary>The choices of enum values, each stored as its number (the view models' settings are numbers).</summary>
        public static IEnumerable<ChoiceCommandParameterChoice> EnumChoices<TEnum>(IEnumerable<TEnum> values)
        {
            return values.Select(value => new ChoiceCommandParameterChoice(Convert.ToUInt32(value, CultureInfo.InvariantCulture), null, value.ToString())).ToArray();
        }

        /// <summary>The choices of all values of an enum.</summary>
        public static IEnumerable<ChoiceCommandParameterChoice> EnumChoices<TEnum>()
        {
            return EnumChoices(Enum.GetValues(typeof(TEnum)).Cast<TEnum>());
        }
    }
}
