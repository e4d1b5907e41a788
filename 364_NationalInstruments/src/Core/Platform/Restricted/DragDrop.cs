using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.Core.Platform.Restricted
{
	/// <summary>
	/// This class is the platform restricted DragDrop helper implementation -- all the actual work occurs here, just normal UIElement drag arguments get translated.
	/// </summary>
	public static class DragDrop
	{
		#region Reset

		/// <summary>
		/// Resets the dragdrop state.
		/// </summary>
		public static void Reset()
		{
			// Clears every piece of per-drag state, including the overlay, so the next DoDragDrop
			// starts with no stale targets, data or remembered mouse position.
			_previousMousePosition = null;
			_droppableTargets.Clear();
			_data = null;
			_previousElements.Clear();
			_currentArgs = null;
			Overlay = null;
		}

		#endregion

		#region Event wireup methods

		/// <summary>
		/// Add PreviewDragEnter event handler to an element.
		/// </summary>
		/// <param name="element"> the DependencyObject to add the event handler on</param>
		/// <param name="handler">the event handler which will be invoked</param>
		public static void AddPreviewDragEnterHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDragEnter, handler);
		}

		/// <summary>
		/// Adds DragEnter handler to the element.
		/// </summary>
		/// <param name="element">The UIElement to add handler for.</param>
		/// <param name="handler">the handler to be run when the event is invoked.</param>
		public static void AddDragEnterHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.DragEnter, handler);
		}

		/// <summary>
		/// Adds PreviewDragLeave event handler to the element.
		/// </summary>
		/// <param name="element">The UIElement to add handler for.</param>
		/// <param name="handler">the handler to be run when the event is invoked.</param>
		public static void AddPreviewDragLeaveHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDragLeave, handler);
		}

		/// <summary>
		/// Add DragLeave event handler to an element.
		/// </summary>
		/// <param name="element"> the DependencyObject to add the event handler on</param>
		/// <param name="handler">the event handler which will be invoked</param>
		public static void AddDragLeaveHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.DragLeave, handler);
		}

		/// <summary>
		/// Add PreviewDragOver event handler to an element.
		/// </summary>
		/// <param name="element"> the DependencyObject to add the event handler on</param>
		/// <param name="handler">the event handler which will be invoked</param>
		public static void AddPreviewDragOverHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDragOver, handler);
		}

		/// <summary>
		/// Add DragOver event handler to an element.
		/// </summary>
		/// <param name="element"> the DependencyObject to add the event handler on</param>
		/// <param name="handler">the event handler which will be invoked</param>
		public static void AddDragOverHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.DragOver, handler);
		}

		/// <summary>
		/// Adds a PreviewDrop handler to an element.
		/// </summary>
		/// <param name="element">the DependencyObject to add the event handler on</param>
		/// <param name="handler">the event handler which will be invoked</param>
		public static void AddPreviewDropHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDrop, handler);
		}

		/// <summary>
		/// Adds a Drop handler to an element.
		/// </summary>
		/// <param name="element">the DependencyObject to add the event handler on</param>
		/// <param name="handler">the event handler which will be invoked</param>
		public static void AddDropHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.Drop, handler);
		}


		/// <summary>
		/// Removes the preview drag enter handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemovePreviewDragEnterHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDragEnter, handler);
		}

		/// <summary>
		/// Removes the drag enter handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemoveDragEnterHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.DragEnter, handler);
		}

		/// <summary>
		/// Removes the preview drag leave handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemovePreviewDragLeaveHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDragLeave, handler);
		}

		/// <summary>
		/// Removes the drag leave handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemoveDragLeaveHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.DragLeave, handler);
		}

		/// <summary>
		/// Removes the preview drag over handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemovePreviewDragOverHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDragOver, handler);
		}

		/// <summary>
		/// Removes the drag over handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemoveDragOverHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.DragOver, handler);
		}

		/// <summary>
		/// Removes the preview drop handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemovePreviewDropHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDrop, handler);
		}

		/// <summary>
		/// Removes the drop handler.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="handler">The handler.</param>
		public static void RemoveDropHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.Drop, handler);
		}

		#endregion

		#region XamlProperties

		/// <summary>
		/// Gets or sets the AllowDrop dependency property.  This enables a UIElement to serve as a target of a drag/drop action.
		/// </summary>
		public static readonly DependencyProperty AllowDropProperty =
			DependencyProperty.RegisterAttached("AllowDrop", typeof(bool), typeof(DragDrop), new PropertyMetadata(false));


		/// <summary>
		/// Helper for setting AllowDrop on <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="element">
		/// <see cref="DependencyObject"/> to set AllowDrop on.
		/// </param>
		/// <param name="value">AllowDrop value.</param>
		public static void AllowDrop(DependencyObject element, bool value)
		{
			element.SetValue(AllowDropProperty, value);
		}


		/// <summary>
		/// Helper for getting AllowDrop from <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="element">
		/// <see cref="DependencyObject"/> to read AllowDrop from.
		/// </param>
		/// <returns>AllowDrop property value.</returns>
		public static bool GetAllowDrop(DependencyObject element)
		{
			// Returns false if the value was never set, since that is the property's default.
			return (bool)element.GetValue(AllowDropProperty);
		}

		#endregion

		#region Private members

		#region Private Instance Variables

		private static readonly Collection<UIElement> _droppableTargets = new Collection<UIElement>();
		private static DragDropEffects _effects;
		private static IDataObject _data;
		private static List<UIElement> _previousElements = new List<UIElement>();

		private static UIPosition _previousMousePosition;
		private static DragEventArgs _currentArgs;

		internal static DragDropOverlay Overlay { get; set; }

		#endregion

		#region Private static methods

		/// <summary>
		/// Initiate the drag move operation, only if the mouse has actually moved.
		/// </summary>
		/// <param name="dragSource">The UIElement that the drag/drop should happen from.</param>
		/// <param name="data">The data to pass to any drag events (typically the drag handler'll use it).</param>
		/// <param name="allowedEffects">The allowable effects that can occur in this drag/drop.</param>
		/// <param name="dragComplete">The action to invoke when all resulting functions have completed.</param>
		public static void DoDragDrop(DependencyObject dragSource, object data, DragDropEffects allowedEffects, Action<DragDropEffects> dragComplete)
		{
			// prime to use the global mouse position for drag/drop since we are starting a dragdrop action.
			(dragSource as UIElement)?.ReleaseMouseCapture();

			if (dragSource == null)
			{
				throw new ArgumentNullException("dragSource");
			}

			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			Overlay = DragDropOverlay.GetDragDropOverlay(dragSource);

			if (Overlay == null)
			{
				throw new ArgumentException("DragSource must be a descendant of rootvisual.");
			}

                // Both DoDragDrop and the completion callback passed to BeginRouting write this
                // flag; the callback clears it after dragComplete has run.
                DragDropSupport.InDragDrop = true;

			Overlay.BeginRouting(e =>
			{
				if (dragComplete != null)
				{
					dragComplete(e);
				}

                    DragDropSupport.InDragDrop = false;
			});

			// Data is wrapped in an IDataObject: a string is stored under the "System.String"
			// format and anything else under its runtime type.
			if (data is IDataObject)
			{
				_data = data as IDataObject;
			}
			else if (data is String)
			{
				_data = new DataObject("System.String", data);
			}
			else
			{
				_data = new DataObject(data.GetType(), data);
			}

			_effects = allowedEffects;
		}

		/// <summary>
		/// Handles firing the dragleave events and handlers.
		/// </summary>
		/// <param name="elements">the list of elements to check for handlers on.</param>
		private static void DoDragLeave(List<UIElement> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDragLeave, DragDropEventType.DragLeave);
		}

		/// <summary>
		/// Handles firing the dragover events and handlers.
		/// </summary>
		/// <param name="elements">the list of elements to check for handlers on.</param>
		private static void DoDragOver(List<UIElement> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDragOver, DragDropEventType.DragOver);
		}

		/// <summary>
		/// Handles firing the drop handlers and events.
		/// </summary>
		/// <param name="elements">the list of elements to check for handlers on.</param>
		private static void DoDragDrop(List<UIElement> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDrop, DragDropEventType.Drop);
		}

		/// <summary>
		/// Handles firing the dragenter handler events.
		/// </summary>
		/// <param name="elements">the list of elements to check for handlers on.</param>
		private static void DoDragEnter(List<UIElement> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDragEnter, DragDropEventType.DragEnter);
		}

		/// <summary>
		/// Given a list of elements, winnow down the list and make the right dragenter, dragleave, and dragover calls for those not under the mouse position.
		/// </summary>
		/// <param name="elements">the list of elements under the mouse.</param>
		private static void DoDragMove(IEnumerable<UIElement> elements)
		{
			// Elements under the mouse both before and now get DragOver; those only under it now
			// get DragEnter; those only under it before get DragLeave.
			var bothElemsOnly = new List<UIElement>(_previousElements.Intersect(elements));
			var dragenterElements = new List<UIElement>(elements.Where(s => !bothElemsOnly.Contains(s)));
			var dragleaveElements = new List<UIElement>(_previousElements.Where(s => !bothElemsOnly.Contains(s)));
			// Leave fires before Enter, so a target that the mouse moved away from is told first,
			// before the new target reacts to the same move.
			DoDragLeave(dragleaveElements);
			DoDragEnter(dragenterElements);
			DoDragOver(bothElemsOnly);
		}

		/// <summary>
		/// Does the drag drop behavior.
		/// </summary>
		/// <param name="elements">The elements.</param>
		/// <param name="previewEventType">Type of the preview event.</param>
		/// <param name="eventType">Type of the event.</param>
		private static void DoDragDropBehavior(List<UIElement> elements, DragDropEventType previewEventType, DragDropEventType eventType)
		{
			// An empty list fires nothing, and it also never touches _currentArgs.
			if (elements.Count > 0)
			{
				// Handled is reset because the same args object is shared by the leave, enter and
				// over passes within one move.
				_currentArgs.Handled = false;
				FireDragDropEvent(elements, _currentArgs, previewEventType);

				// A preview handler that marks the args handled stops the bubbling event from
				// firing at all.
				if (_currentArgs.Handled) return;

				// Preview runs outer to inner, since the list is stored root first; the main event
				// then runs inner to outer, like tunnel and bubble routing.
				FireDragDropEvent(Enumerable.Reverse(elements), _currentArgs, eventType);
			}
		}


		/// <summary>
		/// Fires the drag/drop event.
		/// </summary>
		/// <param name="elements">The elements.</param>
		/// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
		/// <param name="dragDropEventType">Type of the drag drop event.</param>
		private static void FireDragDropEvent(IEnumerable<UIElement> elements, DragEventArgs args, DragDropEventType dragDropEventType)
		{
			foreach (var n in elements)
			{
				var evs = DragDropEventHandlerWrapper.GetEventHandlers(n, dragDropEventType);
				if (evs == null) continue;

				// The handler list is copied first, so a handler may add or remove handlers during
				// the call without breaking this loop.
				foreach (var ev in evs.ToArray())
				{
					ev(n, args);

					// If we handled it already, we're done.
					if (args.Handled) return;
				}
			}
		}

		/// <summary>
		/// Builds up a list of elements from a source position.
		/// </summary>
		/// <param name="sender">the sender element source.</param>
		/// <param name="position">the source position to build up the element list from.</param>
		/// <returns>the source element list.</returns>
		private static List<UIElement> BuildElementList(object sender, UIPosition position)
		{
			var elements = new List<UIElement>();

			try
			{
				var root = UIHelpers.RootVisual;
				var rootPosition = position.GetPosition(root);
				// The very first event of a drag has no previous position, so it yields an empty
				// list and no targets.
				if (_previousMousePosition != null)
				{
					// A position of exactly (0,0) relative to the root is replaced by the last
					// known position; a real move to the root's top-left corner is treated the
					// same way.
					if (rootPosition.X == 0 && rootPosition.Y == 0)
					{
						position = _previousMousePosition;
					}

					// Since the hover tests ignore the dragdrop overlay, we need to see what the element would be if the overlay wasn't there..
					for (var hitTestElement = VisualTreeWalker.GetElementsAtCoordinates(position, root).Where(ui => !UIHelpers.GetHitTestOverlay(ui)).FirstOrDefault() as DependencyObject;
						hitTestElement != null;
						hitTestElement = VisualTreeWalker.GetParent(hitTestElement))
					{
						// Only ancestors with AllowDrop set become targets; elements without it
						// are skipped, but the walk still goes on through their parents.
						if (GetAllowDrop(hitTestElement) && hitTestElement is UIElement)
						{
							// Inserting at index 0 while walking upward leaves the list ordered
							// from the root down to the deepest drop target.
							elements.Insert(0, (UIElement) hitTestElement);
						}
					}
				}
			}
			catch (ArgumentException)
			{
				// not in the dom
				return null;
			}
			return elements;
		}

		#endregion

		internal static DragDropEffects TranslateMouseMove(object sender, UIPosition mousePosition)
		{
			// A fresh args object is built on every event, so Handled and Effects never carry over
			// from one mouse event to the next.
			_currentArgs = new DragEventArgs(_data, mousePosition, sender, _effects);

			// A sender with no visual parent is not in the live tree, so no hit test is attempted
			// and the previous element list is left unchanged.
			if (VisualTreeWalker.GetParent(sender as DependencyObject) != null)
			{
				var elements = BuildElementList(sender, mousePosition);

				if (elements != null)
				{
					DoDragMove(elements);
					// The new list replaces the old one only when the hit test succeeded; when
					// BuildElementList returned null the last known targets stay in place.
					_previousElements = elements;
				}
			}
			_previousMousePosition = mousePosition;

			return _currentArgs.Effects;
		}

		internal static DragDropEffects TranslateMouseLeftButtonUp(object sender, UIPosition mousePosition)
		{
			_currentArgs = new DragEventArgs(_data, mousePosition, sender, _effects);

			if (VisualTreeWalker.GetParent(sender as DependencyObject) != null)
			{
				var elements = BuildElementList(sender, mousePosition);

				if (elements != null)
				{
					DoDragDrop(elements);
				}
			}

			FinishDragDrop();
			_previousMousePosition = mousePosition;

			return _currentArgs.Effects;
		}

		/// <summary>
		/// Does nothing when no overlay is set, so calling it twice, or outside a drag, is
		/// harmless.
		/// </summary>
		internal static void FinishDragDrop()
		{
			// If we are part of a currently 'dragging' action, we need to release capture
			if (Overlay != null)
			{
				// Need to clear previous elements so that drag moves later in the loop don't trigger bogus behavior.
				_previousElements.Clear();
				Overlay.EndRouting();
				Overlay = null;
			}
		}

		/// <summary>
		/// Button down is routed the same way as button up, with a drop on the targets, and then
		/// ends the drag.
		/// </summary>
		internal static DragDropEffects TranslateMouseLeftButtonDown(object sender, UIPosition mousePosition)
		{
			_currentArgs = new DragEventArgs(_data, mousePosition, sender, _effects);

            if (VisualTreeWalker.GetParent(sender as DependencyObject) != null)
            {
                var elements = BuildElementList(sender, mousePosition);

                if (elements != null)
                {
                    DoDragDrop(elements);
                }
            }

			FinishDragDrop();
			_previousMousePosition = mousePosition;

			return _currentArgs.Effects;
		}

		internal static DragDropEffects TranslateMouseLeave(object sender, UIPosition mousePosition)
		{
			_currentArgs = new DragEventArgs(_data, mousePosition, sender, _effects);

            if (VisualTreeWalker.GetParent(sender as DependencyObject) != null)
            {
                var elements = BuildElementList(sender, mousePosition);

                if (elements != null)
                {
                    DoDragLeave(elements);
                    _previousElements = elements;
                }
            }

			// Leaving ends the whole drag; the elements set just before are cleared again by
			// FinishDragDrop.
			FinishDragDrop();

			return _currentArgs.Effects;
		}

		internal static DragDropEffects TranslateMouseEnter(object sender, UIPosition mousePosition)
		{
			_currentArgs = new DragEventArgs(_data, mousePosition, sender, _effects);

            if (VisualTreeWalker.GetParent(sender as DependencyObject) != null)
            {
                var elements = BuildElementList(sender, mousePosition);

                if (elements != null)
                {
                    DoDragEnter(elements);
                    _previousElements = elements;
                }
            }

			return _currentArgs.Effects;
		}

		#endregion
	}
}
