/*
 * WaveformComplexToRealImaginary node. Its overrides report the exports built by
 * ExportsDefinitions0, a constant GUID and an empty member array, and everything else comes from
 * Node.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformComplexToRealImaginary : global::NationalInstruments.SourceModel.Node
	{
		public WaveformComplexToRealImaginary(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// The factory export returned here records the local name
				// WaveformComplexToRealImaginary, which must keep matching this class name and
				// constructor.
				return ExportsDefinitions0.WaveformComplexToRealImaginaryExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{012B53F4-6890-4C63-A595-2F14DC067254}");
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
