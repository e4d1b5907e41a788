using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents information about a ring constant (enum constant) that is unique to a specific ring (enum) element.
    /// </summary>
    public class RingConstantInfo : SelectorConstantInfo, IRingSelectorInfoModel
    {
        private const string ElementName = "RingConstantInfo";

        /// <summary>
        /// Parse the xml
        /// </summary>
        /// <param name="elementCreateInfo">The factory info</param>
        /// <returns>A new instance of the element type.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static RingConstantInfo Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser entry point; the create info is applied before the element is returned.
            var info = new RingConstantInfo();
            info.Initialize(elementCreateInfo);
            return info;
        }

        /// <summary>
        /// Returns the element name to use for serialization.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);
        

        /// <summary>
        /// Returns a service based on the specified service object type.
        /// <typeparamref name="T"/>
        /// </summary>
        /// <returns><see cref="NationalInstruments.Core.QueryResult"/></returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Localization uses this item's own DisplayValue and takes priority over the shared
            // selector service in the base class.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(new ElementLocalizableContentService(e => (string)DisplayValue) as T);
            }
            // Ring items are never searchable; the search is turned off even on the service the
            // base class provides.
            if (typeof(T) == typeof(ISearchable))
            {

                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                searchable.Searchable = false;
                return new QueryResult<T>(searchable as T);

            }

            return base.QueryService<T>();
        }


        #region Helper functions

        /// <summary>
        /// Gets the default value for the persisted access to that property.
        /// </summary>
        /// <param name="identifier">identifier</param>
        protected override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // Ring items default to Int32 with value 0, where the base class defaults to
                // String with an empty string.
                case ValueTypeName:
                    return SolvaNia.Int32;
                case ValueName:
                    return 0;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        #endregion
    }
}
