using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Matches a mapping source but is an explicit ignore
    /// so not report as unmappable nor log a warning.
    /// </summary>
    public class IgnorableTarget : MappingTarget
    {
        /// <summary>
        /// Shared by the XML element name and the factory attribute.
        /// </summary>
        private const string ElementName = "IgnorableTarget";

        /// <summary>
        /// The name of the Xml element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        /// <summary>
        /// Xml parsing for creating from file.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed for element creation.</param>
        /// <returns>A new mapping target.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static IgnorableTarget Create(IElementCreateInfo elementCreateInfo)
        {
            var target = new IgnorableTarget();
            target.Initialize(elementCreateInfo);
            return target;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // The base runs first, then Reason is set to Removed, so a target with no stated
            // reason counts as removed.
            base.Initialize(info);
            Reason = IgnorableReason.Removed;
        }

        #region C#

        /// <summary>
        /// <see cref="PropertySymbol"/> describes the Reason property.
        /// </summary>
        public static readonly PropertySymbol FilePathSymbol =
            ExposeStaticProperty<IgnorableTarget>(nameof(Reason),
                o => o.Reason, (o, value) => o.Reason = (IgnorableReason) value,
                PropertySerializerHelpers.CreateSerializerForEnum<IgnorableReason>(), IgnorableReason.Removed);

        /// <summary>
        /// Get/Set the reason for ignoring this.
        /// </summary>
        public IgnorableReason Reason { get; set; }

        #endregion
    }
}
