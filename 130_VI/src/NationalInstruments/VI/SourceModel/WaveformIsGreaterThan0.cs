/*
 * WaveformIsGreaterThan0 node. The constructor passes create info straight to Node, and the
 * overrides supply exports, a constant GUID and no export members.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformIsGreaterThan0 : global::NationalInstruments.SourceModel.Node
	{
		public WaveformIsGreaterThan0(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Returns the node and factory exports. Their overload group is NI:IsGreaterThan0,
				// and each read yields new definitions.
				return ExportsDefinitions0.WaveformIsGreaterThan0Exports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{502CEAE2-5C00-4179-8A20-655655649E81}");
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
