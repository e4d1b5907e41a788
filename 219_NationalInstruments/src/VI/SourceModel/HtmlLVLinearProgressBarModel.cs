using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using HtmlPropertyGenerator = NationalInstruments.SourceModel.HtmlPropertyGenerator;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Provides a model for an HTML LVLinearProgressBar.
	/// </summary>
	public class HtmlLVLinearProgressBarModel : LVLinearProgressBarModel, IUpdateFromHtml, IDirectionalControl
    {
        /// <summary>
        /// Unique string identifying the extras symbol.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Instance of the extras symbol.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlLVLinearProgressBarModel>(ExtrasName);

        /// <summary>
        /// The type of control.
        /// </summary>
        private Type _propertyType;

        /// <summary>
        /// Html control model name string.
        /// </summary>
        private const string ModelName = "HtmlLVLinearProgressBar";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// The XmlParserFactoryMethodAttribute is used by the parser to instantiate a new model of this type.
        /// </summary>
        /// <param name="info">The model information</param>
        /// <returns>The new model</returns>
        [XmlParserFactoryMethod(ModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlLVLinearProgressBarModel Create(IElementCreateInfo info)
        {
            // Parser entry for the element named by ModelName. It must match XmlElementName so
            // saved bars load back as this type. Init runs before return. The data grid's progress
            // bar column also builds its cells through this method.
            var htmlLVLinearProgressBar = new HtmlLVLinearProgressBarModel();
            htmlLVLinearProgressBar.Init(info);
            return htmlLVLinearProgressBar;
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
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            // Extras is stored as a dictionary but reported as string for its property type. Other
            // names go to LVLinearProgressBarModel.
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
            // Attribute handling is delegated to the linear progress bar extension.
            this.LVLinearProgressBarModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public Directionality Directionality
        {
            // Always reports Indicator (a progress bar only shows its value). The setter discards whatever it is given, so a direction
            // cannot be changed through this property.
            get => Directionality.Indicator;
            set
            {
            }
        }
    }
}
