/*
 * Declares the WaveformArraySize node, which adds nothing to Node beyond its exports from
 * ExportsDefinitions0.WaveformArraySizeExports and a fixed type GUID.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformArraySize : global::NationalInstruments.SourceModel.Node
	{
		public WaveformArraySize(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Passes this node as the composable part, so both returned exports are built on
				// this instance, and they are rebuilt on each read.
				return ExportsDefinitions0.WaveformArraySizeExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{8C108E40-04D2-48CE-AD0E-81FEF8A85361}");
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
