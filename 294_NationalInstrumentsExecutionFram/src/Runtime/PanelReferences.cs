using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The runtime's reference to a control, window or other object of a running panel (0 when there is none).
	/// </summary>
	public enum ControlReference : uint
	{
		/// <summary>No control.</summary>
		None = 0,

		/// <summary>The reference given when an object could not be registered with the runtime (no control).</summary>
		Default = None,
	}

	/// <summary>
	/// The runtime's reference to a running panel: the control reference of its front-panel canvas.
	/// </summary>
	public struct PanelReference : IEquatable<PanelReference>
	{
		private PanelReference(ControlReference canvas)
		{
			Canvas = canvas;
		}

		/// <summary>Gets the control reference of the panel's canvas.</summary>
		public ControlReference Canvas { get; }

		/// <summary>The panel whose canvas has the given reference.</summary>
		public static implicit operator PanelReference(ControlReference canvas) => new PanelReference(canvas);

		/// <inheritdoc />
		public bool Equals(PanelReference other) => Canvas == other.Canvas;

		/// <inheritdoc />
		public override bool Equals(object obj) => obj is PanelReference other && Equals(other);

		/// <inheritdoc />
		public override int GetHashCode() => Canvas.GetHashCode();
	}

	/// <summary>
	/// Finds the panel reference of a running executable's panel (exported).
	/// </summary>
	public interface IPanelReferenceProvider
	{
		/// <summary>Gets the reference of the executable's panel, or the default one when it shows no panel.</summary>
		PanelReference GetPanel(IPanelExecutable panelExecutable);
	}

	/// <summary>
	/// Exports an <see cref="IPanelReferenceProvider"/>.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExportPanelReferenceProviderAttribute : ExportAttribute
	{
		/// <summary>Exports the class under the <see cref="IPanelReferenceProvider"/> contract.</summary>
		public ExportPanelReferenceProviderAttribute()
			: base(typeof(IPanelReferenceProvider))
		{
		}
	}

	/// <summary>
	/// Exports an <see cref="IInitializeRuntimePanel"/>, which each new runtime panel is handed to.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExportInitializeRuntimePanelAttribute : ExportAttribute
	{
		/// <summary>Exports the class under the <see cref="IInitializeRuntimePanel"/> contract.</summary>
		public ExportInitializeRuntimePanelAttribute()
			: base(typeof(IInitializeRuntimePanel))
		{
		}
	}
}
