using System;
using System.ComponentModel;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for a property change of a control in a control array.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    public class ControlArrayPropertyChangedEventArgs<TControl> : PropertyChangedEventArgs where TControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// The TControl constraint means only Windows Forms controls can be carried, and handlers
        /// get the typed control without casting.
        /// </summary>
        private readonly TControl _control;
        
        /// <summary>
        /// Initializes a new instance of the ControlArrayPropertyChangedEventArgs class with the 
        /// control and the name of the changed property. 
        /// </summary>
        /// <param name="control">the control whose property changed</param>
        /// <param name="propertyName">name of the changed property.</param>
        public ControlArrayPropertyChangedEventArgs(TControl control, String propertyName) : base(propertyName)
        {
            // No null check is made on control, so Control may return null; the property name is
            // held by the base PropertyChangedEventArgs.
            _control = control;
        }
        #region Event Data Properties

        /// <summary>
        /// Gets the control whose property changed.
        /// </summary>
        public TControl Control
        {
            get { return _control; }
        }		

        #endregion
    }
}
