using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    /// <summary>
    /// A model for test Ring control. This model has AutomationProperties.Name attribute generated in its XAML.
    /// </summary>
    /// <remarks>
    /// This class is meant only for use in automated tests. It should not be used directly in the UI or returned by any public methods.
    /// </remarks>
    internal class RingSelectorModelForTest : RingSelectorModel
    {
        /// <summary>
        /// The element name and namespace here and in XmlElementName must stay identical, or a
        /// saved test ring would be read back as a different type or not at all.
        /// </summary>
        [XmlParserFactoryMethod(RingModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new RingSelectorModelForTest Create(IElementCreateInfo info)
        {
            var model = new RingSelectorModelForTest();
            model.Init(info);
            return model;
        }

        /// <summary>
        /// Gets the XML tag name for serialization/deserialization purposes.
        /// </summary>
        public override XName XmlElementName
        {
            // The test name keeps this control distinct from the ordinary ring in saved files.
            get { return XName.Get(RingModelName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Gets XAML generation object.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper bound to this model is made on each access.
            get { return new RingXamlHelperForTest(this); }
        }

        /// <summary>
        /// XamlGenerationHelper for RingSelectorModelForTest.
        /// </summary>
        private class RingXamlHelperForTest : RingXamlHelper
        {
            public RingXamlHelperForTest(RingSelectorModelForTest model)
                : base(model)
            {
            }

            /// <summary>
            /// Override necessary to add the automation names.
            /// </summary>
            public override void GenerateAdditionalData(
                UIModel model,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // Base generation runs first so the ring's normal markup is complete before the
                // automation name attribute is added.
                base.GenerateAdditionalData(model, uiElement, context);
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
        }

        private const string RingModelName = "RingSelectorForTest";
    }
}
