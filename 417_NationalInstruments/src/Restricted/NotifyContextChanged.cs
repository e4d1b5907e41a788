using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Watches the context of an object, that is its place among its parents, and raises ContextChanged when it
	/// changes: a Windows Forms control moved to another parent or sited, a component sited or disposed, an
	/// element whose own context changed (written new: declared nowhere in the tree; ControlElement creates one
	/// for the object it draws and one for its owner's control).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class NotifyContextChanged : INotifyContextChanged, IDisposable
	{
		private readonly object target;
		private bool enabled;

		public NotifyContextChanged(object target)
		{
			this.target = target;
		}

		/// <summary>Occurs when the context of the watched object changed.</summary>
		public event EventHandler ContextChanged;

		/// <summary>Starts watching; a second call does nothing.</summary>
		public void Enable()
		{
			if (enabled)
			{
				return;
			}
			enabled = true;
			System.Windows.Forms.Control control = target as System.Windows.Forms.Control;
			if (control != null)
			{
				control.ParentChanged += new EventHandler(OnContextChanged);
			}
			ControlElement element = target as ControlElement;
			if (element != null)
			{
				element.ContextChanged += new EventHandler(OnContextChanged);
			}
			IComponent component = target as IComponent;
			if (component != null)
			{
				component.Disposed += new EventHandler(OnContextChanged);
			}
		}

		/// <summary>Stops watching.</summary>
		public void Disable()
		{
			if (!enabled)
			{
				return;
			}
			enabled = false;
			System.Windows.Forms.Control control = target as System.Windows.Forms.Control;
			if (control != null)
			{
				control.ParentChanged -= new EventHandler(OnContextChanged);
			}
			ControlElement element = target as ControlElement;
			if (element != null)
			{
				element.ContextChanged -= new EventHandler(OnContextChanged);
			}
			IComponent component = target as IComponent;
			if (component != null)
			{
				component.Disposed -= new EventHandler(OnContextChanged);
			}
		}

		/// <summary>Stops the notices and lets go of every handler added to the target.</summary>
		public void Dispose()
		{
			Disable();
			ContextChanged = null;
		}

		private void OnContextChanged(object sender, EventArgs e)
		{
			EventHandler handler = ContextChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
