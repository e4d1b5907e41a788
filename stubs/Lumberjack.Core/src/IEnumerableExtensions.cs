// Stand-in for the data-logging program's core: the sequence helpers its command choices are built with, written from the
// DAQmx provider's (371) calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>Helpers over sequences of values the selected models support, for the choices of a command.</summary>
    public static class IEnumerableExtensions
    {
        /// <summary>Starts <paramref name="action"/> on every item at once and completes when all have (with their errors).</summary>
        public static Task ParallelForEachAsync<T>(this IEnumerable<T> items, Func<T, Task> action) =>
            Task.WhenAll(items.Select(action).ToList());

        /// <summary>
        /// The values every sequence holds and the values any sequence holds (in the order they first appear); both empty for no
        /// sequence.
        /// </summary>
        public static void GetIntersectionAndUnion<T>(this IEnumerable<IEnumerable<T>> sequences, out HashSet<T> intersection, out HashSet<T> union)
        {
            intersection = null;
            union = new HashSet<T>();
            foreach (var sequence in sequences)
            {
                var values = sequence.ToList();
                union.UnionWith(values);
                if (intersection == null)
                {
                    intersection = new HashSet<T>(values);
                }
                else
                {
                    intersection.IntersectWith(values);
                }
            }

            intersection = intersection ?? new HashSet<T>();
        }

        /// <summary>
        /// The choices for the values the selected models support (<paramref name="supportedValues"/>, one sequence a model), in
        /// the order they first appear: enabled where every model supports the value, and where only some do, disabled (or left
        /// out with <paramref name="hideUnsupported"/>).
        /// </summary>
        public static List<ChoiceCommandParameterChoice> CreateChoices<T>(
            this IEnumerable<IEnumerable<T>> supportedValues,
            Func<T, string> getLabel,
            Func<T, object> getChoiceValue = null,
            bool hideUnsupported = false)
        {
            var sequences = supportedValues.Select(values => values.ToList()).ToList();
            sequences.GetIntersectionAndUnion(out var enabled, out var union);
            var possible = sequences.SelectMany(values => values).Distinct().ToList();
            var supported = hideUnsupported ? (IEnumerable<T>)enabled : union;
            return CreateChoicesCore(enabled, supported, possible, true, getLabel, getChoiceValue, false);
        }

        /// <summary>
        /// One choice for each possible value: enabled where all selected models support it, disabled where only some do, and left
        /// out (or, unless <paramref name="hideUnsupported"/>, disabled) where none does. The choice shows its label and holds the
        /// value <paramref name="getChoiceValue"/> gives, or the value itself.
        /// </summary>
        public static List<ChoiceCommandParameterChoice> CreateChoicesCore<T>(
            IEnumerable<T> enabledValues,
            IEnumerable<T> supportedValues,
            IEnumerable<T> possibleValues,
            bool hideUnsupported,
            Func<T, string> getLabel,
            Func<T, object> getChoiceValue,
            bool sortAlphabetically)
        {
            var enabled = new HashSet<T>(enabledValues);
            var supported = new HashSet<T>(supportedValues);
            var choices = new List<ChoiceCommandParameterChoice>();
            foreach (var value in possibleValues)
            {
                if (hideUnsupported && !supported.Contains(value))
                {
                    continue;
                }

                object choiceValue = getChoiceValue != null ? getChoiceValue(value) : value;
                choices.Add(new ChoiceCommandParameterChoice(choiceValue, PlatformImage.NullImage, getLabel(value), enabled.Contains(value)));
            }

            return sortAlphabetically
                ? choices.OrderBy(choice => choice.Label, StringComparer.CurrentCulture).ToList()
                : choices;
        }
    }
}
