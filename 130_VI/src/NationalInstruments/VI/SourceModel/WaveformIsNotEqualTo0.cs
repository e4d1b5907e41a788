/*
 * WaveformIsNotEqualTo0 node: construction is delegated to Node, and the overrides return its
 * export definitions, a fixed type GUID and an empty member array.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformIsNotEqualTo0 : global::NationalInstruments.SourceModel.Node
	{
		public WaveformIsNotEqualTo0(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformIsNotEqualTo0Exports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				// A new Guid is built from the braced literal on each read, and the value is the
				// same every time.
				return new Guid("{E155A322-0EA4-45CE-9912-A1917E2E1B60}");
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
