using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A subtype of <see cref="ChartModel"/> that will be serialized alongside controls
    /// in the APLN_.xml file that supports JavaScript-based interactivity on the Front Panel tab.
    /// </summary>
    public class HtmlChartModel :
        ChartModel,
        IUpdateFromHtml,
        IHtmlComponentsHolder
    {
        /// <summary>
        /// Gets the name of the <see cref="Extras"/> property when serialized.
        /// </summary>
        public const string ExtrasName = "Extras";

        private Type _propertyType;
        /// <summary>
        /// The factory attribute matches on this name, so renaming it stops saved charts from
        /// loading as this type.
        /// </summary>
        private const string ModelName = "HtmlChart";

        /// <summary>
        /// The XML element name for a <see cref="HtmlChartModel"/>.
        /// </summary>
        /// <returns>The XML element name for a <see cref="HtmlChartModel"/>.</returns>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// This method is used by the <see cref="HtmlChartModel"/>'s XML deserializer
        /// and is not intended for general use.
        /// </summary>
        /// <remarks>
        /// Because this is an explicitly scoped instance, it is not triggered for
        /// descendent types. Instead, <see cref="UI">NationalInstruments.Controls.UI</see>'s
        /// default parser facotry handles instantiating instances of this type during
        /// loading.
        /// </remarks>
        /// <param name="info">Information relevant to the object being deserialized, typically the
        /// XElement to be parsed.</param>
        /// <returns>A new <see cref="HtmlChartModel"/>.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlChartModel Create(IElementCreateInfo info)
        {
            // Init applies the creation info to the new instance. When loading, that info carries
            // the parsed XML element.
            HtmlChartModel result = new HtmlChartModel();
            result.Init(info);
            return result;
        }

        /// <summary>
        /// The extra properties (HTML attributes) input by the user that will be
        /// applied when the associated <see cref="ProxyBase">control is rendered</see>.
        /// </summary>
        /// <remarks>
        /// The logic within this property's setter handles converting between input modes
        /// and conveying the mode to the <see cref="CanvasLayoutModel"/>.
        /// </remarks>
        /// <see cref="IExtrasInputModel.InputMode"/>
        public IDictionary<string, string> Extras
        {
            // An unset Extras reads back as null, the default given to ExtrasSymbol.
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <summary>
        /// Returns the given type of the properties.
        /// </summary>
        /// <remarks>
        /// The type of the <see cref="Extras"/> property is explicitly declared in
        /// order to provide the property control with additional guidance.
        /// The property ownership and input edit controls require a type for the
        /// main property dialog (which is what Invoke Node and Property Node use for their
        /// type-specialization).
        /// </remarks>
        /// <param name="identifier">
        /// The <see cref="PropertySymbol"/> of the property.
        /// </param>
        /// <returns>The type of the property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;

            // Extras is stored as a dictionary but reported as string, so the property editor
            // shows an HTML input box.
            switch (name)
            {
                case ExtrasName:
                    // HTML Input Box
                    return typeof(string);
            }

            _propertyType = null;

            if (_propertyType != null)
            {
                return _propertyType;
            }

            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Gets an instance of the <see cref="XamlGenerationHelper"/> class.
        /// </summary>
        /// <value>
        /// The Xaml generation helper.
        /// </value>
        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        /// <summary>
        /// Sets the property value from it's xaml attribute.  Routes the
        /// request to the appropriate factory method for this type.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">The value in string form.</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Every attribute goes to the ChartModel handler.
            this.ChartModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Creates a new axis model suitable as a child of the model.
        /// </summary>
        /// <remarks>
        /// Derived models should override this to provide the ability
        /// to configure an installed specialization model with the current
        /// state at the time of creation.
        /// </remarks>
        /// <returns>
        /// A new instance.
        /// </returns>
        public override CartesianAxisModel CreateAxis(IElementCreateInfo info)
        {
            // Provide a weaker-type reference for the axes.
            return HtmlCartesianAxisModel.Create(info);
        }

        /// <summary>
        /// Creates a new cursor model suitable as a child of the model.
        /// </summary>
        /// <returns>
        /// A new instance of <see cref="CursorModel"/>.
        /// </returns>
        public override CursorModel CreateCursor(IElementCreateInfo info)
        {
            // Provide a weaker-type reference for the cursors.
            return HtmlCursorModel.Create(info);
        }

        /// <inheritdoc />
        /// <remarks>
        /// Provides a weaker-type reference for the plots.
        /// </remarks>
        public override RenderablePlotModel CreatePlot(IElementCreateInfo info)
        {
            // Plots go through the same CreatePlotWithRenderer helper that HtmlCartesianGraphModel
            // uses.
            return this.CreatePlotWithRenderer(info);
        }

        IEnumerable<Element> IHtmlComponentsHolder.GetChildComponents
        {
            get
            {
                // This is an explicit implementation, so it is reached only through
                // IHtmlComponentsHolder. Children come in a fixed order: axes, then plots, then
                // cursors. A new list is built on every call.
                List<Element> childComponents = new List<Element>();
                foreach (CartesianAxisModel axisModel in Axes)
                {
                    childComponents.Add(axisModel);
                }

                foreach (PlotBaseModel plot in Plots)
                {
                    childComponents.Add(plot);
                }

                foreach (CursorModel cursor in Cursors)
                {
                    childComponents.Add(cursor);
                }

                return childComponents;
            }
        }

        /// <summary>
        /// Creates an instance of the graph property moderator to use at runtime.
        /// </summary>
        /// <returns>
        /// Returns an instance of an HTML chart-specific property moderator.
        /// </returns>
        public override PropertyTypeModerator CreateModerator()
        {
            // This replaces the base moderator, so every binding on a chart passes the
            // waveform-array check below.
            return HtmlChartPropertyTypeModerator.CreateHtmlChartTypeModerator(this);
        }

        private class HtmlChartPropertyTypeModerator :
            GraphPropertyTypeModerator
        {
            /// <summary>
            /// The constructor is protected, so outside the class instances come only from
            /// CreateHtmlChartTypeModerator, which fixes the dimension limit.
            /// </summary>
            protected HtmlChartPropertyTypeModerator(GraphBaseModel model, int maxDimensionCount)
                : base(model, maxDimensionCount)
            { }

            public static HtmlChartPropertyTypeModerator CreateHtmlChartTypeModerator(
                GraphBaseModel model)
            {
                // The chart moderator is always built with a maxDimensionCount of 1.
                return new HtmlChartPropertyTypeModerator(model, 1);
            }

            /// <summary>
            /// Determines whether a property is compatible with the graph.
            /// </summary>
            /// <param name="propertyName">
            /// The name of the property.
            /// </param>
            /// <param name="newBehavior">
            /// The behavior of the property.
            /// </param>
            /// <returns>
            /// Returns a value indicating whether the specified property is compatible with the
            /// graph.
            /// </returns>
            protected override PropertyTypeCompatibilityResult
                IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                // The HTML Controls graph does not support waveform charts.
                NationalInstruments.DataTypes.ValriTor type = newBehavior.DataType;
                // Only arrays whose element type is an analog waveform are refused here, before
                // the base check runs. Everything else, including a waveform that is not in an
                // array, goes to the base rule.
                if (type.IsArray() && type.GetElementTypeUsingEphemeral().IsAnalogWaveform())
                {
                    // Incompatible refuses the binding outright, whatever the base moderator
                    // would allow.
                    return new PropertyTypeCompatibilityResult(
                        PropertyTypeCompatibility.Incompatible);
                }
                return base.IsCompatibleBehaviorCore(propertyName, newBehavior);
            }
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.Graph";

        /// <summary>
        /// This property symbol exposes the Extras property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlChartModel>(ExtrasName, null);
    }
}
