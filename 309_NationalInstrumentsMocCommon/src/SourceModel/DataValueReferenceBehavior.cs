using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Literal Behavior for DataValueReference.
    /// </summary>
    public class DataValueReferenceBehavior : LiteralBehavior
    {
        /// <summary>
        /// This name and the MocCommon namespace must match the parser factory attribute and
        /// XmlElementName, or saved files will not load.
        /// </summary>
        private const string ElementName = "DataValueReferenceBehavior";

        /// <summary>
        /// Parser to deserialize and serialize a DataValueReferenceBehavior.
        /// </summary>
        /// <param name="elementCreateInfo">Information that is used to create DataValueReferenceBehavior.</param>
        /// <returns>A new DataValueReferenceBehavior.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static DataValueReferenceBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var dataValueReference = new DataValueReferenceBehavior();
            dataValueReference.Initialize(elementCreateInfo);
            return dataValueReference;
        }

        /// <summary>
        /// The local block diagram XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Private accessor for the persisted property.
        /// </summary>
        internal bool IsExternal { get; set; }

        /// <inheritdoc/>
        public override string Facade
        {
            get
            {
                // The facade text switches with IsExternal so external references are told apart
                // on the diagram.
                return IsExternal ? "External Data Value Reference" : "Data Value Reference";
            }
        }

        /// <inheritdoc/>
        public override SMSize MinimumSize
        {
            get
            {
                // The minimum size is 40 by 15.
                return new SMSize(40, 15);
            }
        }

        /// <summary>
        /// The IsExternal property symbol (Runtime Controllable).
        /// </summary>
        public static readonly PropertySymbol IsExternalPropertySymbol =
            ExposeStaticProperty<DataValueReferenceBehavior>("IsExternal",
                (owner) => owner.IsExternal,
                (owner, value) => owner.IsExternal = (bool)value,
                PropertySerializers.BooleanSerializer,
                defaultValue: false);
    }
}
