using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using EventHandlerList = NationalInstruments.UI.Internal.EventHandlerList;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Joins a control to the element that holds its state and draws it: the manager creates the element, hangs
	/// it under a root element that belongs to this manager (so every element below knows its manager and, through
	/// it, the control broker), relays the element's property changes and asks the control to repaint what the
	/// element reports as changed (written new: declared nowhere in the tree; the members are those the managers,
	/// elements and controls call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ControlManager : IDisposable, IServiceProvider
	{
		private static readonly object EventPropertyChangedKey = new object();

		private readonly ControlBroker broker;
		private readonly EventHandlerList events;
		private readonly RootElement root;
		private ControlElement element;
		private bool isControlDisposing;
		private int updateCount;
		private bool isDisposed;

		/// <summary>
		/// The element that every element of a control hangs under: it carries the manager down to its children,
		/// and lays out the main element (and, for a control base, the caption) inside the control.
		/// </summary>
		internal sealed class RootElement : ControlElement
		{
			private readonly ControlManager owner;

			public RootElement(ControlManager manager)
				: base(manager.broker == null ? null : manager.broker.Control)
			{
				owner = manager;
				SetManager(manager, false);
			}

			public override bool DesignMode
			{
				get { return owner.broker != null && owner.broker.DesignMode; }
			}

			internal override void Layout(LayoutArgs layoutArgs)
			{
				Bounds = layoutArgs.ClientRectangle;
				owner.LayoutChildren(layoutArgs, InnerBounds);
			}

			protected override ControlElement CreateClone()
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>Creates the manager of the control the broker stands for, and the control's element.</summary>
		protected ControlManager(ControlBroker broker)
		{
			this.broker = broker;
			events = new EventHandlerList();
			root = new RootElement(this);
			root.PropertyChanged += new PropertyChangedEventHandler(OnElementPropertyChanged);
			root.AppearanceChanged += new AppearanceChangedEventHandler(OnElementAppearanceChanged);
		}

		/// <summary>Creates the element that holds the state of the control; it is created on first use.</summary>
		protected abstract object CreateElement();

		/// <summary>The broker between this manager and its control.</summary>
		public ControlBroker ControlBroker
		{
			get { return broker; }
		}

		/// <summary>The control this manager manages.</summary>
		public object Object
		{
			get { return broker == null ? null : broker.Control; }
		}

		/// <summary>The element that holds the state of the control and draws it.</summary>
		public ControlElement Element
		{
			get
			{
				if (element == null)
				{
					element = (ControlElement)CreateElement();
					root.Children.Add(element);
				}
				return element;
			}
		}

		/// <summary>The root element of the control: its border, colors and font, inherited by the elements below.</summary>
		public ControlElement ControlElement
		{
			get { return root; }
		}

		/// <summary>Set by the control while it is being disposed, so that no work is started for it.</summary>
		public bool IsControlDisposing
		{
			get { return isControlDisposing; }
			set { isControlDisposing = value; }
		}

		/// <summary>Whether the manager has been disposed.</summary>
		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		internal EventHandlerList Events
		{
			get { return events; }
		}

		/// <summary>Occurs when a property of the control's elements changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { AddEventHandler(EventPropertyChangedKey, value); }
			remove { RemoveEventHandler(EventPropertyChangedKey, value); }
		}

		/// <summary>Whether the property with the given key differs from its default.</summary>
		public virtual bool ShouldSerializeValue(object propertyKey)
		{
			return Element.ShouldSerializeValue(propertyKey) || root.ShouldSerializeValue(propertyKey);
		}

		/// <summary>Resets the property with the given key to its default.</summary>
		public virtual void ResetValue(object propertyKey)
		{
			if (root.ShouldSerializeValue(propertyKey))
			{
				root.ResetValue(propertyKey);
			}
			Element.ResetValue(propertyKey);
		}

		/// <summary>Lays out the children of the root element inside the given bounds.</summary>
		internal virtual void LayoutChildren(LayoutArgs layoutArgs, Rectangle bounds)
		{
			LayoutElement(layoutArgs, bounds);
		}

		/// <summary>Lays out the manager's element in the bounds left for it (a graph first lays out its axes around it).</summary>
		internal virtual void LayoutElement(LayoutArgs layoutArgs, Rectangle bounds)
		{
			Element.Bounds = bounds;
			Element.Layout(new LayoutArgs(layoutArgs.Graphics, bounds));
		}

		/// <summary>Raises PropertyChanged for the given key.</summary>
		protected void OnPropertyChanged(PropertyKey propertyKey)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyKey));
		}

		/// <summary>Raises PropertyChanged.</summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (!events.IsLockedOrDisabled(EventPropertyChangedKey))
			{
				PropertyChangedEventHandler handler = events[EventPropertyChangedKey] as PropertyChangedEventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}
		}

		private void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e);
		}

		/// <summary>Asks the control to repaint the area the element reports as changed.</summary>
		private void OnElementAppearanceChanged(object sender, AppearanceChangedEventArgs e)
		{
			if (broker == null || isControlDisposing || updateCount > 0)
			{
				return;
			}
			IScreenRefreshService refresh = broker.GetService(typeof(IScreenRefreshService)) as IScreenRefreshService;
			if (refresh != null)
			{
				refresh.Invalidate(e.ClipRectangle);
			}
		}

		/// <summary>Holds repaints back until the matching EndUpdate.</summary>
		public void BeginUpdate()
		{
			updateCount++;
		}

		/// <summary>Ends a BeginUpdate; the last one repaints the whole control once.</summary>
		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
			{
				root.Invalidate();
			}
		}

		/// <summary>Adds a handler of one of the manager's events.</summary>
		protected void AddEventHandler(object eventKey, Delegate handler)
		{
			events.AddHandler(eventKey, handler);
		}

		/// <summary>Removes a handler of one of the manager's events.</summary>
		protected void RemoveEventHandler(object eventKey, Delegate handler)
		{
			events.RemoveHandler(eventKey, handler);
		}

		/// <summary>Holds the manager's events back until the matching EndEventLock.</summary>
		public void BeginEventLock()
		{
			events.BeginEventLock();
		}

		public void EndEventLock()
		{
			events.EndEventLock();
		}

		/// <summary>The handlers of one of the manager's events; null while the events are locked or none is added.</summary>
		protected Delegate GetEventHandler(object eventKey)
		{
			return events[eventKey];
		}

		/// <summary>Calls the EventHandler handlers of one of the manager's events.</summary>
		protected void RaiseEvent(object eventKey, EventArgs e)
		{
			EventHandler handler = events[eventKey] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>Calls the handlers of an event that relays an event of one of the elements, with the element as sender.</summary>
		protected void RelayEvent(object eventKey, object sender, EventArgs e)
		{
			Delegate handler = events[eventKey];
			if (handler != null)
			{
				try
				{
					handler.DynamicInvoke(sender, e);
				}
				catch (System.Reflection.TargetInvocationException ex)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				}
			}
		}

		/// <summary>Raises a draw event for the sender that drew (an element of the control), under the event's key.</summary>
		protected void RaiseControlElementDrawEvent(object sender, ControlElementDrawEventArgs e, object eventKey)
		{
			if (!events.IsLockedOrDisabled(eventKey))
			{
				ControlElementDrawEventHandler handler = events[eventKey] as ControlElementDrawEventHandler;
				if (handler != null)
				{
					handler(sender, e);
				}
			}
		}

		protected void RaiseControlElementDrawEvent(object eventKey, ControlElementDrawEventArgs e)
		{
			if (!events.IsLockedOrDisabled(eventKey))
			{
				ControlElementDrawEventHandler handler = events[eventKey] as ControlElementDrawEventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}
		}

		/// <summary>
		/// Answers a service request: the manager itself when it is of the asked type, else the element chain,
		/// else the control.
		/// </summary>
		public virtual object GetService(Type serviceType)
		{
			if (serviceType == null)
			{
				return null;
			}
			if (serviceType.IsInstanceOfType(this))
			{
				return this;
			}
			object service = Element.GetService(serviceType);
			if (service == null && broker != null)
			{
				service = broker.GetService(serviceType);
			}
			return service;
		}

		/// <summary>Releases the elements of the control.</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && !isDisposed)
			{
				isDisposed = true;
				root.PropertyChanged -= new PropertyChangedEventHandler(OnElementPropertyChanged);
				root.AppearanceChanged -= new AppearanceChangedEventHandler(OnElementAppearanceChanged);
				root.Dispose();
				events.Dispose();
			}
		}
	}
}
