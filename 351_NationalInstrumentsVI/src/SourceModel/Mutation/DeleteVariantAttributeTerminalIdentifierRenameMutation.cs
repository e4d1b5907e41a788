/*
 * Gives TerminalIdentifierRenameMutation a one-entry rename table: on DeleteVariantAttribute
 * elements in the VI namespace, the terminal "names" is renamed "name".
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
	/// <summary>
	/// Represents a mutation that renames terminals on the Delete Variant Attribute Primitive.
	/// </summary>
	class DeleteVariantAttributeTerminalIdentifierRenameMutation :
		TerminalIdentifierRenameMutation
	{
		/// <summary>
		/// Version and date come from the caller, and source file saving is declared unsupported.
		/// </summary>
		public DeleteVariantAttributeTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded, MutationAttributes.DoesNotSupportSourceFileSaving)
		{ }

		private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
		{
			{XName.Get("DeleteVariantAttribute", "http://www.ni.com/LabVIEW.VI"), new []
			{
				new TerminalRenameMutationInfo("names", "name")
			}}
		};
	}
}
