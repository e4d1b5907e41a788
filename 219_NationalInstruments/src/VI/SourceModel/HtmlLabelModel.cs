using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a <see cref="HtmlLabelModel"/> model element in the source model.
    /// </summary>
    public class HtmlLabelModel : NationalInstruments.PanelCommon.SourceModel.LabelModel, IUpdateFromHtml
    {
        /// <summary>
        /// Identifies the <see cref="Extras"/> property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlLabelModel>(ExtrasName);

        /// <summary>
        /// Defines the name of the model element we define.
        /// </summary>
        private const string ModelName = "HtmlLabel";

        /// <summary>
        /// DataMember Name for the <see cref="Extras"/> property.
        /// </summary>
        public const string ExtrasName = @"Extras";

        private Type _propertyType;

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The element name must match the name the factory method is registered under, or
            // saved labels will not load back.
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// XML deserialization instantiation of the model.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        /// <returns>HtmlLabelModel.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static HtmlLabelModel Create(IElementCreateInfo info)
        {
            var element = new HtmlLabelModel();
            // Init applies the creation info before the element is returned.
            element.Init(info);
            return element;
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
            // All other properties keep the hints chosen by the base label model.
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
                // set on every label.
                return true;
            }
            // Every other symbol reports the base label model's answer.
            return base.IsSet(symbol);
        }

        /// <summary>
        /// A helper class for customizing xaml generation.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // Labels use HtmlLabelXamlHelper, not the HtmlXamlHelper the other models here use. A
            // new instance is built on each read.
            get { return new HtmlLabelXamlHelper(); }
        }

        /// <summary>
        /// Gets/sets the ExtraAttributes.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, string> Extras
        {
            // Reads the immediate value only, falling back to the symbol's default.
            get {return ImmediateValueOrDefault<System.Collections.Generic.IDictionary<string, string>>(ExtrasSymbol);}
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value);}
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
            // Every other symbol takes its type from the base label model.
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling lives in the shared LabelModelUpdateFromHtmlAttribute extension.
            this.LabelModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "System.Windows.Controls.TextBlock";
    }
}
