/*
 * Adapts a UdrActiveItem to a property node sub-item kind: the identifier and terminal type come
 * from that item, and a selection string maps one-to-one to a single sub-item.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    internal sealed class UdrPropertyNodeSubItemKind : IPropertyNodeSubItemKind
    {
        public UdrPropertyNodeSubItemKind(UdrActiveItem subItem)
        {
            Verifier.VerifyArgumentIsNotNull(subItem, nameof(subItem));

            SubItem = subItem;
        }

        internal UdrActiveItem SubItem { get; private set; }

        public string Identifier => SubItem.UdrIdentifier;

        public IEnumerable<ValriTor> TerminalTypes
        {
            get
            {
                // DataType is read while the item's model read lock is held, and the lock is
                // released when the getter returns.
                using (SubItem.AcquireModelReadLock())
                {
                    return SubItem.DataType.ToEnumerable();
                }
            }
        }

        public IEnumerable<string> IdentifyInvalidSubItems(IPropertyNodeFilter filter, IEnumerable<string?> subItems)
        {
            return Enumerable.Empty<string>();
        }

        public string? GenerateSubItemString(IEnumerable<string> subItems)
        {

            // Only the first sub-item is kept, and an empty sequence yields null.
            return subItems.FirstOrDefault();
        }

        public IEnumerable<string?> ParseSubItemString(string selection)
        {
            // This runs lazily and yields the selection unchanged as the only element.
            yield return selection;
        }

    }
}
