using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Helper class for synchronizing instance data dictionary changes
    /// in the both DDO and the diagram view VI.
    /// </summary>
    public static class InstanceDataDictionaryHelper
    {
        /// <summary>
        /// If the new changes (via the Observalbe dictionary event handler) are new (i.e., not handled already by the view), 
        /// transacts changes to the dictionary.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <param name="instanceDataAccessor">Instance data accessor.</param>
        /// <param name="e">Notifying collection changed event arguments.</param>
        public static void TransactInstanceDataDictionaryChangesIfNecessary(Element element, INameInstanceDataAccessor instanceDataAccessor, NotifyCollectionChangedEventArgs e)
        {
            // Changes to elements that are detached or unconnected are ignored, so only connected
            // elements are kept in step.
            if (element != null && element.State == ElementState.Attached)
            {
                // Changes the view has already applied are skipped, so no duplicate entry or empty
                // transaction is made.
                if (AreNewChangesToInstanceDataDictionary(element, e))
                {
                    element.TransactionManager.TransactViewControlsSizeBehavior("Update instance data", () =>
                    {
                        // The state is checked again inside the transaction because the element
                        // can be disconnected between scheduling and running.
                        if (element.State != ElementState.Attached)
                        {
                            return;
                        }

                        // Removal is handled through individual events for each removed item
                        // Replace should have no effect on instance data
                        if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Replace)
                        {
                            // Only key/value pairs with string keys are used; other items in the
                            // event are skipped silently.
                            foreach (KeyValuePair<string, object> item in e.OldItems.OfType<KeyValuePair<string, object>>())
                            {
                                instanceDataAccessor.RemoveInstanceDataEntryModel(item.Key);
                            }
                        }

                        // Add is handled through individual events for each added item
                        if (e.NewItems != null)
                        {
                            foreach (KeyValuePair<string, object> item in e.NewItems.OfType<KeyValuePair<string, object>>())
                            {
                                instanceDataAccessor.AddInstanceDataEntryModel(item.Key, item.Value);
                            }
                        }
                    });
                }
            }
        }

        private static bool AreNewChangesToInstanceDataDictionary(Element element, NotifyCollectionChangedEventArgs e)
        {
            Dictionary<string, object> entries = new Dictionary<string, object>();
            // Add throws on a duplicate key, so the element must never hold two entries with the
            // same key.
            element.Components.OfType<InstanceDataEntryModel>().ForEach(entry => entries.Add(entry.Key, entry.Value));

            if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Replace)
            {
                // A removal counts as new only if the key is still present; a key that was already
                // removed means the view has handled it.
                if (e.OldItems.OfType<KeyValuePair<string, object>>().Any(removedItem => entries.ContainsKey(removedItem.Key)))
                {
                    return true;
                }
            }
            // An add counts as new when the key is absent or its value differs; Equals on a null
            // stored value would throw.
            if (e.NewItems != null && e.NewItems.OfType<KeyValuePair<string, object>>().Any(newItem => !entries.ContainsKey(newItem.Key) || !entries[newItem.Key].Equals(newItem.Value)))
            {
                return true;
            }

            return false;
        }
    }
}
