using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores an event registation reference id
    /// 
    /// Stores the events registered on the notifier in the order that they were registered, this
    /// is required for registering multiple events from a single user event reference and then 
    /// reading/writing from the user event reference. Since they are stored internally as a single 
    /// variant containing a package of registration info, here we store the events registered 
    /// in order they are packaged, using this to retrieve the tag type based on the order stored
    /// in the reference.
    /// </summary>
    public class EventRegistrationReferenceID : RefnumID
    {
        /// <summary>
        /// The list is created once and has no setter, so callers fill it in place. Its order is
        /// the registration order.
        /// </summary>
        private List<EventRegistrationReferenceIdEntry> entries = new List<EventRegistrationReferenceIdEntry>();

        /// <summary>
        /// Gets the list of ID entries.
        /// </summary>
        /// <value>
        /// The entries.
        /// </value>
        public List<EventRegistrationReferenceIdEntry> Entries
        {
            // Callers get the live list, so changes made through it change this ID.
            get { return entries; }
        }
    }
}
