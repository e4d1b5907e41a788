using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using static NationalInstruments.SourceModel.ElementLocalizableContentService;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Groups unplaced items in a diagram.
    /// </summary>
    /// <remarks>
    /// This class facilitates unplaced items adhering to snippet and clipboard rules.
    /// </remarks>
    public class DiagramUnplacedItems : Diagram, IUnplacedItems
    {
        private const string ElementName = "DiagramUnplacedItems";

        /// <inheritdoc />
        /// <remarks>
        ///  This method overrides the approach from the base class of using the splitChain and instead uses the base type to prevent issues with
        ///  the default implementation returning StaticBinding for any type that doesn't have a physical C# class.
        /// </remarks>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Method used by parser to create this item from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>Element of this type.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static DiagramUnplacedItems Create(IElementCreateInfo elementCreateInfo)
        {
            var model = new DiagramUnplacedItems();
            model.Initialize(elementCreateInfo);
            return model;
        }

        /// <summary>
        /// The localizable content key is the base type's name, so these items share localized
        /// content with their base diagram type.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService = new ElementLocalizableContentService(e => e.GetType().BaseType.Name);

        /// <summary>
        /// Populates the query result.
        /// </summary>
        /// <typeparam name="T">Any type</typeparam>
        /// <returns>A service.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Only ILocalizableContentService is replaced; every other service query falls through
            // to the base diagram.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }

            return base.QueryService<T>();
        }
    }
}
