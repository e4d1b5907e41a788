/*
 * Converts serialized XML forward by replacing every element of three MocCommon-namespace kinds
 * with a PanelCommon p.TypeDefinitionTargets property whose single TypeDefinitionTarget carries
 * the old element's Target attribute as TargetName. MutateForward handles each kind in turn,
 * builds every replacement through CreateTargetsProperty and reports whether anything changed.
 * MutateBackward throws, so the conversion only runs forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
	internal sealed class TypeDefinitionPropertyMutation : IXmlMutation
	{
		private const string MocCommonNamespace = @"http://www.ni.com/MocCommon";
		private const string PanelCommonNamespace = @"http://www.ni.com/PanelCommon";
		private static readonly DateTime _added = new DateTime(2015, 05, 26);
		private static readonly Version _version = VersionExtensions.Parse("4.0.0d0");

		/// <summary>
		/// Marks this mutation as one that updates values rather than adding structure.
		/// </summary>
		public MutationAttributes Attributes
		{
			get
			{
				return MutationAttributes.UpdatesValues;
			}
		}

		public Version Version
		{
			get
			{
				return _version;
			}
		}

		public DateTime DateAdded
		{
			get
			{
				return _added;
			}
		}

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// No added namespaces are reported, and didMutate becomes true only after at least one
			// element has been replaced.
			addedNamespaces = null;
			bool didMutate = false;

			// Old control service elements named X use to get converted into a refnum and constant IO.
			// Now, this is no longer supported and elements named X must be replaced with targets
			// and the new constant service IOs will be generated automatically as needed.
			var controlServices = rootElement.Descendants(XName.Get("TypeDefinitionElemerenreVoervice", MocCommonNamespace)).ToList();
			// Matches are copied to a list first because ReplaceWith detaches each element from
			// the tree, which would disturb a lazy Descendants enumeration.
			foreach (var controlService in controlServices)
			{
				// Value is read directly, so an element without a Target attribute throws
				// NullReferenceException instead of being skipped.
				var targetName = controlService.Attribute("Target").Value;
				var targetsProperty = CreateTargetsProperty(new string[] { targetName });
				if (targetsProperty != null)
				{
					// For Target "A", the element becomes p.TypeDefinitionTargets containing
					// TypeDefinitionTarget TargetName="A", in the same position among its
					// siblings.
					controlService.ReplaceWith(targetsProperty);
					didMutate = true;
				}
			}

			var typeDefLiteralBehaviors = rootElement.Descendants(XName.Get("TypedefLiteralBehavior", MocCommonNamespace)).ToList();
			for (var i = 0; i < typeDefLiteralBehaviors.Count; i++)
			{
				var literalBehavior = typeDefLiteralBehaviors[i];
				var targetName = literalBehavior.Attribute("Target").Value;
				var targetsProperty = CreateTargetsProperty(new string[] { targetName });
				if (targetsProperty != null)
				{
					literalBehavior.ReplaceWith(targetsProperty);
					didMutate = true;
				}
			}

			var typeDependencyBehaviors = rootElement.Descendants(XName.Get("TypeDependency", MocCommonNamespace)).ToList();
			for (var i = 0; i < typeDependencyBehaviors.Count; i++)
			{
				var typeDependency = typeDependencyBehaviors[i];
				var targetName = typeDependency.Attribute("Target").Value;
				var targetsProperty = CreateTargetsProperty(new string[] { targetName });
				if (targetsProperty != null)
				{
					typeDependency.ReplaceWith(targetsProperty);
					didMutate = true;
				}
			}

			return didMutate;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// Any request to convert backward fails with NotSupportedException.
			throw new NotSupportedException();
		}

		/// <summary>
		/// TypeDefTargets property, with a target XName for each member in the IEnumerable.
		/// </summary>
		private XElement CreateTargetsProperty(ICollection<string> targetNames)
		{
			// An empty collection yields null, and each caller then leaves the original element
			// unchanged.
			if (targetNames.Count > 0)
			{
				XElement valueElement = new XElement(XName.Get("p.TypeDefinitionTargets", PanelCommonNamespace));
				foreach (var targetName in targetNames)
				{
					// Child elements get no namespace, unlike their PanelCommon-namespaced parent.
					XElement targetElement = new XElement("TypeDefinitionTarget");
					targetElement.SetAttributeValue("TargetName", targetName);
					valueElement.Add(targetElement);
				}
				return valueElement;
			}
			else
			{
				return null;
			}
		}
	}
}
