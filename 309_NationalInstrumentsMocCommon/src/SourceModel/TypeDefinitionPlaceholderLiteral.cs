using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{	
	/// <summary>
	/// This class is used to show a user placeholder nodes when dragging in controls.
	/// </summary>
	public class TypeDefinitionPlaceholderLiteral : DragDropPlaceholderModel
	{	
		/// <summary>
		/// Shared by XmlElementName and the parser attribute; it must stay stable for saved files.
		/// </summary>
		const string ElementName = "TypeDefinitionPlaceholderLiteral";

		/// <summary>
		/// The serialized XML element name
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
		}

		/// <summary>
		/// Creator to serialize a type definition placeholder literal.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
		public static TypeDefinitionPlaceholderLiteral Create(IElementCreateInfo elementCreateInfo)
		{
			TypeDefinitionPlaceholderLiteral result = new TypeDefinitionPlaceholderLiteral();
			result.Initialize(elementCreateInfo);
			return result;
		}

		/// <summary>
		/// The render data of the placeholder model. We need this to get the accurate data while showing drag and drop cue
		/// </summary>
		/// <remarks>
		/// This method does not have to be overridden, but it will provide a better layout if done. 
		/// As long as this method is overriden, the 'DesignEditor' implementations are not necessary.
		/// </remarks>
		public override RenderDataCollection RenderData
		{
			get
			{
				// A new collection each time it is read, holding one nine-grid placeholder image.
				RenderDataCollection renderData = new RenderDataCollection();
				NineGridData data = new NineGridData();
				data.VectorSource = NineGridParsing.LoadVectorImage(typeof(PlatformFrameworkResourceKey), "Image;Resources/Diagram/PlaceholderNode.xml");
				renderData.Add(data);
				return renderData;
			}
		}

		#region ReplacementMergeScript
		/// <inheritdoc/>
		public override string GetReplacementMergeScript()
		{
			// Throws if OriginatingEnvoy is null; a null or non-type-definition reference gives a
			// null script.
			string mergeText = TypeDefinitionMergeHelpers.GetReplacementMergeScript(this.OriginatingEnvoy.ReferenceDefinition as TypeDefinition, ClipboardDataFormat);
			return mergeText;
		}
		#endregion
	}
}
