using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Command parameter builder for choice parameters.
    /// </summary>
    /// <typeparam name="TValue">
    /// The type of value that will be used with the back-end content.
    /// </typeparam>
    public sealed class ChoiceCommandBuilder<TValue> :
        ValueCommandBuilder<TValue, ChoiceCommandBuilder<TValue>>
    {
        #region Methods

        /// <summary>
        /// Configures the builder to enumerate command parameter choices from a source model symbol.
        /// </summary>
        /// <param name="symbol">
        /// A single-output symbol, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        /// <remarks>
        /// The built choices use the values of the symbol as their command parameter values, and the
        /// values' results of calling ToString for their labels.
        /// </remarks>
        public ChoiceCommandBuilder<TValue> WithChoicesFromSymbol(
            DynamicPropertySymbol<IReadOnlyList<TValue>> symbol)
        {
            // Labels come from each element's own ToString, so a null element in the symbol's list
            // throws while the choices are built.
            return WithChoicesFromSymbol(symbol, x => x.ToString());
        }

        /// <summary>
        /// Configures the builder to enumerate command parameter choices from a source model symbol.
        /// </summary>
        /// <param name="symbol">
        /// A single-output symbol, not null.
        /// </param>
        /// <param name="elementToString">
        /// A delegate to produce strings for the elements of the symbol, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        /// <remarks>
        /// The built choices use the values of the symbol as their command parameter values, and the
        /// provided delegate's results as the choices' labels.
        /// </remarks>
        public ChoiceCommandBuilder<TValue> WithChoicesFromSymbol(
            DynamicPropertySymbol<IReadOnlyList<TValue>> symbol,
            Func<TValue, string> elementToString)
        {
            // The invalidator is registered before the choices so that a later change in the
            // symbol's value forces the choices to be rebuilt, not only the first fill while
            // Choices is null.
            WithRefreshChoicesOnSymbolChange(symbol);
            return WithChoices(c =>
            {
                IReadOnlyList<TValue> elements;
                // When the content has no value for the symbol, the parameter gets an empty choice
                // list rather than failing.
                if (!c.TryGetValue(symbol, out elements))
                {
                    return Enumerable.Empty<TValue>();
                }
                System.Collections.Generic.IEnumerable<TValue> enumerableElements = elements;
                return enumerableElements;
            }, elementToString);
        }

        /// <summary>
        /// Configures the builder to with a command parameter choice for each of the provided values.
        /// </summary>
        /// <param name="valueToString">
        /// A delegate to produce strings for the values, not null.
        /// </param>
        /// <param name="values">
        /// The values to use as command parameter values, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        /// <remarks>
        /// The built choices use the values as their command parameter values, and the
        /// provided delegate's results as the choices' labels.
        /// </remarks>
        public ChoiceCommandBuilder<TValue> WithChoices(
            Func<TValue, string> valueToString,
            params TValue[] values)
        {
            // The array is captured once, so every refresh yields the same values; changes made to
            // the array afterwards are seen on the next refresh.
            return WithChoices(_ => values, valueToString);
        }

        /// <summary>
        /// Configures the builder to with a command parameter choice for each of the provided values.
        /// </summary>
        /// <param name="valueToString">
        /// A delegate to produce strings for the values, not null.
        /// </param>
        /// <param name="values">
        /// The values to use as command parameter values, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        /// <remarks>
        /// The built choices use the values as their command parameter values, and the
        /// provided delegate's results as the choices' labels.
        /// </remarks>
        public ChoiceCommandBuilder<TValue> WithChoices(
            Func<TValue, string> valueToString,
            IEnumerable<TValue> values)
        {
            // The sequence is re-enumerated on every refresh, so a lazy sequence is evaluated
            // again each time choices are regenerated.
            return WithChoices(_ => values, valueToString);
        }

        /// <summary>
        /// Configures the builder to with a command parameter choice for each of the provided values.
        /// </summary>
        /// <param name="getValues">
        /// A delegate to produce the values from the back-end content, not null.
        /// </param>
        /// <param name="valueToString">
        /// A delegate to produce strings for the values, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        /// <remarks>
        /// The built choices use the provided values as their command parameter values, and the
        /// provided delegate's results as the choices' labels. Getting the values will not be
        /// transacted, and will only occur when the choice parameter is updating the command
        /// parameter's choices (as indicated by <see cref="ICommandParameter.Choices"/> being
        /// <see langword="null"/>).
        /// </remarks>
        public ChoiceCommandBuilder<TValue> WithChoices(
            Func<ISystemModelContent, IEnumerable<TValue>> getValues,
            Func<TValue, string> valueToString)
        {
            // Each choice carries no image, and its label is taken from the same delegate that is
            // later used as ValueToStringConverter, so list labels and displayed values agree.
            return WithChoices(content => getValues(content).Select(v => new ChoiceCommandParameterChoice(
                v, (ImageSource)null, valueToString(v))).ToList(), valueToString);
        }

        /// <summary>
        /// Configures the builder to with a command parameter choice for each of the provided choices.
        /// </summary>
        /// <param name="choices">
        /// The choices, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        public ChoiceCommandBuilder<TValue> WithChoices(
            IReadOnlyCollection<ChoiceCommandParameterChoice> choices)
        {
            // The label for a content value is the label of the first choice whose value is a
            // TValue and equal to it; null is returned when no choice matches.
            return WithChoices(_ => choices, contentValue => choices.Where(x => x.Value is TValue && EqualityComparer<TValue>.Default.Equals(contentValue, (TValue)x.Value)).Select(x => x.Label).FirstOrDefault());
        }

        /// <summary>
        /// Configures the builder to with a command parameter choice for each of the provided values.
        /// </summary>
        /// <param name="getChoices">
        /// A delegate to produce the choices from the back-end content, not null.
        /// </param>
        /// <param name="valueToString">
        /// A delegate to produce strings for the values of the returned choices, not null.
        /// </param>
        /// <returns>
        /// The current builder.
        /// </returns>
        /// <remarks>
        /// Getting the choices will not be transacted, and will only occur when the choice parameter is
        /// updating the command parameter's choices (as indicated by <see cref="ICommandParameter.Choices"/>
        /// being <see langword="null"/>).
        /// </remarks>
        public ChoiceCommandBuilder<TValue> WithChoices(
            Func<ISystemModelContent, IReadOnlyCollection<ChoiceCommandParameterChoice>> getChoices,
            Func<TValue, string> valueToString)
        {
            // The update action only rebuilds choices for ChoiceCommandParameter instances; other
            // parameter types pass through unchanged.
            WithParameterUpdateAction((c, p) =>
            {
                var choiceCommandParameter = p as ChoiceCommandParameter;
                if (choiceCommandParameter != null && ShouldGenerateChoices(c, choiceCommandParameter))
                {
                    choiceCommandParameter.Choices = getChoices(c);
                }
            });
            // This replaces any converter set by an earlier call, so the last WithChoices call
            // decides how values are shown.
            ValueToStringConverter = valueToString;
            return this;
        }

        /// <summary>
        /// Choices are generated when none exist yet, or when any attached invalidator reports that
        /// its symbol has changed.
        /// </summary>
        private static bool ShouldGenerateChoices(
            ISystemModelContent content,
            ChoiceCommandParameter choiceCommandParameter)
        {
            if (choiceCommandParameter.Choices == null)
            {
                return true;
            }
            // The invalidator call comes before "|| result" so every invalidator is asked, not
            // only the first that reports a change. Each call also updates the invalidator's
            // stored previous value, so none may be skipped.
            return choiceCommandParameter
                .QueryService<IChoiceInvalidator>()
                .Aggregate(false, (result, invalidator) => invalidator.ShouldRefreshChoices(content) || result);
        }

        /// <summary>
        /// Configures the builder to refresh command parameter choices when the specified model symbol's value changes.
        /// </summary>
        /// <typeparam name="T">Type of model symbol.</typeparam>
        /// <param name="symbol">Symbol to use as a source of change, not null.</param>
        /// <returns>Current builder.</returns>
        public ChoiceCommandBuilder<TValue> WithRefreshChoicesOnSymbolChange<T>(DynamicPropertySymbol<T> symbol)
        {
            // A fresh invalidator is attached per visual, seeded with the symbol's value at attach
            // time, so the first refresh check compares against that snapshot.
            WithAttachToVisualHandler((visual, parameter, selection, content, host, site) => parameter.AttachService(new ChoiceInvalidator<T>(symbol, content)));
            return this;
        }

         /// <summary>
        /// Configures the command to be visible when there are parameter choices.
        /// </summary>
        /// <remarks>
        /// This will replace the can-execute result selector set previously on the builder.
        /// </remarks>
        public ChoiceCommandBuilder<TValue> AsHiddenWhenNoChoices()
        {
            // Besides deciding can-execute, this hides the command whenever the parameter has no
            // choices and shows it again once it does.
            return WithCustomCanExecuteResultSelector(s =>
            {
                var result = HasChoices(s.CommandParameter);
                s.CommandParameter.Visible = result;
                return result;
            });
        }

        #endregion

        #region SystemDesignCommandBuilder<ChoiceCommandBuilder<TValue>> Members

        /// <inheritdoc />
        protected override string UIType
        {
            get { return "choice"; }
        }

        /// <inheritdoc />
        protected override Type ExpectedCommandParameterType
        {
            get { return typeof(ChoiceCommandParameter); }
        }

        /// <inheritdoc />
        protected override ChoiceCommandBuilder<TValue> AsDerived()
        {
            return this;
        }

        // Invalidator implementation.
        private interface IChoiceInvalidator
        {
            bool ShouldRefreshChoices(ISystemModelContent content);
        }

        // Invalidator implementation.
        private sealed class ChoiceInvalidator<T> : IChoiceInvalidator
        {
            public ChoiceInvalidator(DynamicPropertySymbol<T> symbol, ISystemModelContent content)
            {
                _symbol = symbol;
                // If the content has no value, the previous value stays at the default of T and is
                // compared against on the next check.
                content.TryGetValue(_symbol, out _previousValue);
            }

            public bool ShouldRefreshChoices(ISystemModelContent content)
            {
                T newValue;
                // A missing value reads as the default of T, so a value that changes from the
                // default to missing counts as unchanged.
                content.TryGetValue(_symbol, out newValue);
                var hasChanged = !_symbol.EqualityComparer.Equals(_previousValue, newValue);
                // The stored value is updated on every check, so a given change is reported only
                // once.
                _previousValue = newValue;
                return hasChanged;
            }

            private readonly DynamicPropertySymbol<T> _symbol;
            private T _previousValue;
        }
        #endregion

        #region internal static bool HasChoices(ICommandParameter parameter)

        internal static bool HasChoices(ICommandParameter parameter)
        {
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            // Null Choices count as no choices.
            return choiceCommandParameter != null && choiceCommandParameter.Choices.ToSafeEnumerable().Any();
        }

        #endregion
    }
}
