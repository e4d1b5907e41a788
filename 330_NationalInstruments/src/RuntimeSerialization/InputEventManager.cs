/*
 * Hooks the WPF thread message filter to rewrite, merge, hold back and replay Windows input
 * messages before the dispatcher handles them. Callers register elements with
 * AddDeferInputEventsOver, and mouse or keyboard messages aimed at those elements are then queued
 * and marked handled. The queued messages are posted again later, through PostQueuedMessages or on
 * disposal, using a registered window message together with a FIFO queue. The filter also merges
 * runs of wheel and mouse-move messages, and it can suppress the next automatic command update
 * over registered elements. Initialize must run before most calls, and all state is static and
 * unsynchronized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization
{
	public static class InputEventManager
	{
		/// <summary>
		/// This is set by Initialize and cleared by Cleanup, and ValidateInitialized checks it.
		/// </summary>
		private static bool _initialized;
		/// <summary>
		/// This is the id of the registered window message that marks a replayed message. The
		/// filter swaps each one for the next entry in _repostList.
		/// </summary>
		private static uint _repostMessage;
		/// <summary>
		/// The filter sets this to true when it deferred the current message, so ReQueueLastMessage
		/// does not store the same message a second time.
		/// </summary>
		private static bool _currentMessageQueued;
		/// <summary>
		/// This is fixed at 1, so the merging of mouse moves and the Ctrl key handling in the
		/// filter always run.
		/// </summary>
		private static readonly int _throttleEvents = 1;
		/// <summary>
		/// This holds replayed messages in the order they were posted. Each entry is paired with
		/// one posted _repostMessage and dequeued when that message reaches the filter.
		/// </summary>
		private static readonly Queue<System.Windows.Interop.MSG> _repostList = new Queue<System.Windows.Interop.MSG>();
		/// <summary>
		/// Retrieves the current MSG being processed
		/// </summary>
		public static System.Windows.Interop.MSG CurrentMessage { get; private set; }

		/// <summary>
		/// Determine whether we are currently throttling input events
		/// </summary>
		public static bool IsThrottlingInputEvents
		{
			get { return _throttleEvents != 0; }
		}

		/// <summary>
		/// Determine whether there are pending input events in the queue
		/// </summary>
		public static bool AreInputEventsPending
		{
			get { return NativeMessagePump.CheckForPendingInputEvents(false, _repostMessage); }
		}

		/// <summary>
		/// Determine whether there are user input events currently pending
		/// </summary>
		public static bool UserInputPending
		{
			get { return NativeMessagePump.CheckForPendingInputEvents(false); }
		}

		/// <summary>
		/// This maps each deferring element to the messages held for it. Every key maps to a list,
		/// never to null.
		/// </summary>
		private static readonly Dictionary<System.Windows.FrameworkElement, List<System.Windows.Interop.MSG>> _deferMessageInfo = new Dictionary<System.Windows.FrameworkElement, List<System.Windows.Interop.MSG>>();
		/// <summary>
		/// These are the elements for which a button-up or key-up inside them suppresses the next
		/// automatic command update.
		/// </summary>
		private static readonly HashSet<System.Windows.FrameworkElement> _suppressRequeryItems = new HashSet<System.Windows.FrameworkElement>();

		/// <summary>
		/// Disposing the returned object removes the element again. Adding the same element twice
		/// before disposal throws an exception.
		/// </summary>
		public static IDisposable AddSuppressRequeryCommandsOver(PlatformVisual suppressOver)
		{
			ValidateInitialized();
			if(_suppressRequeryItems.Contains((System.Windows.FrameworkElement)suppressOver))
			{
				throw new InvalidOperationException("Already deferring messages for target.");
			}

			_suppressRequeryItems.Add((System.Windows.FrameworkElement)suppressOver);
			return new Core.DisposeAction(() => RemoveSuppressRequeryOver((System.Windows.FrameworkElement)suppressOver));
		}

		private static void RemoveSuppressRequeryOver(System.Windows.FrameworkElement suppressOver)
		{
			_suppressRequeryItems.Remove(suppressOver);
		}

		/// <summary>
		/// Each message is stored first and then announced with a posted _repostMessage to its own
		/// window. The filter depends on the queue order matching the posting order.
		/// </summary>
		private static void RepostMessages(List<System.Windows.Interop.MSG> messageList)
		{
			foreach(var message in messageList)
			{
				_repostList.Enqueue(message);
				NativeMessagePump.PostMessage(message.hwnd, _repostMessage, IntPtr.Zero, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Allows re-posting a message to the message queue if there was already a filter queueing in action
		/// </summary>
		/// <param name="deferredFor">The item to repost / re-queue for.</param>
		public static void ReQueueLastMessage(System.Windows.FrameworkElement deferredFor)
		{
			ValidateInitialized();
			// This stores the current message at most once per filtered message. If the filter
			// already deferred it, or if deferredFor is not registered, nothing is added, but the
			// flag is still set.
			if(!_currentMessageQueued)
			{
				_currentMessageQueued = true;
				List<System.Windows.Interop.MSG> messages = null;
				if(_deferMessageInfo.TryGetValue(deferredFor, out messages))
				{
					messages.Add(CurrentMessage);
				}
			}
		}

		/// <summary>
		/// Allows re-posting of any previously queued messages.
		/// </summary>
		/// <param name="deferedFor">The item to repost / re-queue for</param>
		public static void PostQueuedMessages(System.Windows.FrameworkElement deferedFor)
		{
			ValidateInitialized();
			// We don't keep it litered with nulls, so it'll always be non-null.
			List<System.Windows.Interop.MSG> messages = null;
			if(_deferMessageInfo.TryGetValue(deferedFor, out messages))
			{
				// The element stays registered with a new empty list, so messages that arrive
				// during or after the replay keep being deferred.
				_deferMessageInfo[deferedFor] = new List<System.Windows.Interop.MSG>();
				RepostMessages(messages);
			}
		}

		/// <summary>
		/// Determine whether there are actively deferred input events
		/// </summary>
		public static bool DeferInputEvents
		{
			get
			{
				// This is true while at least one element is registered, even if nothing is queued
				// for it.
				return _deferMessageInfo.Count != 0;
			}
		}

		/// <summary>
		/// Adds an item to watch for event deferral, and immediately adds the visual to the defer message info dictionary
		/// </summary>
		/// <returns>An action that removes the item from the dictionary</returns>
		public static IDisposable AddDeferInputEventsOver(System.Windows.FrameworkElement deferOver, bool repostMessages)
		{
			ValidateInitialized();
			if(_deferMessageInfo.ContainsKey(deferOver))
			{
				throw new InvalidOperationException("Already deferring messages for target.");
			}

			// Each element starts with an empty queue. A second registration for the same element
			// before disposal throws an exception.
			_deferMessageInfo.Add(deferOver, new List<System.Windows.Interop.MSG>());
			return new Core.DisposeAction(()=>RemoveDeferInputEventsOver(deferOver, repostMessages));
		}

		private static void RemoveDeferInputEventsOver(System.Windows.FrameworkElement deferOver, bool repostMessages)
		{
			// The removal is handed to the element's Dispatcher at ApplicationIdle priority. The
			// TryGetValue check means a second disposal, or a disposal after Cleanup, does
			// nothing.
			deferOver.Dispatcher.InvokeIfNecessary(System.Windows.Threading.DispatcherPriority.ApplicationIdle,  () =>
			{
				List<System.Windows.Interop.MSG> queuedMessages;
				if(_deferMessageInfo.TryGetValue(deferOver, out queuedMessages))
				{
					_deferMessageInfo.Remove(deferOver);
					if(repostMessages)
					{
						RepostMessages(queuedMessages);
					}
				}
			}, "RemoveDeferInputEventsOver");
		}

		public static bool SuppressRequery
		{
			get
			{
				return _suppressRequeryItems.Any();
			}
		}

		/// <summary>
		/// Subscribe to the thread filtering hook and initialize
		/// </summary>
		public static void Initialize()
		{
			// The flag makes repeated calls do nothing, so the handlers are subscribed only once.
			if(!_initialized)
			{
				_initialized = true;
				_repostMessage = NativeMessagePump.RegisterWindowMessage("{7C9D7A7E-7E11-4DD0-AD90-84099E9D66BB}");
				System.Windows.Interop.ComponentDispatcher.ThreadFilterMessage += HandleThreadFilterMessage;
				SystemEvents.TimeChanged += HandleTimeChanged;
			}
		}

		/// <summary>
		/// Perform cleanup at the end.  Not thread safe.
		/// </summary>
		public static void Cleanup()
		{
			// This resets the flag, so Initialize can hook everything again. Any _repostMessage
			// posts still pending refer to queue entries that are cleared here.
			System.Windows.Interop.ComponentDispatcher.ThreadFilterMessage -= HandleThreadFilterMessage;
			SystemEvents.TimeChanged -= HandleTimeChanged;
			_initialized = false;
			_repostList.Clear();
			_suppressRequeryItems.Clear();
			_deferMessageInfo.Clear();
		}

		private static void ValidateInitialized()
		{
			// Test code is exempt, so it can use the manager without hooking the message pump.
			if(!_initialized && !GlobalTestingState.IsInTestCode)
			{
				throw new InvalidStateException("Must call Initialized to hook message pump");
			}
		}

		private static void HandleThreadFilterMessage(ref System.Windows.Interop.MSG message, ref bool handled)
		{
			// A replayed message arrives as _repostMessage and is swapped for the stored original
			// before any other processing.
			if(message.message == (long)_repostMessage)
			{
				message = _repostList.Dequeue();
			}

			if(message.message == NativeMessagePump.WM_LBUTTONDOWN || message.message == NativeMessagePump.WM_RBUTTONDOWN)
			{
				CoreEventSource.Log.MouseDownDequeue();
			}

			System.Windows.FrameworkElement visualAtPosition = null;

			// A left, X or right button-up over a registered element's descendant counts as a
			// match, and so does a key-up while focus is inside one. One match is enough to
			// suppress the next automatic command update.
			if(SuppressRequery)
			{
				bool findSuppressMouseButtonOver = false;
				if(message.message == NativeMessagePump.WM_LBUTTONUP || message.message == NativeMessagePump.WM_XBUTTONUP || message.message == NativeMessagePump.WM_RBUTTONUP)
				{
					if(visualAtPosition == null)
					{
						visualAtPosition = NativeMessagePump.GetVisualAtPosition(message);
					}

					if(visualAtPosition != null)
					{
						foreach(var deferVisual in _suppressRequeryItems)
						{
							if(visualAtPosition.IsDescendantOf(deferVisual))
							{
								findSuppressMouseButtonOver = true;
								break;
							}
						}
					}
				}

				if(message.message == NativeMessagePump.WM_KEYUP)
				{
					var focus = KeyboardHelpers.FocusedElement;
					if(focus != null)
					{
						foreach(var deferVisual in _suppressRequeryItems)
						{
							if(deferVisual.IsAncestorOf(focus))
							{
								findSuppressMouseButtonOver = true;
								break;
							}
						}
					}
				}

				if(findSuppressMouseButtonOver)
				{
					Core.CommandExtensions.SuppressNextAutomaticCommandUpdate();
				}
			}

			// Pending wheel messages for the same window are removed, and their high words (the
			// wheel delta) are added together. For example, one message plus two pending ones each
			// with high word 120 becomes the last pending message, with its wParam high word set
			// to 360.
			if(message.message == NativeMessagePump.WM_MOUSEWHEEL)
			{
				HighLowParameter accumulator = new HighLowParameter(message.wParam);
				int numberPeeked = 0;
				System.Windows.Interop.MSG peek = default;
				while(NativeMessagePump.PeekMessage(out peek, message.hwnd, NativeMessagePump.WM_MOUSEWHEEL, NativeMessagePump.WM_MOUSEWHEEL, 1))
				{
					HighLowParameter peekHeld = new HighLowParameter(peek.wParam);
					accumulator.High += peekHeld.High;
					numberPeeked++;
				}

				if(numberPeeked > 0)
				{
					message = peek;
					message.wParam = new IntPtr(accumulator.Value);
				}
			}

			// All pending mouse moves for the window are removed, and only the newest is kept.
			if(_throttleEvents != 0)
			{
				if(message.message == NativeMessagePump.WM_MOUSEMOVE)
				{
					int numberPeeked = 0;
					System.Windows.Interop.MSG peek = default;
					while(NativeMessagePump.PeekMessage(out peek, message.hwnd, NativeMessagePump.WM_MOUSEMOVE, NativeMessagePump.WM_MOUSEMOVE,
						1))
					{
						numberPeeked++;
					}
					// Use message that was built in PeekMessage so that x/y and lparam params are correctly updated
					if(numberPeeked > 0)
					{
						message = peek;
					}
				}
				else if(message.message == NativeMessagePump.WM_KEYDOWN || message.message == NativeMessagePump.WM_KEYUP)
				{
					HighLowParameter parameterInfo = new HighLowParameter(message.wParam);
					// For a Ctrl key-down or key-up, the opposite key message is peeked without
					// removing it. If that message is also for Ctrl, the current message is marked
					// handled, so a Ctrl press and release already paired in the queue are
					// skipped.
					if(parameterInfo.Value == NativeMessagePump.VK_CONTROL)
					{
						System.Windows.Interop.MSG peekMessage = default;
						if(message.message == NativeMessagePump.WM_KEYDOWN)
						{
							if(NativeMessagePump.PeekMessage(out peekMessage, message.hwnd, NativeMessagePump.WM_KEYUP,
								NativeMessagePump.WM_KEYUP, 0))
							{
								parameterInfo = new HighLowParameter(peekMessage.wParam);
								handled = parameterInfo.Value == NativeMessagePump.VK_CONTROL;
							}
						}
						else if(message.message == NativeMessagePump.WM_KEYUP)
						{
							if(NativeMessagePump.PeekMessage(out peekMessage, message.hwnd, NativeMessagePump.WM_KEYDOWN,
								NativeMessagePump.WM_KEYDOWN, 0))
							{
								parameterInfo = new HighLowParameter(peekMessage.wParam);
								handled = parameterInfo.Value == NativeMessagePump.VK_CONTROL;
							}
						}
					}
				}
			}

			// Recorded after merging, so ReQueueLastMessage stores the merged message.
			CurrentMessage = message;

			// Mouse-type messages are matched to the element under the pointer, and key-type
			// messages to the element that contains keyboard focus. DeferSpecial and DoNotDefer
			// messages pass through both branches and are not deferred.
			System.Windows.FrameworkElement deferMessageForItem = null;
			if(DeferInputEvents)
			{
				var deferMessageType = IsDeferableMessage(message);
				if(deferMessageType != DeferMessageType.DoNotDefer)
				{
					if(deferMessageType == DeferMessageType.DeferFromMousePosition)
					{
						if(visualAtPosition == null)
						{
							visualAtPosition = NativeMessagePump.GetVisualAtPosition(message);
						}

						if(visualAtPosition != null)
						{
							// The first registered element in dictionary order whose subtree
							// contains the visual takes the message.
							foreach(var deferVisual in _deferMessageInfo)
							{
								if(visualAtPosition.IsDescendantOf(deferVisual.Key))
								{
									deferMessageForItem = deferVisual.Key;
									break;
								}
							}
						}
					}
					else if(deferMessageType == DeferMessageType.DeferFromKeyFocus)
					{
						var focus = KeyboardHelpers.FocusedElement;
						if(focus != null)
						{
							foreach(var deferVisual in _deferMessageInfo)
							{
								if(deferVisual.Key.IsAncestorOf(focus))
								{
									deferMessageForItem = deferVisual.Key;
									break;
								}
							}
						}
					}
				}
			}

			if(deferMessageForItem != null)
			{
				List<System.Windows.Interop.MSG> queuedInfo = _deferMessageInfo[deferMessageForItem];
				// A mouse move that follows a queued mouse move replaces it, so a queue holding
				// [down, move] and then receiving a move still holds two entries.
				if(message.message == NativeMessagePump.WM_MOUSEMOVE &&
					queuedInfo.Count > 0 &&
					queuedInfo.LastOrDefault().message == NativeMessagePump.WM_MOUSEMOVE)
				{
					queuedInfo[queuedInfo.Count - 1] = message;
				}
				else
				{
					queuedInfo.Add(message);
				}
				// Marking the message handled keeps the dispatcher from processing it now, because
				// it will be replayed later.
				handled = true;
			}

			// This is reset for every message, so ReQueueLastMessage can store a message only if
			// the filter did not already defer it.
			_currentMessageQueued = (deferMessageForItem != null);

			if(message.message == NativeMessagePump.WM_KEYUP)
			{
				// Bit 30 of lParam is the previous key state. When it is 0, the key-up is marked
				// handled; otherwise any earlier setting of handled is kept.
				bool transitionMask = (message.lParam.ToInt64() & 0x40000000) == 0;
				handled = handled || transitionMask;
			}

			// A delay is logged only for messages that were not handled. For example, a tick count
			// of 10050 and a message time of 10000 give 50 ms, which is at least 30 and is logged.
			if(!handled && RuntimeSerializationEventSource.Log.IsEnabled())
			{
				int currentTimeInMS = Environment.TickCount;
				int difference = currentTimeInMS - message.time; // This will rollover after about 23 days of continuous running time or so.
				if((currentTimeInMS > message.time) && difference >= 30)
				{
					RuntimeSerializationEventSource.Log.MessageDelay(difference);
				}
			}
		}

		private static void HandleTimeChanged(object sender, EventArgs e)
		{
			// When the system time changes, the cached time zone data is cleared and commands are
			// asked to requery their state.
			TimeZoneInfo.ClearCachedData();
			global::NationalInstruments.Core.CommandExtensions.InvalidateRequerySuggested();
		}

		/// <summary>
		/// The filter acts only on DeferFromMousePosition and DeferFromKeyFocus. DeferSpecial is
		/// returned for close, quit and system commands, but the filter does not queue those
		/// messages.
		/// </summary>
		internal enum DeferMessageType
		{
			DoNotDefer,
			DeferFromMousePosition,
			DeferFromKeyFocus,
			DeferSpecial,
		}

		/// <summary>
		/// Ranges are tested first: client mouse messages from WM_MOUSEFIRST through WM_MOUSEWHEEL,
		/// then key messages from WM_KEYFIRST through 0x0108. After that come the individual
		/// non-client mouse, horizontal wheel, IME and window command messages.
		/// </summary>
		private static DeferMessageType IsDeferableMessage(System.Windows.Interop.MSG message)
		{
			uint messageType = unchecked((uint)message.message);
			if(message.message >= NativeMessagePump.WM_MOUSEFIRST && message.message <= NativeMessagePump.WM_MOUSEWHEEL)
			{
				return DeferMessageType.DeferFromMousePosition;
			}
			else if(message.message >= NativeMessagePump.WM_KEYFIRST && message.message <= 0x0108)
			{
				return DeferMessageType.DeferFromKeyFocus;
			}
			else if(
				messageType == NativeMessagePump.WM_NCMOUSEMOVE ||
				messageType == NativeMessagePump.WM_NCLBUTTONDOWN ||
				messageType == NativeMessagePump.WM_NCLBUTTONUP ||
				messageType == NativeMessagePump.WM_NCLBUTTONDBLCLK ||
				messageType == NativeMessagePump.WM_NCRBUTTONDOWN ||
				messageType == NativeMessagePump.WM_NCRBUTTONUP ||
				messageType == NativeMessagePump.WM_NCRBUTTONDBLCLK ||
				messageType == NativeMessagePump.WM_NCMBUTTONDOWN ||
				messageType == NativeMessagePump.WM_NCMBUTTONUP ||
				messageType == NativeMessagePump.WM_NCMBUTTONDBLCLK ||
				messageType == NativeMessagePump.WM_MOUSEHWHEEL)
			{
				return DeferMessageType.DeferFromMousePosition;
			}
			else if(
				messageType == NativeMessagePump.WM_IME_STARTCOMPOSITION ||
				messageType == NativeMessagePump.WM_IME_ENDCOMPOSITION ||
				messageType == NativeMessagePump.WM_IME_COMPOSITION ||
				messageType == NativeMessagePump.WM_IME_SETCONTEXT ||
				messageType == NativeMessagePump.WM_IME_NOTIFY ||
				messageType == NativeMessagePump.WM_IME_CONTROL ||
				messageType == NativeMessagePump.WM_IME_COMPOSITIONFULL ||
				messageType == NativeMessagePump.WM_IME_SELECT ||
				messageType == NativeMessagePump.WM_IME_CHAR ||
				messageType == NativeMessagePump.WM_IME_REQUEST ||
				messageType == NativeMessagePump.WM_IME_KEYDOWN ||
				messageType == NativeMessagePump.WM_IME_KEYUP)
			{
				return DeferMessageType.DeferFromKeyFocus;
			}
			else if(
				messageType == NativeMessagePump.WM_CLOSE ||
				messageType == NativeMessagePump.WM_QUIT ||
				messageType == NativeMessagePump.WM_SYSCOMMAND)
			{
				return DeferMessageType.DeferSpecial;
			}
			else
			{
				return DeferMessageType.DoNotDefer;
			}
		}
	}
}
