using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    /// <summary>
    /// Class BooleanLEDModelForTest is a subclass of <see cref="BooleanLEDModel"/> that is used for Test
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.SourceModel.BooleanLEDModel" />
    internal class BooleanLEDModelForTest : BooleanLEDModel
    {
        #region constructor

        /// <summary>
        /// The factory attribute and XmlElementName both use this name, so saved test LEDs read
        /// back as this type.
        /// </summary>
        private const string LEDName = "LEDForTest";

        /// <summary>
        /// Creates a boolean led.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns>BooleanLEDModel.</returns>
        [XmlParserFactoryMethod(LEDName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static BooleanLEDModelForTest Create(IElementCreateInfo info)
        {
            BooleanLEDModelForTest model = new BooleanLEDModelForTest();
            model.Init(info);
            return model;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the XML element of this boolean led.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(LEDName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Gets the XAML generation helper associated with this boolean led.
        /// </summary>
        /// <value>The XAML generation helper.</value>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // The current Shape is passed to the helper when the property is read, so each access
            // reflects the model's present shape.
            get { return new BooleanLedXamlHelperForTest(Shape); }
        }
        #endregion
        #region Nested type: BooleanLedXamlHelperForTest

        /// <summary>
        /// Class BooleanLedXamlHelperForTest is a subclass of <see cref="BooleanLEDModel.BooleanLedXamlHelper" /> that contains all logic for generating control specific XAML for
        /// the <see cref="BooleanLEDModel" />.
        /// </summary>
        /// <seealso cref="NationalInstruments.Controls.SourceModel.BooleanLEDModel.BooleanLedXamlHelper" />
        private class BooleanLedXamlHelperForTest : BooleanLEDModel.BooleanLedXamlHelper
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="BooleanLedXamlHelperForTest" /> class.
            /// </summary>
            /// <param name="ledShape">The shape of the LED.</param>
            public BooleanLedXamlHelperForTest(LEDShape ledShape)
                : base(ledShape)
            {
            }
            #endregion

            #region Overriden methods

            /// <summary>
            /// Generates additional data like proxy property type descriptors etc. for the specified model in the specified XAML element.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="uiElement">The UI XAML element.</param>
            /// <param name="context">The generation context.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // The base data is generated first, then automation properties are added for
                // tests.
                TestModelsXamlGenerationHelper.GenerateAutomationProperties(model, uiElement);
            }
            #endregion
        }
        #endregion
    }
}
