/*
 * Defines the source-model element for grid lines, with two properties, visibility and color,
 * stored as values on the model and keyed by static property symbols. Create is registered with
 * the XML parser for the GridLines name in the Controls.LabVIEW.Design namespace. It builds an
 * instance and initializes it from the parse info, and XmlElementName gives the same name back for
 * writing. DefaultValue and GetPropertyType pick their answer by symbol name and pass every other
 * symbol to the base class. One shared nested helper drives XAML generation: it targets the
 * GridLines control without skins and writes Visibility as a plain attribute, leaving other
 * properties to the base helper.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources;
    /// <summary>
    /// This model represents the <see cref="GridLines" />.
    /// </summary>
    public class GridLinesModel : UIModel, IXamlGenerable
    {
        /// <summary>
        /// <see cref="GridLinesName"/> property name.
        /// </summary>
        public const string GridLinesName = "GridLines";

        /// <summary>
        /// <see cref="Visibility"/> property name.
        /// </summary>
        public const string VisibilityName = "Visibility";

        /// <summary>
        /// Property symbol for Visibility property.
        /// </summary>
        public static readonly PropertySymbol VisibilitySymbol = ExposePropertySymbol<GridLinesModel>(VisibilityName, SMVisibility.Visible);

        /// <summary>
        /// Property symbol for Color property.
        /// </summary>
        public static readonly PropertySymbol ColorSymbol = ExposePropertySymbol<GridLinesModel>("Color", new SMColor(64, 0, 0, 176));

        /// <summary>
        /// Gets the visibility of the grid lines.
        /// </summary>
        public SMVisibility Visibility
        {
            get { return ImmediateValueOrDefault<SMVisibility>(VisibilitySymbol); }
            // Both properties go through the static symbols declared above, so the names matched
            // in DefaultValue, GetPropertyType and the XAML helper must equal the strings given to
            // ExposePropertySymbol.
            set { SetOrReplaceImmediateValue(VisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets the color of the grid lines.
        /// </summary>
        public SMColor Color
        {
            get { return ImmediateValueOrDefault<SMColor>(ColorSymbol); }
            set { SetOrReplaceImmediateValue(ColorSymbol, value); }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // This name and namespace match those in the XmlParserFactoryMethod attribute on
            // Create, so the two must be changed together.
            get { return XName.Get(GridLinesName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// One helper instance serves every GridLinesModel, and each of its methods receives the
        /// model as an argument.
        /// </summary>
        private static GridLinesXamlGenerationHelper _xamlGenerator = new GridLinesXamlGenerationHelper();

        /// <summary>
        /// Creates a instance of <see cref="GridLinesModel"/>.
        /// </summary>
        /// <param name="info"><see cref="IElementCreateInfo"/>.</param>
        /// <returns><see cref="GridLinesModel"/>.</returns>
        [XmlParserFactoryMethod(GridLinesName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static GridLinesModel Create(IElementCreateInfo info)
        {
            // The constructor is protected and does nothing, so Init must run afterwards to apply
            // the parse info before the model is returned.
            var gridLines = new GridLinesModel();
            gridLines.Init(info);
            return gridLines;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridLinesModel"/> class.
        /// </summary>
        protected GridLinesModel()
        {
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Cases match on the symbol's name string rather than on the symbol object.
            switch (identifier.Name)
            {
                case VisibilityName:
                    // This mirrors the default passed to ExposePropertySymbol for
                    // VisibilitySymbol, so the two should stay equal.
                    return SMVisibility.Visible;
                default:
                    // Color has no case here, so its default comes from the base implementation.
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case VisibilityName:
                    return typeof(SMVisibility);
                // This literal must equal the name used when ColorSymbol was exposed, because no
                // constant exists for it.
                case "Color":
                    return typeof(SMColor);
                default:
                    // Other properties defer to the base class for their type.
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Wraps the base documentation and replaces only its display name with the localized
            // resource string.
            return new Documentation(base.CreateDocumentation())
            {
                Name = Resources.LocalizedStrings.GridLinesModel_Name,
            };
        }

        /// <inheritdoc />
        public XamlGenerationHelper XamlGenerationHelper
        {
            get { return _xamlGenerator; }
        }

        private class GridLinesXamlGenerationHelper : PanelControlXamlGenerationHelper
        {
            /// <inheritdoc />
            public override Type ControlType
            {
                // Generated XAML creates a GridLines control for this model.
                get { return typeof(GridLines); }
            }

            /// <inheritdoc />
            public override bool HasSkins
            {
                // Grid lines report no skins when their markup is generated.
                get { return false; }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case VisibilityName:
                        // Visibility uses the attribute name derived directly from the symbol
                        // rather than any naming the base helper would apply.
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case VisibilityName:
                        // Writes the expression's current value as an attribute, not the
                        // expression itself, under the same name that AttributeName reports.
                        var attName = AttributeName(model, propertySymbol);
                        uiElement.AttributePropertyValues.Add(attName, propertyValue.CurrentValue);
                        break;
                    default:
                        // Color and all other properties are handled by the base helper.
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }
    }
}
