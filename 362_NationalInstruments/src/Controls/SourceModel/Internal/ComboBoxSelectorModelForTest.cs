using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    /// <summary>
    /// Class ComboBoxSelectorModelForTest is a subclass of <see cref="ComboBoxSelectorModel"/> that is used for Test
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.SourceModel.ComboBoxSelectorModel" />
    internal class ComboBoxSelectorModelForTest : ComboBoxSelectorModel
    {
        #region Constructor

        /// <summary>
        /// This name is used by both the factory attribute and XmlElementName, so a saved element
        /// comes back as the test type.
        /// </summary>
        private const string ComboboxModelName = "ComboboxSelectorForTest";

        /// <summary>
        /// Creates a ComboBoxSelectorModeForTest.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns> ComboBoxSelectorModeForTest.</returns>
        [XmlParserFactoryMethod(ComboboxModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static ComboBoxSelectorModelForTest Create(IElementCreateInfo info)
        {
            ComboBoxSelectorModelForTest model = new ComboBoxSelectorModelForTest();
            model.Init(info);
            return model;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the XML element of this ComboBoxSelectorModelForTest.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ComboboxModelName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Gets the XAML generation helper associated with this ComboBoxSelectorModelForTest.
        /// </summary>
        /// <value>The XAML generation helper.</value>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new ComboBoxXamlHelperForTest(); }
        }
        #endregion

        #region Nested type: ComboBoxXamlHelperForTest

        /// <summary>
        /// Class ComboBoxXamlHelperForTest is a subclass of <see cref="ComboBoxSelectorXamlHelper" /> that contains all logic for generating control specific XAML for the
        /// <see cref="ComboBoxSelectorModel" />.  Also has the properties defined that are specific to the control specific for test only
        /// </summary>
        /// <seealso cref="NationalInstruments.Controls.SourceModel.ComboBoxSelectorXamlHelper" />
        private class ComboBoxXamlHelperForTest : ComboBoxSelectorXamlHelper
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
                // The automation properties are added after the base data, so test automation can
                // find the control.
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }
        #endregion
    }
}
