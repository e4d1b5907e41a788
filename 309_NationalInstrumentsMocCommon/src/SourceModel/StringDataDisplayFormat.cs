using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The <see cref="StringDataDisplayFormat"/> class specifies how a string should be formatted and displayed.
    /// </summary>
    public class StringDataDisplayFormat : DataDisplayFormat
    {
        #region Constructors

        /// <summary>
        /// Factory method for deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">The create info struct.</param>
        /// <returns>The new instance.</returns>
        /// <remarks>This method should not be called directly.</remarks>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static StringDataDisplayFormat Create(IElementCreateInfo elementCreateInfo)
        {
            StringDataDisplayFormat newElement = new StringDataDisplayFormat();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="displayMode">The display mode.</param>
        /// <returns>The new instance.</returns>
        public static StringDataDisplayFormat Create(SMTextDisplayMode displayMode)
        {
            // Goes through the parse factory so Initialize runs before the display mode is
            // applied.
            StringDataDisplayFormat stringDisplayFormat = Create(ElementCreateInfo.ForNew);
            // This setter enlists no transaction, so the mode set here is a plain field write.
            stringDisplayFormat.DisplayMode = displayMode;
            return stringDisplayFormat;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        private StringDataDisplayFormat()
        {
        }

        #endregion

        /// <summary>
        /// The DisplayMode property.
        /// </summary>
        public static readonly PropertySymbol DisplayModePropertySymbol = ExposeStaticProperty<StringDataDisplayFormat>(
            "DisplayMode",
            obj => obj.DisplayMode,
            (obj, value) => obj.DisplayMode = (SMTextDisplayMode)value,
            PropertySerializers.CreateEnumSerializer<SMTextDisplayMode>(),
            default(SMTextDisplayMode));

        #region Exposed properties

        /// <summary>
        /// Gets/sets how a string should be displayed.
        /// </summary>
        public SMTextDisplayMode DisplayMode { get; set; }

        #endregion

        /// <summary>
        /// XML element name for this class.
        /// </summary>
        private const string ElementName = "StringDataDisplayFormat";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <inheritdoc />
        public override bool SupportsDataType(ValriTor dataType)
        {
            // Arrays of strings are accepted too, because the element type is tested rather than
            // the array type itself.
            return dataType.GetElementTypeIfArrayUsingEphemeral().IsString();
        }

        /// <summary>
        /// Returns the formatter's specific format name.
        /// </summary>
        /// <returns>The format name to display to the user.</returns>
        public override string ToString()
        {
            // The enum member name is shown to the user as the format name.
            return DisplayMode.ToString();
        }
    }
}
