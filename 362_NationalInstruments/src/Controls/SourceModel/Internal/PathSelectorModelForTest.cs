/*
 * Test-only variant of the path selector model with its own XML element name, whose generated XAML
 * also carries an AutomationProperties.Name attribute. Create is the registered parser factory for
 * that element, so deserializing it builds and initializes this type.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    internal class PathSelectorModelForTest : PathSelectorModel
    {
        /// <summary>
        /// This name and namespace must match XmlElementName for saved files to load back as this
        /// type.
        /// </summary>
        [XmlParserFactoryMethod(PathSelectorName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new PathSelectorModelForTest Create(IElementCreateInfo info)
        {
            var model = new PathSelectorModelForTest();
            model.Init(info);
            return model;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(PathSelectorName, "http://www.ni.com/Controls.LabVIEW.Design");
            }
        }

        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Each access returns a new helper.
                return new PathSelectorXamlHelperForTest();
            }
        }

        private class PathSelectorXamlHelperForTest : PathSelectorXamlHelper
        {
            public override void GenerateAdditionalData(
                UIModel model,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // Base generation runs first, and then the automation name is added.
                base.GenerateAdditionalData(model, uiElement, context);
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }

        private const string PathSelectorName = "PathSelectorForTest";
    }
}
