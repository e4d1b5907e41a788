using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NiLabViewControls = NationalInstruments.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model object for LV CheckBox.
    /// </summary>
    public class LVCheckBoxModel : BooleanControlModel, ITextAlignmentModel
    {

        #region Constants

        /// <summary>
        /// XML element name for this model; it must match the name in the XmlParserFactoryMethod
        /// attribute on Create, or saved files will not load back into this type.
        /// </summary>
        private const string LVCheckBoxName = "LVCheckBox";

        /// <summary>
        /// Namespace of the XML element; it pairs with LVCheckBoxName both in XmlElementName and in
        /// the parser factory registration.
        /// </summary>
        private const string ControlsDesignNamespace = FrontPanelNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// The name of the TextAlignment property.
        /// </summary>
        public const string TextAlignmentName = "TextAlignment";

        /// <summary>
        /// The name of the CheckMarkBrush property.
        /// </summary>
        public const string CheckMarkBrushName = "CheckMarkBrush";

        /// <summary>
        /// Theme brush keys used when generating markup. Renaming a key breaks the theme colour
        /// override for that part of the check box.
        /// </summary>
        internal const string CheckMarkBrushKey = "brush04";

        internal const string TrueBackgroundBrushKey = "brush01";
        internal const string FalseBackgroundBrushKey = "brush_false";

        #endregion

        #region TextAlignment Property

        /// <summary>
        /// TextAlignment symbol
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<LVCheckBoxModel>(TextAlignmentName, SMTextAlignment.Left);

        /// <summary>
        /// Gets or sets the TextAlignment
        /// </summary>
        public SMTextAlignment TextAlignment
        {
            // When no immediate value is stored, this returns the default registered with the
            // symbol, which is Left.
            get { return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol); }
            set { SetOrReplaceImmediateValue(TextAlignmentSymbol, value); }
        }

        #endregion

        #region CheckMarkBrush Property

        /// <summary>
        /// CheckMarkBrush symbol
        /// </summary>
        public static readonly PropertySymbol CheckMarkBrushSymbol = ExposePropertySymbol<LVCheckBoxModel>(CheckMarkBrushName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Gets or sets the CheckMarkBrush
        /// </summary>
        public SMBrush CheckMarkBrush
        {
            // The registered default is null, so a check box with no override reads null here and
            // the theme brush stays in effect.
            get { return ImmediateValueOrDefault<SMBrush>(CheckMarkBrushSymbol); }
            set { SetOrReplaceImmediateValue(CheckMarkBrushSymbol, value); }
        }
        #endregion

        /// <summary>
        /// Always true, so text alignment editing is offered for every check box.
        /// </summary>
        public bool SupportsTextAlignment
        {
            get { return true; }
        }

        /// <summary>
        /// LVCheckBoxModel class constructor
        /// </summary>
        protected LVCheckBoxModel()
        {
            // Set default size
            MinHeight = 16.0f;
            // These minimums must agree with DefaultValue below, which also reports 16. Otherwise
            // a value equal to the default could be treated as set, or the reverse.
            MinWidth = 16.0f;
        }

        #region UIModel Overrides

        /// <summary>
        /// Gets the name of the element that is used to represent the model in XML.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(LVCheckBoxName, ControlsDesignNamespace); }
        }

        /// <summary>
        /// Constructor used by the XmlSourceModelParser.
        /// </summary>
        [XmlParserFactoryMethod(LVCheckBoxName, ControlsDesignNamespace)]
        public static LVCheckBoxModel Create(IElementCreateInfo info)
        {
            // Init must run before the model is returned so the parsed element's properties are
            // applied to it.
            var model = new LVCheckBoxModel();
            model.Init(info);
            return model;
        }

        #endregion UIModel Overrides

        #region VisualModel Overrides

        /// <summary>
        /// Returns the default value for the identifier property.
        /// </summary>
        /// <param name="identifier">PropertyDescriptor whose default value is being retrieved.</param>
        /// <returns>The default value as an object.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // MinWidth and MinHeight report 16 to match the constructor. All other properties
            // defer to the base class.
            switch (identifier.Name)
            {
                case MinWidthName:
                case MinHeightName:
                    return 16.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Gets the Type of the identifier property.
        /// </summary>
        /// <param name="identifier">PropertyDescriptor whose type must be returned.</param>
        /// <returns>Type of the property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // TextAlignment is declared here because the base class does not know this property.
            switch (identifier.Name)
            {
                case TextAlignmentName:
                    return typeof(SMTextAlignment);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Gives the control parts. For helping portions like user to identify individual parts of the control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // Parts a user can restyle. Only the content placeholder may be moved and resized;
                // the other images keep their layout.
                return new[] { new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(BooleanRenderProperties.TrueImageProperty, LocalizedStrings.BooleanRenderProperties_TrueImageName), 
                    new PartInformation(BooleanRenderProperties.FalseImageProperty, LocalizedStrings.BooleanRenderProperties_FalseImageName), 
                    new PartInformation(BooleanRenderProperties.IndeterminateImageProperty, LocalizedStrings.BooleanRenderProperties_IndeterminateImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.Resizable|PartBehaviors.Positionable)
                        };
            }
        }

        #endregion

        #region IModel Overrides

        /// <summary>
        /// A more refined version of IModelWriter.IsSet()
        /// that accounts for backwards compatibility.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "symbol",
            Justification = "There are times when the model will be queried for symbols it doesn't contain")]
        public override bool IsSet(PropertySymbol symbol)
        {
            // IsMomentary never counts as set, so it is not written out for a check box, whatever
            // value it holds.
            return symbol.Name != IsMomentaryName && base.IsSet(symbol);
        }

        #endregion

        #region SourceModel.xamlgenerationhelper Overrides

        /// <summary>
        /// Identifies the Proxy class that is used for attribute querying
        /// </summary>
        public override string ProxyFactoryName
        {
            // Null means no proxy class is used for attribute querying.
            get { return null; }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new LVCheckBoxXamlHelper(); }
        }

        /// <summary>
        /// Method used to indicate if a property that was changed on a model should be transferred
        /// to other controls or if it should be ignored... For example IsMomentary should not
        /// be transferred when switching controls.  When this return false some properties that are
        /// not wanted can be "ignored"
        /// </summary>
        /// <param name="symbol">Model symbol.</param>
        /// <param name="valueToTransfer">PropertyExpression that was changed.</param>
        /// <param name="fromControl">The Model that was changed.</param>
        /// <returns>True or false indicating if this property should be used to modify other control types as well.</returns>
        public override bool ShouldTransferProperty(PropertySymbol symbol, PropertyExpression valueToTransfer, UIModel fromControl)
        {
            // IsMomentary is dropped when properties move to another control type, even when the
            // base class would transfer it.
            return base.ShouldTransferProperty(symbol, valueToTransfer, fromControl) && !ReferenceEquals(symbol, IsMomentarySymbol);
        }

        /// <inheritdoc />
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            // While the view sizes itself, width and height changes are marked as visual-only
            // transactions.
            if ((ReferenceEquals(identifier, HeightSymbol) || ReferenceEquals(identifier, WidthSymbol)) && ViewAutoSize)
                return TransactionHints.Visual;

            return base.TransactionHintsForSymbol(identifier, newValue);
        }

        /// <summary>
        /// Always true here. Derived models can override this to stop width and height being
        /// treated as visual-only.
        /// </summary>
        protected internal virtual bool ViewAutoSize
        {
            get { return true; }
        }

        /// <summary>
        /// LV CheckBox xaml generation helper.
        /// </summary>
        protected class LVCheckBoxXamlHelper : BooleanControlXamlHelper
        {
            /// <summary>
            /// Returns the control type of the generator.
            /// </summary>
            public override Type ControlType
            {
                // Runtime control type created from the generated markup.
                get { return typeof(LVCheckBox); }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // Returning null means width and height get no attribute, so the runtime check
                    // box sizes itself.
                    case "Width":
                    case "Height":
                        return null;
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Maps model properties to markup. The brush cases write theme colour overrides rather
            /// than plain attributes.
            /// </summary>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    // Placing default first does not change which case matches; the named cases
                    // below still take priority.
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                    // For the combined FCM and Design hints nothing is written. Otherwise it is
                    // written as IsHitTestVisible (inverted) when shown as error status, or as
                    // IsReadOnly.
                    case BooleanControlModel.IsReadOnlyName:
                        //Since IsReadOnly does not apply to design mode, it should not be taken care when coming from design mode.
                        if (context.Hints == (XamlGeneratingHints.FCM | XamlGeneratingHints.Design))
                            break;
                        if (LVCheckBoxThemeHelper.GetDisplayAsErrorStatus(model))
                        {
                            // In error-status display, a read-only value of true becomes
                            // IsHitTestVisible false, which blocks input.
                            uiElement.AttributePropertyValues.Add(new NameWithNamespace("IsHitTestVisible", String.Empty), !(bool)propertyValue.CurrentValue);
                        }
                        else
                        {
                            uiElement.AttributePropertyValues.Add(new NameWithNamespace("IsReadOnly", String.Empty), (bool)propertyValue.CurrentValue);
                        }
                        break;
                    // Alignment goes through an attached property rather than a direct attribute.
                    case (TextAlignmentName):
                        ((LVCheckBoxModel)model).SetAttachedTextAlignmentPropertyOnXaml(uiElement);
                        break;
                    case ("TrueBackground"):
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(TrueBackgroundBrushKey, (SMBrush)propertyValue.CurrentValue, uiElement, context);
                        break;
                    case ("FalseBackground"):
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(FalseBackgroundBrushKey, (SMBrush)propertyValue.CurrentValue, uiElement, context);
                        break;
                   case (CheckMarkBrushName):
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(CheckMarkBrushKey, (SMBrush)propertyValue.CurrentValue, uiElement, context);
                        break;
                        
                }
            }

            /// <summary>
            /// Base data is generated first; the error-status markup is then added on top of it.
            /// </summary>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                if (LVCheckBoxThemeHelper.GetDisplayAsErrorStatus(model))
                {
                    LVCheckBoxThemeHelper.GenerateXamlForErrorStatusDisplay(uiElement);
                }
            }
        }
        #endregion

        /// <summary>
        /// The HTML generator of the check box: names its element and JSON model kind (after the model's name, as the
        /// panel's other generators do); its properties are written through their symbols' generators.
        /// </summary>
        protected class LVCheckBoxModelHtmlGenerator : PanelControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niLVCheckBox";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-lv-check-box";
        }
    }
}
