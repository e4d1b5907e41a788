using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059 holds the older generation's over its MessageGroup): the
    // messages of a source file as the message control shows them, the most severe first.

    /// <summary>
    /// Messages kept in order of severity: errors first, then warnings, then information; messages of one severity keep
    /// the order they were added in.
    /// </summary>
    public class SortedMessagesCollection : ObservableCollection<Message>
    {
        /// <summary>Initializes an empty collection.</summary>
        public SortedMessagesCollection()
        {
        }

        /// <summary>Initializes a collection of messages, sorted.</summary>
        public SortedMessagesCollection(IEnumerable<Message> messages)
        {
            foreach (var message in messages)
            {
                Add(message);
            }
        }

        /// <summary>Inserts the message after the last message of the same or a more severe kind (severities rise with
        /// their values); the index asked for is not used.</summary>
        protected override void InsertItem(int index, Message item)
        {
            var sortedIndex = 0;
            while (sortedIndex < Count && this[sortedIndex].Severity >= item.Severity)
            {
                ++sortedIndex;
            }
            base.InsertItem(sortedIndex, item);
        }
    }
}
