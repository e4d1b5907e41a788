/*
 * WaveformToDoublePrecisionFloat node, which adds its exports, a fixed type GUID and an empty
 * member list to Node and nothing else.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToDoublePrecisionFloat : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToDoublePrecisionFloat(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformToDoublePrecisionFloatExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				// This GUID differs from the WaveformToSinglePrecisionFloat one only in the last
				// hex digit of the first group, so a one-character slip would make the two
				// collide.
				return new Guid("{5E7D9FEE-41AC-470E-9C98-4AA28A33010E}");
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
