using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	/// Attribute which marks a type as one which cannot be drag-and-dropped onto a component in the Component Structure Editor.
	/// </summary>
	[MetadataAttribute, AttributeUsage(AttributeTargets.Class), PreserveAttribute(AllMembers = true)]
	public sealed class DisallowAsComponentMemberAttribute : Attribute
	{
		/// <summary> Indicates whether a type cannot be drag-and-dropped onto a component in the Component
		/// Structure Editor.
		/// </summary>
		public bool DisallowAsComponentMember => true;
	}
	
	/// <summary> Attribute view for allowing a type to be drag-and-dropped onto a component in the Component
	/// Structure Editor.
	/// </summary>
	public class DisallowAsComponentMemberMetadataView : MetadataViewBase, IDisallowAsComponentMemberMetadata
	{
		/// <summary> Constructor. </summary>
		public DisallowAsComponentMemberMetadataView(IDictionary<string, object> data) : base(data)
		{
		}
	
		/// <summary> Indicates whether a type cannot be dragged-and-dropped onto a component in the Component
		/// Structure Editor.
		/// </summary>
		public bool DisallowAsComponentMember { get; set; }
	}
}
