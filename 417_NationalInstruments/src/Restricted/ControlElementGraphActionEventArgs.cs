using System;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Provides access to the mode event arguments.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ControlElementGraphActionEventArgs : ControlElementEventArgs
    {
        /// <summary>
        /// The action is read-only and not validated. Unlike the sibling classes, this one has no
        /// Cancel flag.
        /// </summary>
        NationalInstruments.UI.GraphAction action;

        #region Constructors
    
        /// <summary>
		/// Initializes a new instance of the <see cref="ControlElementGraphActionEventArgs"/> class.
        /// </summary>
        /// <param name="controlElement">The <see cref="ControlElement"/> for which to provide data.</param>
        /// <param name="action">The action that caused the event.</param>
        public ControlElementGraphActionEventArgs(ControlElement controlElement, NationalInstruments.UI.GraphAction action) : base(controlElement)
        {  
            // The element argument goes straight to the base constructor, and only the action is
            // kept here.
            this.action = action;
        }
        #endregion
    
        #region Methods and Properties
    
        /// <summary>
        /// Gets the action that caused the event.
        /// </summary>
        public NationalInstruments.UI.GraphAction Action { get{ return this.action; } }
        #endregion
    }
}
