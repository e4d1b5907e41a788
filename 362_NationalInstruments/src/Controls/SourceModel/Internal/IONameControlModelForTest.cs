/*
 * Test-only variant of the I/O name control model that is stored under its own XML element and
 * adds an AutomationProperties.Name attribute to its generated XAML. Create is registered as the
 * parser factory for that element, so loading the element builds this type and initializes it from
 * the create info.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    internal class IONameControlModelForTest : IONameControlModel
    {
        /// <summary>
        /// The element name and namespace here must match XmlElementName, or saved files will not
        /// load back into this type.
        /// </summary>
        [XmlParserFactoryMethod(IONameControlName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new IONameControlModelForTest Create(IElementCreateInfo info)
        {
            var model = new IONameControlModelForTest();
            model.Init(info);
            return model;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(IONameControlName, "http://www.ni.com/Controls.LabVIEW.Design");
            }
        }

        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Each access returns a new helper instance.
                return new IONameControlXamlHelperForTest();
            }
        }

        private class IONameControlXamlHelperForTest: IONameControlXamlGenerationHelper
        {
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // The base data is generated first, then the automation name is added.
                base.GenerateAdditionalData(model, uiElement, context);
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }

        private const string IONameControlName = "IONameControlForTest";
    }
}
