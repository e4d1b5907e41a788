/*
 * WaveformToDoublePrecisionComplex node: a Node subclass whose overrides yield its two MEF
 * exports, a constant type GUID and an empty member array.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToDoublePrecisionComplex : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToDoublePrecisionComplex(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// The factory export returned here names this class's IElementCreateInfo
				// constructor, so it depends on that constructor signature.
				return ExportsDefinitions0.WaveformToDoublePrecisionComplexExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{D40FD425-1DC8-4559-8218-A1071583A097}");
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
