namespace NationalInstruments.SystemDiagram.Design
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// A helper struct for status information of value commands.
    /// </summary>
    public struct ValueCommandCanExecuteState<TValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueCommandCanExecuteState{TValue}"/> structure.
        /// </summary>
        /// <param name="content">The content of the command.</param>
        /// <param name="valueFound">If <see langword="true"/>, the value is properly initialized.</param>
        /// <param name="value">The value used by the command.</param>
        /// <param name="commandParameter">The parameter of the command which can be a <see langword="null"/> value.</param>
        public ValueCommandCanExecuteState(ISystemModelContent content, bool valueFound, TValue value, ICommandParameter commandParameter)
        {
            Content = content;
            ValueFound = valueFound;
            Value = value;
            CommandParameter = commandParameter;
        }

        /// <summary>
        /// Gets the content of the command.
        /// </summary>
        public ISystemModelContent Content { get; }

        /// <summary>
        /// Gets a value indicating whether the value is properly initialized.
        /// </summary>
        public bool ValueFound { get; }

        /// <summary>
        /// Gets the value which is used by the command.
        /// </summary>
        public TValue Value { get; }

        /// <summary>
        /// Gets the parameter of the command.
        /// </summary>
        public ICommandParameter CommandParameter { get; }

        /// <summary>
        /// Determines whether the two specified instances of <see cref="ValueCommandCanExecuteState{TValue}"/> are equal.
        /// </summary>
        /// <param name="obj">The object to compare to the current instance.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="obj"/> is a <see cref="ValueCommandCanExecuteState{TValue}"/>
        /// with the same content, value state, value and command parameter; otherwise, <see langword="false"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2231:OverloadOperatorEqualsOnOverridingValueTypeEquals", Justification = "This is needed for faster equality tests i.e. it avoids boxing.")]
        public override bool Equals([NotNullWhen(true)] object? obj)
        {
            // Only another state with the same type argument can compare equal; a boxed state of a
            // different TValue, or any other object, falls through to false.
            if (obj is ValueCommandCanExecuteState<TValue> otherState)
            {
                // Content and CommandParameter are compared by reference, so two states holding
                // distinct but equal objects are unequal. Value goes through the default comparer,
                // which handles null and avoids boxing for value types.
                return ReferenceEquals(Content, otherState.Content) &&
                    ValueFound == otherState.ValueFound &&
                    EqualityComparer<TValue>.Default.Equals(Value, otherState.Value) &&
                    ReferenceEquals(CommandParameter, otherState.CommandParameter);
            }

            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Null members pass null into the combiner rather than throwing. Hashing Content and
            // CommandParameter by their own GetHashCode stays consistent with reference equality,
            // since reference-equal objects always hash alike.
            return HashCodeHelper.CombineHashCodes(Content?.GetHashCode(),
                ValueFound.GetHashCode(),
                Value?.GetHashCode(),
                CommandParameter?.GetHashCode());
        }

        /// <summary>
        /// Compares two <see cref="ValueCommandCanExecuteState{TValue}"/> instances for equality.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>
        /// True if the two <see cref="ValueCommandCanExecuteState{TValue}"/> instances are the same; otherwise false.
        /// </returns>
        public static bool operator ==(ValueCommandCanExecuteState<TValue> a, ValueCommandCanExecuteState<TValue> b)
        {
            // Delegates to Equals, which boxes the argument; two default instances compare equal
            // because all references are null and the flags match.
            return a.Equals(b);
        }

        /// <summary>
        /// Compares two <see cref="ValueCommandCanExecuteState{TValue}"/> instances for inequality.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>
        /// True if the two <see cref="ValueCommandCanExecuteState{TValue}"/> instances are not the same; otherwise false.
        /// </returns>
        public static bool operator !=(ValueCommandCanExecuteState<TValue> a, ValueCommandCanExecuteState<TValue> b)
        {
            return !a.Equals(b);
        }
    }
}
