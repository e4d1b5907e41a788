using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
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
    /// Web version of the LabVIEW GraphTools palette
    /// </summary>
    public class HtmlGraphToolsModel : GraphLegendModel, IHtmlGenerable, IUpdateFromHtml
    {
        /// <summary>
        /// Name of the Extras property.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Symbol for Extras property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlGraphToolsModel>(ExtrasName, null);

        /// <summary>XmlElementName.</summary>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Used both as the XML element name written on save and as the factory key read on load,
        /// so the two always match. Renaming it stops saved elements of this name from loading as
        /// this model.
        /// </summary>
        private const string ModelName = "HtmlGraphTools";

        /// <summary>Create function needed for type that derives from ModelObject.</summary>
        /// <param name="info"><see cref="IElementCreateInfo"/>.</param>
        /// <returns>The created HtmlGraphToolsModel object.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlGraphToolsModel Create(IElementCreateInfo info)
        {
            // The parser creates the model through this factory, and Init must run before the
            // object is used.
            HtmlGraphToolsModel created = new HtmlGraphToolsModel();
            created.Init(info);
            return created;
        }

        #region IHtmlGenerable Members

        /// <summary>
        /// Get the Html generator object to create the html json for the html version of this control.
        /// </summary>
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper => new HtmlGraphToolsHtmlGenerator();

        /// <inheritdoc/>
        protected class HtmlGraphToolsHtmlGenerator : GraphFollowerModel.GraphFollowerHtmlGenerator
        {
            /// <summary>
            /// Kind of the Json Model.
            /// </summary>
            public override string JsonModelKind => "niGraphTools";

            /// <summary>
            /// Name of the html element.
            /// </summary>
            public override string HtmlElementName => "ni-graph-tools";
        }

        #endregion //IHtmlGenerable Members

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
            // Attributes from the page are handled by the shared graph tools update logic, so this
            // model adds no cases of its own.
            this.GraphToolsModelUpdateFromHtmlAttribute(name, value);
        }

        #endregion //#region IUpdateFromHtml implementation

        /// <summary>Extra initialization.</summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // This runs after base.Init, so whatever the base initialization set, the palette ends
            // up not fetching a label.
            PanelLabel.SetShouldGetLabel(this, false);
        }

        /// <inheritdoc/>
        public override IEnumerable<PartInformation> ControlDesignParts => Enumerable.Empty<PartInformation>();

        /// <inheritdoc/>
        public override bool IsSet(PropertySymbol symbol)
        {
            // Width always counts as set, so it is treated as an explicit value even while it
            // still holds its default.
            if (symbol.Name == "Width")
            {
                return true;
            }
            return base.IsSet(symbol);
        }

        /// <inheritdoc/>
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVGraphInteractionPalette";
    }
}
