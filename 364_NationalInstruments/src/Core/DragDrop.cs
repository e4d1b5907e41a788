using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Internal;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Provides support for drag and drop of data between PlatformVisuals.
	/// </summary>
	public static class DragDrop
	{
		/// <summary>
		/// Gets the Data Format Prefix
		/// </summary>
		public static readonly string NIDataFormatPrefix = LocalizationHelpers.NotLocalized("NI_");

		/// <summary>
		/// Gets the Data Object Format
		/// </summary>
		public static readonly string NIDataObjectFormat = NIDataFormatPrefix + LocalizationHelpers.NotLocalized("Next Gen Data");

		private static bool _useCustomDragAndDrop = true;
		private static bool _inDragDrop;
		private static bool _clickPlacement = false;
		private static bool _updatePreviousElementsList = true;
		private static IDisposable _commandDisabling;

		private static IEnumerable<PlatformVisual> _previousElements = Enumerable.Empty<PlatformVisual>();
		private static PlatformVisual _rootVisual = PlatformVisual.NullVisual;
		private static Action<DragDropEffects> _dragComplete;
		private static DragDropEffects _allowedEffects;
		private static System.Windows.IDataObject _data;
		private static PlatformVisual _dragSource = PlatformVisual.NullVisual;
		private static UIPosition _previousMousePosition;
		private static DragEventArgs _currentArgs;
		private static ContentAdorner _dragAdorner;
		private static List<IDragDropOverlay> _overlays = new List<IDragDropOverlay>();
		private static IDragDropOverlay _overlay;

		private static Cursor _copyCursor = null;
		private static Cursor _moveCursor = null;
		private static Cursor _noDropCursor = null;

		/// <summary>
		/// Identifies the attached DragDropOverlayProperty property
		/// </summary>
		public static readonly PlatformDependencyProperty DragDropOverlayProperty = PlatformDependencyProperty.RegisterAttached<IDragDropOverlay>(
			"DragDropOverlay",
			typeof(DragDrop),
			null,
			OnDragDropOverlayChanged);

		private static void OnDragDropOverlayChanged(PlatformVisual d, DependencyPropertyChangedEventArgs e)
		{
			// Registered overlays are kept in a static list so click placement can route through
			// all of them. A change from one overlay straight to another adds the new one and
			// removes the old one.
			if (e.NewValue is IDragDropOverlay newOverlay)
			{
				_overlays.Add(newOverlay);
			}

			if (e.OldValue is IDragDropOverlay oldOverlay)
			{
				_overlays.Remove(oldOverlay);
			}
		}

		#region PlatformDependencyProperties

		/// <summary>
		/// Identifies the attached AllowDrop PlatformDependencyProperty.
		/// </summary>
		public static readonly PlatformDependencyProperty AllowDropProperty =
			PlatformDependencyProperty.RegisterAttached<bool>(
				"AllowDrop",
				typeof(PlatformVisual),
				false,
				PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataNone);

		/// <summary>
		/// Identifies the PlatformRoutedEvent 'DragDropEvent'
		/// </summary>
		public static readonly RoutedEvent DragDropEvent = EventManager.RegisterRoutedEvent(
				"Drag-Drop",
				RoutingStrategy.Bubble,
				typeof(RoutedEventHandler),
				typeof(PlatformVisual));

		/// <summary>
		/// Adds a handler for the PreviewDragEnter attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddPreviewDragEnterHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDragEnter, handler);
		}

		/// <summary>
		/// Adds a handler for the DragEnter attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddDragEnterHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.DragEnter, handler);
		}

		/// <summary>
		/// Adds a handler for the PreviewDragLeave attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddPreviewDragLeaveHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDragLeave, handler);
		}

		/// <summary>
		/// Adds a handler for the DragLeave attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddDragLeaveHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.DragLeave, handler);
		}

		/// <summary>
		/// Adds a handler for the PreviewDragOver attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddPreviewDragOverHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDragOver, handler);
		}

		/// <summary>
		/// Adds a handler for the DragOver attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddDragOverHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.DragOver, handler);
		}

		/// <summary>
		/// Adds a handler for the PreviewDrop attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddPreviewDropHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewDrop, handler);
		}

		/// <summary>
		/// Adds a handler for the Drop attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddDropHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.Drop, handler);
		}

		/// <summary>
		/// Adds a handler for the PreviewKeyboardStateChange attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddPreviewKeyboardStateChangeHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.PreviewKeyboardStateChange, handler);
		}

		/// <summary>
		/// Adds a handler for the KeyboardStateChange attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void AddKeyboardStateChangeHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.AddEventHandlerToTarget(element, DragDropEventType.KeyboardStateChange, handler);
		}

		/// <summary>
		/// Removes a handler for the PreviewDragEnter attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemovePreviewDragEnterHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDragEnter, handler);
		}

		/// <summary>
		/// Removes a handler for the DragEnter attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemoveDragEnterHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.DragEnter, handler);
		}

		/// <summary>
		/// Removes a handler for the PreviewDragLeave attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemovePreviewDragLeaveHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDragLeave, handler);
		}

		/// <summary>
		/// Removes a handler for the DragLeave attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemoveDragLeaveHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.DragLeave, handler);
		}

		/// <summary>
		/// Removes a handler for the PreviewDragOver attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemovePreviewDragOverHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDragOver, handler);
		}

		/// <summary>
		/// Removes a handler for the DragOver attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemoveDragOverHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.DragOver, handler);
		}

		/// <summary>
		/// Removes a handler for the PreviewDrop attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemovePreviewDropHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewDrop, handler);
		}

		/// <summary>
		/// Removes a handler for the Drop attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemoveDropHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.Drop, handler);
		}

		/// <summary>
		/// Removes a handler for the PreviewKeyboardStateChange attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemovePreviewKeyboardStateChangeHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.PreviewKeyboardStateChange, handler);
		}

		/// <summary>
		/// Removes a handler for the KeyboardStateChange attached event.
		/// </summary>
		/// <param name="element">The visual element to attach the event handler to.</param>
		/// <param name="handler">The event handler.</param>
		public static void RemoveKeyboardStateChangeHandler(PlatformVisual element, EventHandler<DragEventArgs> handler)
		{
			DragDropEventHandlerWrapper.RemoveEventHandlerFromTarget(element, DragDropEventType.KeyboardStateChange, handler);
		}

		/// <summary>
		/// Sets the value of the AllowDrop property on the given visual.
		/// </summary>
		/// <param name="element">The element on which to set the property.</param>
		/// <param name="value">Value to which the property is set.</param>
		public static void SetAllowDrop(PlatformVisual element, bool value)
		{
			element.SetValue(AllowDropProperty, value);
		}

		/// <summary>
		/// Gets the value of the AllowDrop property on the given visual.
		/// </summary>
		/// <param name="element">The element on which to get the property.</param>
		/// <returns>The value of the AllowDrop property.</returns>
		public static bool GetAllowDrop(PlatformVisual element)
		{
			return (bool)element.GetValue(AllowDropProperty);
		}
		#endregion

		/// <summary>
		/// Gets the visual that currently has the drag capture
		/// </summary>
		public static PlatformVisual DragCapture { get; private set; }

		/// <summary>
		/// The DragDropVisual for FrameworkElements
		/// </summary>
		public static PlatformVisual DragDropVisual { get; set; }

		/// <summary>
		/// Gets a value indicating whether currently in drag drop operation
		/// </summary>
		public static bool InDragDrop
		{
			get
			{
				return _inDragDrop;
			}

			internal set
			{
				if (_inDragDrop != value)
				{
					_inDragDrop = value;

					if (value)
					{
						_commandDisabling = CommandExtensions.BeginIgnoreInvalidateRequery();
					}
					else
					{
						EndCommandDisabling();
					}
				}
			}
		}

		/// <summary>
		/// Gets the Drag Source
		/// </summary>
		public static PlatformVisual DragSource
		{
			get
			{
				return _dragSource;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not a drag-drop should be ongoing after mouse is first released.
		/// </summary>
		public static bool ClickPlacement
		{
			get
			{
				return _clickPlacement;
			}

			set
			{
				// The mode cannot change during a drag, because EndOverlayRouting relies on it to
				// decide which overlays to stop. As a result, the assignment in ResetState only
				// takes effect after InDragDrop is false, which is why ResetState clears
				// InDragDrop first.
				if (!InDragDrop && _clickPlacement != value)
				{
					_clickPlacement = value;
				}
			}
		}

		/// <summary>
		/// Gets a set of flags that indicate the current state of the keyboard.
		/// </summary>
		public static DragDropKeyStates KeyStates
		{
			get
			{
				var keyStates = DragDropKeyStates.None;

				if (KeyboardHelpers.IsCtrlKeyDown())
				{
					keyStates |= DragDropKeyStates.ControlKey;
				}

				if (KeyboardHelpers.IsShiftKeyDown())
				{
					keyStates |= DragDropKeyStates.ShiftKey;
				}

				if (KeyboardHelpers.IsAltKeyDown())
				{
					keyStates |= DragDropKeyStates.AltKey;
				}

				return keyStates;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use our custom drag and drop framework or the WPF one.
		/// </summary>
		public static bool UseCustomDragAndDrop
		{
			get
			{
				return _useCustomDragAndDrop;
			}

			set
			{
				_useCustomDragAndDrop = value;
			}
		}

		/// <summary>
		/// The No Drop Cursor provided by our library
		/// </summary>
		public static Cursor NoDropCursor
		{
			get
			{
				var cur = _noDropCursor;
				// Each cursor is loaded on first use and cached for the life of the process.
				if (cur == null)
				{
					cur = ResourceHelpers.LoadDpiCursor(typeof(DragDrop), LocalizationHelpers.NotLocalized("Resources/Images/No_{0}.cur"));
					_noDropCursor = cur;
				}

				return cur;
			}
		}

		/// <summary>
		/// The Copy Cursor provided by our library
		/// </summary>
		public static Cursor CopyCursor
		{
			get
			{
				var cur = _copyCursor;
				if (cur == null)
				{
					cur = ResourceHelpers.LoadDpiCursor(typeof(DragDrop), LocalizationHelpers.NotLocalized("Resources/Images/Duplicate_{0}.cur"));
					_copyCursor = cur;
				}

				return cur;
			}
		}

		/// <summary>
		/// The Move Cursor provided by our library
		/// </summary>
		public static Cursor MoveCursor
		{
			get
			{
				var cur = _moveCursor;
				if (cur == null)
				{
					cur = ResourceHelpers.LoadDpiCursor(typeof(DragDrop), LocalizationHelpers.NotLocalized("Resources/Images/Move_{0}.cur"));
					_moveCursor = cur;
				}

				return cur;
			}
		}

		/// <summary>
		/// Main method that interfaces with our framework.  Can run native Drag and Drop if <see cref="DragDrop.UseCustomDragAndDrop"/> is false.
		/// </summary>
		/// <param name="dragSource">Drag Source from where the drag has been triggered</param>
		/// <param name="data">Data being dragged around.</param>
		/// <param name="allowedEffects">DragDropEffects that are allowed.</param>
		/// <param name="dragComplete">Called on completion
		/// </param>
		public static void PlatformDoDragDrop(
			PlatformVisual dragSource,
			object data,
			DragDropEffects allowedEffects,
			Action<DragDropEffects> dragComplete = null)
		{
			// This is read before FinishDragDrop because FinishDragDrop resets InDragDrop; it is
			// needed later to decide whether a restarted click-placement drag should send an
			// immediate move to the current mouse position.
			bool alreadyInDragDrop = InDragDrop;
			if (InDragDrop)
			{
				// FinishDragDrop resets ClickPlacement to false through ResetState, so the
				// caller's placement mode is saved and put back before the new drag starts.
				bool oldValueOfClickPlacement = ClickPlacement;
				FinishDragDrop(true);
				ClickPlacement = oldValueOfClickPlacement;
			}

			Verifier.VerifyArgumentIsNotNull(dragSource.Visual, "dragSource");
			Verifier.VerifyArgumentIsNotNull(data, "data");
			try
			{
				// Setting InDragDrop to true starts suppression of command requery invalidation;
				// ResetState sets it back to false, which disposes the suppression, so every path
				// out of a drag must reach ResetState.
				InDragDrop = true;
				_rootVisual = VisualTreeWalker.GetRootVisual(dragSource);
				// The root's AllowDrop value is captured in the completion closure and restored in
				// DragDropComplete, because the root is forced to accept drops for the drag's
				// duration.
				var savedRootAllowsDrop = GetAllowDrop(_rootVisual);
				SetAllowDrop(_rootVisual, true);

				// The PreviewDragOver handler on the root drives the drag adorner. It is added on
				// every drag and not removed in the shown code.
				AddPreviewDragOverHandler(_rootVisual, HandlePreviewDragOver);

				// Any existing mouse capture is released so that mouse events can reach the
				// overlays that route the drag.
				if (PlatformMouse.MouseCaptured != null)
				{
					PlatformMouse.ReleaseMouseCapture(PlatformMouse.MouseCaptured);
				}

				_dragSource = dragSource;
				InitializeDataAndEffects(data, allowedEffects);

				// The completion callback wraps the caller's callback so the root's AllowDrop is
				// restored and static state is reset before the caller sees the result.
				_dragComplete = delegate(DragDropEffects e)
				{
					DragDropComplete(e, savedRootAllowsDrop, dragComplete);
				};

				if (!UseCustomDragAndDrop)
				{
					// With native drag-drop, DoDragDrop blocks until the drop ends, so
					// FinishDragDrop can run right after it with the effect the system returned.
					var dataObject = new System.Windows.DataObject(System.Windows.DataFormats.GetDataFormat(NIDataObjectFormat).Name, _data, false);
					_currentArgs = new DragEventArgs(_data, UIPosition.InvalidPosition, null, _allowedEffects, KeyStates);
					_currentArgs.Effects = (DragDropEffects)System.Windows.DragDrop.DoDragDrop((DependencyObject)dragSource, dataObject, (System.Windows.DragDropEffects)allowedEffects);
					FinishDragDrop(false);
				}
				else
				{
					PlatformApplication.AddDeactivatedHandler(HandleApplicationDeactivated);
					// A normal drag routes only through the source's own overlay, which must
					// exist, so the source must sit under a visual with DragDropOverlay set. Click
					// placement instead routes through every registered overlay, because the drop
					// can land anywhere.
					if (!ClickPlacement)
					{
						_overlay = GetDragDropOverlay(dragSource);

						Verifier.Verify(_overlay, o => o != null, ExceptionGenerator.ArgumentMessage, "dragSource", "dragSource must be a descendant of root visual");
						_overlay.BeginRouting(true);
					}
					else
					{
						foreach (var currentOverlay in _overlays)
						{
							currentOverlay.BeginRouting(false);
						}

						// When one click-placement drag replaces another, the pointer is already
						// over a target, so a move is sent at once; otherwise the target would not
						// get DragEnter until the mouse moved.
						if (alreadyInDragDrop)
						{
							var overlay = GetDragDropOverlay(dragSource);
							var mousePosition = UIPosition.GetCurrentMousePosition(_rootVisual);
							TranslateMouseMove(overlay, mousePosition);
						}
					}
				}
			}
			catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
			{
				// On failure, state is reset so a half-started drag does not leave InDragDrop set
				// and commands suppressed; the exception is then rethrown.
				ResetState();
				throw;
			}
		}

		/// <summary>
		/// Called to notify that DragDrop is finished
		/// </summary>
		/// <param name="canceled">True if the DragDrop was canceled</param>
		public static void FinishDragDrop(bool canceled)
		{
			// Every element still under the drag gets DragLeave before completion, so targets can
			// clear their hover feedback even when the drag is canceled.
			DoDragLeave(_previousElements);
			EndOverlayRouting();

			var effects = DragDropEffects.None;
			if (_currentArgs != null)
			{
				if (canceled)
				{
					// A cancel forces the effect to None, so the completion callback never reports
					// a copy or move that did not happen.
					_currentArgs.Effects = DragDropEffects.None;
				}

				effects = _currentArgs.Effects;
			}

			// _dragComplete is null when no drag is active, so calling this with nothing started
			// only sends leave events and ends routing.
			_dragComplete.InvokeIfNotNull(effects);
		}

		/// <summary>
		/// Gets the DragDropOverlay for a given visual
		/// </summary>
		/// <param name="visual">Visual for which to get the Overlay</param>
		/// <returns>The IDragDropOverlay</returns>
		public static IDragDropOverlay GetDragDropOverlay(PlatformVisual visual)
		{
			return (IDragDropOverlay)visual.GetPseudoInheritedValue(DragDropOverlayProperty);
		}

		/// <summary>
		/// Extension to UIElement class to Capture a drag on the element for the purpose of DragOver Operations
		/// </summary>
		/// <param name="element">UIElement that wishes to Capture a drag</param>
		public static void CaptureDrag(this System.Windows.UIElement element)
		{
			CaptureDrag((PlatformVisual)(DependencyObject)element);
		}

		/// <summary>
		/// Extension to UIElement class to releases the drag capture on this UIElement
		/// </summary>
		/// <param name="element">UIElement that currently has the capture</param>
		/// <param name="mousePosition">If the drag is still happening, will Drag Enter the next element</param>
		public static void ReleaseDragCapture(this System.Windows.UIElement element, UIPosition mousePosition)
		{
			ReleaseDragCapture((PlatformVisual)(DependencyObject)element, mousePosition);
		}

		/// <summary>
		/// Extension to PlatformVisual class to Capture a drag on the element for the purpose of DragOver Operations
		/// </summary>
		/// <param name="element">PlatformVisual that wishes to Capture a drag</param>
		public static void CaptureDrag(this PlatformVisual element)
		{
			// Only one visual holds the drag capture at a time. Taking it from another visual
			// first releases that one with an invalid position, which sends DragLeave without a
			// new DragEnter.
			if (DragCapture != PlatformVisual.NullVisual && DragCapture != element)
			{
				ReleaseDragCapture(DragCapture, UIPosition.InvalidPosition);
			}

			DragCapture = element;
		}

		/// <summary>
		/// Extension to Platform class to releases the drag capture on this PlatformVisual
		/// </summary>
		/// <param name="element">PlatformVisual that currently has the capture</param>
		/// <param name="mousePosition">If the drag is still happening, will Drag Enter the next element</param>
		public static void ReleaseDragCapture(this PlatformVisual element, UIPosition mousePosition)
		{
			if (element == DragCapture)
			{
				if (InDragDrop)
				{
					var oldCapture = DragCapture;
					// The old list is built while DragCapture still points at the capturing
					// element, so it holds that element's ancestor chain and not a hit-test
					// result.
					var oldList = BuildElementList(oldCapture, _previousMousePosition);

					// Capture is cleared before the new list is built, so BuildElementList
					// hit-tests at mousePosition to find the real element under the pointer.
					DragCapture = PlatformVisual.NullVisual;
					DoDragLeave(oldList);

					if (mousePosition != UIPosition.InvalidPosition)
					{
						var newList = BuildElementList(oldCapture, mousePosition);
						DoDragEnter(newList);

						_previousElements = newList;

						// A non-empty list was already entered here, so the next mouse move must
						// not overwrite _previousElements; the flag skips that one update and then
						// turns itself back on.
						if (newList.Any())
						{
							_updatePreviousElementsList = false;
						}
					}
					else
					{
						_previousElements = oldList;
					}
				}
				else
				{
					DragCapture = PlatformVisual.NullVisual;
				}
			}
		}

		/// <summary>
		/// Gets the Data
		/// </summary>
		internal static System.Windows.IDataObject Data
		{
			get
			{
				return _data;
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not there is valid <see cref="Data"/> for dragging
		/// </summary>
		internal static bool HasValidDragData
		{
			get
			{
				return _data != null;
			}
		}

		/// <summary>
		/// Initializes the data and effects for dragging.  Is run at DoDragDrop
		/// </summary>
		/// <param name="data">Data being dragged.</param>
		/// <param name="allowedEffects">Data effects that are allowed when dragging.</param>
		/// <returns>IDataObject for use in Managed Drag Drop, set in DragSource PlatformVisual</returns>
		internal static System.Windows.IDataObject InitializeDataAndEffects(object data, DragDropEffects allowedEffects)
		{
			// convert the input data to an IDataObject
			if (data is System.Windows.IDataObject)
			{
				_data = data as System.Windows.IDataObject;
			}
			else if (data is string)
			{
				_data = new DataObject(DataFormats.StringFormat, data);
			}
			else
			{
				_data = new DataObject(data.GetType(), data);
			}

			_allowedEffects = allowedEffects;

			return _data;
		}

		private static void DragDropComplete(
			DragDropEffects effects,
			bool savedRootAllowsDrop,
			Action<DragDropEffects> dragComplete)
		{
			// The root is reset only when one was recorded, since ResetState may already have
			// cleared it.
			if (_rootVisual != PlatformVisual.NullVisual)
			{
				SetAllowDrop(_rootVisual, savedRootAllowsDrop);
			}

			if (_dragAdorner != null)
			{
				var adornerLayer = AdornerLayer.GetAdornerLayer(_dragAdorner);
				if (adornerLayer != null)
				{
					adornerLayer.Remove(_dragAdorner);
				}

				_dragAdorner = null;
			}

			ResetState();
			dragComplete.InvokeIfNotNull(effects);
		}

		/// <summary>
		/// Ends the suppression of command requery invalidation
		/// </summary>
		private static void EndCommandDisabling()
		{
			if (_commandDisabling != null)
			{
				_commandDisabling.Dispose();
				_commandDisabling = null;
			}
		}

		/// <summary>
		/// Informs the Overlay that we are finished with our Drag Drop
		/// </summary>
		private static void EndOverlayRouting()
		{
			if (!ClickPlacement)
			{
				if (_overlay != null)
				{
					_overlay.EndRouting();
					_overlay = null;
				}
			}
			else
			{
				foreach (var currentOverlay in _overlays)
				{
					currentOverlay.EndRouting();
				}
			}
		}

		/// <summary>
		/// Resets all Static Instance values to ensure no leaks
		/// </summary>
		internal static void ResetState()
		{
			_data = null;
			_dragComplete = null;
			_allowedEffects = DragDropEffects.None;
			_dragSource = PlatformVisual.NullVisual;
			_rootVisual = PlatformVisual.NullVisual;
			DragCapture = PlatformVisual.NullVisual;
			DragDropVisual = PlatformVisual.NullVisual;
			InDragDrop = false;
			ClickPlacement = false;
			_previousElements = Enumerable.Empty<PlatformVisual>();
			_previousMousePosition = UIPosition.InvalidPosition;
			_currentArgs = new DragEventArgs(null, UIPosition.InvalidPosition, null, DragDropEffects.All, DragDropKeyStates.None);
			_dragAdorner = null;
			_overlay = null;
			// The deactivation handler is removed only while an application exists, so a reset
			// during shutdown does not fail.
			if (!PlatformApplication.Current.IsEmpty)
			{
				PlatformApplication.RemoveDeactivatedHandler(HandleApplicationDeactivated);
			}
		}

		/// <summary>
		/// Sends the appropriate drag messages to visuals when a drag move has occurred
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals from top of tree downward to the PlatformVisual we are currently over from OverlayHelper.GetMouseOverElements()</param>
		private static void DoDragMove(IEnumerable<PlatformVisual> elements)
		{
			// The element lists are split into three groups: elements only in the old list get
			// DragLeave, elements only in the new list get DragEnter, and elements in both get
			// DragOver. Leave is sent before Enter so a target sees its old hover end before a new
			// one starts.
			var bothElemsOnly = new List<PlatformVisual>(_previousElements.Intersect(elements));
			var newElems = new List<PlatformVisual>(elements.Where(s => (!bothElemsOnly.Contains(s))));
			DoDragLeave(new List<PlatformVisual>(_previousElements.Where(s => (!bothElemsOnly.Contains(s)))));
			DoDragEnter(newElems);
			DoDragOver(bothElemsOnly);
		}

		/// <summary>
		/// Sends the appropriate drag messages to visuals when a drag leave occurs
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals from top of tree downward to the PlatformVisual we are currently over from OverlayHelper.GetMouseOverElements()</param>
		private static void DoDragLeave(IEnumerable<PlatformVisual> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDragLeave, DragDropEventType.DragLeave);
		}

		/// <summary>
		/// Sends the appropriate drag messages to visuals when a drag to over against elements occurs
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals from top of tree downward to the PlatformVisual we are currently over from OverlayHelper.GetMouseOverElements()</param>
		private static void DoDragOver(IEnumerable<PlatformVisual> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDragOver, DragDropEventType.DragOver);
		}

		/// <summary>
		/// Sends the appropriate drag messages to visuals when a drop on an element has occurred
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals from top of tree downward to the PlatformVisual we are currently over from OverlayHelper.GetMouseOverElements()</param>
		private static void DoDragDrop(IEnumerable<PlatformVisual> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDrop, DragDropEventType.Drop);
		}

		/// <summary>
		/// Sends the appropriate drag messages to visuals when a drag enter has occurred
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals from top of tree downward to the PlatformVisual we are currently over from OverlayHelper.GetMouseOverElements()</param>
		private static void DoDragEnter(IEnumerable<PlatformVisual> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewDragEnter, DragDropEventType.DragEnter);
		}

		/// <summary>
		/// Sends the appropriate drag messages to visuals when a Keyboard State has changed
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals below the PlatformVisual where the Keyboard State has changed, from above</param>
		private static void DoKeyboardStateChange(IEnumerable<PlatformVisual> elements)
		{
			DoDragDropBehavior(elements, DragDropEventType.PreviewKeyboardStateChange, DragDropEventType.KeyboardStateChange);
		}

		private static void DoDragDropBehavior(IEnumerable<PlatformVisual> elements, DragDropEventType previewEventType, DragDropEventType eventType)
		{
			// Preview events go from the root downward and bubbling events go from the deepest
			// element upward. If any preview handler sets Handled, or the data has been cleared,
			// the bubbling phase is skipped.
			if (elements.Any() && _currentArgs != null)
			{
				_currentArgs.Handled = false;
				FireDragDropEvent(elements, _currentArgs, previewEventType);

				if (HasValidDragData && !_currentArgs.Handled)
				{
					FireDragDropEvent(elements.Reverse(), _currentArgs, eventType);
				}
			}
		}

		/// <summary>
		/// Final Stage of Managed Drag Drop for firing the related event to the PlatformVisual
		/// </summary>
		/// <param name="elements">Enumeration of PlatformVisuals from top of tree downward to the PlatformVisual we want to fire the event for</param>
		/// <param name="args">DragEventArgs that contains required information for the Visuals to handle the operation.</param>
		/// <param name="dragDropEventType">DragDropEventType that determines which event to fire</param>
		private static void FireDragDropEvent(IEnumerable<PlatformVisual> elements, DragEventArgs args, DragDropEventType dragDropEventType)
		{
			foreach (var currentElement in elements)
			{
				// The handler list is copied to an array so handlers can add or remove handlers
				// while the event is firing.
				foreach (var currentHandler in EnumerableHelper.ToSafeEnumerable(DragDropEventHandlerWrapper.GetEventHandlers(currentElement, dragDropEventType)).ToArray())
				{
					currentHandler(currentElement.AsType<object>(), args);
					if (args.Handled)
					{
						// The first handler that sets Handled stops delivery to every remaining
						// element, not just the current one.
						return;
					}
				}
			}
		}

		/// <summary>
		/// Returns an enumeration of PlatformVisuals from the top of the tree, to the PlatformVisual we are at (compared to mouse position)
		/// </summary>
		/// <param name="visual">Must have the visualroot of the tree we are walking.</param>
		/// <param name="position">Position to compare too.</param>
		/// <returns>IEnumerable of PlatformVisual, from node root to visual provide.</returns>
		private static IEnumerable<PlatformVisual> BuildElementList(PlatformVisual visual, UIPosition position)
		{
			var reverseList = new List<PlatformVisual>();

			try
			{
				var root = VisualTreeWalker.GetRootVisual(visual);
				var capture = DragCapture;
				// A visual holding drag capture takes the place of hit testing, so the list is
				// always the capture's ancestor chain wherever the mouse is. Otherwise the topmost
				// element that is not a hit-test overlay is used.
				if (capture == PlatformVisual.NullVisual)
				{
					capture = VisualTreeWalker.GetElementsAtCoordinates(position, root)
						.FirstOrDefault(ui => !VisualTreeWalker.GetHitTestOverlay(ui));
				}

				while (capture != PlatformVisual.NullVisual)
				{
					// Only ancestors with AllowDrop set are kept, inserted at the front so the
					// list runs from root to leaf. For example, a chain root→panel→item where only
					// root and item allow drop gives [root, item].
					if (GetAllowDrop(capture))
					{
						reverseList.Insert(0, capture);
					}

					capture = VisualTreeWalker.GetParent(capture);
				}
			}
			catch (ArgumentException)
			{
				// A null result means the list could not be built; NotifyMouseEvent then skips
				// notification.
				return null;
			}

			return reverseList;
		}

		internal static DragDropEffects TranslateKeyboardStateChange(object sender, UIPosition mousePosition, DragDropKeyStates dragDropKeyStates)
		{
			if (_currentArgs == null)
			{
				return DragDropEffects.None;
			}

			var oldEffects = _currentArgs.Effects;

			NotifyMouseEvent(sender, mousePosition, dragDropKeyStates, null, DoKeyboardStateChange, null);
			_previousMousePosition = mousePosition;
			_updatePreviousElementsList = true;

			// The new effect is used only if a handler claimed the keyboard change; otherwise the
			// effect from before the change stays in force.
			return (_currentArgs.Handled ? _currentArgs.Effects : oldEffects);
		}

		internal static DragDropEffects TranslateMouseMove(object sender, UIPosition mousePosition)
		{
			// A repeat at the same position is ignored, so DragOver fires only on real movement,
			// though the last effect is still returned.
			if (_previousMousePosition != mousePosition)
			{
				NotifyMouseEvent(
					sender,
					mousePosition,
					KeyStates,
					null,
					DoDragMove,
					e =>
					{
						if (_updatePreviousElementsList)
						{
							_previousElements = e;
						}

						_updatePreviousElementsList = true;
					});

				_previousMousePosition = mousePosition;
			}

			return _currentArgs.Effects;
		}

		private static DragDropEffects TranslateMouseLeftButton(object sender, UIPosition mousePosition)
		{
			// Routing ends and the cursor override is cleared before the drop is sent, so drop
			// handlers run with normal cursor and input handling.
			EndOverlayRouting();
			PlatformMouse.OverrideCursor = null;

			IEnumerable<PlatformVisual> currentElements = Enumerable.Empty<PlatformVisual>();
			NotifyMouseEvent(
				sender,
				mousePosition,
				KeyStates,
				null,
				DoDragDrop,
				e => { currentElements = e; });

			var bothElemsOnly = new List<PlatformVisual>(_previousElements.Intersect(currentElements));

			// Elements that took part in the drop are removed from the previous list, so
			// FinishDragDrop sends DragLeave only to elements the drop did not reach.
			_previousElements = new List<PlatformVisual>(_previousElements.Where(s => (!bothElemsOnly.Contains(s))));

			FinishDragDrop(false);

			// FinishDragDrop resets state, which replaces _currentArgs with a fresh instance whose
			// effect is All; the value returned here comes from that new instance.
			return _currentArgs.Effects;
		}

		internal static DragDropEffects TranslateMouseLeftButtonUp(object sender, UIPosition mousePosition)
		{
			return TranslateMouseLeftButton(sender, mousePosition);
		}

		internal static DragDropEffects TranslateMouseLeftButtonDown(object sender, UIPosition mousePosition)
		{
			return TranslateMouseLeftButton(sender, mousePosition);
		}

		internal static DragDropEffects TranslateMouseLeave(object sender, UIPosition mousePosition)
		{
			NotifyMouseEvent(sender, mousePosition, KeyStates, _previousElements, DoDragLeave, null);
			_previousElements = Enumerable.Empty<PlatformVisual>();
			return _currentArgs.Effects;
		}

		internal static DragDropEffects TranslateMouseEnter(object sender, UIPosition mousePosition)
		{
			NotifyMouseEvent(
				sender,
				mousePosition,
				KeyStates,
				null,
				DoDragEnter,
				e => { _previousElements = e; });

			return _currentArgs.Effects;
		}

		private static void NotifyMouseEvent(
			object sender,
			UIPosition mousePosition,
			DragDropKeyStates dragDropKeyStates,
			IEnumerable<PlatformVisual> visualElements,
			Action<IEnumerable<PlatformVisual>> notify,
			Action<IEnumerable<PlatformVisual>> notifyComplete)
		{
			// Each mouse event gets fresh args, so a Handled flag or an effect set during one
			// event does not carry into the next.
			_currentArgs = new DragEventArgs(_data, mousePosition, sender, _allowedEffects, dragDropKeyStates);

			// A sender with no parent is not in a live tree, so no elements are notified.
			if (VisualTreeWalker.GetParent(PlatformVisual.CastToVisual(sender)) != PlatformVisual.NullVisual)
			{
				var elemList = visualElements ?? BuildElementList(PlatformVisual.CastToVisual(sender), mousePosition);

				if (elemList != null)
				{
					notify(elemList);
					notifyComplete.InvokeIfNotNull(elemList);
				}
			}
		}

		/// <summary>
		/// Internal Call to Temporarily switch to native Drag Drop due to Interop issues
		/// </summary>
		internal static void SwitchToNativeDragAndDrop()
		{
			// Only a drag started by press-and-drag can be handed to the native system; click
			// placement has no mouse button held for the native loop to follow.
			if (InDragDrop && !ClickPlacement)
			{
				try
				{
					// InDragDrop is cleared first so PlatformDoDragDrop does not try to finish the
					// current drag, which would reset the data and callback being passed on.
					InDragDrop = false;
					UseCustomDragAndDrop = false;
					DragCapture = PlatformVisual.NullVisual;
					EndOverlayRouting();
					PlatformDoDragDrop(_dragSource, _data, _allowedEffects, _dragComplete);
				}
				finally
				{
					// The custom framework is switched back on even if the native drag throws, so
					// later drags still use managed routing.
					UseCustomDragAndDrop = true;
				}
			}
		}

		/// <summary>
		/// Handles the center adorner during a QDDDrag via the DragOver Method
		/// </summary>
		/// <param name="sender"> Shouldn't matter for our purpose </param>
		/// <param name="e">DragEventArgs from the DragOver Event</param>
		private static void HandlePreviewDragOver(object sender, DragEventArgs e)
		{
			var dragDropVisual = DragDropVisual.AsFrameworkElement;
			var eventElement = e.Source as FrameworkElement;
			
			// The adorner is only shown while a drag is set up and the event came from a
			// FrameworkElement; when DragDropVisual is cleared mid-drag, an existing adorner is
			// taken out of its layer so no stale preview stays on screen.
			if (_rootVisual != (PlatformVisual)(DependencyObject)null && eventElement != null)
			{
				if (dragDropVisual != null)
				{
					var adornerLayer = AdornerHelper.GetRootAdornerLayer(eventElement);

					if (adornerLayer != null)
					{
						if (_dragAdorner == null)
						{
							// The adorner is created once per drag and reused on later DragOver
							// events; only its child and position change, so a moving drag does
							// not pile up adorners in the layer.
							_dragAdorner = new ContentAdorner(eventElement, dragDropVisual);
							// The adorner sits under the mouse, so it must not take hit tests, or
							// the element lookup in BuildElementList would find the preview
							// instead of the real drop target.
							_dragAdorner.IsHitTestVisible = false;
							adornerLayer.Add(_dragAdorner);
						}
						else if (_dragAdorner.Child != dragDropVisual)
						{
							_dragAdorner.Child = dragDropVisual;
						}

						// The position is taken relative to the adorned element because the
						// adorner draws in that element's coordinate space.
						_dragAdorner.Position = e.GetPosition(_dragAdorner.AdornedElement);
					}
				}
				else if (_dragAdorner != null)
				{
					var adornerLayer = AdornerLayer.GetAdornerLayer(_dragAdorner);

					if (adornerLayer != null)
					{
						adornerLayer.Remove(_dragAdorner);
					}

					_dragAdorner = null;
				}
			}
		}

		private static void HandleApplicationDeactivated(object sender, EventArgs e)
		{
			// Losing application focus cancels the drag, because the managed drag cannot follow
			// the mouse outside the application.
			FinishDragDrop(true);
		}
	}
}
