using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a model for an HTML Cursor.
    /// </summary>
    public class HtmlCursorModel : CursorModel, IUpdateFromHtml
    {
        /// <summary>
        /// Unique string identifying the extras symbol.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Instance of the extras symbol.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlCursorModel>(ExtrasName);

        /// <summary>
        /// The type of control.
        /// </summary>
        private Type _propertyType;

        /// <summary>
        /// Html control model name string.
        /// </summary>
        private const string ModelName = "HtmlCursor";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// The XmlParserFactoryMethodAttribute is used by the parser to instantiate a new model of this type.
        /// </summary>
        /// <param name="info">The model information</param>
        /// <returns>The new model</returns>
        [XmlParserFactoryMethod(ModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlCursorModel Create(IElementCreateInfo info)
        {
            // Parser entry for the element named by ModelName. That name and namespace must match
            // XmlElementName for saved cursors to load as this type. Init runs before the model is
            // returned.
            var htmlCursor = new HtmlCursorModel();
            htmlCursor.Init(info);
            return htmlCursor;
        }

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
            // names go to CursorModel.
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
            // A new helper is built on every read. Nothing is cached on the model.
            get => new HtmlXamlHelper();
        }

        /// <summary>
        /// Update from HTML attribute
        /// </summary>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value of the attribute</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling is delegated to the cursor extension.
            this.CursorModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Gets or sets the bounds of the cursor.
        /// </summary>
        public SMRect Bounds { get; set; }

        /// <inheritdoc />
        public override bool CanSnapToWatchedPlots => false;
    }
}
