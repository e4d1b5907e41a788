using System;
using System.Diagnostics;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for events that perform actions on objects.
    /// </summary>
    /// <remarks>
    /// This class stores which action was performed on an object.
    /// </remarks>
    [DebuggerDisplay(@"\{Action={Action}}")]
    public class ActionEventArgs : EventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new ActionEventArgs to represent the action performed on the object.
        /// </summary>
        public ActionEventArgs(Action action)
        {
            // Enum values outside the declared members are rejected, so handlers only ever see a
            // defined action, and every derived event args inherits this check.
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
