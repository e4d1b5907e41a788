using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
	/// <summary>
	/// Maps messages from the SystemDiagram resource to document model elements
	/// </summary>
	/// <remarks>
	/// This is required because errors in the SystemDiagram source model cannot be specifically mapped to parts of the 
	/// Document model like Errors in the MetaDiagram source model
	/// </remarks>
	internal sealed class ResourceToDocumentMessageMapper : IMessageMapper
	{
		/// <summary>
		/// Used to look up the document elements that stand in for a system model element.
		/// </summary>
		readonly NationalInstruments.MetaDiagram.SourceModel.ISystemDocumentContentManager _contentManager;

		/// <summary>
		/// Creates a message mapper
		/// </summary>
		/// <param name="contentManager"></param>
		public ResourceToDocumentMessageMapper(NationalInstruments.MetaDiagram.SourceModel.ISystemDocumentContentManager contentManager)
		{
			_contentManager = contentManager;
		}

		#region IMessageMapper Members
		/// <inheritdoc />
		public IEnumerable<IMessage> MapMessage(IMessage input)
		{
			var results = new List<IMessage>();
			// Other reporting elements, and content with no proxies, fall through to the original
			// message unchanged.
			if (input.ReportingElement is ISystemModelContent)
			{
				// search up the tree to find all elements that are a proxy of the element reporting this error
				IEnumerable<Element> proxyElements = GetAllDocumentModelElements(input.ReportingElement as ISystemModelContent);
				// Each proxy gets its own copy of the message, so one model error can appear on
				// several diagram elements.
				results.AddRange(proxyElements.Select((e) => new SystemDiagramCompilerErrorMessage(input, e)));
			}
			// if there were no direct matches then get the item as defined
			if (results.Count == 0)
			{
				// The input is returned as-is so that a message is never dropped.
				results.Add(input);
			}
			return results;
		}
		#endregion

		private IEnumerable<Element> GetAllDocumentModelElements(ISystemModelContent element)
		{
			if (_contentManager is SystemDesignDefinition designDefinition)
			{
				// A channel maps to exactly one wire. If no CableWire on the root diagram carries
				// this channel, First() throws.
				if (element is IChannel channel)
				{
					return EnumerableHelper.ToEnumerable(designDefinition.RootDiagram.Components.OfType<CableWire>().First(wire => wire.Channel == channel));
				}
			}

			var proxyElements = new List<Element>();
			// The search walks from the element outward and stops at the nearest ancestor that has
			// proxies. This pins the message to the closest visible element instead of to every
			// ancestor.
			foreach (var sysModelObj in element.SelfAndAncestorContent)
			{
				// these content are the proxies for our element
				if (_contentManager.TryGetSystemDocumentContent(sysModelObj, out var documentContent))
				{
					// collect the element implementations from the documents (can be multiple)
					proxyElements.AddRange(documentContent.Select((x) => x as Element));
				}
				if (proxyElements.Count > 0)
				{
					break;
				}
			}

			return proxyElements;
		}
	}
}
