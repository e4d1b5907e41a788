/*
 * WaveformToQuadInteger node: it passes create info to Node and answers the export, type-identity
 * and member queries with values fixed by this class.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToQuadInteger : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToQuadInteger(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// This node is the part for both exports, and the overload group passed is
				// NI:ToQuadInteger.
				return ExportsDefinitions0.WaveformToQuadIntegerExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{22F70BE0-ABF6-4F97-A23F-2063B7FE8141}");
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
