/*
 * WaveformToUnsignedWordInteger node. It forwards create info to Node and supplies exports, a
 * constant GUID and no export members through its overrides.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToUnsignedWordInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToUnsignedWordInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformToUnsignedWordIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				// This literal shares everything after its first four hex digits with the
				// WaveformToUnsignedByteInteger GUID, so those leading digits alone keep the two
				// types apart.
				return new Guid("{283D9FEC-41AC-470E-9C98-4AA28A33010E}");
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
