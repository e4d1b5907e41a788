using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Define the GraphToolsModel
	/// </summary>
	public class GraphToolsModel : GraphFollowerModel, IGraphToolsModel
	{
		/// <summary>
		/// The constant GraphToolsName
		/// </summary>
		public const string GraphToolsName = "GraphTools";

		/// <summary>
		/// Gets the XamlGenerationHelper
		/// </summary>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			// A new helper is built on each access; a null binding path is passed through to the
			// base helper.
			get { return new GraphToolsXamlHelper(typeof(LVGraphInteractionPalette), GraphSymbol, null); }
		}

		/// <summary>
		/// Gets the XmlElementName
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(GraphToolsName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
		}


		/// <summary>
		/// The create
		/// </summary>
		/// <param name="info">The info<see cref="IElementCreateInfo"/></param>
		/// <returns>The <see cref="GraphToolsModel"/></returns>
		[XmlParserFactoryMethod(GraphToolsName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static GraphToolsModel Create(IElementCreateInfo info)
		{
			var graphTools = new GraphToolsModel();
			graphTools.Init(info);
			return graphTools;
		}

		/// <summary>
		/// Gets the ControlDesignParts
		/// </summary>
		public override IEnumerable<PartInformation> ControlDesignParts => Enumerable.Empty<PartInformation>();

		/// <inheritdoc />
		public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
		{
			var properties = base.PropertiesForGenerate(options);
			// When generating for a control definition checksum, Height and Width are dropped so
			// that resizing the palette does not change the checksum.
			if (options.QueryService<ControlDefinitionChecksumGenerationOptions>().Any())
			{
				// The filter is lazy and wraps the base sequence, so it runs when the caller
				// enumerates the result.
				properties = properties.Where(kvp => kvp.Key != VisualModel.HeightSymbol &&
					kvp.Key != VisualModel.WidthSymbol);
			}
			return properties;
		}

		/// <summary>
		/// Defines the <see cref="GraphToolsXamlHelper" />
		/// </summary>
		private class GraphToolsXamlHelper : GraphFollowerXamlHelper
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="GraphToolsXamlHelper"/> class.
			/// </summary>
			/// <param name="controlType">The controlType<see cref="Type"/></param>
			/// <param name="graphProperty">The graphProperty<see cref="PropertySymbol"/></param>
			/// <param name="graphPropertyBindingPath">The graphPropertyBindingPath<see cref="string"/></param>
			public GraphToolsXamlHelper(Type controlType, PropertySymbol graphProperty, string graphPropertyBindingPath)
				: base(controlType, graphProperty, graphPropertyBindingPath)
			{
			}
		}
	}
}
