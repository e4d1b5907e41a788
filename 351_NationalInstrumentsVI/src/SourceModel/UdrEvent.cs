/*
 * Models an event of a user-defined refnum. Its parameters are owned components, kept in a
 * collection created during initialization. Its ArgumentId is a transactional unsigned value that
 * is exposed as a dynamic property and persisted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.VI.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Corresponds to an Event node in the UDR framework
    /// </summary>
    public class UdrEvent : UdrLocalizedContent
    {
        const string ElementName = "UdrEvent";

        OwnerComponentCollection _components;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrEvent Create(IElementCreateInfo elementCreateInfo)
        {
            var udrEvent = new UdrEvent();
            udrEvent.Initialize(elementCreateInfo);
            return udrEvent;
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public IEnumerable<UdrEventParameter> Parameters => Components.OfType<UdrEventParameter>();

        /// <summary>
        /// Adds a new event parameter
        /// </summary>
        /// <param name="parameter">The <see cref="UdrEventParameter"/> to be added.</param>
        public void AddParameter(UdrEventParameter parameter)
        {
            AddComponent(parameter);
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // The collection is created only here, after base initialization, so Components is
            // null on an instance that skipped Initialize.
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Serialized as an unsigned integer with a default of 0 and labelled with the localized
        /// EventId string.
        /// </summary>
        public static readonly PropertySymbol ArgumentIdPropertySymbol =
            ExposeStaticProperty<UdrEvent>(
                nameof(ArgumentId),
                obj => (object)obj.ArgumentId,
                (obj, value) => obj.ArgumentId = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer, 0, typeof(uint), PropertySymbolAttributes.None,
                UdrLocalizedStrings.EventId);

        uint _argumentId;
        public uint ArgumentId
        {
            get => _argumentId;
            set
            {
                if (_argumentId != value)
                {
                    // The restore lambda writes the field directly, so undo and redo bypass the
                    // setter.
                    TransactionRecruiter.EnlistPropertyItem(this, "ArgumentId", _argumentId, value,
                        (v, _) => _argumentId = v, TransactionHints.Semantic);
                    _argumentId = value;
                }
            }
        }
    }
}
