/*
 * Test-only variant of the numeric text box model that is saved under its own XML element and
 * writes an AutomationProperties.Name attribute into its generated XAML. The parser factory builds
 * and initializes this type whenever that element is read, and the XAML helper wraps the base
 * numeric helper for this model.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    internal class NumericTextBoxModelForTest : NumericTextBoxModel
    {
        /// <summary>
        /// The element name and namespace must stay in sync with XmlElementName so that files
        /// round-trip.
        /// </summary>
        [XmlParserFactoryMethod(NumericTextName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new NumericTextBoxModelForTest Create(IElementCreateInfo info)
        {
            var model = new NumericTextBoxModelForTest();
            model.Init(info);
            return model;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(NumericTextName, "http://www.ni.com/Controls.LabVIEW.Design");
            }
        }

        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // The helper is handed this model, and each access returns a new instance.
                return new NumericTextBoxXamlHelperForTest( this);
            }
        }

        private class NumericTextBoxXamlHelperForTest : NumericTextBoxXamlHelper
        {
            public NumericTextBoxXamlHelperForTest( NumericTextBoxModelForTest model)
                : base(model)
            {
            }

            public override void GenerateAdditionalData(
                UIModel model,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // The base attributes are generated before the automation name is appended.
                base.GenerateAdditionalData(model, uiElement, context);
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }

        private const string NumericTextName = "NumericTextForTest";
    }
}
