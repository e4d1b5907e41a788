/*
 * Immutable pair of a qualified name and a member content type id; add dialogs pass each selected
 * pair to AddItemToDistribution.
 */
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class DistributionAddableItem
    {
        public DistributionAddableItem(QualifiedName name, string memberContentTypeId)
        {
            Name = name;
            MemberContentTypeId = memberContentTypeId;
        }

        public QualifiedName Name { get; }

        public string MemberContentTypeId { get; }
    }
}
