/*
 * WaveformIsGreaterOrEqualTo0 node: it adds only the overrides that publish its two exports, its
 * fixed type GUID and an empty ExportsDefinitionsMembers list to Node.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformIsGreaterOrEqualTo0 : global::NationalInstruments.SourceModel.Node
	{
		public WaveformIsGreaterOrEqualTo0(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// The node export returned here carries the overload group NI:IsGreaterOrEqualTo0,
				// and each read builds a new array.
				return ExportsDefinitions0.WaveformIsGreaterOrEqualTo0Exports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{40F3B2DE-1D2E-412B-9B15-ED1D084F4D81}");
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
