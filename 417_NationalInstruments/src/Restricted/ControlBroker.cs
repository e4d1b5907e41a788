/*
 * An abstract base that stands between a wrapped IControlBase and component-model code: it exposes
 * the wrapped control's Site, answers service requests either itself or through the control, and
 * keeps its own keyed event list for Disposed and Layout. Derived classes supply size, colors,
 * visibility, background drawing and graphics. Dispose raises Disposed before tearing down the
 * event list and dropping the control, so handlers still see the broker with its control attached.
 * Static helpers tell whether a value or a designer context belongs to Web Forms.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using NationalInstruments.UI;
using EventHandlerList = System.ComponentModel.EventHandlerList;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides an abstract layer for manipulating the basic UI components
	/// (within the scope NationalInstruments.UI).
	/// </summary>
	[StrongNameIdentityPermissionAttribute(SecurityAction.InheritanceDemand, 
	 PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ControlBroker : IComponent, IServiceProvider
	{
		/// <summary>
		/// Each event is stored in the EventHandlerList under one of these key objects; only their
		/// identity matters, so each event needs its own instance.
		/// </summary>
		private static readonly Object EventDisposed = new object();
		private static readonly Object EventLayout	  = new object();

		private IControlBase					mControl;
		private EventHandlerList				mEvents;
		/// <summary>
		/// Set only by Dispose(true); Dispose() checks it so teardown runs at most once.
		/// </summary>
		private bool							mDisposed;

		protected ControlBroker(IControlBase control)
		{
			mControl = control;
			mEvents	 = new EventHandlerList();
			mDisposed	 = false;
		}

		#region IComponent Interface

		/// <summary>
		/// Returns false when there is no site, which includes every call after disposal, because
		/// Site then reads through a null control.
		/// </summary>
		public virtual bool DesignMode
		{
			get
			{
				bool designMode = false;
				if (Site != null)
				{
					designMode = Site.DesignMode;
				}
				return designMode;
			}
		}

		public ISite Site
		{
			get
			{
				ISite site = null;
				if (mControl != null)
				{
					site = mControl.Site;
				}
				return site;
			}
			// Assigning after disposal, or when no control was given, is ignored without error.
			set
			{
				if (mControl != null)
				{
					mControl.Site = value;
				}
			}
		}

		public event EventHandler Disposed
		{
			add    { AddEventHandler(EventDisposed, value); } 
			remove { RemoveEventHandler(EventDisposed, value); }
		}

		public event EventHandler Layout
		{
			add    { AddEventHandler(ControlBroker.EventLayout, value); } 
			remove { RemoveEventHandler(ControlBroker.EventLayout, value); }
		}

		/// <summary>
		/// Only the first call does any work; later calls see IsDisposed already true and return.
		/// </summary>
		public void Dispose()
		{
			if (!IsDisposed)
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// With disposing false nothing is released and mDisposed stays false. OnDisposed must run
		/// before mEvents is disposed, or the Disposed handlers would be dropped without being
		/// raised.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					OnDisposed(System.EventArgs.Empty);
					mEvents.Dispose();
					mControl = null;
					mDisposed = true;
				}
			}
		}

		public bool IsDisposed
		{
			get { return mDisposed; }
		}

		#endregion IComponent Interface

		#region IServiceProvider Interface

		/// <summary>
		/// The broker itself is checked first, so a request for ControlBroker, IComponent or
		/// IServiceProvider returns this broker; other types go to the control. A null type, or any
		/// call after disposal, yields null.
		/// </summary>
		public virtual object GetService(Type serviceType)
		{
			object retValue = null;
			if (serviceType != null)
			{
				if (serviceType.IsInstanceOfType(this))
				{
					retValue = this;
				}
				else if (Control != null)
				{
					retValue = Control.GetService(serviceType);
				}
			}
			return retValue;
		}

		#endregion IServiceProvider Interface

		#region Abstract Interface

		public abstract int Width { get; }
		public abstract int Height { get; }
		public abstract Rectangle Bounds { get; }

		public IControlBase Control
		{
			get { return mControl; }
		}

		public abstract Color BackColor { get; }
		public abstract Color ForeColor { get; }

		public static Color DefaultBackColor
		{
			get
			{ 
				return SystemColors.Control;
			}
		}

		public static Color DefaultForeColor
		{
			get
			{
				return SystemColors.ControlText;
			}
		}

		public static Font DefaultFont
		{
			get
			{
				return System.Windows.Forms.Control.DefaultFont;
			}
		}

		public abstract bool Visible { get; }

		public abstract Graphics CreateGraphics();
		public abstract event EventHandler VisibleChanged;

		public EventHandlerList Events
		{
			get { return mEvents; }
		}

		#endregion Abstract Interface

		#region Event Publisher Methods

		/// <summary>
		/// Adding and removing take the same lock as Dispose, so handler changes cannot interleave
		/// with teardown.
		/// </summary>
		protected void AddEventHandler(Object eventKey, Delegate handler)
		{
			lock (this)
			{
				Events.AddHandler(eventKey, handler);
			}
		}

		protected void RemoveEventHandler(Object eventKey, Delegate handler)
		{
			lock (this)
			{
				Events.RemoveHandler(eventKey, handler);
			}
		}

		/// <summary>
		/// The lookup is not locked, and a handler stored under the key that is not an EventHandler
		/// is skipped because of the as cast.
		/// </summary>
		protected void CallEventHandler(Object eventKey, EventArgs e)
		{
			EventHandler eventHandler = Events[eventKey] as EventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		#endregion Event Publisher Methods

		#region Raise Events

		protected virtual void OnDisposed(System.EventArgs e)
		{
			CallEventHandler(EventDisposed, e);
		}

		protected virtual void OnLayout(EventArgs e)
		{
			CallEventHandler(ControlBroker.EventLayout, e);
		}

		public abstract bool DrawBackground { get; }

		#endregion

		#region DesignMode Helpers

		/// <summary>
		/// True for a Web Forms control itself, or for a ControlEntity whose Owner is one.
		/// </summary>
		public static bool IsWebForms(Object value)
		{
			return (value is System.Web.UI.Control)
				   || (value is ControlEntity
					   && ((ControlEntity) value).Owner is System.Web.UI.Control);
		}

		public static bool IsWebForms(System.ComponentModel.ITypeDescriptorContext context)
		{
			return (context != null) && IsWebForms(context.Instance);
		}

		/// <summary>
		/// True if either the context's instance or the value qualifies; a null context falls back
		/// to checking the value alone.
		/// </summary>
		public static bool IsWebForms(System.ComponentModel.ITypeDescriptorContext context, Object value)
		{
			return ControlBroker.IsWebForms(context) || ControlBroker.IsWebForms(value);
		}

		#endregion
	}
}
