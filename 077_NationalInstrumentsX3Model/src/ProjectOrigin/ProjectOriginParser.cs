/*
 * Reads a ProjectOrigin element back into a new ProjectOriginModel created through the composition
 * host and hands it to the persistence framework as the parse result.
 */
using System.ComponentModel.Composition;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.X3.Model.ProjectOrigin
{
	[Export(typeof(IModelParser))]
	[ExportMetadata("ParserNamespace", ProjectOriginGenerator.SchemaUri)]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ProjectOriginParser : XmlModelParser
	{
		[Import]
		public ICompositionHost Host { get; set; }

		protected override bool OnParse()
		{
			if (XmlReader.NodeType == XmlNodeType.Element &&
				XmlReader.LocalName == "ProjectOrigin")
			{
				var origin = Host.CreateInstance<ProjectOriginModel>();
				// A missing Path attribute yields null, which leaves Origin unchanged as null.
				origin.Origin = XmlReader.GetAttribute("Path");
				// For an element with content, the reader steps past the start tag. An empty
				// element needs no extra read.
				if (!XmlReader.IsEmptyElement)
				{
					XmlReader.Read();
				}
				Result.RootElement = origin;
				return true;
			}

			// Returning false leaves any other node to the framework.
			return false;
		}
	}
}
