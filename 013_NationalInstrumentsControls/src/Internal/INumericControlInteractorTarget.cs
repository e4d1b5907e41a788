using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines the control a numeric control interactor operates on.
    /// </summary>
    internal interface INumericControlInteractorTarget
    {
        /// <summary>
        /// Gets a value indicating whether the control is read-only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether keyboard focus is anywhere within the control.
        /// </summary>
        bool IsKeyboardFocusWithin { get; }

        /// <summary>
        /// Gets a value indicating whether there is currently a pending change to the value.
        /// </summary>
        bool IsChangePending { get; }

        /// <summary>
        /// Gets the interactor for this control.
        /// </summary>
        NumericControlInteractor Interactor { get; }

        /// <summary>
        /// Gets whether the control's key gestures run its increment and decrement commands.
        /// </summary>
        bool EnableDispatch { get; }

        /// <summary>
        /// Commits the pending value change to the control.
        /// </summary>
        void CommitValueChange();

        /// <summary>
        /// Cancels the pending value change to the control.
        /// </summary>
        void CancelValueChange();

        /// <summary>
        /// Increases the number by a multiple.
        /// </summary>
        /// <param name="multiple">The number of times to apply the increment to the underlying value.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void DoMultipleIncrement(int multiple);
    }
}
