using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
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
    /// Represents a <see cref="HtmlTextModel"/> model element in the source model.
    /// </summary>
    public class HtmlTextModel : NationalInstruments.SourceModel.TextModel, IUpdateFromHtml
    {
        /// <summary>
        /// Identifies the <see cref="Extras"/> property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlTextModel>(ExtrasName);

        /// <summary>
        /// DataMember Name for the <see cref="Extras"/> property.
        /// </summary>
        public const string ExtrasName = @"Extras";

        private Type _propertyType;
        private const string ModelName = "HtmlText";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // The element name must match the name the factory method is registered under, or
            // saved text will not load back.
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// XML deserialization instantiation of the model.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        /// <returns>HtmlTextModel.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static HtmlTextModel Create(IElementCreateInfo info)
        {
            var element = new HtmlTextModel();
            // Init applies the creation info before the element is returned.
            element.Init(info);
            return element;
        }

        /// <summary>
        /// Gets/sets the ExtraAttributes.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            // Reads the immediate value only, falling back to the symbol's default.
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            if (name == ExtrasName)
            {
                // Extras is reported as a string-typed property.
                return typeof(string);
            }

            _propertyType = null;
            if (_propertyType != null)
            {
                return _propertyType;
            }
            // Every other symbol takes its type from the base text model.
            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// A helper class for customizing xaml generation.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is created on each read.
            get { return new HtmlXamlHelper(); }
        }

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling lives in the shared TextModelUpdateFromHtmlAttribute extension.
            this.TextModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            // Set TransactionHints to visual to prevent the snap grid from causing a label's size to expand past its content since
            // we have no way of distinguishing a width/height change in the snap grid from a width/height change from the drag events.
            if (identifier.Name == WidthPropertyName || identifier.Name == HeightPropertyName)
            {
                return TransactionHints.Visual;
            }			
            // All other properties keep the hints chosen by the base model.
            return base.TransactionHintsForSymbol(identifier, newValue);
        }

        /// <inheritdoc />
        public override bool IsSet(PropertySymbol symbol)
        {
            // Force the Width and Height property symbols to flatten so that the FP editor can access the properties
            // as model properties through a pin.
            if (symbol.Name == WidthPropertyName || symbol.Name == HeightPropertyName)
            {
                // This returns true even when Width or Height was never assigned, so both count as
                // set for every instance.
                return true;
            }
            // Every other symbol reports the base model's answer.
            return base.IsSet(symbol);
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "System.Windows.Controls.TextBlock";
    }
}
