/*
 * WaveformIsLessOrEqualTo0 node, a thin Node subclass whose only additions are its MEF exports, a
 * fixed type GUID and an empty member list.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformIsLessOrEqualTo0 : global::NationalInstruments.SourceModel.Node
	{
		public WaveformIsLessOrEqualTo0(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformIsLessOrEqualTo0Exports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{96CE0A32-6F9E-4F90-A3B5-619C037B8BA3}");
			}
		}

		public override MemberInfo[] ExportsDefinitionsMembers
		{
			get
			{
				// This is a zero-length array, created anew per read, so nothing is listed and no
				// instance is shared.
				return new MemberInfo[0];
			}
		}
	}
}
