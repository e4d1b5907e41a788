using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base source model for NumericPointers that are linear.
    /// </summary>
    public abstract class LinearNumericPointerModel : NumericPointerModel
    {
        /// <summary>
        /// Name of the Orientation property.
        /// </summary>
        public const string OrientationName = "Orientation";

        /// <summary>
        /// Name of the Fill property.
        /// </summary>
        public const string FillName = "Fill";

        /// <summary>
        /// Name of the IsInverted property.
        /// </summary>
        public const string IsInvertedName = "IsInverted";

        /// <summary>
        /// Symbol for the Fill brush.
        /// </summary>
        public static readonly PropertySymbol FillSymbol = UIModel.ExposePropertySymbol<LinearNumericPointerModel>(FillName, null, SMBrushPropertyExpressionSerializer.StaticInstance)
            .WithOverridableMetadata();

        /// <summary>
        /// Symbol for the Orientation property.
        /// </summary>
        public static readonly PropertySymbol OrientationSymbol = UIModel.ExposePropertySymbol<LinearNumericPointerModel>(OrientationName, SMOrientation.Horizontal);
        /// <summary>
        /// Symbol for the IsInverted property.
        /// </summary>
        public static readonly PropertySymbol IsInvertedSymbol = UIModel.ExposePropertySymbol<LinearNumericPointerModel>(IsInvertedName, false);

        /// <summary>
        /// The key to use to define a brush in a style.
        /// </summary>
        public const string FillBrushKey = "brush01";

        /// <summary>
        /// Only read when building the vertical label formatter, where it picks the side that gets
        /// padding.
        /// </summary>
        internal RelativeLocation ScaleLocation { get; set; }

        #region Public Properties

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults must match the ones given to OrientationSymbol and IsInvertedSymbol.
            // Fill has no case here, so its default comes from the base.
            switch (identifier.Name)
            {
                case OrientationName:
                    return SMOrientation.Horizontal;
                case IsInvertedName:
                    return false;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Every name exposed by this class needs a type here. Unknown names go to the base.
            switch (identifier.Name)
            {
                case OrientationName:
                    return typeof(SMOrientation);
                case FillName:
                    return typeof(SMBrush);
                case IsInvertedName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        #endregion

        #region Public Source Model Accessors

        /// <summary>
        /// Gets or sets the orientation of the Linear NumericPointer.
        /// </summary>
        public SMOrientation Orientation
        {
            get { return this.ImmediateValueOrDefault<SMOrientation>(OrientationSymbol); }
            set
            {
                SetOrReplaceImmediateValue(OrientationSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the Fill brush of the Linear NumericPointer.
        /// </summary>
        public SMBrush Fill
        {
            get { return this.ImmediateValueOrDefault<SMBrush>(FillSymbol); }
            set
            {
                SetOrReplaceImmediateValue(FillSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the Linear NumericPointer is inverted.
        /// </summary>
        public bool IsInverted
        {
            get { return this.ImmediateValueOrDefault<bool>(IsInvertedSymbol); }
            set
            {
                SetOrReplaceImmediateValue(IsInvertedSymbol, value);
            }
        }
        #endregion

        /// <summary>
        /// Base Xaml helper for Linear NumericPointers.
        /// </summary>
        public abstract class LinearNumericPointerXamlHelper : NumericPointerModel.NumericPointerXamlHelper
        {
            /// <inheritdoc/>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // All three properties serialize under their plain property name.
                    case OrientationName:
                    case FillName:
                    case IsInvertedName:
                        return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc/>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case FillName:
                        {
                            // The theme colour and its brushes are written under FillBrushKey
                            // before the base visit writes the Fill attribute. CurrentValue must
                            // be an SMBrush or null, or the cast throws.
                            NationalInstruments.PanelCommon.SourceModel.ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(FillBrushKey, (SMBrush) propertyValue.CurrentValue, uiElement, context);
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        }
                        break;
                    case OrientationName:
                        // Only a vertical orientation adds the label presenter. A horizontal one
                        // just takes the base visit.
                        if (((SMOrientation)propertyValue.CurrentValue) == SMOrientation.Vertical)
                        {
                            // This assumes the model is a NumericPointerModel; any other model
                            // type makes the cast throw.
                            CreateOrSetLabelPresenter(model, uiElement, ((NumericPointerModel)model).LabelPresenter);
                        }
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc/>
            protected override void SetLabelPresenterProperty(UIModel model, TypelessXamlElement element, string presenter)
            {
                var uiModel = (LinearNumericPointerModel)model;
                // Horizontal pointers keep the base presenter handling.
                if (uiModel.Orientation == SMOrientation.Vertical)
                {
                    // If the labelPresenter is set as the default value or empty, set it to the new default.
                    // This allows us to change the default presenter without first opening the LV Designer. Putting a specific presenter
                    // will result in an unchanged serialization, so the default would still need to change if the defaults change.
                    var nameInScope = new NameWithNamespace("RangeLabeledDivisions.LabelPresenter", element.ParsedType.Namespace);
                    TypelessXamlElement valueFormatterElement;
                    // The formatter is built only when the element has no
                    // RangeLabeledDivisions.LabelPresenter yet. An existing one is left as is, so
                    // its presenter and padding are not reapplied here.
                    if (!element.TryGetNamedElementValue(nameInScope.Name, out valueFormatterElement))
                    {
                        // An empty LabelPresenter is replaced by the LV prefix plus the default
                        // suffix. Any non-empty presenter is used verbatim.
                        string presenterToUse = uiModel.LabelPresenter.IsEmpty() ? Controls.Converters.ValueFormatterConverter.LVFormatterPrefix + Converters.ValueFormatterConverter.DefaultLVFormatterSuffix : uiModel.LabelPresenter;
                        valueFormatterElement = ValueExpression.GenerateValueFormatter(model, presenterToUse);
                        // The 4-unit padding goes on the scale side. A Far (right) scale gives Right =
                        // 4, and every other ScaleLocation value gives Left = 4.
                        Thickness padding = uiModel.ScaleLocation == RelativeLocation.Far ?
                            new Thickness { Right = 4 } :
                            new Thickness { Left = 4 };

                        valueFormatterElement.AttributePropertyValues.Add("Padding", padding);
                        element.ElementPropertyValues.Add(nameInScope, valueFormatterElement);
                    }
                }
                else
                {
                    base.SetLabelPresenterProperty(model, element, presenter);
                }
            }
        }
    }
}
