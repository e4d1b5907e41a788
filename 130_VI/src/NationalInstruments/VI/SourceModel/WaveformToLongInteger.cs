/*
 * WaveformToLongInteger node. Construction goes to Node, and the overrides return the exports from
 * ExportsDefinitions0, a constant GUID and no export members.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToLongInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToLongInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Each read builds new definitions, with NI:ToLongInteger as the node export's
				// overload group.
				return ExportsDefinitions0.WaveformToLongIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{372081A8-1821-47B5-90FC-87548E4CDDF7}");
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
