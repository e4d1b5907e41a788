using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using System.Windows.Media;
using Xml = System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents a renderer used to view a digital waveform
    /// </summary>
    public class DigitalPlotRendererModel : UIModel, IXamlGenerable
    {
        #region Serialized Properties

        /// <summary>The PropertySymbol governing <see cref="IsGroup"/></summary
        public static readonly DynamicProperties.PropertySymbol IsGroupSymbol = ExposePropertySymbol<DigitalPlotRendererModel>(IsGroupName);

        /// <summary>The PropertySymbol governing <see cref="Stroke"/></summary
        public static readonly DynamicProperties.PropertySymbol StrokeSymbol = ExposePropertySymbol<DigitalPlotRendererModel>(StrokeName, serializer: SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>The PropertySymbol governing <see cref="StrokeThickness"/></summary
        public static readonly DynamicProperties.PropertySymbol StrokeThicknessSymbol = ExposePropertySymbol<DigitalPlotRendererModel>(StrokeThicknessName, defaultValue: 1.0);

        /// <summary> The PropertySymbol governing <see cref="ValuePresenter "/></summary>
        public static readonly DynamicProperties.PropertySymbol ValuePresenterSymbol = ExposePropertySymbol<DigitalPlotRendererModel>(ValuePresenterName, defaultValue: string.Empty);

        /// <summary>The PropertySymbol governing <see cref="RenderMode "/></summary>
        public static readonly DynamicProperties.PropertySymbol RenderModeSymbol = ExposePropertySymbol<DigitalPlotRendererModel>(RenderModeName, defaultValue: DigitalRenderMode.Simple);

        /// <summary>The PropertySymbol governing <see cref="TransitionLocation "/></summary>
        public static readonly DynamicProperties.PropertySymbol TransitionLocationSymbol = ExposePropertySymbol<DigitalPlotRendererModel>(TransitionLocationName, defaultValue: DigitalTransitionLocation.Edge);
        #endregion

        /// <summary>
        /// Intended for serializer creation only
        /// </summary>
        [XmlParserFactoryMethod(PlotRendererName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static DigitalPlotRendererModel Create(IElementCreateInfo info)
        {
            // The parameterless constructor skips Initialize, so a deserialized renderer gets its
            // stroke and formatter only from the stored properties, never from the group or signal
            // defaults.
            DigitalPlotRendererModel ret = new DigitalPlotRendererModel();
            ret.Init(info);
            return ret;
        }

        /// <summary>
        /// Kept private so that code outside the serializer must choose between group and signal
        /// defaults through the public constructor.
        /// </summary>
        private DigitalPlotRendererModel()
        {
            // Required for Serializer, Unused otherwise
        }

        /// <summary>
        /// Creates a renderer model with default settings
        /// </summary>
        /// <param name="isGroup">Indicates whether the signal group renderers or individual signal renderers will be created</param>
        public DigitalPlotRendererModel(bool isGroup)
        {
            // IsGroup is stored before Initialize runs, so the flag is saved with the element even
            // though Initialize reads the argument rather than the property.
            IsGroup = isGroup;
            Initialize(isGroup);
        }

        /// <summary>
        /// Retrieves whether the model is associated with a signal group or individual signal
        /// </summary>
        public bool IsGroup
        {
            // The private setter means IsGroup is fixed by the constructor or by loading, and
            // nothing in this class changes it afterwards.
            get { return ImmediateValueOrDefault<bool>(IsGroupSymbol); }
            private set
            { SetOrReplaceImmediateValue(IsGroupSymbol, value); }
        }

        /// <summary> Gets and sets the brush used to paint the digital plot. </summary>
        public SMBrush Stroke
        {
            get { return ImmediateValueOrDefault<SMBrush>(StrokeSymbol); }
            set
            { SetOrReplaceImmediateValue(StrokeSymbol, value); }
        }

        /// <summary> Gets and sets the thickness of the border surrounding the plot elements. </summary>
        public double StrokeThickness
        {
            get { return ImmediateValueOrDefault<double>(StrokeThicknessSymbol); }
            set
            { SetOrReplaceImmediateValue(StrokeThicknessSymbol, value); }
        }

        /// <summary>
        /// Gets and sets the value of the formatter.
        /// </summary>
        public string ValuePresenter
        {
            get { return ImmediateValueOrDefault<string>(ValuePresenterSymbol); }
            set
            { SetOrReplaceImmediateValue(ValuePresenterSymbol, value); }
        }

        /// <summary>
        /// Gets and sets the type of rendering to use when drawing the digital waveform.
        /// </summary>
        public DigitalRenderMode RenderMode
        {
            get { return ImmediateValueOrDefault<DigitalRenderMode>(RenderModeSymbol); }
            set
            { SetOrReplaceImmediateValue(RenderModeSymbol, value); }
        }

        /// <summary>
        /// Gets and sets the location in which transitions will be drawn in the waveform.
        /// </summary>
        public DigitalTransitionLocation TransitionLocation
        {
            get { return ImmediateValueOrDefault<DigitalTransitionLocation>(TransitionLocationSymbol); }
            set
            { SetOrReplaceImmediateValue(TransitionLocationSymbol, value); }
        }

        /// <summary>Gets the type of a property</summary>
        /// <param name="identifier">The name of the property</param>
        /// <returns>An object instance of the type of the property</returns>
        public override Type GetPropertyType(DynamicProperties.PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case IsGroupName:
                    // Reported as a nullable bool although the accessor reads a plain bool, so a
                    // property consumer may see an unset value as null rather than false.
                    return typeof(bool?);

                case StrokeName:
                    return typeof(SMBrush);

                case StrokeThicknessName:
                    return typeof(double);

                case ValuePresenterName:
                    return typeof(string);

                case RenderModeName:
                    return typeof(DigitalRenderMode);

                case TransitionLocationName:
                    return typeof(DigitalTransitionLocation);
            }
            // Any property not listed here falls back to the base type lookup.
            return base.GetPropertyType(identifier);
        }

        #region Naming

        /// <summary> The xml element name of this element </summary>
        public sealed override Xml::XName XmlElementName { get { return Xml::XName.Get(PlotRendererName, FrontPanelNamespaceSchema.ParsableNamespaceName); } }
        #endregion Naming

        #region Defaults
        private void Initialize(bool isGroup)
        {
            // Groups get the darker green and single signals the lighter green, so the two kinds
            // can be told apart by their default stroke.
            Brush strokeBrush = isGroup ? Brushes.ForestGreen : Brushes.LimeGreen;
            Stroke = SMBrush.FromBrush(strokeBrush);

            // Only group renderers get a hexadecimal formatter by default; a single-signal
            // renderer keeps the empty-string default for ValuePresenter.
            if (isGroup)
                ValuePresenter = new RadixValueFormatter(RadixBase.Hexadecimal).ToString();
        }
        #endregion

        /// <summary>
        /// The name of the IsGroup Property
        /// </summary>
        public const string IsGroupName = "IsGroup";

        /// <summary> Stroke name property. </summary>
        public const string StrokeName = "Stroke";

        /// <summary> StrokeThickness name property. </summary>
        public const string StrokeThicknessName = "StrokeThickness";

        /// <summary> ValuePresenter name property. </summary>
        public const string ValuePresenterName = "ValuePresenter";

        /// <summary> RenderMode name property. </summary>
        public const string RenderModeName = "RenderMode";

        /// <summary> TransitionLocation name property. </summary>
        public const string TransitionLocationName = "TransitionLocation";

        /// <summary> The name of the element in xml </summary>
        public const string PlotRendererName = "DigitalPlotRenderer";


        /// <summary>
        /// Gets the XamlGeneration helper.
        /// </summary>
        public XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is built on every access, unlike the table and waveform viewer helpers,
            // which return a shared singleton.
            get { return new DigitalPlotRendererXamlHelper(); }
        }


        /// <summary>
        /// Exposes interfaces
        /// </summary>
        public override Core.QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // An existing searchable service is reused when the base has one, and a default
                // service is built only as a fallback.
                ISearchable service = base.QueryService<ISearchable>().FirstOrDefault();
                if (service == null)
                {
                    service = new DefaultSearchableService(this);
                }

                // Whichever service is returned, it is always marked as not searchable, so
                // renderers are never offered as search results.
                service.Searchable = false;

                return new Core.QueryResult<T>(service as T);
            }

            return base.QueryService<T>();
        }

        private class DigitalPlotRendererXamlHelper : PanelCommon.SourceModel.PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Unused interface member.  DigitalPlotRenderer has no skins
            /// </summary>
            public override bool HasSkins
            {
                get { return false; }
            }

            /// <summary> Indicates that this xaml generation helper is for DigitalPlotRenderer</summary>
            public override Type ControlType { get { return typeof(DigitalPlotRenderer); } }

            /// <summary>
            /// Overrides the name of the Xaml attribute representing the property name
            /// </summary>
            /// <param name="model">The model containing the attribute</param>
            /// <param name="propertyName">The name of the property</param>
            /// <returns>The name of the xaml attribute</returns>
            public override NameWithNamespace AttributeName(UIModel model, DynamicProperties.PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case ValuePresenterName:
                        // The formatter is written as an attached-style attribute qualified by the
                        // renderer element name, while the other four properties keep their plain
                        // names.
                        return new NameWithNamespace(PlotRendererName + "." + propertyName.Name);

                    case StrokeName:
                    case StrokeThicknessName:
                    case RenderModeName:
                    case TransitionLocationName:
                        return new NameWithNamespace(propertyName.Name);

                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Overrides the output for setting the value of the Value Presenter
            /// to set an expression to the property <see cref="ValuePresenterName"/> if
            /// it has a custom interpreter set.
            /// </summary>
            /// <param name="model">The model, providing the property values</param>
            /// <param name="propertySymbol">The identifier for this property</param>
            /// <param name="propertyValue">The associated <see cref="PropertyExpression"/> with this property.</param>
            /// <param name="uiElement">The xaml element</param>
            /// <param name="context">The <see cref="XamlGenerationContext"/> being used for this generation, configured for the model.</param> 
            public override void VisitProperty(UIModel model, DynamicProperties.PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case ValuePresenterName:
                        string valuePresenter = (string)propertyValue.CurrentValue;
                        NameWithNamespace attributeName = this.AttributeName(model, propertySymbol);
                        // Empty or whitespace formatters are skipped so that the control keeps its
                        // own formatter. The key check also stops a second write when the
                        // attribute is already on the element.
                        if (!string.IsNullOrWhiteSpace(valuePresenter)
                            && !uiElement.ElementPropertyValues.ContainsKey(attributeName))
                        {
                            // The owner may not be a UIComponentModel, in which case pc is null
                            // and GenerateXaml is called with a null component.
                            var pc = model.Owner as UIComponentModel;
                            propertyValue.GenerateXaml(pc, propertySymbol, uiElement, attributeName, context);
                        }
                        break;

                    case StrokeName:
                    case StrokeThicknessName:
                    case RenderModeName:
                    case TransitionLocationName:
                        // A null brush or value is left out of the markup, so the control's own
                        // default applies instead of an explicit null.
                        if (propertyValue.CurrentValue != null)
                        {
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        }
                        break;

                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }

        internal object GetKeyForCompare()
        {
            // The stroke is turned into an invariant-culture string so that two renderers with
            // equal brushes compare equal as tuple keys, even when the brush instances differ.
            return Tuple.Create(Convert.ToString(Stroke, System.Globalization.CultureInfo.InvariantCulture),
                StrokeThickness,
                ValuePresenter,
                this.RenderMode,
                this.TransitionLocation);
        }

        /// <summary>
        /// Copy property values from another DigitalPlotRenderer to this one
        /// </summary>
        /// <param name="renderer">source digital plot renderer</param>
        public void UpdateFromRenderer(DigitalPlotRenderer renderer)
        {
            // A null source leaves every current value unchanged rather than resetting to
            // defaults.
            if (renderer == null)
                return;

            Stroke = SMBrush.FromBrush(renderer.Stroke);
            StrokeThickness = renderer.StrokeThickness;
            // A missing formatter on the control falls back to the symbol's default, the empty
            // string, instead of storing null.
            ValuePresenter = renderer.ValuePresenter?.ToString() ?? (string)ValuePresenterSymbol.GetDefaultValue(this);
            this.RenderMode = renderer.RenderMode;
            this.TransitionLocation = renderer.TransitionLocation;
        }
    }
}
