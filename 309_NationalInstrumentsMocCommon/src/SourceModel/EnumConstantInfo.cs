namespace NationalInstruments.MocCommon.SourceModel
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// A Enum ISelectInfo model class that can be added
    /// to an EnumBehavior
    /// </summary>
    public class EnumConstantInfo : SelectorConstantInfo, IEnumSelectorInfoModel
    {
        private const string ElementName = "EnumConstantInfo";

        /// <summary>
        /// Each enum info must have a display name, as it holds the member name.
        /// </summary>
        static EnumConstantInfo()
        {
            // Override DisplayValue Prop to make it required.
            DisplayValuePropertySymbol.OverrideMetadataAttributes(PropertySymbolAttributes.None, PropertySymbolAttributes.SerializationRequired, typeof(EnumConstantInfo));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        } // end XmlElementName

        /// <summary>
        /// Used by the parser to create this element from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The create info</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static EnumConstantInfo Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new EnumConstantInfo();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // Infos are not written out; they are rebuilt from the data type after parse.
            return true;
        }

        /// <inheritdoc/>
        protected override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // Defaults match the UInt16 type assumed for an unset enum: type UInt16, value 0.
                case ValueTypeName:
                    return SolvaNia.UInt16;
                case ValueName:
                    return (ushort)0;
                default:
                    return base.DefaultValue(identifier);
            }
        }
    }
}
