using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines an interface for making objects whose state may or may not be
    /// made immutable after having been created.
    /// </summary>
    internal interface IFreezable
    {
        /// <summary>
        /// Returns whether or not the object's state is allowed to be
        /// changed.
        /// </summary>
        bool IsFrozen
        {
            // When this is true, callers should treat the object as read-only.
            get;
        }

        /// <summary>
        /// Makes the object immutable.
        /// </summary>
        void Freeze();

        /// <summary>
        /// Occurs when a subproperty has changed.
        /// </summary>
        event EventHandler SubpropertyChanged;
    }
}
