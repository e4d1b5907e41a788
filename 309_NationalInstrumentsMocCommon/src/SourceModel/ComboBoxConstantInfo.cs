using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a piece of value and label information for ComboBox constants.
    /// </summary>
    /// <seealso cref="NationalInstruments.PanelCommon.SourceModel.SelectorConstantInfo" />
    /// <seealso cref="NationalInstruments.PanelCommon.SourceModel.IComboBoxSelectorInfoModel" />
    public class ComboBoxConstantInfo : SelectorConstantInfo, IComboBoxSelectorInfoModel
    {
        /// <summary>
        /// The XName of the element.
        /// </summary>
        private const string ElementName = "ComboBoxConstantInfo";

        /// <summary>
        /// See base class for details.
        /// </summary>
        public override XName XmlElementName
        {
            // This name must match the factory attribute on Create so that saved infos parse back
            // into this type.
            get { return XName.Get(ElementName, "http://www.vendor.example/MocCommon"); }
        }

        #region IXmlFactory
        /// <summary>
        /// Creation method for use with the parser.
        /// </summary>
        /// <param name="elementCreateInfo">the create info used to do initialization.</param>
        /// <returns>A new ComboBoxConstantInfo.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static ComboBoxConstantInfo Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ComboBoxConstantInfo info = new ComboBoxConstantInfo();
            info.Initialize(elementCreateInfo);
            return info;
        }
        #endregion

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(NationalInstruments.SourceModel.ISearchable))
            {
                // The base service is reused when one exists. A default service is created only
                // when the base returns none.
                ISearchable service = base.QueryService<NationalInstruments.SourceModel.ISearchable>().FirstOrDefault();
                if (service == null)
                {
                    service = new DefaultSearchableService(this);
                }

                // Marking this non-searchable hides combo box entries from search, including a
                // service that came from the base class.
                service.Searchable = false;
                return new QueryResult<T>(service as T);
            }

            return base.QueryService<T>();
        }
    }
}
