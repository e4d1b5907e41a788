/*
 * WaveformToUnsignedLongInteger node: construction is left to Node, and the overrides return its
 * two exports, a constant type GUID and an empty member list.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToUnsignedLongInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToUnsignedLongInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Passes itself as the part and gets back new node and factory exports on every
				// read.
				return ExportsDefinitions0.WaveformToUnsignedLongIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{48311E70-420C-494E-A91F-7CD69EA3360F}");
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
