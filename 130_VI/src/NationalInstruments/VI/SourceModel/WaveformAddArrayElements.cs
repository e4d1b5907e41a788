/*
 * Source-model node WaveformAddArrayElements. Its constructor forwards the create info to Node,
 * ExportDefinitions defers to ExportsDefinitions0, TypeGuid gives a fixed identity and
 * ExportsDefinitionsMembers lists no members.
 */
using System;
using System.Reflection;
namespace NationalInstruments.VI.SourceModel
{
	public partial class WaveformAddArrayElements : global::NationalInstruments.SourceModel.Node
	{
		public WaveformAddArrayElements(global::NationalInstruments.SourceModel.IElementCreateInfo createInfo)
		 : base(createInfo)
		{
		}

		public override global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitions
		{
			get
			{
				return ExportsDefinitions0.WaveformAddArrayElementsExports(this);
			}
		}

		public override Guid TypeGuid
		{
			get
			{
				return new Guid("{2199790F-4ACC-4C78-8801-6A45F4BF3399}");
			}
		}

		public override MemberInfo[] ExportsDefinitionsMembers
		{
			get
			{
				// A new empty array is returned on each read, so callers never share one instance.
				return new MemberInfo[0];
			}
		}
	}
}
