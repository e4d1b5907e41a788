/*
 * WaveformArraySubset node: construction is left entirely to Node, and the overrides supply its
 * MEF exports, a constant type GUID and an empty member list.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformArraySubset : global::NationalInstruments.SourceModel.Node
	{
		public WaveformArraySubset(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformArraySubsetExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				// The GUID is parsed anew from the same literal on every read, so all instances
				// report equal values.
				return new Guid("{8F0AA53E-3E69-4867-A889-C7F1A5DA7C04}");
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
