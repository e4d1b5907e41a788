/*
 * Models an opaque refnum control for HTML panels. The XML parser builds it through Create under
 * the HtmlOpaqueRefnum element name, HTML attribute changes flow back into it through
 * UpdateFromHtmlAttribute, and an Extras dictionary of string attributes is held as an immediate
 * property value on the element. Property types come from the base model except for Extras.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a <see cref="HtmlOpaqueRefnumModel"/> model element in the source model.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class HtmlOpaqueRefnumModel : OpaqueRefnumModel, IUpdateFromHtml
    {
        /// <summary>
        /// Identifies the <see cref="Extras"/> property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlOpaqueRefnumModel>(ExtrasName);

        /// <summary>
        /// DataMember Name for the <see cref="Extras"/> property.
        /// </summary>
        public const string ExtrasName = @"Extras";

        private Type _propertyType;
        /// <summary>
        /// Used by both XmlElementName and the parser attribute on Create, so saving and loading
        /// agree on the element name; a file saved under one name is found by the factory
        /// registered for that same name.
        /// </summary>
        private const string ModelName = "HtmlOpaqueRefnum";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// XML deserialization instantiation of the model.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        /// <returns>HtmlOpaqueRefnumModel.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static HtmlOpaqueRefnumModel Create(IElementCreateInfo info)
        {
            var element = new HtmlOpaqueRefnumModel();
            // Init applies the parser's creation info before the element is handed back, so the
            // caller receives a model that is already initialized.
            element.Init(info);
            return element;
        }

        /// <summary>
        /// Gets/sets the ExtraAttributes.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            // Returns the value stored directly on this element for ExtrasSymbol, or the symbol's
            // default when nothing has been stored yet.
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            // The Extras symbol is answered here as string without consulting the base model;
            // every other symbol ends in the base class lookup below.
            if (name == ExtrasName)
            {
                return typeof(string);
            }

            _propertyType = null;
            if (_propertyType != null)
            {
                return _propertyType;
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // Returns a new HtmlXamlHelper instance on every read.
            get { return new HtmlXamlHelper(); }
        }

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Forwards each name and value pair unchanged to the opaque refnum extension helper,
            // which maps the attribute onto the model.
            this.OpaqueRefnumModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.OpaqueRefnum";
    }
}
