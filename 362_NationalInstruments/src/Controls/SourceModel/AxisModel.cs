using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// An abstract base class providing common augmentations for Axis-like classes
    /// </summary>
    public abstract class AxisModel : ScaleModel
    {
        /// <summary>
        /// Exposes the <see cref="PropertySymbol"/> for the coercable MajorGridLines property
        /// </summary>
        public static readonly PropertySymbol MajorGridLinesSymbol = UIModel.ExposePropertySymbol<AxisModel>(MajorGridLinesName, (object)null);

        /// <summary>
        /// Exposes the <see cref="PropertySymbol"/> for the MinorTickVisibility property
        /// </summary>
        public static readonly PropertySymbol MinorTickVisibilitySymbol = UIModel.ExposePropertySymbol<AxisModel>(MinorTickVisibilityName, SMVisibility.Visible);

        /// <summary>
        /// Exposes the <see cref="PropertySymbol"/> for the MinorGridLinesColor property
        /// </summary>
        public static readonly PropertySymbol MinorGridLinesColorSymbol = UIModel.ExposePropertySymbol<AxisModel>("MinorGridLinesColor", SMColors.Transparent);

        /// <summary>
        /// The name of grid lines for the source model
        /// </summary>
        public const string MajorGridLinesName = "MajorGridLines";

        /// <summary>
        /// The name of the MinorTickVisibility property
        /// </summary>
        public const string MinorTickVisibilityName = "MinorTickVisibility";

        /// <summary>
        /// Gets or sets the GridLinesModel
        /// </summary>
        public GridLinesModel MajorGridLines
        {
            // MajorGridLines is a child model rather than an immediate value, so it may be null
            // until EnsureMajorGridLines creates it.
            get { return ModelValueOrDefault<GridLinesModel>(MajorGridLinesSymbol); }
            set { SetModelValue(MajorGridLinesSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of minor ticks.
        /// <see cref="SMVisibility.Visible"/> for visible ticks.
        /// </summary>
        public SMVisibility MinorTickVisibility
        {
            get { return ImmediateValueOrDefault<SMVisibility>(MinorTickVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(MinorTickVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Minor Tick (grid and ticks) Color property
        /// </summary>
        public SMColor MinorGridLinesColor
        {
            get { return ImmediateValueOrDefault<SMColor>(MinorGridLinesColorSymbol); }
            set { SetOrReplaceImmediateValue(MinorGridLinesColorSymbol, value); }
        }

        /// <summary>
        /// Ensures that axis has <see cref="MajorGridLines"/> available. Returns it if so.
        /// </summary>
        /// <param name="info">An instance of <see cref="IElementCreateInfo"/> containing information
        /// about how this <see cref="GridLinesModel"/> is being created</param>
        /// <returns><see cref="GridLinesModel"/> representing <see cref="MajorGridLines"/> after the function has run</returns>
        public GridLinesModel EnsureMajorGridLines(IElementCreateInfo info)
        {
            // Creates the grid lines only when missing and stores them, so repeated calls return
            // the same instance.
            return MajorGridLines ?? (MajorGridLines = CreateMajorGridLines(info));
        }

        /// <summary>
        /// Creates a new grid lines for Axis.
        /// </summary>
        /// <param name="info">An instance of <see cref="IElementCreateInfo"/> containing information
        /// about how this <see cref="GridLinesModel"/> is created</param>
        /// <returns>An instance of <see cref="GridLinesModel"/> created for Axis</returns>
        protected virtual GridLinesModel CreateMajorGridLines(IElementCreateInfo info)
        {
            // When no create info is passed, the grid lines are created as a new element.
            return GridLinesModel.Create(info ?? ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Gets the property type of the specified symbol
        /// </summary>
        /// <param name="identifier">Property identifier</param>
        /// <returns>Property type</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case MajorGridLinesName:
                    return typeof(GridLinesModel);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Makes sure that MajorDivisions exist in source with LabelPresenter initialized.
        /// </summary>
        protected override void EnsureMajorDivisionsWithValuePresenter()
        {
            // The major divisions must exist before their label presenter can be read.
            EnsureMajorDivisions(null);
            if (MajorDivisions.LabelPresenter.IsNullOrDefault())
            {
                // A formatter is given only when none is set, so a user-chosen format is kept; for
                // example 12.3456789 shows as 12.34568.
                MajorDivisions.LabelPresenter = SMValueFormatter.GetFormatterFromInvariantString(
                    new GeneralValueFormatter("0.#####", "0.00E0").ToString());
            }
        }

        /// <summary>
        /// Base XAML generation helper for XAML generation for Axis view
        /// </summary>
        protected abstract class AxisXamlHelper : ScaleXamlHelper
        {
            /// <summary>
            /// Visits the property.
            /// </summary>
            /// <param name="model">The property owner.</param>
            /// <param name="propertySymbol">Property </param>
            /// <param name="propertyValue">Property value</param>
            /// <param name="uiElement">UI element</param>
            /// <param name="context">The XAML generation context. </param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // No properties are special here yet; every property goes to the scale helper.
                switch (propertySymbol.Name)
                {
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <summary>
            /// Visits the component.
            /// </summary>
            /// <param name="model">The data context.</param>
            /// <param name="component"> </param>
            /// <param name="uiElement">UI element</param>
            /// <param name="context">The XAML generation context.</param>
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var axisModel = (AxisModel)model;
                switch (component)
                {
                    case GridLinesModel gridLines:
                        var gridLinesName = new NameWithNamespace(MajorGridLinesName, uiElement.ParsedType.Namespace);
                        var majorGridlineValue = GenerateXamlForModel(component, context);
                        // The grid line colour from the model is written as the Stroke of the
                        // generated element, converted to a WPF Color.
                        majorGridlineValue.AttributePropertyValues.Add(new NameWithNamespace("Stroke", String.Empty), (Color)gridLines.Color);
                        uiElement.ElementPropertyValues.Add(gridLinesName, majorGridlineValue);
                        break;
                    default:
                        base.VisitComponent(model, component, uiElement, context);
                        break;
                }
            }

            /// <summary>
            /// Generates the additional information that must be stored in the XAML.
            /// </summary>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The base data is generated first, then the minor divisions and minor grid lines
                // are added to the same element.
                base.GenerateAdditionalData(model, uiElement, context);
                var owner = (AxisModel)model;

                var minorDivision = new TypelessXamlElement(new NameWithNamespace("RangeDivisions", XamlNamespaces.Presentation2009));
                var minorTickVisibility = Runtime.SMVisibilityConverter.ToVisibility(owner.MinorTickVisibility);
                minorDivision.AttributePropertyValues.Add(new NameWithNamespace("TickVisibility", String.Empty), minorTickVisibility);
                // Minor ticks take their brush from the scale colour, not from
                // MinorGridLinesColor, which only sets the minor grid line stroke.
                minorDivision.AttributePropertyValues.Add(new NameWithNamespace("TickBrush", String.Empty), (Color)owner.ScaleColor);
                var minorDivisionsTag = new NameWithNamespace("MinorDivisions", uiElement.ParsedType.Namespace);
                uiElement.ElementPropertyValues.Add(minorDivisionsTag, minorDivision);

                // Minor grid lines are always emitted, even when their colour is the Transparent
                // default.
                var minorGridLines = new TypelessXamlElement(new NameWithNamespace("GridLines", uiElement.ParsedType.Namespace));
                minorGridLines.AttributePropertyValues.Add(new NameWithNamespace("Stroke", String.Empty), (Color)owner.MinorGridLinesColor);
                var minorGridlinesTag = new NameWithNamespace("MinorGridLines", uiElement.ParsedType.Namespace);
                uiElement.ElementPropertyValues.Add(minorGridlinesTag, minorGridLines);
            }
        }
    }
}
