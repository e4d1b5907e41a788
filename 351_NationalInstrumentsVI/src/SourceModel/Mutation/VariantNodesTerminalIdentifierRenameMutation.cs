/*
 * Supplies TerminalIdentifierRenameMutation with a table for six variant-related node elements:
 * VariantToData, VariantToFlattenedByteArray, SetVariantAttribute, GetVariantAttribute,
 * DeleteVariantAttribute and FlattenedByteArrayToVariant. Each element name maps to pairs of
 * terminal identifiers given to TerminalRenameMutationInfo. In most pairs the second string is a
 * lowercase form of the first. Applying the table is left to the base class, and the constructor
 * fixes the attributes to Ignores.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class VariantNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
	{
		/// <summary>
		/// Static table keyed by element name in the LabVIEW.VI namespace. In "error in (no
		/// error\\)", the C# escape yields one literal backslash before ")", and that pair's second
		/// string is "error in". Under GetVariantAttribute, two first strings, "Duplicate value"
		/// and "duplicate variant", share the second string "variant out".
		/// </summary>
		private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
		{
			{
				XName.Get("VariantToData", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("Variant", "variant"),
					new TerminalRenameMutationInfo("Type", "type"),
					new TerminalRenameMutationInfo("Data", "data")
				}
			},
			{
				XName.Get("VariantToFlattenedByteArray", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("Variant", "variant"),
					new TerminalRenameMutationInfo("Type String", "type string"),
					new TerminalRenameMutationInfo("Data String", "data string")
				}
			},
			{
				XName.Get("SetVariantAttribute", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("Replaced", "replaced"),
					new TerminalRenameMutationInfo("Variant Out", "variant out"),
					new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
					new TerminalRenameMutationInfo("Value", "value"),
					new TerminalRenameMutationInfo("Name", "name"),
					new TerminalRenameMutationInfo("Variant", "variant")
				}
			},
			{
				XName.Get("GetVariantAttribute", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
					new TerminalRenameMutationInfo("Default value", "default value"),
					new TerminalRenameMutationInfo("Name", "name"),
					new TerminalRenameMutationInfo("Names", "names"),
					new TerminalRenameMutationInfo("Values", "values"),
					new TerminalRenameMutationInfo("Variant", "variant"),
					new TerminalRenameMutationInfo("Duplicate value", "variant out"),
					new TerminalRenameMutationInfo("duplicate variant", "variant out")
				}
			},
			{
				XName.Get("DeleteVariantAttribute", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("Found", "found"),
					new TerminalRenameMutationInfo("Variant Out", "variant out"),
					new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
					new TerminalRenameMutationInfo("Names", "names"),
					new TerminalRenameMutationInfo("Variant In", "variant in")
				}
			},
			{
				XName.Get("FlattenedByteArrayToVariant", "http://www.ni.com/LabVIEW.VI"),
				new TerminalRenameMutationInfo[]
				{
					new TerminalRenameMutationInfo("Variant Out", "variant out"),
					new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
					new TerminalRenameMutationInfo("Data String", "data string"),
					new TerminalRenameMutationInfo("Type String", "type string")
				}
			}
		};

		/// <summary>
		/// Ignores is passed instead of taking attributes from the caller.
		/// </summary>
		public VariantNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded, MutationAttributes.Ignores)
		{
		}
	}
}
