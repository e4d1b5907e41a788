/*
 * WaveformToSinglePrecisionComplex node. Its overrides give its MEF exports, a fixed type GUID and
 * an empty member array, and everything else comes from Node.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformToSinglePrecisionComplex : global::NationalInstruments.SourceModel.Node
	{
		public WaveformToSinglePrecisionComplex(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				// The factory export returned here records WaveformToSinglePrecisionComplex as its
				// local name and constructor identity.
				return ExportsDefinitions0.WaveformToSinglePrecisionComplexExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{651914F0-E891-450E-B427-04EE930D7C25}");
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
