using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using LVControl = NationalInstruments.Controls.SourceModel.LVRadialProgressBarModel;
using HtmlPropertyGenerator = NationalInstruments.SourceModel.HtmlPropertyGenerator;
using NationalInstruments.HtmlControls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the HTML RadialProgressBar.
    /// </summary>
    public class HtmlLVRadialProgressBarModel : LVControl, IDirectionalControl, IUpdateFromHtml
    {
        /// <summary>
        /// Html control model name string.
        /// </summary>
        private const string ModelName = "HtmlLVRadialProgressBar";

        /// <summary>
        /// Unique string identifying the Extras symbol.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Instance of the Extras symbol.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlLVRadialProgressBarModel>(ExtrasName);

        /// <summary>
        /// The type of control.
        /// </summary>
        private Type _propertyType;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// The XmlParserFactoryMethodAttribute is used by the parser to instantiate a new model of this type.
        /// </summary>
        /// <param name="info">The model information</param>
        /// <returns>The new model</returns>
        [XmlParserFactoryMethod(ModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlLVRadialProgressBarModel Create(IElementCreateInfo info)
        {
            // Parser entry for the element named by ModelName. It must match XmlElementName so
            // saved bars load back as this type. Init runs before return.
            var htmlLVRadialProgressBar = new HtmlLVRadialProgressBarModel();
            htmlLVRadialProgressBar.Init(info);
            return htmlLVRadialProgressBar;
        }

        /// <inheritdoc />
        public Directionality Directionality
        {
            // Always reports Indicator (a progress bar only shows its value). The setter discards any assignment, so reading after a write
            // still gives Indicator.
            get => Directionality.Indicator;
            set
            {
            }
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVProgressBar";

        /// <summary>
        /// Extra attributes (name/value) to include in HTML.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            get
            {
                // When Extras has never been set, the symbol's default is returned.
                return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            }

            set
            {
                // Replaces the whole dictionary rather than merging entries into it.
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            // Extras is stored as a dictionary but reported as string for its property type. Other
            // names go to LVRadialProgressBarModel.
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

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get => new HtmlXamlHelper();
        }

        /// <summary>
        /// Update from HTML attribute
        /// </summary>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value of the attribute</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling is delegated to the radial progress bar extension.
            this.LVRadialProgressBarModelUpdateFromHtmlAttribute(name, value);
        }
    }
}
