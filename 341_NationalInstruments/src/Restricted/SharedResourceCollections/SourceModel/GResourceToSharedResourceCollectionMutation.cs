using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	/// <summary>
	/// This mutation converts .gresource binaries to .shrcollection binaries.
	/// </summary>
	internal class GResourceToSharedResourceCollectionMutation : ForwardMutation
	{
		/// <summary>
		/// Initialize the mutation instance.
		/// </summary>
		/// <param name="version"> The version to whose milestone this mutation applies. </param>
		/// <param name="dateAdded"> The date on which this mutation was added to the codebase. </param>
		public GResourceToSharedResourceCollectionMutation(string version, DateTime dateAdded)
			: base (version, dateAdded)
		{
		}

		/// <inheritdoc />
		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			var result = false;
			addedNamespaces = null;
			// This runs only on project files, and other files are left unchanged.
			if (!MutationHelpers.IsProjectFile(rootElement))
			{
				return false;
			}

			// We copy the elements list to an array, instead of using the Descendants method directly,
			// because the list might change as the Descendants method is called.
			foreach (var element in rootElement.DescendantsAndSelf().ToArray())
			{
				// The three rewrites run on every element, and any change marks the file as
				// mutated.
				result |= MutateSourceFileReferenceUsage(element);
				result |= MutateInstanceMapping(element);
				result |= MutateSystemDiagramContent(element);
			}

			return result;
		}

		private bool MutateSystemDiagramContent(XElement element)
		{
			return MutateProcessNameChangeUtilities.MutateProcessName(
				element,
				"[{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource]Process.GResource",
				"[{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection", true);
		}

		private bool MutateInstanceMapping(XElement element)
		{
			var attributeName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
			return element.ReplaceAttributeValueIfFullMatch(attributeName, "Source", "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
		}

		private bool MutateSourceFileReferenceUsage(XElement element)
		{
			var result = false;
			var attributeName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
			result |= element.ReplaceOccurrencesInAttributeValue(attributeName, "Bindings", "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
			// Each replacement changes substrings, so every matching occurrence inside Bindings is
			// rewritten.
			result |= element.ReplaceOccurrencesInAttributeValue(attributeName, "Bindings", "GResourceDefinition", "SharedResourceCollection");
			result |= element.ReplaceOccurrencesInAttributeValue(attributeName, "Bindings", "NationalInstruments.GResource.Moc", "NationalInstruments.SharedResourceCollection.Moc");
			result |= element.ReplaceOccurrencesInAttributeValue(attributeName, "ModelDefinitionType", "GResourceDefinition", "SharedResourceCollection");
			return result;
		}
	}
}
