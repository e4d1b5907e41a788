/*
 * Repoints wire joints that name a read or write poser outer tunnel together with its parent's Id
 * so that they name the fixed terminals "cluster in" or "cluster out". For each tunnel element,
 * every Wire's Joints text has "(tunnelId:parentId)" replaced. The result is true when any wire
 * changed in either pass.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class UnbundleBundlePoserOuterTunnelTerminalMutation : ForwardMutation
	{
		public UnbundleBundlePoserOuterTunnelTerminalMutation(string version, DateTime dateAdded)
			: base(version, dateAdded)
		{
		}

		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			// Descendants is lazy, so each helper pass re-runs this wire query over the current
			// tree.
			IEnumerable<XElement> wires = rootElement.Descendants(XName.Get("Wire", "http://www.ni.com/PlatformFramework"));
			bool readMutated = MutateWiresConnectedToPoserOuterTunnels(rootElement, "InPlaceElementStructure.UnbundleBundleReadPoserOuterTunnel", "cluster in", wires);
			// Both passes run, and the result combines the read and write flags.
			return MutateWiresConnectedToPoserOuterTunnels(rootElement, "InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel", "cluster out", wires) | readMutated;
		}

		private bool MutateWiresConnectedToPoserOuterTunnels(XElement rootElement, string elementName, string terminalName, IEnumerable<XElement> wires)
		{
			bool result = false;
			foreach (XElement item in rootElement.Descendants(XName.Get(elementName, "http://www.ni.com/LabVIEW.VI")))
			{
				result |= MutateWiresConnectedToPoserOuterTunnelTerminal(item, wires, terminalName);
			}
			return result;
		}

		private bool MutateWiresConnectedToPoserOuterTunnelTerminal(XElement poserOuterTunnel, IEnumerable<XElement> wires, string terminalName)
		{
			string elementId = GetElementId(poserOuterTunnel);
			// Both the tunnel and its parent must carry an Id attribute.
			string elementId2 = GetElementId(poserOuterTunnel.Parent);
			// For tunnel Id 5 inside parent Id 3 with "cluster in", "(5:3)" becomes "(5:cluster
			// in)".
			string oldValue = "(" + elementId + ":" + elementId2 + ")";
			string newValue = "(" + elementId + ":" + terminalName + ")";
			bool result = false;
			foreach (XElement wire in wires)
			{
				// Every Wire element must have a Joints attribute, and all occurrences in it are
				// replaced.
				string value = wire.Attribute("Joints").Value;
				if (value.Contains(oldValue))
				{
					value = value.Replace(oldValue, newValue);
					wire.SetAttributeValue("Joints", value);
					result = true;
				}
			}
			return result;
		}

		private string GetElementId(XElement element)
		{
			return element.Attribute("Id").Value;
		}
	}
}
