/*
 * Serves as the base for commands that set a shunt calibration value. It wraps the given execute
 * handler in a relay command that uses a shared enable check and attaches the given behaviors.
 * Static helpers build choice parameters either from value-to-label maps or from plain value
 * lists, with the default value preselected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class SetShuntCalibrationValueCommand : ShellCommandInstance
    {
        protected SetShuntCalibrationValueCommand(ShellRelayCommand.ExecuteHandler execute) : this(execute, Enumerable.Empty<object>())
        {
        }

        protected SetShuntCalibrationValueCommand(ShellRelayCommand.ExecuteHandler execute, IEnumerable<object> behaviors)
        {
            Command = new ShellRelayCommandWithBehaviors(execute, CanExecute, behaviors);
        }

        /// <summary>
        /// The command is disabled when no calibration mode envoy service exists, and also while
        /// that service waits for auto-dismiss.
        /// </summary>
        private static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoyService = host.GetCalibrationModeEnvoyService();
            if (envoyService == null)
            {
                return false;
            }

            // Disallow calibration change commands while we're automatically dismissing the CalibrationMode.
            // This avoids the pitfall of starting a new calibration mode
            // without releasing the outgoing one.
            return !envoyService.WaitingForAutoDismiss;
        }

        public static IChoiceCommandParameter CreateChoiceCommandParameter<T>(IDictionary<T, string> possibleValuesToCustomLabels, T defaultValue)
        {
            return CreateChoiceCommandParameterCore(possibleValuesToCustomLabels, defaultValue);
        }

        public static IChoiceCommandParameter CreateChoiceCommandParameter<T>(IEnumerable<T> possibleValues, T defaultValue)
        {
            // Labels come from ToString, and ToDictionary throws ArgumentException if
            // possibleValues contains duplicates.
            return CreateChoiceCommandParameterCore(possibleValues.ToDictionary(v => v, v => v.ToString()), defaultValue);
        }

        private static IChoiceCommandParameter CreateChoiceCommandParameterCore<T>(IDictionary<T, string> possibleValuesToLabels, T defaultValue)
        {
            var choices = CreateCommandChoices(possibleValuesToLabels);
            // Single throws InvalidOperationException when defaultValue matches no key, so the
            // default must be one of the offered values.
            return new ChoiceCommandParameter
            {
                Choices = choices,
                SelectedChoice = choices.Single(choice => ((T)choice.Value).Equals(defaultValue))
            };
        }

        private static IEnumerable<ChoiceCommandParameterChoice> CreateCommandChoices<T>(
            IDictionary<T, string> possibleValuesToLabels)
        {
            var choices = new List<ChoiceCommandParameterChoice>();
            // Choices keep the enumeration order of the dictionary, and each key becomes the value
            // of its choice.
            foreach (var possibleValue in possibleValuesToLabels)
            {
                var choice = new ChoiceCommandParameterChoice(possibleValue.Key, null, possibleValue.Value);
                choices.Add(choice);
            }

            return choices;
        }

        private class ShellRelayCommandWithBehaviors : ShellRelayCommand
        {
            /// <summary>
            /// Behaviors are added in the order they are enumerated; an empty sequence, as the
            /// one-argument constructor passes, adds none.
            /// </summary>
            public ShellRelayCommandWithBehaviors(ExecuteHandler execute, CanExecuteHandler canExecute, IEnumerable<object> behaviors) : base(execute, canExecute)
            {
                foreach (var behavior in behaviors)
                {
                    AddBehavior(behavior);
                }
            }
        }
    }
}
