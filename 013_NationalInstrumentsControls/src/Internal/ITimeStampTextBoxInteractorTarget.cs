using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An interface that defines a TimeStampTextBox for use by the <see cref="TimeStampTextBoxInteractor{TValue}"/>.
    /// </summary>
    internal interface ITimeStampTextBoxInteractorTarget<TValue>
    {
        /// <summary>
        /// Gets the editable <see cref="TextBox"/> for text userInput.
        /// </summary>
        TextBox InputTextBox { get; }

        /// <summary>
        /// Gets the kind of date and time represented by the <see cref="DisplayValue"/> property of the parent TimeStampTextBox.
        /// </summary>
        /// <value>The kind of date and time represented by the <see cref="DisplayValue"/> property of the parent TimeStampTextBox.</value>
        DateTimeKind DisplayKind { get; }

        /// <summary>
        /// Gets the parent's time values in the format defined by this <see cref="TimeStampTextBoxInteractor{TValue}"/> and the date and time culture. 
        /// </summary>
        /// <value>The current value of the parent control.</value>
        TimeValueFormatter ValueFormatter { get; }

        /// <summary>
        /// Gets the parent TimeStampTextBox's string representation of its underyling value.
        /// </summary>
        string FormattedValue { get; }

        /// <summary>
        /// Gets the parent TimeStampTextBox's current actual value.
        /// </summary>
        TValue Value { get; }

        /// <summary>
        /// Gets the interaction mode in which the <see cref="TimeStampTextBoxInteractor{TValue}"/> can behave.
        /// </summary>
        TimeStampTextBoxInteractionModes InteractionMode { get; }

        /// <summary>
        /// Gets <see cref="ValuePresenterArgs"/> argument of the current value change.
        /// </summary>
        ValuePresenterArgs Args { get; }

        /// <summary>
        /// Changes focus to the target
        /// </summary>
        /// <returns>True if the focus call succeeded, otherwise false.</returns>
        bool Focus();

        /// <summary>
        /// Handles value change that occured while interactive component modifies the value.
        /// </summary>
        /// <param name="newValue">A new value of the TimeStampTextBox</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void HandleInteractiveValueCommit(TValue newValue);
    }
}
