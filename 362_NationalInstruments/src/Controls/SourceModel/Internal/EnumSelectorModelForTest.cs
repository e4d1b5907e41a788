using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    /// <summary>
    /// Class EnumSelectorModelForTest is a subclass of <see cref="EnumSelectorModel"/> for testing.
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.SourceModel.EnumSelectorModel" />
    internal class EnumSelectorModelForTest : EnumSelectorModel
    {
        #region Constructor

        /// <summary>
        /// This name must match the factory attribute and XmlElementName for the element to
        /// round-trip.
        /// </summary>
        private const string EnumModelName = "EnumSelectorForTest";

        /// <summary>
        /// Creates an enum selector model for test.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns> EnumSelectorModelForTest.</returns>
        [XmlParserFactoryMethod(EnumModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static EnumSelectorModelForTest Create(IElementCreateInfo info)
        {
            EnumSelectorModelForTest model = new EnumSelectorModelForTest();
            model.Init(info);
            return model;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the XML element of EnumSelectorModelForTest.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(EnumModelName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Gets the XAML generation helper associated with this EnumSelectorModelForTest.
        /// </summary>
        /// <value>The XAML generation helper.</value>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new LVSelectorXamlHelperForTest(); }
        }
        #endregion

        #region Nested type: LVSelectorXamlHelperForTest

        /// <summary>
        /// Class LVSelectorXamlHelperForTest is a subclass of <see cref="LVSelectorModel.LVSelectorXamlHelper" /> that contains all logic for generating control specific XAML for
        /// the <see cref="EnumSelectorModel" />.  Also has the properties defined that are specific to the control specific for test only
        /// </summary>
        private class LVSelectorXamlHelperForTest : LVSelectorModel.LVSelectorXamlHelper
        {
            /// <summary>
            /// Generates additional data like proxy property type descriptors etc. for the specified model in the specified XAML element.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="uiElement">The UI XAML element.</param>
            /// <param name="context">The generation context.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // The same automation properties are added here as on the other test models.
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }
        #endregion
    }
}
