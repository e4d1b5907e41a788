/*
 * Defines a flexible-layout wrapper model that is built from XML by its factory method and keeps a
 * flex-grow factor and a dictionary of extra HTML attributes as immediate property values.
 * FlexGrow needs no custom generator code, because the services attached to its symbol write it
 * into the style and the JSON. The nested generator only renames the emitted element and JSON
 * kind, and attribute updates from HTML are handed to an extension method.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	[DebuggerDisplay("\\{InstanceName: {InstanceName}, FullParentName: {FullParentName}\\}")]
	public class HtmlFlexibleLayoutWrapperModel : HtmlFlexibleLayoutModel, IHtmlGeneratorProvider, IUpdateFromHtml
	{
		public const string FlexGrowName = "FlexGrow";
		public const string ExtrasName = "Extras";

		/// <summary>
		/// Defaults to 1, and the attached services make symbol-driven generation write it as the
		/// --ni-flex-grow style entry and the flexGrow JSON field.
		/// </summary>
		public static readonly PropertySymbol FlexGrowSymbol =
			UIModel.ExposePropertySymbol<HtmlFlexibleLayoutWrapperModel>(FlexGrowName, 1d)
				.WithService(new HtmlPropertyGenerator("--ni-flex-grow", HtmlPropertySerializers.DoubleSerializer, HtmlAttributeLocation.Style))
				.WithService(new JsonPropertyGenerator("flexGrow", JsonPropertySerializers.DoubleSerializer));

		/// <summary>
		/// Defaults to null and has no generator services, so nothing is emitted for it through the
		/// symbol.
		/// </summary>
		public static readonly PropertySymbol ExtrasSymbol =
			UIModel.ExposePropertySymbol<HtmlFlexibleLayoutWrapperModel>(ExtrasName, null);

		private const string ModelName = "HtmlFlexibleLayoutWrapper";
		private System.Type _propertyType;

		public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Registers Create for elements whose name and namespace match XmlElementName, so saved
		/// wrappers parse back into this type; Init must run before the model is used.
		/// </summary>
		[XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public new static HtmlFlexibleLayoutWrapperModel Create(IElementCreateInfo info)
		{
			var model = new HtmlFlexibleLayoutWrapperModel();
			model.Init(info);
			return model;
		}

		private class HtmlFlexibleLayoutWrapperHtmlGenerator : HtmlFlexibleLayoutHtmlGenerator
		{
			public override string JsonModelKind => "niFlexibleLayoutWrapper";
			public override string HtmlElementName => "ni-flexible-layout-wrapper";
		}

		/// <summary>
		/// A new generator instance is returned on every access.
		/// </summary>
		HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlFlexibleLayoutWrapperHtmlGenerator();

		public double FlexGrow
		{
			get
			{
				return ImmediateValueOrDefault<double>(FlexGrowSymbol);
			}

			set
			{
				SetOrReplaceImmediateValue(FlexGrowSymbol, value);
			}
		}

		public IDictionary<string, string> Extras
		{
			get
			{
				return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
			}

			set
			{
				SetOrReplaceImmediateValue(ExtrasSymbol, value);
			}
		}

		/// <summary>
		/// Extras reports string as its type rather than the dictionary type, and every other
		/// property is answered by the base class.
		/// </summary>
		public override System.Type GetPropertyType(PropertySymbol identifier)
		{
			var propertyName = identifier.Name;
			if (propertyName == ExtrasName)
			{
				return typeof (string);
			}

			_propertyType = null;

			if (_propertyType != null)
			{
				return _propertyType;
			}

			return base.GetPropertyType(identifier);
		}

		public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

		/// <summary>
		/// Forwards each HTML attribute to the shared wrapper update logic.
		/// </summary>
		public void UpdateFromHtmlAttribute(string name, string value)
		{
			this.FlexibleLayoutWrapperModelUpdateFromHtmlAttribute(name, value);
		}
	}
}
