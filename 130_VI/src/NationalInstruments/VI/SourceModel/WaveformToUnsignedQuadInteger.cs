/*
 * WaveformToUnsignedQuadInteger node, which adds only its MEF exports, a fixed type GUID and an
 * empty member array to Node.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToUnsignedQuadInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToUnsignedQuadInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// The node export returned here carries the overload group
				// NI:ToUnsignedQuadInteger, and each read builds a new array.
				return ExportsDefinitions0.WaveformToUnsignedQuadIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{06806F1A-DA3D-4FE7-BFC5-01044ABC7A45}");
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
