using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	/// Attribute which marks a document type whose envoy holds an envoy manager of its own (a component, a package
	/// interface); its export carries the metadata IsEnvoyManagerContainer.
	/// </summary>
	[MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
	public sealed class EnvoyManagerContainerAttribute : Attribute
	{
		/// <summary> Indicates that the type's envoy holds an envoy manager.</summary>
		public bool IsEnvoyManagerContainer => true;
	}
}
