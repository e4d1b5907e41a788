/*
 * Describes a flexible-layout group, the plainest of the three layout models. It loads from a
 * fixed XML element name and holds an optional string dictionary of extras. Its nested generator
 * only sets the element name and JSON model kind, leaving all property output to the shared base
 * generator.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class HtmlFlexibleLayoutGroupModel : HtmlFlexibleLayoutModel, IHtmlGeneratorProvider, IUpdateFromHtml
    {
        private const string ModelName = "HtmlFlexibleLayoutGroup";
        /// <summary>
        /// Name and namespace match the factory attribute, so saved groups load back into this
        /// type.
        /// </summary>
        public override XName XmlElementName => XName.Get("HtmlFlexibleLayoutGroup", "http://www.ni.com/Controls.LabVIEW.Design");

        [XmlParserFactoryMethod("HtmlFlexibleLayoutGroup", "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlFlexibleLayoutGroupModel Create(IElementCreateInfo info)
        {
            var layoutGroupModel = new HtmlFlexibleLayoutGroupModel();
            layoutGroupModel.Init(info);
            return layoutGroupModel;
        }

        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlFlexibleLayoutGroupHtmlGenerator();

        /// <summary>
        /// Registered with a null default, so Extras reads null until a dictionary is set.
        /// </summary>
        [SymbolReference]
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlFlexibleLayoutGroupModel>(
            "Extras",
            null);

        public const string ExtrasName = "Extras";

        public IDictionary<string, string> Extras
        {
            get => ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            set => SetOrReplaceImmediateValue(ExtrasSymbol, value);
        }

        private Type _propertyType;
        /// <summary>
        /// Extras is typed as string; all other symbols resolve through the base class because the
        /// field is nulled before it is checked.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ExtrasName:
                    return typeof(string);
            }
            _propertyType = null;
            return _propertyType != null ? _propertyType : base.GetPropertyType(identifier);
        }

        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        public void UpdateFromHtmlAttribute(string name, string value) =>
            this.FlexibleLayoutGroupModelUpdateFromHtmlAttribute(name, value);

        /// <summary>
        /// Adds no property handling of its own, so groups get the base generator's output under
        /// their own element name and model kind.
        /// </summary>
        private class HtmlFlexibleLayoutGroupHtmlGenerator : HtmlFlexibleLayoutModel.HtmlFlexibleLayoutHtmlGenerator
        {
            public override string JsonModelKind => "niFlexibleLayoutGroup";

            public override string HtmlElementName => "ni-flexible-layout-group";
        }
    }
}
