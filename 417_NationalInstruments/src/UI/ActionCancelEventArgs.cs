using System;
using System.ComponentModel;
using System.Diagnostics;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for events that perform actions on objects.
    /// </summary>
    /// <remarks>
    /// This class stores which action should be performed on an object as well as whether any cancelable actions
    /// should be canceled. For each event that uses this class, the class attempts to perform the action by default,
    /// but sets the cancel populate indicating whether further action should be taken. By setting <see cref="CancelEventArgs.Cancel"/>,
    /// part of the action may be performed (a zoom may occur), but other actions may be prohibited (the zoom may be
    /// undone).
    /// </remarks>
    [DebuggerDisplay(@"\{Action={Action} Cancel={Cancel}}")]
    public class ActionCancelEventArgs : CancelEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new ActionCancelEventArgs to represents the action to be performed on the object
        /// and whether to cancel further actions.
        /// </summary>
        public ActionCancelEventArgs(Action action, bool cancel)
            : base(cancel)
        {
            // Enum values outside the declared members are rejected, so handlers only ever see a
            // defined action; a cast integer such as (Action)999 throws here.
            if (!Enum.IsDefined(typeof(Action), action))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("action", (int)action, typeof(Action));
            }

            m_action = action;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the action reported by the event.
        /// </summary>
        public Action Action
        {
            get
            {
                return m_action;
            }
        }

        #endregion

        #region Private instance variables

        private Action m_action;

        #endregion
    }
}
