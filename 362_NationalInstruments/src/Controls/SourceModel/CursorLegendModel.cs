using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Cursor legend model
    /// </summary>
    public class CursorLegendModel : GraphLegendModel, ICursorLegendModel, IGraphFollowerModel
    {
        #region Fields
        /// <summary>
        /// Default width of cursor legend
        /// </summary>
        public static readonly float DefaultWidth = 251f;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        protected CursorLegendModel()
        {
            // The constructor sets a minimum height of 80. DefaultValue also reports 80 for
            // MinHeight, so the two must stay in step.
            MinHeight = 80;
        }

        /// <summary>
        /// The width is applied after base initialization so that the 251 default replaces any
        /// width the base sets.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            Width = DefaultWidth;
        }

        #endregion

        #region Symbols
        /// <summary>
        /// This element name and the namespace in XmlElementName must match the parser factory
        /// attribute on Create, or saved legends will not load.
        /// </summary>
        public const string CursorLegendName = "CursorLegend";

        /// <summary>
        /// Symbol for the CursorsSource property.
        /// </summary>
        public static readonly PropertySymbol CursorsSourceSymbol = ExposePropertySymbol<CursorLegendModel>(CursorsSourceName, (object)null);

        public const string CursorsSourceName = "CursorsSource";

        /// <summary>
        /// Symbol for DefaultCursorForeground property.
        /// </summary>
        public static readonly PropertySymbol DefaultCursorForegroundSymbol = ExposePropertySymbol<CursorLegendModel>(DefaultCursorForegroundName, serializer: SMBrushPropertyExpressionSerializer.StaticInstance);
        public const string DefaultCursorForegroundName = "DefaultCursorForeground";

        #region DefaultCursorValuePresenter
        /// <summary>
        /// Symbol for <see cref="DefaultCursorValuePresenter"/>.
        /// </summary>
        public static readonly PropertySymbol DefaultCursorValuePresenterSymbol = ExposePropertySymbol<CursorLegendModel>(DefaultCursorValuePresenterName, (object)null);

        /// <summary>
        /// Name for <see cref="DefaultCursorValuePresenter"/> property symbol.
        /// </summary>
        public const string DefaultCursorValuePresenterName = nameof(DefaultCursorValuePresenter);
        #endregion

        #region LegendHeaderVisibility
        /// <summary>
        /// Symbol for <see cref="LegendHeaderVisibility"/>.
        /// </summary>
        public static readonly PropertySymbol LegendHeaderVisibilitySymbol = ExposePropertySymbol<CursorLegendModel>(LegendHeaderVisibilityName, SMVisibility.Collapsed);

        /// <summary>
        /// Name for <see cref="LegendHeaderVisibility"/> property symbol.
        /// </summary>
        public const string LegendHeaderVisibilityName = nameof(LegendHeaderVisibility);
        #endregion

        #region NameHeaderName
        /// <summary>
        /// Symbol for <see cref="NameHeaderName"/>.
        /// </summary>
        public static readonly PropertySymbol NameHeaderNameSymbol = ExposePropertySymbol<CursorLegendModel>(NameHeaderNameName, "Cursors");

        /// <summary>
        /// Name for <see cref="NameHeaderName"/> property symbol.
        /// </summary>
        public const string NameHeaderNameName = nameof(NameHeaderName);
        #endregion

        #region XHeaderName
        /// <summary>
        /// Symbol for <see cref="XHeaderName"/>.
        /// </summary>
        public static readonly PropertySymbol XHeaderNameSymbol = ExposePropertySymbol<CursorLegendModel>(XHeaderNameName, "X");

        /// <summary>
        /// Name for <see cref="XHeaderName"/> property symbol.
        /// </summary>
        public const string XHeaderNameName = nameof(XHeaderName);
        #endregion

        #region YHeaderName
        /// <summary>
        /// Symbol for <see cref="YHeaderName"/>.
        /// </summary>
        public static readonly PropertySymbol YHeaderNameSymbol = ExposePropertySymbol<CursorLegendModel>(YHeaderNameName, "Y");

        /// <summary>
        /// Name for <see cref="YHeaderName"/> property symbol.
        /// </summary>
        public const string YHeaderNameName = nameof(YHeaderName);
        #endregion

        #region NameColumnWidth

        /// <summary>
        /// Column widths are doubles with defaults of 80 for the name column and 30 each for X and
        /// Y. GetPropertyType must report them as double to match.
        /// </summary>
        public static readonly PropertySymbol NameColumnWidthSymbol = ExposePropertySymbol<CursorLegendModel>(nameof(NameColumnWidth), 80d);

        #endregion

        #region XColumnWidth

        public static readonly PropertySymbol XColumnWidthSymbol = ExposePropertySymbol<CursorLegendModel>(nameof(XColumnWidth), 30d);

        #endregion

        #region YColumnWidth

        public static readonly PropertySymbol YColumnWidthSymbol = ExposePropertySymbol<CursorLegendModel>(nameof(YColumnWidth), 30d);

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the default cursor text foreground.
        /// </summary>
        public SMSolidColorBrush DefaultCursorForeground
        {
            get { return ImmediateValueOrDefault<SMSolidColorBrush>(DefaultCursorForegroundSymbol); }
            set { SetOrReplaceImmediateValue(DefaultCursorForegroundSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the default value presenter.
        /// </summary>
        public string DefaultCursorValuePresenter
        {
              get { return ImmediateValueOrDefault<string>(DefaultCursorValuePresenterSymbol); }
              set { SetOrReplaceImmediateValue(DefaultCursorValuePresenterSymbol, value); }
        }

        /// <summary>
        /// Gets or sets whether the legend header is visible.
        /// </summary>
        public SMVisibility LegendHeaderVisibility
        {
            get { return ImmediateValueOrDefault<SMVisibility>(LegendHeaderVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(LegendHeaderVisibilitySymbol, value); }
        }
    
        /// <summary>
        /// Gets or sets the name of the name column header.
        /// </summary>
        public string NameHeaderName
        {
            get { return ImmediateValueOrDefault<string>(NameHeaderNameSymbol); }
            set { SetOrReplaceImmediateValue(NameHeaderNameSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the name of the x-value column header.
        /// </summary>
        public string XHeaderName
        {
            get { return ImmediateValueOrDefault<string>(XHeaderNameSymbol); }
            set { SetOrReplaceImmediateValue(XHeaderNameSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the name of the y-value column header.
        /// </summary>
        public string YHeaderName
        {
            get { return ImmediateValueOrDefault<string>(YHeaderNameSymbol); }
            set { SetOrReplaceImmediateValue(YHeaderNameSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the width of the name column.
        /// </summary>
        public double NameColumnWidth
        {
            get { return ImmediateValueOrDefault<double>(NameColumnWidthSymbol); }
            set { SetOrReplaceImmediateValue(NameColumnWidthSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the width of the X column.
        /// </summary>
        public double XColumnWidth
        {
            get { return ImmediateValueOrDefault<double>(XColumnWidthSymbol); }
            set { SetOrReplaceImmediateValue(XColumnWidthSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the width of the Y column.
        /// </summary>
        public double YColumnWidth
        {
            get { return ImmediateValueOrDefault<double>(YColumnWidthSymbol); }
            set { SetOrReplaceImmediateValue(YColumnWidthSymbol, value); }
        }

        #endregion

        #region Model Overrides

        /// <summary>
        /// LegendHeaderVisibility is stored and reported as SMVisibility. Names not
        /// listed fall back to the base type lookup.
        /// </summary>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DefaultCursorForegroundName:
                    {
                        return typeof(SMSolidColorBrush);
                    }

                case DefaultCursorValuePresenterName:
                    {
                        return typeof(string);
                    }

                case LegendHeaderVisibilityName:
                    {
                        return typeof(SMVisibility);
                    }

                case NameHeaderNameName:
                    {
                        return typeof(string);
                    }

                case XHeaderNameName:
                    {
                        return typeof(string);
                    }

                case YHeaderNameName:
                    {
                        return typeof(string);
                    }

                case nameof(NameColumnWidth):
                    {
                        return typeof(double);
                    }

                case nameof(XColumnWidth):
                    {
                        return typeof(double);
                    }

                case nameof(YColumnWidth):
                    {
                        return typeof(double);
                    }

                default:
                    {
                        return base.GetPropertyType(identifier);
                    }
            }
        }

        /// <seealso cref="UIModel.DefaultValue"/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // MinHeight defaults to 80, given as a float.
            switch (identifier.Name)
            {
                case nameof(MinHeight):
                    {
                        return 80f;
                    }

                default:
                    {
                        return base.DefaultValue(identifier);
                    }
            }
        }

        /// <summary>
        /// Gets the XML element name used to persist the cursor legend.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(CursorLegendName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// True if the given symbol value was set and is not maintaining its default value
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public override bool IsSet(PropertySymbol symbol)
        {
            // Width counts as set whenever it differs from the base default width. The constructor
            // value of 251 is therefore persisted if that default is different.
            if (symbol.Name == nameof(Width))
            {
                return !(Width == (float) DefaultValue(VisualModel.WidthSymbol));
            }

            return base.IsSet(symbol);
        }
        #endregion

        #region Creation

        [XmlParserFactoryMethod(CursorLegendName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static CursorLegendModel Create(IElementCreateInfo info)
        {
            CursorLegendModel model = new CursorLegendModel();
            model.Init(info);
            return model;
        }
        #endregion

        #region Model Overrides
        /// <summary>
        /// Parts for this control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get { return Enumerable.Empty<PartInformation>(); }
        }
        #endregion

        #region Xaml

        /// <summary>
        /// Gets the XamlGenerationHelper for the cursor legend that handles all domain specific generation
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is created on each access. It binds the graph property through the
            // "Children" path of the CursorLegend control.
            get { return new CursorLegendXamlHelper(typeof (CursorLegend), CursorsSourceSymbol, "Children"); }
        }

        /// <summary>
        /// Specialization of <see cref="GraphFollowerModel.GraphFollowerXamlHelper"/> for CursorLegend.
        /// </summary>
        class CursorLegendXamlHelper : GraphFollowerModel.GraphFollowerXamlHelper
        {
            #region Initialization

            public CursorLegendXamlHelper(Type controlType, PropertySymbol graphProperty, string graphPropertyBindingPath)
                : base(controlType, graphProperty, graphPropertyBindingPath)
            {
            }

            #endregion

            #region XamlGenerationHelper Overrides

            /// <summary>
            /// These properties are written under their own symbol names. LegendHeaderVisibility
            /// and NameHeaderName are not in the list and use the base naming.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case DefaultCursorForegroundName:
                    case DefaultCursorValuePresenterName:
                    case XHeaderNameName:
                    case YHeaderNameName:
                    case nameof(NameColumnWidth):
                    case nameof(XColumnWidth):
                    case nameof(YColumnWidth):
                        {
                            return DefaultAttributeName(propertyName);
                        }

                    default:
                        {
                            return base.AttributeName(model, propertyName);
                        }
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The graph property is handled first and returns early. Besides the normal
                // binding, it binds ItemBackground to the graph's PlotAreaBackground, which
                // requires the value to be a GraphBaseModel.
                if (propertySymbol.Name == GraphFollowerModel.GraphSymbol.Name)
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);

                    // Bind ItemBackground to PlotArea background properties.
                    GraphBaseModel graphModel = (GraphBaseModel)propertyValue.CurrentValue;

                    var itemBackgroundAttributeName = new NameWithNamespace("ItemBackground", string.Empty);
                    uiElement.AttributePropertyValues.Add(
                        itemBackgroundAttributeName,
                        GetGraphPropertyBinding(graphModel, "PlotAreaBackground", context));

                    return;
                }

                switch (propertySymbol.Name)
                {
                    case DefaultCursorForegroundName:
                        NameWithNamespace attrName = AttributeName(model, propertySymbol);
                        // The foreground is written as a colour string formatted with the
                        // invariant culture, so the markup does not vary with locale. A null brush
                        // here would throw.
                        uiElement.AttributePropertyValues.Add(attrName, ((SMSolidColorBrush)propertyValue.CurrentValue).PlatformColor.Color.ToString(CultureInfo.InvariantCulture));
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                
                // Attach the context menu
                const string attrName = "CursorLegendCommandHost.AttachContextMenu";
                // Every generated legend attaches the cursor context menu, so this attribute is
                // always present in the markup.
                uiElement.AttributePropertyValues.Add(
                    new NameWithNamespace(attrName, "http://schemas.ni.com/controls/2009/xaml/presentation"),
                    true);
            }

            #endregion
        }

        #endregion
    }
}
