using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Shell.Extensions
{
    /// <summary>
    /// Custom projected collection that is intelligent about sorting.  A projected collection is simple a collection whose
    /// sole purpose is to expose items from another collection.  Unlike a regular <see cref="ObservableCollection{T}"/>
    /// this collection listens to collection changed events on a backing store then inserts changes into its
    /// under collection.
    /// </summary>
    public class SortedMessagesCollection : ObservableCollection<Message>
    {
        /// <summary>
        /// The source group. This collection mirrors it, ordered by descending severity.
        /// </summary>
        private MessageGroup _allMessages;

        /// <summary>
        /// Gets or sets the messages, if this has changed it is automatically resorted.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public MessageGroup AllMessages
        {
            get { return _allMessages; }
            set
            {
                if (this._allMessages != null)
                {
                    // Detach from the old group so its later changes stop reaching this
                    // collection.
                    this._allMessages.CollectionChanged -= this.OnCollectionChanged;
                }

                this._allMessages = value;
                // Cleared before repopulating. Assigning null leaves the collection empty.
                this.Clear();

                if (this._allMessages != null)
                {
                    this._allMessages.CollectionChanged += this.OnCollectionChanged;
                    // just take all the items and sort them
                    int count = this._allMessages.Count;
                    // Copied into an array so sorting never reorders the source group.
                    Message[] messages = new Message[count];
                    for (int i = 0; i < count; ++i)
                    {
                        messages[i] = this._allMessages.ElementAt(i);
                    }
                    // Comparing y to x gives descending severity. Array.Sort is not stable, so
                    // messages of equal severity may not keep their source order.
                    Array.Sort(messages,
                        (x, y) => y.Severity.CompareTo(x.Severity));
                    this.AddRange(messages);
                }
            }
        }

        /// <summary>
        /// Removals run before additions, so a Replace or Move takes out the old entry and then
        /// re-inserts by severity.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.Clear();
                int count = this._allMessages.Count;
                for (int i = 0; i < count; ++i)
                {
                    this.InsertMessageSorted(this._allMessages.ElementAt(i));
                }
                return;
            }

            if (e.OldItems != null)
            {
                foreach (Message item in e.OldItems)
                {
                    // Removes the first equal entry only.
                    this.Remove(item);
                }
            }

            if (e.NewItems != null)
            {
                foreach (Message item in e.NewItems)
                {
                    this.InsertMessageSorted(item);
                }
            }
        }

        /// <summary>
        /// Binary search for the insertion point in a list kept in descending severity. The new
        /// message lands before any existing ones of equal severity. For example, inserting 2 into
        /// [3,2,2,1] gives index 1, which yields [3,new 2,2,2,1].
        /// </summary>
        private void InsertMessageSorted(Message newMessage)
        {
            int lowerIndex = 0;
            int upperIndex = this.Count;

            while (lowerIndex < upperIndex)
            {
                int index = (lowerIndex + upperIndex) / 2;
                // Strictly greater severities stay ahead of the new message. Equal or lower ones
                // move right.
                if (newMessage.Severity.CompareTo(this[index].Severity) < 0)
                {
                    lowerIndex = index + 1;
                }
                else
                {
                    upperIndex =  index;
                }
            }

            this.InsertItem(lowerIndex, newMessage);
        }
    }
}
