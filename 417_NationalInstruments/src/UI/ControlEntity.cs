using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using EventHandlerList = NationalInstruments.UI.Internal.EventHandlerList;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The base of the sub-objects of a control (axes, plots, cursors, annotations, legend items, scales): each
	/// holds the element that stores its state and draws it, and its own public events (written new: declared
	/// nowhere in the tree; the members are those its subclasses, converters and the controls call).
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public abstract class ControlEntity : IComponent, IServiceProvider, INotifyPropertyChanged
	{
		private static readonly object EventDisposed = new object();

		private readonly ControlElement element;
		private EventHandlerList events;
		private bool isDisposed;
		private ISite site;

		/// <summary>
		/// Creates the entity and its element; subclasses wire themselves to the element in their constructors.
		/// </summary>
		protected ControlEntity()
		{
			events = new EventHandlerList();
			element = CreateElement();
			if (element != null)
			{
				element.PropertyChanged += new NationalInstruments.Restricted.PropertyChangedEventHandler(OnElementPropertyChanged);
			}
		}

		/// <summary>Occurs when a public property of this entity changed.</summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>Gets the bounds the entity was last drawn in.</summary>
		public Rectangle GetBounds()
		{
			return GetBoundsInternal();
		}

		/// <summary>Gets the size the entity needs to draw itself.</summary>
		public Size GetSize()
		{
			return GetSizeInternal();
		}

		/// <summary>Draws the entity with the graphics and in the bounds of the arguments.</summary>
		public void Draw(ComponentDrawArgs args)
		{
			DrawInternal(args);
		}

		internal virtual Rectangle GetBoundsInternal()
		{
			ThrowExceptionIfDisposed();
			return element.Bounds;
		}

		internal virtual Size GetSizeInternal()
		{
			ThrowExceptionIfDisposed();
			return element.Bounds.Size;
		}

		internal virtual void DrawInternal(ComponentDrawArgs args)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			element.Draw(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}

		/// <summary>
		/// The name of the public property that an element key stands for, or null when this entity has no
		/// property of that name (its change is then not reported).
		/// </summary>
		internal virtual string GetPropertyName(PropertyKey propertyKey)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
			return properties[propertyKey.PropertyName] != null ? propertyKey.PropertyName : null;
		}

		private void OnElementPropertyChanged(object sender, NationalInstruments.Restricted.PropertyChangedEventArgs e)
		{
			System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null && e.PropertyKey != null && e.PropertyKey.PropertyName != null)
			{
				string propertyName = GetPropertyName(e.PropertyKey);
				if (propertyName != null)
				{
					handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
				}
			}
		}

		/// <summary>Creates the element that holds the state of this entity and draws it.</summary>
		internal abstract ControlElement CreateElement();

		/// <summary>The element that holds the state of this entity and draws it.</summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ControlElement Element
		{
			get { return element; }
		}

		/// <summary>The control this entity belongs to, or null while it is not part of a control.</summary>
		[Browsable(false)]
		public IControlBase Owner
		{
			get
			{
				ControlBroker broker = element == null ? null : element.Owner;
				return broker == null ? null : broker.Control;
			}
		}

		/// <summary>
		/// The site of the entity while a designer hosts it (the design-time support of 125 creates axes, plots and
		/// annotations through the designer host and gives them designers); null otherwise.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ISite Site
		{
			get { return site; }
			set { site = value; }
		}

		/// <summary>Whether this entity has been disposed.</summary>
		[Browsable(false)]
		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		/// <summary>Occurs when the entity is disposed.</summary>
		public event EventHandler Disposed
		{
			add { AddEventHandler(EventDisposed, value); }
			remove { RemoveEventHandler(EventDisposed, value); }
		}

		/// <summary>Releases the entity and its element.</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Releases the element and raises Disposed once.</summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					if (!isDisposed)
					{
						isDisposed = true;
						if (element != null)
						{
							element.Dispose();
						}
						RaiseEvent(EventDisposed, EventArgs.Empty);
						events.Dispose();
					}
				}
			}
		}

		/// <summary>Throws ObjectDisposedException once the entity is disposed.</summary>
		protected void ThrowExceptionIfDisposed()
		{
			if (isDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>Adds a handler of one of this entity's events.</summary>
		protected void AddEventHandler(object eventKey, Delegate handler)
		{
			if (!isDisposed)
			{
				events.AddHandler(eventKey, handler);
			}
		}

		/// <summary>Removes a handler of one of this entity's events.</summary>
		protected void RemoveEventHandler(object eventKey, Delegate handler)
		{
			if (!isDisposed)
			{
				events.RemoveHandler(eventKey, handler);
			}
		}

		/// <summary>Calls the handlers of one of this entity's events with this entity as the sender.</summary>
		protected void RaiseEvent(object eventKey, EventArgs e)
		{
			Delegate handler = events[eventKey];
			if (handler != null)
			{
				// The handlers are of the event's own delegate type, so they are called by reflection; an exception
				// of a handler reaches the caller as it was thrown.
				try
				{
					handler.DynamicInvoke(this, e);
				}
				catch (System.Reflection.TargetInvocationException ex)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				}
			}
		}

		/// <summary>
		/// Answers a service request: the entity itself when it is of the asked type, else its element chain, else
		/// the control that owns it.
		/// </summary>
		protected virtual object GetService(Type service)
		{
			if (service == null)
			{
				return null;
			}
			if (service.IsInstanceOfType(this))
			{
				return this;
			}
			object result = element == null ? null : element.GetService(service);
			if (result == null && element != null && element.Owner != null)
			{
				result = element.Owner.GetService(service);
			}
			if (result == null && site != null)
			{
				result = site.GetService(service);
			}
			return result;
		}

		object IServiceProvider.GetService(Type service)
		{
			return GetService(service);
		}
	}
}
