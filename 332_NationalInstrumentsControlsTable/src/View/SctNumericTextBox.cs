using System;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Numeric textbox suitable for use in an SCT.
    /// </summary>
    public class SctNumericTextBox<T> : NumericTextBox<T> where T : IComparable, IEquatable<T>
    {
        /// <summary>
        /// Occurs when the numeric textbox is committed whether it changes or not
        /// </summary>
        public event EventHandler<EventArgs> Committed;

        /// <summary>
        /// Used to call CommitValueChange in the numeric textbox, which is protected.
        /// </summary>
        public void Commit()
        {
            // This goes through the same commit path as the user's own commit, so Committed is
            // raised here too.
            CommitValueChange();
        }

        /// <summary>
        /// Performs the conversion of the new string to a value, and what to do with it.
        /// </summary>
        /// <param name="newValue">New display value to commit.</param>
        /// <returns>The new value of the field.</returns>
        protected override T OnCommitValue(T newValue)
        {
            // Committed is raised before the base commit runs and whether or not the value has
            // changed; the popup closes in answer to it.
            Committed?.Invoke(this, EventArgs.Empty);
            return base.OnCommitValue(newValue);
        }
    }
}
