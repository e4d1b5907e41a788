using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines operations for a numeric text box interactor.
    /// </summary>
    internal interface INumericTextBaseInteractorTarget
    {
        /// <summary>
        /// Gets a value indicating whether the control is read-only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether the control selects its contents when it receives keyboard focus.
        /// </summary>
        bool SelectOnFocus { get; }

        /// <summary>
        /// Gets the formatted value of the underlying value for the control.
        /// </summary>
        string FormattedValue { get; }

        /// <summary>
        /// Commits the current pending change to the value.
        /// </summary>
        void CommitValueChange();

        /// <summary>
        /// Commits the current press pending change based on the text that was entered.
        /// </summary>
        /// <param name="formattedValue">The text to try to convert based on.</param>
        void CommitTextChange(string formattedValue);

        /// <summary>
        /// Forces the target to regenerate the formatted value.
        /// </summary>
        void InvalidateFormattedValue();
    }
}
