using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IProvideRibbonContentInfo provides information that defines the ribbon content. 
	/// ModelType is the only required piece of information and is used to determine if the 
	/// provider should process a particular model element.
	/// </summary>
	public interface IProvideRibbonContentInfo
	{
		/// <summary>
		/// Type of designer that this content is attached to, defaults to a null value.
		/// </summary>
		[DefaultValue(null)]
		Type AdornedType { get; }

		/// <summary>
		/// Type of model element that the designer displays.
		/// </summary>
		Type ModelType { get; }

		/// <summary>
		/// Type of a ToolWindow or ContentControl that provides ribbon content.
		/// </summary>
		[DefaultValue(null)]
		string ContentName { get; }

		/// <summary>
		/// Gets the names of the core ribbon content that this content overrides.
		/// </summary>
		[DefaultValue(null)]
		IEnumerable<string> OverridesContent { get; }
	}
}
