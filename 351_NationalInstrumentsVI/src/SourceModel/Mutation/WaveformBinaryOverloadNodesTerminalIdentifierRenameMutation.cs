/*
 * Supplies TerminalIdentifierRenameMutation with a single pair, "y" and "n", for
 * WaveformScaleByPowerOf2 elements. The constructor fixes the attributes to Ignores.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class WaveformBinaryOverloadNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
	{
		/// <summary>
		/// Static table keyed by element name in the LabVIEW.VI namespace.
		/// </summary>
		private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
		{
			{
				XName.Get("WaveformScaleByPowerOf2", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[1]
				{
					new TerminalRenameMutationInfo("y", "n")
				}
			}
		};

		public WaveformBinaryOverloadNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded, MutationAttributes.Ignores)
		{
		}
	}
}
