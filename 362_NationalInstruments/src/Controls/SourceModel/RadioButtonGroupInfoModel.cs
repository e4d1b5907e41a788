using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary> RadioButtonGroupInfoModel is the container element which represents the child item model of
    /// the RadioButtonGroupModel. </summary>
    public class RadioButtonGroupInfoModel : EnumSelectorInfoModel
    {
        #region Constructors

        /// <summary>
        /// Name of the RadioButtonGroupInfo element.
        /// </summary>
        private const string RadioButtonGroupInfoName = "RadioButtonGroupInfo";

        static RadioButtonGroupInfoModel()
        {
            // DisplayValue on radio button items moves into the new default category.
            SelectorInfoModel.DisplayValueSymbol.OverrideMetadataAttributes(PropertySymbolAttributes.Nothing, PropertySymbolAttributes.NewDefaultCategory, typeof(RadioButtonGroupInfoModel));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected RadioButtonGroupInfoModel()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Gets the XML element name of the <see cref="RadioButtonGroupInfoModel"/>.
        /// </summary>
        public override XName XmlElementName => XName.Get(RadioButtonGroupInfoName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// Create an instance of the RadioButtonGroupInfoModel.
        /// </summary>
        /// <param name="info">The element create info.</param>
        [XmlParserFactoryMethod(RadioButtonGroupInfoName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static RadioButtonGroupInfoModel Create(IElementCreateInfo info)
        {
            // The protected constructor means instances come only from this factory, which also
            // runs Init.
            RadioButtonGroupInfoModel model = new RadioButtonGroupInfoModel();
            model.Init(info);

            return model;
        }
    }
}
