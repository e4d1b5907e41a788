/*
 * WaveformIsLessThan0 node. It forwards create info to Node and reports exports from
 * ExportsDefinitions0, a constant GUID and no export members.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformIsLessThan0 : global::NationalInstruments.SourceModel.Node
	{
		public WaveformIsLessThan0(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// This node is the part for both exports. The overload group passed for it is
				// NI:IsLessThan0.
				return ExportsDefinitions0.WaveformIsLessThan0Exports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{8C54BB32-1E6B-4195-BF9F-D1A00F5DFDFE}");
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
