using System;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Timestamp behavior handles the <see cref="NIDataType.Timestamp"/> type.
    /// </summary>
    public class TimestampBehavior : LiteralBehavior, ITimestampBehavior
    {
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Create function used by the parser to create instances of this class.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info used by the parser.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static TimestampBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            TimestampBehavior newElement = new TimestampBehavior();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Default constructor for the <see cref="TimestampBehavior"/> class.
        /// </summary>
        protected TimestampBehavior()
        {
        }

        /// <inheritdoc />
        public override string Facade
        {
            // The facade name identifies this literal behavior as the Timestamp variety.
            get { return "Timestamp"; }
        }

        /// <inheritdoc/>
        public override bool ShouldSetDataFromDataType
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override SMSize MinimumSize
        {
            // The minimum size is large enough for two lines, since the default format puts date
            // and time on separate lines.
            get { return new SMSize(165, 30); }
        }

        /// <summary>
        /// The ValueFormat property symbol.
        /// </summary>
        public static readonly PropertySymbol ValueFormatSymbol = ExposeStaticProperty<TimestampBehavior>(
            "ValueFormat",
            obj => obj.ValueFormat,
            (obj, value) => obj.ValueFormat = (string)value,
            PropertySerializers.StringSerializer,
            GetDefaultValueFormat(CultureInfo.CurrentCulture.DateTimeFormat));

        /// <summary>
        /// The format string used to format timestamp values.
        /// </summary>
        /// <remarks>
        /// The initial value for ValueFormat is the concatenation of the short
        /// date pattern and the long time pattern for the current culture.
        /// </remarks>
        public string ValueFormat
        {
            get
            {
                return _valueFormat;
            }

            set
            {
                // The old value is captured before the write so the transaction can restore it on
                // undo.
                string oldValue = _valueFormat;
                _valueFormat = value;
                // The Visual hint marks this as a display-only change.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "ValueFormat", 
                    oldValue, 
                    value,
                    (v, t) => _valueFormat = v, // reset; no need to reset value since this will never be a load transaction.
                    TransactionHints.Visual
                );
            }
        }

        /// <summary>
        /// Returns the default <see cref="ValueFormat"/> based on the provided culture's datetimeformatinfo.
        /// </summary>
        /// <param name="formatInfo">The <see cref="DateTimeFormatInfo"/> to get the default <see cref="ValueFormat"/> from.</param>
        /// <returns>The default <see cref="ValueFormat"/> based on the provided culture's datetimeformatinfo.</returns>
        public static string GetDefaultValueFormat(DateTimeFormatInfo formatInfo)
        {
            // Example: a time pattern of "h:mm:ss tt" becomes "h:mm:ss.fff tt", since the text is
            // inserted right after the last 's'.
            string timePattern = formatInfo.LongTimePattern;
            
            // Check if the time pattern contains seconds
            int secondsIndex = timePattern.LastIndexOf('s');            
            // Some cultures' date patterns do not have seconds (e.g. hu-HU), so a date pattern with
            // a ".fff" factional seconds segment would cause Subseconds to parse as 0.
            if (secondsIndex != -1) 
            {
                // The LabVIEW Analysis Timestamp supports a fractional seconds format of .fff
                // .Net assumes any group of 3 constant characters is a millisecond value (.fff is the abbreviation
                // for fractional seconds), so we need to add the fractional seconds segment after the seconds.
                timePattern = timePattern.Insert(secondsIndex + 1, ".fff");
            }

            // The result is two lines: date on the first, time on the second. Environment.NewLine
            // makes it depend on the platform.
            return formatInfo.ShortDatePattern + System.Environment.NewLine + timePattern;
        }

        /// <summary>
        /// XML element name that represents serialized instances of <see cref="TimestampBehavior"/>.
        /// </summary>
        private const string ElementName = "TimestampBehavior";

        /// <summary>
        /// This is evaluated per instance, so it follows the culture current at construction, which
        /// can differ from the symbol's default.
        /// </summary>
        private string _valueFormat = GetDefaultValueFormat(CultureInfo.CurrentCulture.DateTimeFormat);
    }
}
