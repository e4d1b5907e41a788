/*
 * WaveformMultiplyArrayElements node, which relies on Node for everything except its exports from
 * ExportsDefinitions0, a constant type GUID and an empty member list.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformMultiplyArrayElements : global::NationalInstruments.SourceModel.Node
	{
		public WaveformMultiplyArrayElements(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// This passes itself as the part. The factory export's constructor identity names
				// this class with an IElementCreateInfo parameter.
				return ExportsDefinitions0.WaveformMultiplyArrayElementsExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{FE6C28E7-ACCE-4DB8-8709-698748D02D85}");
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
