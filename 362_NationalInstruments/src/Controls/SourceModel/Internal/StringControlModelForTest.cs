/*
 * Test-only variant of the string control model that persists under a separate XML element and
 * adds AutomationProperties.Name to its generated XAML. The registered parser factory builds and
 * initializes this type whenever that element is read.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    internal class StringControlModelForTest : StringControlModel
    {
        /// <summary>
        /// Keep this in sync with XmlElementName, or saved elements will not parse back into this
        /// type.
        /// </summary>
        [XmlParserFactoryMethod(StringControlName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new StringControlModelForTest Create(IElementCreateInfo info)
        {
            var model = new StringControlModelForTest();
            model.Init(info);
            return model;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(StringControlName, "http://www.ni.com/Controls.LabVIEW.Design");
            }
        }

        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Each access creates a new helper instance.
                return new StringControlXamlHelperForTest();
            }
        }

        private class StringControlXamlHelperForTest : StringControlXamlHelper
        {
            public override void GenerateAdditionalData(
                UIModel model,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // The base data is written first, and then the automation name is appended.
                base.GenerateAdditionalData(model, uiElement, context);
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }

        private const string StringControlName = "StringControlForTest";
    }
}
