/*
 * Supplies TerminalIdentifierRenameMutation with terminal identifier pairs for
 * WaveformComplexToPolar, WaveformIndexArray and WaveformArraySize elements. Applying them is left
 * to the base class, and the constructor fixes the attributes to Ignores.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class WaveformNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
	{
		/// <summary>
		/// Both "r * e^(i*theta\\)" and "size(s\\)" hold one literal backslash before ")" because
		/// of the C# escape. WaveformIndexArray maps two identifiers, "c0t0v" to "index" and
		/// "c0out" to "element".
		/// </summary>
		private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
		{
			{
				XName.Get("WaveformComplexToPolar", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[1]
				{
					new TerminalRenameMutationInfo("r * e^(i*theta\\)", "z")
				}
			},
			{
				XName.Get("WaveformIndexArray", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("c0t0v", "index"),
					new TerminalRenameMutationInfo("c0out", "element")
				}
			},
			{
				XName.Get("WaveformArraySize", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[1]
				{
					new TerminalRenameMutationInfo("size", "size(s\\)")
				}
			}
		};

		public WaveformNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded, MutationAttributes.Ignores)
		{
		}
	}
}
