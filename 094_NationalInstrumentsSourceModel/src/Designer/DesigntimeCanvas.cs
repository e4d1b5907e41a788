using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using SystemParameters = System.Windows.SystemParameters;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Helper canvas to forward in/out events, inject a mouse style, inject attached events
	/// for listening in to mouse/keyboard events, and some other misc functionality
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Designtime", Justification = "Design-time isn't typically hyphenated, this class should be changed to hyphenated before SP1 release")]
	public class DesigntimeCanvas : Canvas
	{
		/// <summary>
		/// Wrapper for passing around handlers when needed
		/// </summary>
		private class EventHandlerManager : IDisposable
		{
			/// <summary>
			/// Each manager owns one attached handler property on one target. It sets the value
			/// while the target is loaded, clears it on unload and clears it for good on Dispose.
			/// </summary>
			private DependencyObject _target;
			private DependencyProperty _property;
			private object _handler;
			private bool _disposed;

			/// <summary>
			/// The handler is written at once, so it takes effect even if the target is already
			/// loaded and no Loaded event follows.
			/// </summary>
			internal EventHandlerManager(DependencyObject target, DependencyProperty property, object handler)
			{
				_target = target;
				_property = property;
				_handler = handler;

				if (target is FrameworkElement targetAsFrameworkElement)
				{
					targetAsFrameworkElement.Loaded += HandlerTargetLoaded;
					targetAsFrameworkElement.Unloaded += HandlerTargetUnloaded;
				}

				target.SetValue(property, handler);
			}

			[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handler", Justification = "Reviewed and marked valid")]
			internal bool Matches(DependencyObject target, DependencyProperty property, object handler)
			{
				return
					ReferenceEquals(_target, target) &&
					ReferenceEquals(_property, property);
			}

			/// <summary>
			/// This clears the value while the element is out of the tree, so the canvas cannot
			/// call a handler on an unloaded element. The manager stays in the target's list so the
			/// value can be restored on the next Loaded.
			/// </summary>
			void HandlerTargetUnloaded(object sender, RoutedEventArgs e)
			{
				if (_disposed == false)
				{
					_target.ClearValue(_property);
				}
			}

			/// <summary>
			/// This restores the handler when an element that was unloaded and then reloaded comes
			/// back, unless the manager has been disposed.
			/// </summary>
			void HandlerTargetLoaded(object sender, RoutedEventArgs e)
			{
				if (_disposed == false)
				{
					_target.SetValue(_property, _handler);
				}
			}

			/// <summary>
			/// Removes the event handler.
			/// </summary>
			public void Dispose()
			{
				// Dispose can be called more than once; only the first call unhooks the events and
				// clears the value.
				if (_disposed == false)
				{
					_disposed = true;

					if (_target is FrameworkElement targetAsFrameworkElement)
					{
						targetAsFrameworkElement.Loaded -= HandlerTargetLoaded;
						targetAsFrameworkElement.Unloaded -= HandlerTargetUnloaded;
					}

					_target.ClearValue(_property);
					GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		/// This is in milliseconds of Environment.TickCount. Presses at 1000 and 1350 (350 apart)
		/// can form a double click; presses at 1000 and 1400 cannot.
		/// </summary>
		private const int DoubleClickThreshold = 400;

		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseLeftButtonDownProperty = DependencyProperty.RegisterAttached("PreviewMouseLeftButtonDown", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseLeftButtonUpProperty = DependencyProperty.RegisterAttached("PreviewMouseLeftButtonUp", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseRightButtonDownProperty = DependencyProperty.RegisterAttached("PreviewMouseRightButtonDown", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseRightButtonUpProperty = DependencyProperty.RegisterAttached("PreviewMouseRightButtonUp", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseLeftButtonDownProperty = DependencyProperty.RegisterAttached("MouseLeftButtonDown", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseLeftButtonUpProperty = DependencyProperty.RegisterAttached("MouseLeftButtonUp", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseRightButtonDownProperty = DependencyProperty.RegisterAttached("MouseRightButtonDown", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseRightButtonUpProperty = DependencyProperty.RegisterAttached("MouseRightButtonUp", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseDoubleClickProperty = DependencyProperty.RegisterAttached("PreviewMouseDoubleClick", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseDoubleClickProperty = DependencyProperty.RegisterAttached("MouseDoubleClick", typeof(MouseButtonEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseMoveProperty = DependencyProperty.RegisterAttached("PreviewMouseMove", typeof(MouseEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseMoveProperty = DependencyProperty.RegisterAttached("MouseMove", typeof(MouseEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseEnterProperty = DependencyProperty.RegisterAttached("PreviewMouseEnter", typeof(MouseEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewMouseLeaveProperty = DependencyProperty.RegisterAttached("PreviewMouseLeave", typeof(MouseEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseEnterProperty = DependencyProperty.RegisterAttached("MouseEnter", typeof(MouseEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty MouseLeaveProperty = DependencyProperty.RegisterAttached("MouseLeave", typeof(MouseEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewKeyDownProperty = DependencyProperty.RegisterAttached("PreviewKeyDown", typeof(KeyEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewKeyUpProperty = DependencyProperty.RegisterAttached("PreviewKeyUp", typeof(KeyEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty KeyDownProperty = DependencyProperty.RegisterAttached("KeyDown", typeof(KeyEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty KeyUpProperty = DependencyProperty.RegisterAttached("KeyUp", typeof(KeyEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));

		/// <summary>
		/// Property used to define the custom cursor of UI element within the <see cref="DesigntimeCanvas"/>.
		/// </summary>
		public static readonly DependencyProperty CustomCursorProperty = DependencyProperty.RegisterAttached("CustomCursor", typeof(ImageSource), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Property used to define the offset for the custom cursor of UI element within the <see cref="DesigntimeCanvas"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HotSpot", Justification = "HotSpot is the accepted terminology")]
		public static readonly DependencyProperty CustomCursorHotSpotProperty = DependencyProperty.RegisterAttached("CustomCursorHotSpot", typeof(Point?), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));

		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty PreviewTextInputProperty = DependencyProperty.RegisterAttached("PreviewTextInput", typeof(TextCompositionEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Attached properties that should be sent to managed elements for tunnel and bubble phases.
		/// </summary>
		public static readonly DependencyProperty TextInputProperty = DependencyProperty.RegisterAttached("TextInput", typeof(TextCompositionEventHandler), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));

		/// <summary>
		/// Attached properties that should be used to store the designtime canvas's wired events.
		/// </summary>
		public static readonly DependencyProperty EventHandlersProperty = DependencyProperty.RegisterAttached("EventHandlers", typeof(List<EventHandlerManager>), typeof(DesigntimeCanvas), new PropertyMetadata((PropertyChangedCallback)null));

		/// <summary>
		/// The list is created lazily and stored on the object itself, so each target keeps its own
		/// managers.
		/// </summary>
		private static List<EventHandlerManager> GetEventHandlers(DependencyObject d)
		{
			var list = d.GetValue(EventHandlersProperty) as List<EventHandlerManager>;
			if (list == null)
			{
				list = new List<EventHandlerManager>();
				d.SetValue(EventHandlersProperty, list);
			}
			return list;
		}

		/// <summary>
		/// Because Matches ignores the handler, this returns the manager for the property whatever
		/// handler was passed.
		/// </summary>
		private static EventHandlerManager GetMatchingHandler(DependencyObject target, DependencyProperty property, object handler)
		{
			var allHandlers = GetEventHandlers(target);
			foreach (var ehm in allHandlers)
			{
				if (ehm.Matches(target, property, handler))
				{
					return ehm;
				}
			}
			return null;
		}

		/// <summary>
		/// This acts only when the target has a handler list. On a match the manager is disposed,
		/// which clears the value, and it is then dropped from the list.
		/// </summary>
		private static void UnregisterHandler(DependencyObject target, DependencyProperty property, object handler)
		{
			if (target.GetValue(EventHandlersProperty) != null)
			{
				var ehm = GetMatchingHandler(target, property, handler);
				if (ehm != null)
				{
					ehm.Dispose();
					GetEventHandlers(target).Remove(ehm);
				}
			}
		}

		/// <summary>
		/// If a handler is already registered for this target and property, the call does nothing,
		/// including when the new handler is a different one.
		/// </summary>
		private static void RegisterHandler(DependencyObject target, DependencyProperty property, object handler)
		{
			EventHandlerManager existing = GetMatchingHandler(target, property, handler);
			if (existing == null)
			{
				// add at end, so they're removed in LIFO manner.
				GetEventHandlers(target).Add(new EventHandlerManager(target, property, handler));
			}
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseLeftButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseLeftButtonDownProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseLeftButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseLeftButtonDownProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseRightButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseRightButtonDownProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseRightButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseRightButtonDownProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseLeftButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseLeftButtonUpProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseLeftButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseLeftButtonUpProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseRightButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseRightButtonUpProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseRightButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseRightButtonUpProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseLeftButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, MouseLeftButtonDownProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseLeftButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, MouseLeftButtonDownProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseRightButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, MouseRightButtonDownProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseRightButtonDown(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, MouseRightButtonDownProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseLeftButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, MouseLeftButtonUpProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseLeftButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, MouseLeftButtonUpProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseRightButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, MouseRightButtonUpProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseRightButtonUp(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, MouseRightButtonUpProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseMove(DependencyObject target, MouseEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseMoveProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseMove(DependencyObject target, MouseEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseMoveProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseMove(DependencyObject target, MouseEventHandler handler)
		{
			RegisterHandler(target, MouseMoveProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseMove(DependencyObject target, MouseEventHandler handler)
		{
			UnregisterHandler(target, MouseMoveProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseEnter(DependencyObject target, MouseEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseEnterProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseEnter(DependencyObject target, MouseEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseEnterProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseLeave(DependencyObject target, MouseEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseLeaveProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseLeave(DependencyObject target, MouseEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseLeaveProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseEnter(DependencyObject target, MouseEventHandler handler)
		{
			RegisterHandler(target, MouseEnterProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseEnter(DependencyObject target, MouseEventHandler handler)
		{
			UnregisterHandler(target, MouseEnterProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseLeave(DependencyObject target, MouseEventHandler handler)
		{
			RegisterHandler(target, MouseLeaveProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseLeave(DependencyObject target, MouseEventHandler handler)
		{
			UnregisterHandler(target, MouseLeaveProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewKeyDown(DependencyObject target, KeyEventHandler handler)
		{
			RegisterHandler(target, PreviewKeyDownProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewKeyDown(DependencyObject target, KeyEventHandler handler)
		{
			UnregisterHandler(target, PreviewKeyDownProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewKeyUp(DependencyObject target, KeyEventHandler handler)
		{
			RegisterHandler(target, PreviewKeyUpProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewKeyUp(DependencyObject target, KeyEventHandler handler)
		{
			UnregisterHandler(target, PreviewKeyUpProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddKeyDown(DependencyObject target, KeyEventHandler handler)
		{
			RegisterHandler(target, KeyDownProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearKeyDown(DependencyObject target, KeyEventHandler handler)
		{
			UnregisterHandler(target, KeyDownProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddKeyUp(DependencyObject target, KeyEventHandler handler)
		{
			RegisterHandler(target, KeyUpProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearKeyUp(DependencyObject target, KeyEventHandler handler)
		{
			UnregisterHandler(target, KeyUpProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewMouseDoubleClick(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, PreviewMouseDoubleClickProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewMouseDoubleClick(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, PreviewMouseDoubleClickProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddMouseDoubleClick(DependencyObject target, MouseButtonEventHandler handler)
		{
			RegisterHandler(target, MouseDoubleClickProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearMouseDoubleClick(DependencyObject target, MouseButtonEventHandler handler)
		{
			UnregisterHandler(target, MouseDoubleClickProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddPreviewTextInput(DependencyObject target, TextCompositionEventHandler handler)
		{
			RegisterHandler(target, PreviewTextInputProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearPreviewTextInput(DependencyObject target, TextCompositionEventHandler handler)
		{
			UnregisterHandler(target, PreviewTextInputProperty, handler);
		}

		/// <summary>
		/// Trigger a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to perform the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void AddTextInput(DependencyObject target, TextCompositionEventHandler handler)
		{
			RegisterHandler(target, TextInputProperty, handler);
		}

		/// <summary>
		/// Unregister a given tunnel/bubble event on the target.
		/// </summary>
		/// <param name="target">The target on which to unregister the internal wiring.</param>
		/// <param name="handler">External event handler.</param>
		public static void ClearTextInput(DependencyObject target, TextCompositionEventHandler handler)
		{
			UnregisterHandler(target, TextInputProperty, handler);
		}

		/// <summary>
		/// Sets the hot spot location. The hot spot is relative from the top left corner of the CustomCursor
		/// </summary>
		/// <param name="target">The UI Element to set the hot spot for.</param>
		/// <param name="hotSpot">The new hot spot position relative from the upper left corner.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "hotSpot", Justification = "lower case to avoid confusing new users because property, variable, and parameter are all named the same thing")]
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HotSpot", Justification = "HotSpot is the accepted teminology")]
		public static void SetCustomCursorHotSpot(DependencyObject target, Point? hotSpot)
		{
			target.SetValue(CustomCursorHotSpotProperty, hotSpot);
		}

		/// <summary>
		/// Gets the current hot spot position of the custom cursor.
		/// </summary>
		/// <param name="target">The UI Element to get the hot spot for.</param>
		/// <returns>The point where the hot spot is located for the custom cursor in CursorCanvas</returns>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HotSpot", Justification = "HotSpot is the accepted terminology")]
		public static Point? GetCustomCursorHotSpot(DependencyObject target)
		{
			return (Point?)target.GetValue(CustomCursorHotSpotProperty);
		}

		/// <summary>
		/// Sets a custom cursor image on the UI element.
		/// </summary>
		/// <param name="target">The UI element to set the custom image on.</param>
		/// <param name="customCursor">The image to set as the custom cursor image.</param>
		public static void SetCustomCursor(DependencyObject target, ImageSource customCursor)
		{
			target.SetValue(CustomCursorProperty, customCursor);
		}

		/// <summary>
		/// Gets the current custom cursor image on the UI element.
		/// </summary>
		/// <param name="target">The UI element to get the custom image from.</param>
		/// <returns>The image used as the custom cursor.</returns>
		public static ImageSource GetCustomCursor(DependencyObject target)
		{
			return target.GetValue(CustomCursorProperty) as ImageSource;
		}

		/// <summary>
		/// Locates the DesigntimeCanvas controlling any DO that is the parent of a DesignerEditControl
		/// </summary>
		/// <param name="reference">the object to start looking from (an ancestor of DesignerEditControl)</param>
		/// <returns>If found, the DesigntimeCanvas controlling the current DesignerEditControl</returns>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Designtime", Justification = "Design-time isn't typically hyphenated, this class should be changed to hyphenated before SP1 release")]
		public static DesigntimeCanvas GetDesigntimeCanvas(DependencyObject reference)
		{
			// The reference itself is checked first, then each ancestor in turn. The first
			// DesignerEditControl or DesigntimeCanvas found wins. The result is null when the root
			// is reached without a match.
			var current = reference;

			// Early out - if current is a DesigntimeCanvas return it.
			if (current is DesigntimeCanvas dtc)
				return dtc;

			// Early out - if current is a DesignerEditControl return its DesigntimeCanvas
			if (current is DesignerEditControl dec)
				return dec.DesigntimeCanvas;

			// Otherwise continue to walk the visual tree.
			while (current != null)
			{
				// A DesignerEditControl ancestor yields its own canvas, not a canvas that might
				// sit higher in the tree.
				current = VisualTreeWalker.GetParent(current);
				if (current is DesignerEditControl dec2)
					return dec2.DesigntimeCanvas;
				if (current is DesigntimeCanvas dtc2)
					return dtc2;
			}

			return null;
		}

		/// <summary>
		/// The element that originated the mouse event currently being routed.
		/// </summary>
		public static object OriginalSource { get; set; }

		/// <summary>
		/// The element that currently holds the mouse capture.
		/// </summary>
		public static UIElement Captured { get; private set; }

		/// <summary>
		/// Returns whether the mouse button event was handled; we can't read the event handle because this is a bubbled up event
		/// and doesn't know about the state of the original event
		/// </summary>
		public static bool MouseEventHandled
		{
			// While a button event is being routed, its Handled flag is the source of truth. For
			// other events, or when nothing is active, the last stored value is returned.
			get
			{
				if (MouseHelper.ActiveMouseEvent != null)
				{
					if (MouseHelper.ActiveMouseEvent is MouseButtonEventArgs activeMouseButtonArgs)
					{
						return activeMouseButtonArgs.Handled;
					}
				}

				return _mouseEventHandledValue;
			}
			set
			{
				// This writes through to the active button event so that the platform sees it as
				// handled, and also keeps the static copy for moves and enter/leave events.
				if (MouseHelper.ActiveMouseEvent != null)
				{
					if (MouseHelper.ActiveMouseEvent is MouseButtonEventArgs activeMouseButtonArgs)
					{
						activeMouseButtonArgs.Handled = value;
					}
				}

				_mouseEventHandledValue = value;
			}
		}

		private static bool _mouseEventHandledValue;

		/// <summary>
		/// This is the image element drawn in the adorner in place of the system cursor. It is
		/// non-null only while a forced custom cursor is shown.
		/// </summary>
		private UIElement _customCursor;
		private UIElement _eventRoot;
		/// <summary>
		/// This holds the Environment.TickCount of the last left press that was routed, and is used
		/// for double-click timing.
		/// </summary>
		private int _lastMouseLeftButtonTime;
		private Point? _lastMouseLeftButtonPosition;
		/// <summary>
		/// This is set once a press has been turned into a double click, so that further fast
		/// presses in the same run do not form another one.
		/// </summary>
		private bool _didMouseDoubleClick;
		private ImageSource _lastCustomCursor;
		/// <summary>
		/// The reference is weak so that the element forcing the cursor can still be collected
		/// while it holds the cursor.
		/// </summary>
		private WeakReference _forceCursorOwner;
		private DispatcherTimer _moveTimer;
		private bool _isMouseOverUs;

		private CustomCursorAdorner _cursorAdorner;

		/// <summary>
		/// Only the newest move is kept; the move timer routes it and then clears it. Moves that
		/// arrive between ticks are merged.
		/// </summary>
		private MouseEventArgs _lastMoveEvent;

		/// <summary>
		/// The skip logic compares against this value; it is set whenever the skip count changes.
		/// </summary>
		private int _lastMoveTimeSkipCountUpdate;
		private int _moveTimeSkipCount;
		private int _currentMoveTimerSkip;

		/// <summary>
		/// Constructor
		/// </summary>
		public DesigntimeCanvas()
		{
			// A transparent background, unlike a null one, makes the whole canvas hit-testable, so
			// it receives mouse events over empty areas too.
			Background = Brushes.Transparent;
			MouseLeftButtonDown += DesigntimeCanvas_MouseLeftButtonDown;
			MouseLeftButtonUp += DesigntimeCanvas_MouseLeftButtonUp;
			MouseRightButtonDown += DesigntimeCanvas_MouseRightButtonDown;
			MouseRightButtonUp += DesigntimeCanvas_MouseRightButtonUp;
			MouseMove += DesigntimeCanvas_MouseMove;
			MouseEnter += DesigntimeCanvas_MouseEnter;
			MouseLeave += DesigntimeCanvas_MouseLeave;
			TextInput += HandleTextInput;
			// This starts the timing from construction. Because the last position is still null, a
			// first press shortly afterwards still counts as a single click.
			_lastMouseLeftButtonTime = Environment.TickCount;
			_lastMouseLeftButtonPosition = null;
			Cursor = Cursors.Arrow;
			// This marks the canvas as an overlay for hit testing. The routing below finds targets
			// by its own hit test rather than through the platform's event source.
			VisualTreeWalker.SetHitTestOverlay(this, true);
		}

		private void DesigntimeCanvas_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseEvent(sender, e, PreviewMouseRightButtonUpProperty, MouseRightButtonUpProperty);
		}

		private void DesigntimeCanvas_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseEvent(sender, e, PreviewMouseRightButtonDownProperty, MouseRightButtonDownProperty);
		}

		/// <summary>
		/// Determines if events are routed to the Canvas from outside
		/// </summary>
		public bool EnableEventRouting
		{
			// Turning routing off collapses the canvas, so it stops receiving input. Capture calls
			// then go straight to the element instead.
			set
			{
				if (_routeEvents != value)
				{
					_routeEvents = value;
					Visibility = value ? Visibility.Visible : Visibility.Collapsed;
				}
			}

			get
			{
				return _routeEvents;
			}
		}

		private bool _routeEvents = true;

		/// <summary>
		/// Set the canvas hit test root. This is for normally modified views. Default is the control's visual root
		/// </summary>
		/// <param name="eventRoot"></param>
		public void SetEventRoot(UIElement eventRoot)
		{
			_eventRoot = eventRoot;
		}

		/// <summary>
		/// The current custom cursor
		/// </summary>
		private UIElement CustomCursor
		{
			get
			{
				return _customCursor;
			}
			set
			{
				// The cursor image must never be hit-tested, or it would sit under the pointer and
				// take every event.
				_customCursor = value;
				if (_customCursor != null)
				{
					_customCursor.IsHitTestVisible = false;
				}
			}
		}

		/// <summary>
		/// The first element to force a cursor keeps it while its descendants ask to force one, and
		/// only that owner can release it. A Cursor of None on the source means an image cursor
		/// taken from its CustomCursor and hot spot.
		/// </summary>
		internal void DoSetForceCursor(FrameworkElement source, bool force)
		{
			if (force)
			{
				FrameworkElement node = null;
				if (_forceCursorOwner != null)
				{
					node = _forceCursorOwner.Target as FrameworkElement;
				}
				// If the current owner is an ancestor of the source, the owner keeps control of
				// the cursor.
				if ((node != null) && PlatformSupport.IsAncestorOf(node, source))
				{
					return;
				}
				_forceCursorOwner = new WeakReference(source);
				if (source.Cursor == Cursors.None)
				{
					var customCursor = GetCustomCursor(source);
					var hotSpot = GetCustomCursorHotSpot(source);
					// Asking again with the same image that is already shown changes nothing.
					if (customCursor != null && !ReferenceEquals(_lastCustomCursor, customCursor))
					{
						var imageToUse = customCursor as ImageSource;
						if (imageToUse != null)
						{
							if (CustomCursor != null)
							{
								((Image)CustomCursor).Source = imageToUse;
							}
							else
							{
								// The adorner is created on demand on this canvas's adorner layer
								// and is removed again on release.
								if (_cursorAdorner == null)
								{
									var layer = AdornerLayer.GetAdornerLayer(this);
									_cursorAdorner = new CustomCursorAdorner(this);
									layer.Add(_cursorAdorner);
								}
								var image = new Image();
								image.Cursor = Cursors.None;
								image.Source = imageToUse;
								image.Width = 32;
								image.Height = 32;
								// A missing hot spot means the image's top-left corner sits at the
								// pointer.
								_cursorAdorner.CursorOffset = hotSpot.HasValue ? hotSpot.Value : new Point(0, 0);
								// The image starts at the current pointer position. Later moves in
								// the mouse move handler subtract the hot spot offset.
								SetLeft(image, Mouse.GetPosition(_cursorAdorner.Canvas).X);
								SetTop(image, Mouse.GetPosition(_cursorAdorner.Canvas).Y);
								image.Visibility = Visibility.Visible;
								_cursorAdorner.Canvas.Children.Add(image);
								CustomCursor = image;
							}
							// The system cursor is hidden while the image stands in for it.
							Cursor = Cursors.None;
							return;
						}
					}
				}
				else if (Cursor != source.Cursor)
				{
					Cursor = source.Cursor;
					return;
				}
			}
			else
			{
				FrameworkElement node2 = null;
				if (_forceCursorOwner != null)
				{
					node2 = _forceCursorOwner.Target as FrameworkElement;
				}
				// A release from an element that is not the current owner is ignored.
				if (node2 == source)
				{
					_forceCursorOwner = null;
					if (CustomCursor != null)
					{
						var layer = AdornerLayer.GetAdornerLayer(this);
						_cursorAdorner.Canvas.Children.Remove(CustomCursor);
						layer.Remove(_cursorAdorner);
						_cursorAdorner = null;
						CustomCursor = null;
						_lastCustomCursor = null;
					}
					if (Cursor != Cursors.Arrow)
					{
						Cursor = Cursors.Arrow;
					}
				}
			}
		}

		/// <summary>
		/// Gives focus to the designer that hosts this canvas
		/// </summary>
		/// <param name="target">Not used</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "target", Justification = "This method was probably intended to have implementation.")]
		public void CaptureFocus(UIElement target)
		{
			var designer = DesignerEditControl.GetDesigner(this);
			if (designer != null)
			{
				designer.Focus();
			}
		}

		/// <summary>
		/// Sets the state of the object, setting the Captured property based on what object actually gets the mouse capture
		/// </summary>
		public bool SetCapture(UIElement element)
		{
			// With routing on, the canvas takes the capture and records which element is the
			// logical owner. Routed mouse events then target that element.
			if (EnableEventRouting)
			{
				if (CaptureMouse())
				{
					Captured = element;
				}
				// This can return true when the canvas capture failed but an earlier element is
				// still recorded as captured.
				return Captured != null;
			}
			return element.CaptureMouse();
		}

		/// <summary>
		/// Releases the mouse capture held for the element
		/// </summary>
		/// <param name="element"></param>
		public void ReleaseCapture(UIElement element)
		{
			if (EnableEventRouting)
			{
				// Only the recorded owner can release. Once it does, the move timer may stop if
				// the pointer is also outside.
				if (Captured == element)
				{
					ReleaseMouseCapture();
					Captured = null;
					StopMouseTimerIfNeeded();
				}
			}
			else
			{
				element.ReleaseMouseCapture();
			}
		}

		/// <summary>
		/// Process a keyboard event, sending to all target elements (the active designer tool).  This is somewhat limited since
		/// the keyboard focus must be elsewhere for keyboard events to make it here.
		/// </summary>
		/// <param name="sender">the source object being sent to</param>
		/// <param name="e">The keyboard event to send</param>
		/// <param name="tunnelProperty">Which Tunnel event property to fire (if not null)</param>
		/// <param name="bubbleProperty">Which bubbled event property to fire (if not null)</param>
		public void ProcessKeyEvent(object sender, KeyEventArgs e, DependencyProperty tunnelProperty, DependencyProperty bubbleProperty)
		{
			if (!EnableEventRouting)
			{
				return;
			}

			// This walk only finds the topmost UIElement ancestor. The result is not used
			// afterwards.
			var keyboardFocus = (UIElement)VisualTreeWalker.GetParent(this);
			var parent = VisualTreeWalker.GetParent(keyboardFocus).Visual as UIElement;
			while (parent != null)
			{
				keyboardFocus = parent;
				parent = VisualTreeWalker.GetParent(keyboardFocus).Visual as UIElement;
			}

			var target = new List<UIElement>();
			// The designer must be found here. The targets are the active tool, then the children
			// of an AutoTool, in that order.
			if (DesignerEditControl.GetDesigner(this).ActiveTool is Control activeTool)
			{
				target.Add(activeTool);

				if (activeTool is AutoTool autoTool)
				{
					foreach (var child in autoTool.Tools)
					{
						target.Add((UIElement)child);
					}
				}
			}

			{
				var tools = new System.Collections.ObjectModel.Collection<UIElement>();
				foreach (var toolUi in target)
				{
					// Inserting at the front builds the bubble order as the reverse of the tunnel
					// order, like a path walked down and back up.
					tools.Insert(0, toolUi);
					KeyEventHandler tunnelHandler = toolUi.GetValue(tunnelProperty) as KeyEventHandler;
					if (tunnelHandler != null)
					{
						tunnelHandler(sender, e);
					}
					// Handling during the tunnel phase stops the tunnel loop and skips the bubble
					// phase entirely.
					if (e.Handled)
					{
						break;
					}
				}
				if (!e.Handled)
				{
					foreach (var toolUi in tools)
					{
						KeyEventHandler bubbleHandler = toolUi.GetValue(bubbleProperty) as KeyEventHandler;
						if (bubbleHandler != null)
						{
							bubbleHandler(sender, e);
						}
						if (e.Handled)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Process a text event, sending to all target elements (the active designer tool).  This is somewhat limited since
		/// the keyboard focus must be elsewhere for text events to make it here.
		/// </summary>
		/// <param name="sender">the source object being sent to</param>
		/// <param name="e">The keyboard event to send</param>
		/// <param name="tunnelProperty">Which Tunnel event property to fire (if not null)</param>
		/// <param name="bubbleProperty">Which bubbled event property to fire (if not null)</param>
		public void ProcessTextEvent(object sender, TextCompositionEventArgs e, DependencyProperty tunnelProperty, DependencyProperty bubbleProperty)
		{
			if (!EnableEventRouting)
			{
				return;
			}

			// This mirrors ProcessKeyEvent. The ancestor walk result is unused here as well.
			var inputFocus = (UIElement)VisualTreeWalker.GetParent(this);
			var parent = VisualTreeWalker.GetParent(inputFocus).Visual as UIElement;
			while (parent != null)
			{
				inputFocus = parent;
				parent = VisualTreeWalker.GetParent(inputFocus).Visual as UIElement;
			}

			var target = new List<UIElement>();
			if (DesignerEditControl.GetDesigner(this).ActiveTool is Control activeTool)
			{
				target.Add(activeTool);

				if (activeTool is AutoTool autoTool)
				{
					foreach (var child in autoTool.Tools)
					{
						target.Add((UIElement)child);
					}
				}
			}

			{
				var tools = new System.Collections.ObjectModel.Collection<UIElement>();
				foreach (var toolUi in target)
				{
					// The reversed copy gives the bubble order. Note that only the tools the
					// tunnel loop reached before a break are added to it.
					tools.Insert(0, toolUi);
					TextCompositionEventHandler tunnelHandler = toolUi.GetValue(tunnelProperty) as TextCompositionEventHandler;
					if (tunnelHandler != null)
					{
						tunnelHandler(sender, e);
					}
					if (e.Handled)
					{
						break;
					}
				}
				if (!e.Handled)
				{
					foreach (var toolUi in tools)
					{
						TextCompositionEventHandler bubbleHandler = toolUi.GetValue(bubbleProperty) as TextCompositionEventHandler;
						if (bubbleHandler != null)
						{
							bubbleHandler(sender, e);
						}
						if (e.Handled)
						{
							break;
						}
					}
				}
			}
		}

		private IEnumerable<UIElement> LastMouseHitTest { get; set; }

		private void ProcessMouseEvent(object sender, MouseEventArgs e, DependencyProperty tunnelProperty, DependencyProperty bubbleProperty)
		{
			if (!EnableEventRouting)
			{
				return;
			}

			// The flag is reset per event so that a handled state left by an earlier event does
			// not cut routing short.
			MouseEventHandled = false;
			// The previous active event is kept, both as a fallback position and because the new
			// event replaces it as the active one.
			var tempMouseEvent = MouseHelper.ActiveMouseEvent;
			MouseHelper.ActiveMouseEvent = e;
			var pos = new UIPosition(this, e);

			UIElement target = null;
			try
			{
				IEnumerable<UIElement> hitTestResult = null;
				var data = e.GetPosition(UIHelpers.RootVisual);
				// A position of exactly (0,0) relative to the root visual is taken as having no
				// usable position, so the previous event's position is used instead.
				if (data.X == 0 && data.Y == 0 && tempMouseEvent != null)
				{
					pos = new UIPosition(this, tempMouseEvent);
				}
				// Without an event root, the hit test falls back to its default root. The result
				// is ordered with the topmost element first.
				hitTestResult = VisualTreeWalker.GetElementsAtCoordinates(pos, _eventRoot).Select(visual => visual.Visual).OfType<UIElement>();

				foreach (var element in hitTestResult)
				{
					OriginalSource = element;
					break;
				}

				target = hitTestResult.FirstOrDefault();

				// This is stored so that DoMouseMove can compare it with the next hit test to work
				// out enter and leave.
				LastMouseHitTest = hitTestResult;
			}
			catch (ArgumentException)
			{
				OriginalSource = null;
				return;
			}

			// if captured override the first in hit test with captured
			var captured = Captured;
			// A captured element receives the event even when the pointer is not over it.
			if (captured != null)
				target = captured;

			// if captured, remove any visual children that aren't ours
			if (target != null)
			{
				// The route is built from the target upward and includes the event root, stopping
				// there. If the event root is not an ancestor, the route goes all the way to the
				// top of the tree.
				var hasTarget = new List<UIElement>();
				while (target != null)
				{
					hasTarget.Add(target);
					if (target == _eventRoot)
					{
						break;
					}
					target = VisualTreeWalker.GetParent(target).Visual as UIElement;
				}

				SendMouseEvent(hasTarget, sender, e, tunnelProperty, bubbleProperty);
			}
			OriginalSource = null;
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Its ok to cast to use overloads of Invoke")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "It's called Send Mouse event, not Get.")]
		private void SendMouseEvent(IEnumerable<UIElement> hitTestResult, object sender, MouseEventArgs e, DependencyProperty tunnelProperty, DependencyProperty bubbleProperty)
		{
			// send up the tree for tunnel (Preview vs. Mouse.*)
			foreach (var hasTarget in hitTestResult.Reverse())
			{
				var handlerObj = hasTarget.GetValue(tunnelProperty);
				if (handlerObj is MouseButtonEventHandler)
				{
					var handler = (MouseButtonEventHandler)handlerObj;
					// The handler's type decides the cast. A button handler stored on a move
					// property would throw here, because the event is not a MouseButtonEventArgs.
					handler(sender, (MouseButtonEventArgs)e);
				}
				else if (handlerObj != null)
				{
					var handler = (MouseEventHandler)handlerObj;
					handler(sender, e);
				}
				// MouseEventHandled is checked rather than e.Handled, so that non-button events
				// can also stop routing.
				if (MouseEventHandled)
				{
					break;
				}
			}
			// down the tree for bubbling (non-Preview)
			if (!MouseEventHandled)
			{
				// Bubble handlers run from the target outward and stop at the first element that
				// marks the event as handled.
				foreach (var hasTarget in hitTestResult)
				{
					var handlerObj = hasTarget.GetValue(bubbleProperty);
					if (handlerObj is MouseButtonEventHandler)
					{
						var handler = (MouseButtonEventHandler)handlerObj;
						handler(sender, (MouseButtonEventArgs)e);
					}
					else if (handlerObj != null)
					{
						var handler = (MouseEventHandler)handlerObj;
						handler(sender, e);
					}
					if (MouseEventHandled)
					{
						break;
					}
				}
			}
		}

		private void DesigntimeCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The press is forgotten before routing, so that release handlers see no drag.
			PlatformMouse.MouseLeftButtonDownPosition = UIPosition.InvalidPosition;
			ProcessMouseEvent(sender, e, PreviewMouseLeftButtonUpProperty, MouseLeftButtonUpProperty);
		}

		private void DesigntimeCanvas_MouseMove(object sender, MouseEventArgs e)
		{
			// An enter that was missed, for example after the canvas was collapsed, is made up for
			// by the first move over the canvas.
			if (!_isMouseOverUs)
			{
				DesigntimeCanvas_MouseEnter(sender, e);
			}

			// set the last move event, the timer will handle firing it
			_lastMoveEvent = e;

			// The cursor image follows every raw move at once, without waiting for the timer. The
			// hot spot is subtracted so that the point lies under the pointer.
			if (_customCursor != null)
			{
				Point pos = _lastMoveEvent.GetPosition(_cursorAdorner.Canvas);
				SetLeft(_customCursor, pos.X - _cursorAdorner.CursorOffset.X);
				SetTop(_customCursor, pos.Y - _cursorAdorner.CursorOffset.Y);
			}
		}

		private void OnMoveTimer(object sender, EventArgs e)
		{
			// When routing a move is slow, whole ticks are skipped. With a count of 3, three ticks
			// are skipped and the fourth routes the newest move.
			if (_currentMoveTimerSkip < _moveTimeSkipCount)
			{
				_currentMoveTimerSkip++;

				// still have more skips for now
				return;
			}

			_currentMoveTimerSkip = 0;
			var startTick = Environment.TickCount;

			DoMouseMove();

			var endTick = Environment.TickCount;

			// When more than 1000 ticks separate the end of this tick from the last update mark,
			// the skip count resets before it is recalculated.
			if (endTick - _lastMoveTimeSkipCountUpdate > 1000)
			{
				_moveTimeSkipCount = 0;
			}

			// how long do we skip?
			var moveTimeSkipCount = Math.Max(_moveTimeSkipCount, (int)(((double)endTick - startTick) / 15.0 + 0.5));

			// This caps skipping at 6 ticks, so moves are never delayed indefinitely.
			moveTimeSkipCount = Math.Min(moveTimeSkipCount, 6);

			if (moveTimeSkipCount != _moveTimeSkipCount)
			{
				_moveTimeSkipCount = moveTimeSkipCount;
				_lastMoveTimeSkipCountUpdate = endTick;
			}
		}

		private void StopMouseTimerIfNeeded()
		{
			if (_moveTimer != null)
			{
				// NOTE: when the active element (Captured) or mouse is over a canvas, we still
				// need the timer to fire.
				if (Captured == null && _isMouseOverUs == false)
				{
					_lastMoveEvent = null;
					_moveTimer.Stop();
					_moveTimer = null;
				}
			}
		}

		private void DoMouseMove()
		{
			if (_lastMoveEvent == null)
			{
				return;
			}

			if (EnableEventRouting)
			{
				var oldEnterLeave = LastMouseHitTest;
				ProcessMouseEvent(this, _lastMoveEvent, PreviewMouseMoveProperty, MouseMoveProperty);
				// Routing the move first refreshes LastMouseHitTest. Elements in only the new hit
				// test are entered, and elements in only the old one are left.
				var bothElemsOnly = oldEnterLeave.Intersect(LastMouseHitTest).ToList();
				var hasToBeEntered = LastMouseHitTest.Where(s => !bothElemsOnly.Contains(s)).ToList();
				var hasToBeLeft = oldEnterLeave.Where(s => !bothElemsOnly.Contains(s)).ToList();
				OriginalSource = LastMouseHitTest.FirstOrDefault();
				// Each enter/leave pass starts unhandled, so handling the move, or the enter pass,
				// does not suppress the next pass.
				MouseEventHandled = false;

				// well, it says mouse enter, but also handles mouse leave for this section
				SendMouseEvent(hasToBeEntered, this, _lastMoveEvent, PreviewMouseEnterProperty, MouseEnterProperty);
				MouseEventHandled = false;
				SendMouseEvent(hasToBeLeft, this, _lastMoveEvent, PreviewMouseLeaveProperty, MouseLeaveProperty);
				OriginalSource = null;
			}

			// Clearing the stored event makes a tick with no new move do nothing.
			_lastMoveEvent = null;
		}

		private void DesigntimeCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A press on the canvas moves keyboard focus to its designer. The designer must exist.
			DesignerEditControl.GetDesigner(this).Focus();

			var lastMouseLeftButtonTime = Environment.TickCount;
			var mousePosition = e.GetPosition(this);

			// The time is compared with the last routed press, whatever its position. Position is
			// checked separately below.
			if (lastMouseLeftButtonTime - _lastMouseLeftButtonTime < DoubleClickThreshold)
			{
				// ignore subsequent double click events, the entire sequence within same time span is one double click
				if (!_didMouseDoubleClick && (_lastMouseLeftButtonPosition != null))
				{
					// synthesize a double click based on time and position.
					_didMouseDoubleClick = true;
					// Both axes must be within the system drag distance of the previous press. For
					// example, with a 4-pixel limit, presses 3 px apart count as the same position
					// and presses 5 px apart do not.
					if (Math.Abs(mousePosition.X - _lastMouseLeftButtonPosition.Value.X) <= SystemParameters.MinimumHorizontalDragDistance)
					{
						if (Math.Abs(mousePosition.Y - _lastMouseLeftButtonPosition.Value.Y) <= SystemParameters.MinimumVerticalDragDistance)
						{
							// ok, its the same position.
							// dispatch double-click to internal and external handlers
							ProcessMouseEvent(sender, e, PreviewMouseDoubleClickProperty, MouseDoubleClickProperty);
							// If the double-click handlers removed the canvas from the tree, the
							// single press is not routed and the timing is not updated.
							if (!UIHelpers.IsRooted(this))
							{
								// break in case the double-click event made us miserable	
								return;
							}
						}
					}

					// possibly triple-click.  any event with a single-click is fine.
					e.Handled = false;
				}
			}
			else
			{
				// single click
				_didMouseDoubleClick = false;
			}
			// The press is recorded before routing, so that move handlers can tell a drag
			// (PlatformMouse.UserStartedDrag).
			PlatformMouse.MouseLeftButtonDownPosition = new UIPosition(this, e);
			ProcessMouseEvent(sender, e, PreviewMouseLeftButtonDownProperty, MouseLeftButtonDownProperty);
			// The time and position are stored only after routing, so the next press is compared
			// with this one.
			_lastMouseLeftButtonTime = lastMouseLeftButtonTime;
			_lastMouseLeftButtonPosition = mousePosition;
		}

		private void DesigntimeCanvas_MouseEnter(object sender, MouseEventArgs e)
		{
			// Events for a canvas that is no longer in the live tree are ignored.
			if (!UIHelpers.IsRooted(this))
			{
				return;
			}
			if (_customCursor != null)
			{
				_customCursor.Visibility = Visibility.Visible;
			}
			// Moves are routed by a timer that runs at the frame rate. Only one timer exists at a
			// time, and it stops only once the pointer is outside and nothing is captured.
			if (_moveTimer == null)
			{
				_moveTimer = new DispatcherTimer();
				_moveTimer.Interval = UIHelpers.FrameRateTimerSpan;
				_moveTimer.Tick += new EventHandler(OnMoveTimer);
				_moveTimer.Start();
			}
			// The flag is set before routing, so that the move handler does not fire a second
			// enter.
			_isMouseOverUs = true;
			ProcessMouseEvent(sender, e, PreviewMouseEnterProperty, MouseEnterProperty);
		}

		private void DesigntimeCanvas_MouseLeave(object sender, MouseEventArgs e)
		{
			if (!UIHelpers.IsRooted(this))
			{
				_isMouseOverUs = false;
				StopMouseTimerIfNeeded();
				return;
			}
			if (_customCursor != null)
			{
				_customCursor.Visibility = Visibility.Collapsed;
			}

			// Leave handlers run while the canvas still counts as under the pointer. After that
			// the timer is stopped, unless an element holds capture.
			ProcessMouseEvent(sender, e, PreviewMouseLeaveProperty, MouseLeaveProperty);
			_isMouseOverUs = false;
			StopMouseTimerIfNeeded();
		}

		/// <summary>
		/// Handlers are reached only through ProcessTextEvent; this subscription does nothing.
		/// </summary>
		private void HandleTextInput(object sender, TextCompositionEventArgs e)
		{
			// all text input must be fired via ProcessTextEvent to prevent double-fires.
		}
	}
}
