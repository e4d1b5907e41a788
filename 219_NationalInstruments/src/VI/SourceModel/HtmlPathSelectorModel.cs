using System.Collections;
using System.Diagnostics;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
	
	/// <summary>
	/// A representation of a PathControl.
	/// </summary>
	[DebuggerDisplay("\\{InstanceName: {InstanceName}, FullParentName: {FullParentName}\\}")]
	public class HtmlPathSelectorModel : PathSelectorModel, IUpdateFromHtml
	{
		/// <summary>
		/// Extras
		/// </summary>
		public const string ExtrasName = "Extras";
		/// <summary>
		/// Extras has a null default and no HTML or JSON generator. The getter returns null until a
		/// dictionary is stored.
		/// </summary>
		public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlPathSelectorModel>(HtmlPathSelectorModel.ExtrasName, null);

		private const string ModelName = "HtmlPathSelector";
		private System.Type _propertyType;

		/// <summary>
		/// Gets the XML element name for this type of model.
		/// </summary>
		public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

		[XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public new static HtmlPathSelectorModel Create(IElementCreateInfo info)
		{
			var model = new HtmlPathSelectorModel();
			model.Init(info);
			return model;
		}

		/// <summary>
		/// Gets or sets an IDictionary containing unparsed HTML attriutes that should be transferred directly
		/// to the Higher-level Object Representation on the UI Dispatcher
		/// </summary>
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
		/// Only Extras is given its own type here, reported as string. All other names, including
		/// the path properties, come from the base path selector model.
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

		/// <summary>
		/// Gets the XAML generation helper.
		/// </summary>
		/// <returns>an XAML generation helper</returns>
		public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();
		/// <summary>
		/// Handles updating from attributes that are found on the HTML element, with values that are formatted according to
		/// the LabVIEW behavior expected for those attributes.
		/// </summary>
		/// <param name="name">The attribute name.</param>
		/// <param name="value">The attribute value.</param>
		public void UpdateFromHtmlAttribute(string name, string value)
		{
			// Attribute parsing is handed to the shared path selector helper.
			this.PathSelectorModelUpdateFromHtmlAttribute(name, value);
		}

		/// <summary>
		/// Gets the specific kind string to be used when creating this model.
		/// </summary>
		/// <returns>
		/// Because the specific InstanceKind should be unique to a domain, it is "[domainname]:[instancekind]".
		/// </returns>
		public override string SpecificKind
		{
			get
			{
				// The kind depends on Directionality, and the domain name comes first. A domain
				// "D" yields "D:HtmlPathControl" or "D:HtmlPathIndicator". Any other
				// directionality yields an empty string, not null.
				switch (Directionality)
				{
					case Directionality.Control:
						return DomainName + ":HtmlPathControl";
					case Directionality.Indicator:
						return DomainName + ":HtmlPathIndicator";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// The proxy kind is fixed, so control and indicator share it.
		/// </summary>
		public override string ControlProxyKind { get; } = "NationalInstruments.Controls.PathSelector";
	}
}
