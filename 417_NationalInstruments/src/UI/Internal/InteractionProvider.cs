/*
 * Routes left-button mouse input from an IMouseHandlerService to registered IInteractionItem
 * objects. A press activates the topmost item under the pointer, moves go to that item, and
 * release deactivates it and clears the state. Setting Enabled subscribes to or unsubscribes from
 * the mouse and focus services fetched from the service provider. While no item is active and no
 * button is held, moves and item HitCursorChanged events update the hover cursor. The service's
 * cursor is saved before an item sets its own and restored when no item claims the pointer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	using Cursor = System.Windows.Forms.Cursor;

	internal class InteractionProvider : ICloneable
	{
		private IServiceProvider serviceProvider;
		/// <summary>
		/// Items in registration order; hit testing on press scans from the end, so a later
		/// registration wins where items overlap.
		/// </summary>
		private ArrayList items;
		private IInteractionItem activeItem;
		private bool enabled;
		private bool mouseDown;
		private Cursor savedCursor;
		/// <summary>
		/// True between SetDefaultCursor capturing the service cursor and ResetCursor restoring it;
		/// while true, later captures are skipped so the original cursor is not overwritten by an
		/// item's hit cursor.
		/// </summary>
		private bool cursorSaved;

		public InteractionProvider(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
			items = new ArrayList();
			activeItem = null;
			enabled = false;
			mouseDown = false;
			cursorSaved = false;
		}
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				if (enabled != value)
				{
					if (value)
					{
						AttachEvents();
					}
					else
					{
						DetachEvents();
					}
					enabled = value;
				}
			}
		}
		public IServiceProvider ServiceProvider
		{
			get
			{
				return serviceProvider;
			}
			set
			{
				serviceProvider = value;
			}
		}
		private void AttachEvents()
		{
			IMouseHandlerService mouseHandlerService = serviceProvider.GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			if (mouseHandlerService != null)
			{
				mouseHandlerService.MouseDown += OnMouseDown;
				mouseHandlerService.MouseMove += OnMouseMove;
				mouseHandlerService.MouseUp += OnMouseUp;
			}
			IFocusManagementService focusManagementService = serviceProvider.GetService(typeof(IFocusManagementService)) as IFocusManagementService;
			if (focusManagementService != null)
			{
				// LostFocus is subscribed here and DetachEvents unsubscribes it again.
				focusManagementService.LostFocus += OnLostFocus;
			}
		}
		private void DetachEvents()
		{
			// The services are looked up again rather than kept from AttachEvents, so detaching
			// acts on whatever the current ServiceProvider returns.
			IMouseHandlerService mouseHandlerService = serviceProvider.GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			if (mouseHandlerService != null)
			{
				mouseHandlerService.MouseDown -= OnMouseDown;
				mouseHandlerService.MouseMove -= OnMouseMove;
				mouseHandlerService.MouseUp -= OnMouseUp;
			}
			IFocusManagementService focusManagementService = serviceProvider.GetService(typeof(IFocusManagementService)) as IFocusManagementService;
			if (focusManagementService != null)
			{
				focusManagementService.LostFocus -= OnLostFocus;
			}
			Reset();
		}
		protected void SetDefaultCursor()
		{
			ICursorService cursorService = serviceProvider.GetService(typeof(ICursorService)) as ICursorService;
			if (cursorService != null && !cursorSaved)
			{
				savedCursor = cursorService.Cursor;
				cursorSaved = true;
			}
		}
		protected void ResetCursor()
		{
			ICursorService cursorService = serviceProvider.GetService(typeof(ICursorService)) as ICursorService;
			if (cursorService != null && cursorSaved)
			{
				// If a cursor is explicitly set on the service, the captured one is put back;
				// otherwise the service resets to its own default.
				if (cursorService.IsCursorSet)
				{
					cursorService.Cursor = savedCursor;
				}
				else
				{
					cursorService.ResetCursor();
				}
				cursorSaved = false;
			}
		}
		private void Reset()
		{
			ResetCursor();
			activeItem = null;
			mouseDown = false;
		}
		private void FindActiveItem(int x, int y)
		{
			for (int index = items.Count - 1; index >= 0; index--)
			{
				IInteractionItem interactionItem = items[index] as IInteractionItem;
				// Annotation elements become active only when their caption is hit, not through
				// the general HitTest.
				XYAnnotationElement annotationElement = interactionItem as XYAnnotationElement;
				if (annotationElement != null)
				{
					if (annotationElement.HitCaption(x, y))
					{
						activeItem = interactionItem;
						break;
					}
				}
				else if (interactionItem.HitTest(x, y))
				{
					activeItem = interactionItem;
					break;
				}
			}
		}
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				FindActiveItem(e.X, e.Y);
				// mouseDown is set even when nothing was hit, which stops UpdateHitCursor from
				// changing the cursor until the button is released.
				mouseDown = true;
				if (activeItem != null)
				{
					activeItem.OnActivated(e.X, e.Y);
				}
			}
		}
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (Enabled)
			{
				if (activeItem != null)
				{
					activeItem.OnActiveMove(e.X, e.Y);
				}
				else
				{
					UpdateHitCursor(e.X, e.Y);
				}
			}
		}
		private void UpdateHitCursor(int x, int y)
		{
			if (mouseDown)
			{
				return;
			}
			bool cursorSet = false;
			// SetHitCursor is asked of every item in order, hit or not, until one returns true;
			// any hit item first triggers a one-time capture of the current cursor, and if no item
			// returns true the captured cursor is restored.
			foreach (IInteractionItem item in items)
			{
				if (item.HitTest(x, y))
				{
					SetDefaultCursor();
				}
				cursorSet = item.SetHitCursor(x, y);
				if (cursorSet)
				{
					break;
				}
			}
			if (!cursorSet)
			{
				ResetCursor();
			}
		}
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (activeItem != null)
			{
				activeItem.OnDeactivated(e.X, e.Y);
			}
			// Reset must run before UpdateHitCursor, because a still-set mouseDown would make it
			// return early and leave the cursor as it was during the press.
			Reset();
			UpdateHitCursor(e.X, e.Y);
		}
		/// <summary>
		/// There is no duplicate check: registering an item twice adds two list entries and two
		/// handlers, and UnRegister removes one of each.
		/// </summary>
		public void Register(IInteractionItem item)
		{
			item.HitCursorChanged += OnItemHitCursorChanged;
			items.Add(item);
		}
		public void UnRegister(IInteractionItem item)
		{
			item.HitCursorChanged -= OnItemHitCursorChanged;
			items.Remove(item);
		}
		public object Clone()
		{
			InteractionProvider interactionProvider = new InteractionProvider(ServiceProvider);
			// ArrayList.Clone is shallow, so the copy shares the same item objects and the same
			// active item.
			interactionProvider.items = items.Clone() as ArrayList;
			interactionProvider.activeItem = activeItem;
			interactionProvider.enabled = enabled;
			interactionProvider.mouseDown = mouseDown;
			interactionProvider.savedCursor = savedCursor;
			interactionProvider.cursorSaved = cursorSaved;
			return interactionProvider;
		}
		private void OnItemHitCursorChanged(object sender, HitCursorChangedEventArgs e)
		{
			UpdateHitCursor(e.X, e.Y);
		}
		private void OnLostFocus(object sender, EventArgs e)
		{
			if (activeItem != null)
			{
				activeItem.OnLostFocus();
			}
			Reset();
			ResetCursor();
		}
	}
}
