/*
 * WaveformComplexConjugate node with no logic of its own. It forwards create info to Node and
 * answers the export, type-identity and member queries with fixed or freshly built values.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformComplexConjugate : global::NationalInstruments.SourceModel.Node
	{
		public WaveformComplexConjugate(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Yields the node export followed by the factory export whose constructor identity
				// names this class.
				return ExportsDefinitions0.WaveformComplexConjugateExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{1F476709-7819-4BBF-83BB-50C6F14C7F7D}");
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
