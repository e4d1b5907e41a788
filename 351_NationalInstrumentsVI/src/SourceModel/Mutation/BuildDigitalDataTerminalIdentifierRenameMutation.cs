/*
 * Gives TerminalIdentifierRenameMutation a one-entry rename table: on BuildDigitalData elements in
 * the VI namespace, the terminal "output digital table" is renamed "digital table out".
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
	/// <summary>
	/// Represents a mutation that renames terminals on Build Digital Data primitives
	/// </summary>
	class BuildDigitalDataTerminalIdentifierRenameMutation :
		TerminalIdentifierRenameMutation
	{
		/// <summary>
		/// The static table can be passed to the base constructor because static initializers run
		/// before any instance is built; version and date come from the caller.
		/// </summary>
		public BuildDigitalDataTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded, MutationAttributes.DoesNotSupportSourceFileSaving)
		{ }

		private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
		{
			{XName.Get("BuildDigitalData", "http://www.ni.com/LabVIEW.VI"), new []
			{
				new TerminalRenameMutationInfo("output digital table", "digital table out")
			}}
		};
	}
}
