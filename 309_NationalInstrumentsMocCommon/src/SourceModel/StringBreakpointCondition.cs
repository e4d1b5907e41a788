using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines a condition based on the string value of a data item.
    /// </summary>
    public sealed class StringBreakpointCondition : BreakpointCondition
    {
        #region Constructors

        /// <summary>
        /// The creator for the specialized conditional breakpoints.
        /// </summary>
        /// <param name="elementCreateInfo">The element to be created.</param>
        /// <returns>The new element.</returns>
        /// <remarks>
        /// This method should never be called directly. Use the factory objects.
        /// </remarks>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static StringBreakpointCondition Create(IElementCreateInfo elementCreateInfo)
        {
            // Creation is split from construction so Initialize runs on a fully built object, with
            // parse or new-element info supplied by the caller.
            StringBreakpointCondition newElement = new StringBreakpointCondition();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        private StringBreakpointCondition()
        {
            // Seeding the fields from the property symbols' registered defaults keeps a new
            // condition identical to one whose properties were never serialized.
            _compareString = (string)CompareStringSymbol.GetDefaultValue(this);
            _compareMode = (StringCompareMode)CompareModeSymbol.GetDefaultValue(this);
            _caseSensitive = (bool)CaseSensitiveSymbol.GetDefaultValue(this);
        }

        #endregion

        #region Exposed properties

        /// <summary>
        /// The string to compare the source to.
        /// </summary>
        public string CompareString
        {
            get { return _compareString; }
            set
            {
                // Only a real change is enlisted, so assigning the same value adds no transaction
                // item and no property-changed notification.
                if (_compareString != value)
                {
                    _compareString = value;
                    // The name passed here must match the symbol name "CompareString", or
                    // listeners keyed on the symbol will not see the change.
                    TransactionRecruiter.EnlistPropertyChanged(this, "CompareString");
                }
            }
        }

        /// <summary>
        /// The comparison operation to do.
        /// </summary>
        public StringCompareMode CompareMode
        {
            get { return _compareMode; }
            set
            {
                if (_compareMode != value)
                {
                    _compareMode = value;
                    // The name passed here must match the symbol name "CompareMode".
                    TransactionRecruiter.EnlistPropertyChanged(this, "CompareMode");
                }
            }
        }

        /// <summary>
        /// Whether or not the comparison is case sensitive.
        /// </summary>
        public bool CaseSensitive
        {
            get { return _caseSensitive; }
            set
            {
                if (_caseSensitive != value)
                {
                    _caseSensitive = value;
                    // The name passed here must match the symbol name "CaseSensitive".
                    TransactionRecruiter.EnlistPropertyChanged(this, "CaseSensitive");
                }
            }
        }

        #endregion

        /// <summary>
        /// Keyword to refer to this class.
        /// </summary>
        public static readonly BindingKeyword StringBreakpointConditionKeyword = new BindingKeyword(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Property Symbol for the string to trigger off.
        /// </summary>
        public static readonly PropertySymbol CompareStringSymbol = ExposeStaticProperty<StringBreakpointCondition>(
            "CompareString",
            obj => obj.CompareString,
            (obj, value) => obj.CompareString = (string)value,
            PropertySerializers.StringSerializer,
            String.Empty);

        /// <summary>
        /// Property Symbol for the compare operator to use to detect break conditions.
        /// </summary>
        public static readonly PropertySymbol CompareModeSymbol = ExposeStaticProperty<StringBreakpointCondition>(
            "CompareMode",
            obj => obj.CompareMode,
            (obj, value) => obj.CompareMode = (StringCompareMode)value,
            PropertySerializers.CreateEnumSerializer<StringCompareMode>(),
            StringCompareMode.Equals);

        /// <summary>
        /// Property Symbol to determine if the string comparison should be case sensitive.
        /// </summary>
        public static readonly PropertySymbol CaseSensitiveSymbol = ExposeStaticProperty<StringBreakpointCondition>(
            "CaseSensitive",
            obj => obj.CaseSensitive,
            (obj, value) => obj.CaseSensitive = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// XML element name that represents serialized instances of <see cref="StringBreakpointCondition"/>.
        /// </summary>
        private const string ElementName = "StringBreakpointCondition";

        /// <summary>
        /// The backing field for <see cref="CompareString"/>.
        /// </summary>
        private string _compareString;

        /// <summary>
        /// The backing field for <see cref="CompareMode"/>.
        /// </summary>
        private StringCompareMode _compareMode;

        /// <summary>
        /// The backing field for <see cref="CaseSensitive"/>.
        /// </summary>
        private bool _caseSensitive;

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The name and namespace here must match the XmlParserFactoryMethod attribute on
            // Create, so that saved elements load back into this class.
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <inheritdoc />
        public override BindingKeyword BreakpointConditionKeyword
        {
            get { return StringBreakpointConditionKeyword; }
        }

        /// <summary>
        /// Gets whether the data type is supported.
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns>The result of the check.</returns>
        public static bool SupportsDataType(ValriTor dataType)
        {
            // Only scalar string types qualify here; unlike the display format, array element
            // types are not unwrapped.
            return dataType.IsString();
        }

        /// <inheritdoc />
        protected override bool SupportsAssociatedWireDataType(ValriTor wireDataType)
        {
            return SupportsDataType(wireDataType);
        }
    }
}
