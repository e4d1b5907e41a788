/*
 * WaveformToSinglePrecisionFloat node, a thin Node subclass that supplies its exports, a constant
 * GUID and an empty ExportsDefinitionsMembers array.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToSinglePrecisionFloat : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToSinglePrecisionFloat(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformToSinglePrecisionFloatExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				// This GUID matches the WaveformToDoublePrecisionFloat and
				// WaveformToUnsignedByteInteger ones except for the last hex digit of the first
				// group, so edits must keep these values distinct.
				return new Guid("{5E7D9FED-41AC-470E-9C98-4AA28A33010E}");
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
