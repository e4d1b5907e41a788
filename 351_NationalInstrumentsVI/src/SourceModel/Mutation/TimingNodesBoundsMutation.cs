/*
 * Feeds NodeBoundsMutation a table that maps the TickCount, LoopTimer, WaitUntilNextMultiple and
 * Wait elements to NodeBoundsMutationInfo(40, 40), and passes the caller's attributes through. The
 * forward work is done by the base class. Backward mutation is overridden to leave the tree
 * untouched and report no change.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class TimingNodesBoundsMutation : NodeBoundsMutation
	{
		/// <summary>
		/// Static, so every instance shares one table keyed by element name in the LabVIEW.VI
		/// namespace.
		/// </summary>
		private static readonly Dictionary<XName, NodeBoundsMutationInfo> _mutationInfo = new Dictionary<XName, NodeBoundsMutationInfo>
		{
			{
				XName.Get("TickCount", "http://www.ni.com/LabVIEW.VI"),
				new NodeBoundsMutationInfo(40f, 40f)
			},
			{
				XName.Get("LoopTimer", "http://www.ni.com/LabVIEW.VI"),
				new NodeBoundsMutationInfo(40f, 40f)
			},
			{
				XName.Get("WaitUntilNextMultiple", "http://www.ni.com/LabVIEW.VI"),
				new NodeBoundsMutationInfo(40f, 40f)
			},
			{
				XName.Get("Wait", "http://www.ni.com/LabVIEW.VI"),
				new NodeBoundsMutationInfo(40f, 40f)
			}
		};

		public TimingNodesBoundsMutation(Version version, DateTime dateAdded, MutationAttributes attributes)
			: base(_mutationInfo, version, dateAdded, attributes)
		{
		}

		public override bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// No namespaces are added and false signals that nothing changed.
			addedNamespaces = null;
			return false;
		}
	}
}
