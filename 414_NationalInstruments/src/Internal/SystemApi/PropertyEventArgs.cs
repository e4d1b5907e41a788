using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Event arguments for property added/removed/changed events
    /// </summary>
    public class PropertyEventArgs : EventArgs
    {
        /// <summary>
        /// These fields are set once in the constructor and have no setters, so an instance carries
        /// one fixed snapshot of old and new values for handlers.
        /// </summary>
        AttributeTag _tagID;
        SysProperty _oldValue;
        SysProperty _newValue;

        /// <summary>
        /// Creates an instance of <see cref="PropertyEventArgs"/>
        /// </summary>
        /// <param name="tagID">Attribute tag ID of the changed property</param>
        /// <param name="oldValue">Old property</param>
        /// <param name="newValue">New property</param>
        public PropertyEventArgs(AttributeTag tagID, SysProperty oldValue, SysProperty newValue)
        {
            // Nothing here checks for null. Either property may be null, so handlers must test
            // OldValue and NewValue before use.
            _tagID = tagID;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        /// <summary>
        /// Attribute tag ID
        /// </summary>
        public AttributeTag TagID
        {
            get { return _tagID; }
        }

        /// <summary>
        /// Old property
        /// </summary>
        public SysProperty OldValue
        {
            get { return _oldValue; }
        }

        /// <summary>
        /// New property
        /// </summary>
        public SysProperty NewValue
        {
            get { return _newValue; }
        }
    }
}
