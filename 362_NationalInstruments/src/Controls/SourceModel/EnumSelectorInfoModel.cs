using System;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The model representation of an Enum Selector Info Control.
    /// </summary>
    public class EnumSelectorInfoModel : SelectorInfoModel, IEnumSelectorInfoModel
    {
        /// <summary>
        /// Name of the selector.
        /// </summary>
        private const string EnumSelectorInfoName = "EnumSelectorInfo";

        #region Constructor
        /// <summary>
        /// Runs once for the type: turns on DisablePropertyEscaping for DisplayValue on enum
        /// selectors only, as the helper below writes its own escape prefix.
        /// </summary>
        static EnumSelectorInfoModel()
        {
            DisplayValueSymbol.OverrideMetadataAttributes(PropertySymbolAttributes.None,
                                                          PropertySymbolAttributes.DisablePropertyEscaping, typeof(EnumSelectorInfoModel));
        }

        /// <summary>
        /// Constructs a new instance of <see cref="EnumSelectorInfoModel"/>.
        /// </summary>
        protected EnumSelectorInfoModel() 
        {
        }
        #endregion

		#region XmlElementName

		/// <summary>
		/// Gets the <see cref="XName" /> that identifies this element in the XML representation of a panel.
		/// </summary>
		/// <returns>The XName that identifies this element in the XML representation of a panel.</returns>
		public override XName XmlElementName
		{
			get { return XName.Get(EnumSelectorInfoName, "http://www.ni.com/Controls.LabVIEW.Design"); }
		}
		#endregion

		#region Create
		/// <summary>
		/// Creates a new instance of the <see cref="EnumSelectorInfoModel"/> element.
		/// </summary>
		/// <param name="info">information about the element being created.</param>
		/// <returns>The element.</returns>
		[XmlParserFactoryMethod(EnumSelectorInfoName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static EnumSelectorInfoModel Create(IElementCreateInfo info)
        {
			var pc = new EnumSelectorInfoModel();
			pc.Init(info);
			return pc;
        }
        #endregion
        #region DefaultValue
        /// <summary>
        /// This is the per symbol access to the property symbol's default value,
        /// so if any symbol has a dynamic default value, you can implement that 
        /// here by checking the symbol's identifier.
        /// </summary>
        /// <param name="identifier">The identifier symbol for the property.</param>
        /// <returns>The default value for the property.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueTypeName:
                    // Enum selectors default to a UInt16 value type, so the default value is boxed
                    // as ushort; a plain int 0 would not match the declared type.
                    return PFTypes.UInt16;
                case ValueName:
                    return (ushort)0;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion

        /// <summary>
        /// XamlGenerationHelper for the Enum Selector Info Model
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new EnumSelectorInfoXamlHelper();
            }
        }

        #region XamlGenerationHelper
        /// <summary>
        /// Helper for XAML generation for EnumSelector Info Model.
        /// </summary>
        public class EnumSelectorInfoXamlHelper : SelectorInfoXamlHelper
        {
            #region VisitProperty
            /// <summary>
            /// Overriden to be able to place "{}" at the beginning of a DisplayValue to 
            /// prevent Xml Attribute trim.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="propertySymbol">The property symbol.</param>
            /// <param name="propertyValue">The property value.</param>
            /// <param name="uiElement">Type less xaml element.</param>
            /// <param name="context">Xaml generation context.</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol,
                                               PropertyExpression propertyValue, TypelessXamlElement uiElement,
                                               XamlGenerationContext context)
            {
                // Properties of any model that is not an EnumSelectorInfoModel are dropped here,
                // not even passed to the base helper.
                if (model is EnumSelectorInfoModel)
                {
                    if (propertySymbol.Name == SelectorInfoModel.DisplayValueSymbol.Name)
                    {
                        var displayValueAttribute = AttributeName(model, propertySymbol);
                        var propertyInfo = (propertyValue.CurrentValue).ToString();
                        // A leading "{}" is the XAML escape sequence that stops a value starting
                        // with "{" from being read as a markup extension, and per the summary it
                        // also keeps the attribute from being trimmed. For example "A" becomes
                        // "{}A".
                        propertyInfo = propertyInfo.Insert(0, "{}");
                        uiElement.AttributePropertyValues.Add(displayValueAttribute, propertyInfo);
                    }
                    else
                    {
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
