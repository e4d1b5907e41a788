using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Marks a MEF component as one who wishes a <see cref="NationalInstruments.SourceModel.Definition"/> 
	/// to create a <see cref="NationalInstruments.SourceModel.DefinitionLinkContext"/> when passing
	/// an element to that component.
	/// </summary>
	[Preserve(AllMembers = true)]
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class EnableDefinitionLinkingAttribute : Attribute
	{
		/// <summary>
		/// The value is fixed at construction and is exposed as MEF metadata through EnableLinking.
		/// </summary>
		private readonly bool _enableLinking;

		/// <summary>
		/// Initializes a new instance of the <see cref="EnableDefinitionLinkingAttribute"/> class.
		/// </summary>
		public EnableDefinitionLinkingAttribute() : this(true) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="EnableDefinitionLinkingAttribute"/> class.
		/// </summary>
		/// <param name="enableLinking">If true, causes <see cref="NationalInstruments.SourceModel.Definition"/> to
		/// create a <see cref="NationalInstruments.SourceModel.DefinitionLinkContext"/> when passing
		/// an element to that component.</param>
		public EnableDefinitionLinkingAttribute(bool enableLinking)
		{
			// Passing false lets a component carry the attribute and still turn linking off.
			_enableLinking = enableLinking;
		}

		/// <summary>
		/// Indicates whether a <see cref="NationalInstruments.SourceModel.Definition"/> should create a 
		/// <see cref="NationalInstruments.SourceModel.DefinitionLinkContext"/>.
		/// </summary>
		public bool EnableLinking { get { return _enableLinking; } }
	}
}
