using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Marks a MEF component as one who wishes a <see cref="NationalInstruments.SourceModel.MirrorContext"/> to create an 
	/// <see cref="NationalInstruments.SourceModel.Envoys.EnvoyReference"/> when passing an element to that component.
	/// </summary>
	[Preserve(AllMembers = true)]
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class MirrorAsEnvoyReferenceAttribute : Attribute
	{
		/// <summary>
		/// The value is fixed at construction and is read as MEF metadata through
		/// MirrorAsEnvoyReference.
		/// </summary>
		private readonly bool _mirrorAsEnvoyReference;

		/// <summary>
		/// Initializes a new instance of the <see cref="MirrorAsEnvoyReferenceAttribute"/> class.
		/// </summary>
		public MirrorAsEnvoyReferenceAttribute() : this(true) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MirrorAsEnvoyReferenceAttribute"/> class.
		/// </summary>
		/// <param name="mirrorAsEnvoyReference">If true, causes <see cref="NationalInstruments.SourceModel.MirrorContext"/> to create an 
		/// <see cref="NationalInstruments.SourceModel.Envoys.EnvoyReference"/> when passing an element to that component.</param>
		public MirrorAsEnvoyReferenceAttribute(bool mirrorAsEnvoyReference)
		{
			// Passing false keeps the attribute present but turns envoy reference mirroring off.
			_mirrorAsEnvoyReference = mirrorAsEnvoyReference;
		}
		/// <summary>
		/// Indicates whether a <see cref="MirrorContext"/> should create a 
		/// <see cref="Envoys.EnvoyReference"/>.
		/// </summary>
		public bool MirrorAsEnvoyReference { get { return _mirrorAsEnvoyReference; } }
	}
}
