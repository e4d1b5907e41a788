/*
 * Models one parameter of a UdrEvent. It adds two transactional flags, both persisted with a
 * default of false, that select whether the parameter is included in a register node and in a data
 * node. It also checks whether its data type matches the same-named parameter on the same-named
 * event of a class type.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Parameter that can be defined in a Event (<see cref="UdrEvent"/>)
    /// </summary>
    public class UdrEventParameter : UdrPropertyBase
    {
        const string ElementName = "UdrEventParameter";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrEventParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var udrEventParameter = new UdrEventParameter();
            udrEventParameter.Initialize(elementCreateInfo);
            return udrEventParameter;
        }

        public static readonly PropertySymbol IncludeInRegisterNodePropertySymbol =
            ExposeStaticProperty<UdrEventParameter>(nameof(IncludeInRegisterNode),
                obj => obj.IncludeInRegisterNode,
                (obj, value) => obj.IncludeInRegisterNode = (bool)value,
                PropertySerializers.BooleanSerializer, false);

        bool _includeInRegisterNode;
        public bool IncludeInRegisterNode
        {
            get => _includeInRegisterNode;
            set
            {
                if (_includeInRegisterNode != value)
                {
                    // The restore lambda writes the field directly; the guard above keeps
                    // unchanged assignments out of the transaction.
                    TransactionRecruiter.EnlistPropertyItem(this, "IncludeInRegisterNode", _includeInRegisterNode, value,
                        (v, _) => _includeInRegisterNode = v, TransactionHints.Semantic);
                    _includeInRegisterNode = value;
                }
            }
        }

        public static readonly PropertySymbol IncludeInDataNodePropertySymbol =
            ExposeStaticProperty<UdrEventParameter>(nameof(IncludeInDataNode),
                obj => obj.IncludeInDataNode,
                (obj, value) => obj.IncludeInDataNode = (bool)value,
                PropertySerializers.BooleanSerializer, false);

        bool _includeInDataNode;
        public bool IncludeInDataNode
        {
            get => _includeInDataNode;
            set
            {
                if (_includeInDataNode != value)
                {
                    // This follows the same enlist-then-assign pattern as IncludeInRegisterNode.
                    TransactionRecruiter.EnlistPropertyItem(this, "IncludeInDataNode", _includeInDataNode, value,
                        (v, _) => _includeInDataNode = v, TransactionHints.Semantic);
                    _includeInDataNode = value;
                }
            }
        }

        /// <summary>
        /// Matching takes two lookups. First it finds the event on classType named after the owning
        /// event's identifier, then the parameter on that event named after this parameter's
        /// identifier. The result is true only if that parameter's data type equals DataType. For
        /// example, a parameter "Value" under event "Changed" matches only if the class has event
        /// "Changed" with a parameter "Value" of the same type.
        /// </summary>
        protected override bool DataTypeMatchesTypeInClass(ValriTor classType)
        {
            // If the owner is not a UdrEvent, parentEvent is null and the lookup compares event
            // names against null.
            var parentEvent = Owner as UdrEvent;
            var parentProperty = classType.GetEvents().FirstOrDefault(e => e.GetName() == parentEvent?.UdrIdentifier);
            // A missing event means no match, so the parameter lookup is skipped.
            if (parentProperty.IsUnset())
                return false;
            var propertyParameter = parentProperty.GetParameters().FirstOrDefault(p => p.GetName() == UdrIdentifier);
            return !propertyParameter.IsUnset() && (propertyParameter.GetDataType() == DataType);
        }
    }
}
