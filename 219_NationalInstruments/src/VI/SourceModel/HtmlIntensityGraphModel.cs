using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class to Represent the Control's Design Time Behavior. Represents the html/svg version of the intensity graph.
    /// </summary>
    public class HtmlIntensityGraphModel : IntensityGraphModel, IUpdateFromHtml, IHtmlComponentsHolder
    {
        /// <summary>
        /// Name of the Extras property.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Symbol for Extras property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlIntensityGraphModel>(ExtrasName, null);

        /// <summary>XmlElementName.</summary>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Used both as the XML element name written on save and as the factory key read on load.
        /// Renaming it stops saved elements of this name from loading as this model.
        /// </summary>
        private const string ModelName = "HtmlIntensityGraph";

        /// <summary>Create function needed for type that derives from ModelObject.</summary>
        /// <param name="info"><see cref="IElementCreateInfo"/>.</param>
        /// <returns>The created HtmlIntensityGraphModel object.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlIntensityGraphModel Create(IElementCreateInfo info)
        {
            // The parser creates the model through this factory, and Init must run before the
            // object is used.
            HtmlIntensityGraphModel created = new HtmlIntensityGraphModel();
            created.Init(info);
            return created;
        }

        /// <summary>
        /// Property information of extras.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            // ExtrasSymbol is registered with a null default, so an Extras value that was never
            // set may come back null.
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }
        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                // Only Extras is answered here. Every other property name goes on to the base type
                // lookup.
                case ExtrasName:
                    return typeof(string);
            }
            _propertyType = null;
            if (_propertyType != null)
            {
                return _propertyType;
            }
            return base.GetPropertyType(identifier);
        }

        private Type _propertyType;

        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        #region IUpdateFromHtml implementation

        /// <summary>
        /// Apply an update.
        /// </summary>
        /// <param name="name">The property to update</param>
        /// <param name="value">The updated property value</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attributes from the page are handled by the shared intensity graph update logic.
            this.IntensityGraphModelUpdateFromHtmlAttribute(name, value);
        }
        #endregion //#region IUpdateFromHtml implementation

        /// <inheritdoc/>
        public override CartesianAxisModel CreateAxis(IElementCreateInfo info)
        {
            // Look for specific properties like label position only on the HTML model.
            // Yes, looking for a specific implementation is not what we should do.
            // But at this point HTML is where all the changes go first anyways.
            // So on the LV side, we will eventually want everything to have
            // this html functionality by default.
            return HtmlCartesianAxisModel.Create(info);
        }

        /// <summary>
        /// Children come back in a fixed order: every axis, then every plot, then the single color
        /// scale last.
        /// </summary>
        IEnumerable<Element> IHtmlComponentsHolder.GetChildComponents
        {
            get
            {
                // A new list is built on each read, so callers can change it without touching the
                // model's axes or plots.
                var childComponents = new List<Element>();
                foreach (var axis in Axes)
                {
                    childComponents.Add(axis);
                }
                foreach (var plot in Plots)
                {
                    childComponents.Add(plot);
                }
                // The color scale is added once, whatever the number of axes and plots.
                childComponents.Add(ColorScale);
                return childComponents;
            }
        }

        /// <inheritdoc/>
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.IntensityGraph";
    }
}
