/*
 * WaveformToWordInteger node: a Node subclass whose overrides give its exports from
 * ExportsDefinitions0, a fixed type GUID and an empty member list.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToWordInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToWordInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Each read returns new definitions, with NI:ToWordInteger as the node export's
				// overload group.
				return ExportsDefinitions0.WaveformToWordIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{8C101D63-AD92-43C2-BE1B-5C78E8711585}");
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
