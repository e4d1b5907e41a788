/*
 * Supplies TerminalIdentifierRenameMutation with terminal identifier pairs for three unrelated
 * elements: GetWaveformAttribute, PropertyNode and BuildDigitalData. The base class applies them,
 * and the constructor fixes the attributes to Ignores.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class VariousTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
	{
		/// <summary>
		/// For PropertyNode, the short identifiers "#ei" and "#eo" pair with "error in" and "error
		/// out". BuildDigitalData has a single pair.
		/// </summary>
		private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
		{
			{
				XName.Get("GetWaveformAttribute", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("Default value", "default value"),
					new TerminalRenameMutationInfo("Name", "name"),
					new TerminalRenameMutationInfo("Names", "names"),
					new TerminalRenameMutationInfo("Values", "values")
				}
			},
			{
				XName.Get("PropertyNode", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("#ei", "error in"),
					new TerminalRenameMutationInfo("#eo", "error out")
				}
			},
			{
				XName.Get("BuildDigitalData", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[1]
				{
					new TerminalRenameMutationInfo("digital table out", "digital data out")
				}
			}
		};

		/// <summary>
		/// Ignores is passed instead of taking attributes from the caller.
		/// </summary>
		public VariousTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded, MutationAttributes.Ignores)
		{
		}
	}
}
