using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents the G Library component subtype.
    /// Holds data that serializes the G Library Properties.
    /// </summary>
    public class GLibraryProperties : Content, IProvideComponentProperties
    {
        #region Constructors
        /// <summary>
        /// Private constructor
        /// </summary>
        private GLibraryProperties()
        {
        }

        /// <summary>
        /// Factory method for internalization.
        /// </summary>
        /// <param name="createInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(XmlElementNameString, "http://www.ni.com/GComponent.xsd")]
        public static GLibraryProperties CreateGLibraryProperties(IElementCreateInfo createInfo)
        {
            // Construction goes through this factory so Initialize always runs with the create
            // info, both when loading XML and for new instances.
            var retVal = new GLibraryProperties();
            retVal.Initialize(createInfo);
            return retVal;
        }

        #endregion

        #region XmlElementName

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(XmlElementNameString, "http://www.ni.com/GComponent.xsd");

        /// <summary>
        /// Paired with the GComponent.xsd namespace, this name must match the parser factory
        /// attribute or saved files will not load.
        /// </summary>
        private const string XmlElementNameString = "GLibraryProperties";

        #endregion

        /// <inheritdoc />
        public bool IsPersisted => true;

        #region IsPlugin
        /// <summary>
        /// Symbol for IsPlugin ExposedProperty.
        /// </summary>
        public static readonly PropertySymbol IsPluginPropertySymbol =
            ExposeStaticProperty<GLibraryProperties>(nameof(IsPlugin),
                owner => (object)owner._isPlugin,
                (owner, value) => owner._isPlugin = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Defaults to false, matching the exposed property default.
        /// </summary>
        private bool _isPlugin;

        /// <summary>
        /// Gets or sets if this library is a G Plug-In
        /// </summary>
        public bool IsPlugin
        {
            get { return _isPlugin; }
            set
            {
                // Only actual changes enlist, so setting the same value records no transaction.
                if (_isPlugin != value)
                {
                    // The undo callback writes the field directly, skipping the setter and its
                    // enlisting.
                    TransactionRecruiter.EnlistPropertyItem(this,nameof(IsPlugin), _isPlugin, value,
                        (v, _) => _isPlugin = v, TransactionHints.Semantic);
                    _isPlugin = value;
                }
            }
        }
        #endregion

    }
}
