/*
 * Represents a reference from a user-defined refnum class to either its base class or one of its
 * interfaces, chosen by the ReferencesInterface flag. The flag has no public setter: CreateForNew
 * sets it or it is restored from XML. DataTypeMatchesTypeInClass uses the flag to decide which
 * type of the class this reference's DataType must equal.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// UDR base class or interface
    /// </summary>
    public class UdrBaseClassReference : UdrPropertyBase
    {
        public const string ElementName = "UdrBaseClassReference";

        /// <summary>
        /// The setter lambda writes the field directly, so loading the attribute sets the flag
        /// without recording a transaction item.
        /// </summary>
        public static readonly PropertySymbol ReferencesInterfacePropertySymbol = Element.ExposeStaticProperty<UdrBaseClassReference>(
            nameof(ReferencesInterface),
            obj => obj.ReferencesInterface,
            (obj, value) => obj._referencesInterface = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        private bool _referencesInterface;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("UdrBaseClassReference", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        private static UdrBaseClassReference Create(IElementCreateInfo elementCreateInfo)
        {
            var baseClassReference = new UdrBaseClassReference();
            baseClassReference.Initialize(elementCreateInfo);
            return baseClassReference;
        }

        /// <summary>
        /// Builds a new element through the private parser factory, then sets the flag on the field
        /// itself, so no transaction item is recorded for it.
        /// </summary>
        public static UdrBaseClassReference CreateForNew(bool referencesInterface)
        {
            var baseClassReference = Create(ElementCreateInfo.ForNew);
            baseClassReference._referencesInterface = referencesInterface;
            return baseClassReference;
        }

        public bool ReferencesInterface
        {
            get { return _referencesInterface; }
        }

        /// <summary>
        /// In interface mode the match is by position: if this is the second entry of
        /// OwningClass.InterfaceReferences, it is compared with the second interface of classType.
        /// An out-of-range index, including -1 when this reference is not in the list, makes
        /// ElementAtOrDefault yield the default value instead of throwing.
        /// </summary>
        protected override bool DataTypeMatchesTypeInClass(NationalInstruments.DataTypes.ValriTor classType)
        {
            var baseType = classType.GetBaseType();
            if (ReferencesInterface)
            {
                var interfaceList = OwningClass.InterfaceReferences.ToList();
                var index = interfaceList.IndexOf(this);

                baseType = classType.GetInterfaces().ElementAtOrDefault(index);
            }

            // An unset type never matches, even when DataType is unset too.
            return
                !baseType.IsUnset() &&
                baseType == DataType;
        }
    }
}
