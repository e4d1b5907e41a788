/*
 * WaveformToByteInteger node. It forwards create info to Node, publishes its exports through
 * ExportsDefinitions0, and reports a fixed GUID and no export members.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToByteInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToByteInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// The node export carries the overload group NI:ToByteInteger, and new definitions
				// are built on each read.
				return ExportsDefinitions0.WaveformToByteIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{9A3E69A6-3EE6-492B-8D60-BC5B874DE90B}");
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
