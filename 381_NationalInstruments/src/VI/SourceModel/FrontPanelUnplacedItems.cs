using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;
using System.Runtime;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Front Panel: Rootless Unplaced Items panel
    /// This container hosts data items whose owners are out of DMD (such as the arrow off-panel bubble state)
    /// These items are serialized independently of the panel root, and are under a separate subelement
    /// </summary>
    public class FrontPanelUnplacedItems : DataItemPanelUnplacedItems
    {
        #region Constant definitions
            private const String ElementName = "FrontPanelUnplacedItems";
        #endregion

        /// <summary>
        /// The name of the element used when saved in an XML file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Create a new instance that can be used as XML parser/factory method
        /// </summary>
        /// <param name="elementCreateInfo">The element information passed by the parser.</param>
        /// <returns>A new instance.</returns>
        [XmlParserFactoryMethod("FrontPanelUnplacedItems", "http://www.ni.com/LabVIEW.VI")]
        public static FrontPanelUnplacedItems Create(IElementCreateInfo elementCreateInfo)
        {
            FrontPanelUnplacedItems instance = new FrontPanelUnplacedItems();
            instance.Init(elementCreateInfo);
            // The size mode is set after Init so that it takes effect once the parsed state has
            // been applied.
            instance.PanelSizeMode = PanelSizeMode.AutoGrow;
            return instance;
        }

        /// <summary>
        /// Element Localizable Content Service
        /// </summary>
        private static readonly ILocalizableContentService _localizableContentService = new ElementLocalizableContentService(
                                                                                                element => LocalizationHelpers.NotLocalized("Panel"));

        /// <summary>
        /// Query a service from a service
        /// </summary>
        /// <typeparam name="T">The service to query</typeparam>
        /// <returns>
        /// The service interface if successful, null if a service with that name
        /// does not exist.  Client should concern themselves with the interface methods
        /// to be called.
        /// </returns>
        public override QueryResult<T> QueryService<T>()
        {
            // The panel answers for any interface it implements itself before the shared services
            // are checked.
            if (this is T)
            {
                return new QueryResult<T>(this as T);
            }

            // The cast cannot yield null here, because T is exactly ILocalizableContentService.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }

            return base.QueryService<T>();
        }
    }
}
