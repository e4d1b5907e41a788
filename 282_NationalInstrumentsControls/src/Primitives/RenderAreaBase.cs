using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Base class for <see cref="RenderArea"/>.
	/// </summary>
	[TemplatePart(Name = "PART_Root", Type = typeof(Panel))]
	public abstract class RenderAreaBase : Control
	{
		#region Child

		/// <summary>
		/// Clears a graph-section's child element.
		/// </summary>
		public virtual void Clear()
		{
			Root?.Children.Clear();
		}
		#endregion

		#region RenderArea
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
		/// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms,
		/// this means the method is called just before a UI element displays in an application.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			GC.KeepAlive(Root); // Want to preserve side affects during refactoring.
			// Root is null when the template has no PART_Root Panel; callers use null-conditional
			// access for that case.
			Root = GetTemplateChild("PART_Root") as Panel;
		}

		/// <summary>
		/// Gets the Root element of the RenderArea.
		/// </summary>
		protected Panel Root { get; private set; }
		#endregion
	}
}
