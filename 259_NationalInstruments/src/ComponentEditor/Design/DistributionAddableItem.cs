/*
 * Immutable pair of an absolute qualified name and a member content type id; the add dialog
 * attaches one to each leaf it builds, using "Component" for components.
 */
using NationalInstruments.ComponentEditor.SourceModel;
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
