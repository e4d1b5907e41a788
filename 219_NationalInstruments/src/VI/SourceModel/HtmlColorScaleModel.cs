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
    /// Class to Represent the Control's Design Time Behavior
    /// </summary>
    public class HtmlColorScaleModel : ColorScaleModel, IUpdateFromHtml
    {
        /// <summary>
        /// Name of the Extras property.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Symbol for Extras property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlColorScaleModel>(ExtrasName, null);

        /// <summary>XmlElementName.</summary>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Used both as the XML element name written on save and as the factory key read on load.
        /// Renaming it stops saved elements of this name from loading as this model.
        /// </summary>
        private const string ModelName = "HtmlColorScale";

        /// <summary>Create function needed for type that derives from ModelObject.</summary>
        /// <param name="info"><see cref="IElementCreateInfo"/>.</param>
        /// <returns>The created HtmlColorScaleModel object.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlColorScaleModel Create(IElementCreateInfo info)
        {
            // The parser creates the model through this factory, and Init must run before the
            // object is used.
            HtmlColorScaleModel created = new HtmlColorScaleModel();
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
            // Attributes from the page are handled by the shared color scale update logic.
            this.ColorScaleModelUpdateFromHtmlAttribute(name, value);
        }

        #endregion //#region IUpdateFromHtml implementation

        /// <summary>
        /// Gets or sets the bounds.
        /// </summary>
        public SMRect Bounds { get; set; }

        /// <inheritdoc/>
        public override bool CanInvert
        {
            // The web color scale never offers inversion, whatever the base model allows.
            get { return false; }
        }
    }
}
