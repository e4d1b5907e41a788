using System;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Event Args for the RemoveItem event
    /// </summary>
    public class RemoveItemEventArgs : EventArgs
    {
        /// <summary>
        /// The item to remove
        /// </summary>
        public object Item { get; set; }
    }
}
