/*
 * Prefixes the Target of every DistributionMemberDependencySource in the GComponent namespace.
 * Members whose MemberContentType is Library or Application get ":PC:Interactive:", and all
 * others, including those with no type, get ":NullTarget:". Members without a Target are
 * untouched. The result is true when any member had a Target, and MutateBackward throws because
 * the mutation is forward only.
 */
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
	/// Ensures that the DistributionMemberDependencySource element within a DistributionDefinition node has 
	/// its Target formatted as ":PC:Interactive:" + the original Target value.
	internal sealed class UseAbsoluteQualifiedNameInDistributionMemberTarget : IXmlMutation
	{
		/// <summary>
		/// Declared ForwardOnly, matching the MutateBackward below that throws.
		/// </summary>
		public MutationAttributes Attributes => MutationAttributes.ForwardOnly;
		public Version Version => _version;
		public DateTime DateAdded => _date;

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// set "out" param
			addedNamespaces = null;
			bool result = false;
			XName distributionMemberDependencySourceName = XName.Get("DistributionMemberDependencySource", "http://www.ni.com/GComponent.xsd");
			foreach (XElement distributionMemberDependencySourceElement in rootElement.Descendants(distributionMemberDependencySourceName))
			{
				XAttribute targetName = distributionMemberDependencySourceElement.Attribute("Target");
				if (targetName == null)
				{
					// Skips a member that has no Target; later members in document order are
					// still processed.
					continue;
				}

				// Set before either branch runs, so any member that has a Target makes the result
				// true.
				result = true;

				XAttribute contentTypeNameAttribute = distributionMemberDependencySourceElement.Attribute("MemberContentType");
				// Example: Target "A.gvi" with type Library becomes ":PC:Interactive:A.gvi", while
				// with type "Component" it becomes ":NullTarget:A.gvi".
				if (contentTypeNameAttribute != null && (contentTypeNameAttribute.Value == "Library" || contentTypeNameAttribute.Value == "Application"))
				{
					targetName.SetValue(":PC:Interactive:" + targetName.Value);
				}
				else
				{
					targetName.SetValue(":NullTarget:" + targetName.Value);
				}
			}
			return result;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Reported through the Version and DateAdded properties.
		/// </summary>
		private static readonly Version _version = VersionExtensions.Parse("5.0.0f0");
		private static readonly DateTime _date = new DateTime(2017, 04, 12);
	}
}
