using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Represents an item that can be added to a distribution.
    /// </summary>
    internal class DistributionAddableItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionAddableItem"/> type.
        /// </summary>
        /// <param name="name">The Name of the item that can be added to the <see cref="DistributionGroupViewModel"/></param>
        /// <param name="memberContentTypeId">The MemberContentTypeId representing the item that can be added to the <see cref="DistributionGroupViewModel"/>.</param>
        public DistributionAddableItem(QualifiedName name, string memberContentTypeId)
        {
            // Name and MemberContentTypeId are stored as given, with no null or empty check, and
            // are read-only afterwards, so an item's identity cannot change once it has been
            // offered for adding.
            Name = name;
            MemberContentTypeId = memberContentTypeId;
        }

        /// <summary>
        /// Gets the Name of the target that makes up the item that can be added to the <see cref="DistributionGroupViewModel"/>.
        /// </summary>
        public QualifiedName Name
        {
            // Getter-only auto-property: only the constructor can set it.
            get;
        }

        /// <summary>
        /// Gets the MemberContentTypeId representing the item that can be added to the <see cref="DistributionGroupViewModel"/>
        /// </summary>
        public string MemberContentTypeId
        {
            get;
        }
    }
}
