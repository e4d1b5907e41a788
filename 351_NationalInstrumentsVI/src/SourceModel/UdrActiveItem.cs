using System.Xml.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Describes a ActiveItem that may pop up when a given pin on a UDRProperty or UDRFunction
    /// is selected.
    /// </summary>
    public class UdrActiveItem : UdrPropertyBase
    {
        /// <summary>
        ///  The XML elemnt name for UdrActiveItem
        /// </summary>
        public const string ElementName = "UdrActiveItem";

        #region Properties

        /// <summary>
        /// Gets or sets the WiredName property value.
        /// </summary>
        public string WiredName
        {
            // Setters skip the transaction when the value is unchanged, so assigning the same name
            // records no undo step. The undo callback writes the field directly, so undo does not
            // enlist a second transaction.
            get { return _wiredName; }
            set
            {
                if (_wiredName != value)
                {
                    // The old value is captured before the field is overwritten, which is why the
                    // enlist call comes first. The Visual hint marks the change as display-only.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(WiredName), _wiredName, value, (v, _) => _wiredName = v, TransactionHints.Visual);
                    _wiredName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the UnwiredName property value.
        /// </summary>
        public string UnwiredName
        {
            get { return _unwiredName; }
            set
            {
                if (_unwiredName != value)
                {
                    // Same pattern as WiredName: enlist with the old value first, then assign.
                    // Equal values are ignored.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(UnwiredName), _unwiredName, value, (v, _) => _unwiredName = v, TransactionHints.Visual);
                    _unwiredName = value;
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Returns whether the data type is compatible with the class data type.
        /// No special requirements.
        /// </summary>
        /// <param name="classType">The class type.</param>
        /// <returns>True.</returns>
        protected override bool DataTypeMatchesTypeInClass(ValriTor classType)
        {
            // Any class data type is accepted here. Type restrictions are checked separately by
            // IsTypeValid.
            return true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Create method.
        /// </summary>
        /// <param name="elementCreateInfo">The create information.</param>
        /// <returns>Instance of the UdrActiveItem class.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrActiveItem Create(IElementCreateInfo elementCreateInfo)
        {
            UdrActiveItem item = new UdrActiveItem();
            item.Initialize(elementCreateInfo);
            return item;
        }

        /// <summary>
        /// Get the name of this item
        /// </summary>
        /// <returns>The item name</returns>
        public PropertyFilterSubItemKindName GetName()
        {
            // The localized value is preferred and the raw property is the fallback. The unwired
            // name is used as-is, even when empty.
            string name = (string)ElementLocalizationHelpers.GetLocalizedValue(this, UnwiredNamePropertySymbol, UnwiredName);
            string item = (string)ElementLocalizationHelpers.GetLocalizedValue(this, WiredNamePropertySymbol, WiredName);
            // When no wired name is available, the long name is tried next and then the
            // identifier, so the wired part is always filled when an identifier exists.
            if (string.IsNullOrEmpty(item))
            {
                item = (string)ElementLocalizationHelpers.GetLocalizedValue(this, UdrLocalizedContent.LongNamePropertySymbol, LongName);
                if (string.IsNullOrEmpty(item))
                    item = UdrIdentifier;
            }
            return new PropertyFilterSubItemKindName(item, name);
        }

        /// <summary>
        /// Verify if the type assigned to this content is allowed
        /// </summary>
        /// <returns>Return true if the type is allowed</returns>
        public bool IsTypeValid()
        {
            ValriTor type = this.DataType;
            // Only string, tag and tag refnum types are accepted for an active item. Everything
            // else, including paths and numerics, is rejected.
            return type.IsString() ||
                   type.IsTag() ||
                   type.IsTagRefnum();
        }
        #endregion

        #region Property Symbols

        /// <summary>
        /// Symbol for the WiredName property value.
        /// </summary>
        public static readonly PropertySymbol WiredNamePropertySymbol = ExposeStaticProperty<UdrActiveItem>(
                "WiredName",
                obj => obj.WiredName,
                (obj, value) => obj.WiredName = (string)value,
                PropertySerializers.StringSerializer,
                null,
                typeof(string),
                PropertySymbolAttributes.Browsable, UdrLocalizedStrings.WiredName);

        /// <summary>
        /// Symbol for the UnwiredName property value.
        /// </summary>
        public static readonly PropertySymbol UnwiredNamePropertySymbol = ExposeStaticProperty<UdrActiveItem>(
                "UnwiredName",
                obj => obj.UnwiredName,
                (obj, value) => obj.UnwiredName = (string)value,
                PropertySerializers.StringSerializer,
                null,
                typeof(string),
                PropertySymbolAttributes.Browsable, UdrLocalizedStrings.UnwiredName);

        #endregion

        /// <summary>
        /// These are written only through the property setters and the transaction undo callbacks.
        /// </summary>
        private string _wiredName;
        private string _unwiredName;
    }
}
