/*
 * Reverses how the DefaultIfUnwired flag is stored on event structure and disable structure
 * tunnels. Going forward, a tunnel without the attribute gets an explicit "False", and an explicit
 * "True" is removed. MutateBackward applies the reverse mapping. Each direction walks both kinds
 * of tunnel and reports whether any attribute was added or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class DefaultIfUnwiredTunnelDefaultValueMutation : IXmlMutation
	{
		private readonly Version _version;
		private readonly DateTime _dateAdded;

		private const string NamespaceName = "http://www.ni.com/LabVIEW.VI";

		public DefaultIfUnwiredTunnelDefaultValueMutation(Version version, DateTime dateAdded)
		{
			_version = version;
			_dateAdded = dateAdded;
			// Set once here; the private setter is not used anywhere else in this class.
			Attributes = MutationAttributes.DoesNotSupportSourceFileSaving;
		}

		#region IXmlMutation Members

		public MutationAttributes Attributes { get; private set; }

		public Version Version => _version;

		public DateTime DateAdded => _dateAdded;

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			var mutated = false;
			addedNamespaces = null;

			// All instances of Event Structure or Disable Structure node object tunnels
			var eventStructTunnels = rootElement.Descendants(XName.Get("EventStructure.Tunnel", NamespaceName));
			var disableStructTunnels = rootElement.Descendants(XName.Get("DisableStructure.Tunnel", NamespaceName));
			// Event structure tunnels are visited before disable structure tunnels, but each
			// tunnel is handled on its own, so the order does not change the result.
			foreach (var element in eventStructTunnels.Concat(disableStructTunnels))
			{
				var attribute = element.Attribute("DefaultIfUnwired");
				if (attribute == null)
				{
					element.Add(new XAttribute("DefaultIfUnwired", "False"));
					mutated = true;
				}
				else
				{
					// The comparison is exact and case-sensitive, so "False" or any other text,
					// such as "true", is left as it is. For example, absent becomes "False" and
					// "True" becomes absent.
					if (attribute.Value == "True")
					{
						attribute.Remove();
						mutated = true;
					}
				}
			}

			return mutated;
		}

		/// <summary>
		/// Mutate the contents of the xml element to match the given instruction set.
		/// </summary>
		/// <param name="rootElement">The xml element to mutate.</param>
		/// <param name="addedNamespaces">Newly added or changed namespaces.</param>
		/// <returns>Return True if a mutation has occurred.</returns>
		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			var mutated = false;

			var eventStructTunnels = rootElement.Descendants(XName.Get("EventStructure.Tunnel", NamespaceName));
			var disableStructTunnels = rootElement.Descendants(XName.Get("DisableStructure.Tunnel", NamespaceName));
			foreach (var element in eventStructTunnels.Concat(disableStructTunnels))
			{
				var attribute = element.Attribute("DefaultIfUnwired");
				if (attribute == null)
				{
					element.Add(new XAttribute("DefaultIfUnwired", "True"));
					mutated = true;
				}
				else
				{
					// This mirrors the forward rule, so forward then backward turns absent back
					// into absent and "True" back into "True".
					if (attribute.Value == "False")
					{
						attribute.Remove();
						mutated = true;
					}
				}
			}

			return mutated;
		}

		#endregion
	}
}
