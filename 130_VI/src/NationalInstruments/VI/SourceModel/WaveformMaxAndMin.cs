/*
 * WaveformMaxAndMin node. It adds only its exports, a fixed GUID and an empty
 * ExportsDefinitionsMembers array on top of Node.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformMaxAndMin : global::NationalInstruments.SourceModel.Node
	{
		public WaveformMaxAndMin(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// Returns new definitions on every read: the node export under NI:MaxAndMin, then
				// the factory export.
				return ExportsDefinitions0.WaveformMaxAndMinExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{6FE64379-CFC2-437A-9D83-02F7C334C069}");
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
