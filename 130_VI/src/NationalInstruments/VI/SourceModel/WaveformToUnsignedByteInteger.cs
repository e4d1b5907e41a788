/*
 * WaveformToUnsignedByteInteger node. It forwards create info to Node and reports exports from
 * ExportsDefinitions0, a fixed GUID and no export members.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToUnsignedByteInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToUnsignedByteInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformToUnsignedByteIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				// This value ends its first group in C, where the two float nodes end theirs in D
				// and E; the rest of the literal is shared, so keep these distinct.
				return new Guid("{5E7D9FEC-41AC-470E-9C98-4AA28A33010E}");
			}
		}

		public override MemberInfo[] ExportsDefinitionsMembers
		{
			get
			{
				return new MemberInfo[0];
			}
		}
	}
}
