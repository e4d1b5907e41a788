/*
 * Connects a tree control's selection changes to the runtime event system. The behavior is stored
 * on a visual through an attached property. BindToTarget caches the multi-select flag and, for a
 * TreeControl target, subscribes to SelectionChanged. Desktop changes arrive as event args whose
 * selected data is unpacked from shared memory, while HTML changes arrive as a JSON object through
 * ControlEventOccurred. Both paths build the same selection shapes and meet in RaiseEvent, which
 * fires event index 100 with a native payload. BindToTarget must run before any event is handled,
 * since both paths read the cached flag.
 */
#pragma warning disable 0105
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Interop;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Annotations;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Json;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
#pragma warning restore 0105

namespace NationalInstruments.Controls.Runtime
{
	public class TreeSelectionChangedEventBehavior : EventBehaviorManager
	{
		
		/// <summary>
		/// Event index passed to OccurEventAsync for every selection change, from either path.
		/// </summary>
		public static readonly uint SelectionChangedEventIndexId = 100;
		
		/// <summary>
		/// Keys read from the HTML event JSON, one per payload field.
		/// </summary>
		private static readonly string OldSelectionKey = "OldSelection";
		private static readonly string NewSelectionKey = "NewSelection";
		private static readonly string SelectedDataKey = "SelectedData";
		/// <summary>
		/// Set only in BindToTarget. When true, selections travel as string arrays, and when false,
		/// as single strings.
		/// </summary>
		private bool _isMultiSelect = false;

		#region TreeSelectionChangedEventNativeData
		/// <summary>
		/// Payload handed to OccurEventAsync. Each selection field holds a string or a string
		/// array, depending on the multi-select flag.
		/// </summary>
		private struct TreeSelectionChangedEventNativeData
		{
			public uint Control;
			public object OldSelection;
			public object NewSelection;
			public object SelectedData;
		}
		#endregion
		
		public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached(
			"Behavior",
			typeof(TreeSelectionChangedEventBehavior),
			typeof(TreeSelectionChangedEventBehavior),
			new FrameworkPropertyMetadata(
				null,
				HandleEventBehaviorChanged)
			);
		
		public static void SetBehavior(DependencyObject visual, TreeSelectionChangedEventBehavior behavior)
		{
			visual.SetValue(BehaviorProperty, behavior);
		}
		
		public static TreeSelectionChangedEventBehavior GetBehavior(DependencyObject visual)
		{
			return visual.GetValue(BehaviorProperty) as TreeSelectionChangedEventBehavior;
		}
		
		/// <inheritdoc/>
		protected override string HtmlEventName
		{
			get { return "treeSelectionChanged"; }
		}

		/// <inheritdoc/>
		protected override void BindToTarget(DependencyObject target)
		{
			base.BindToTarget(target);
			
			// Read before subscribing, so the first SelectionChanged already sees the right
			// selection shape.
			_isMultiSelect = RuntimeAttachedProperties.GetIsMultiSelect(target);
			// A target that is not a TreeControl gets no subscription, so only
			// ControlEventOccurred can raise the event for it.
			var control = target as TreeControl;
			if (control != null)
			{
				control.SelectionChanged += OnSelectionChanged;
			}
		}

		/// <inheritdoc/>
		public override void ControlEventOccurred(JsonObject htmlEventData)
		{
			var oldSelection = GetOldSelection(htmlEventData);
			var selection = GetNewSelection(htmlEventData);
			var selectedData = GetSelectedData(htmlEventData);
			
			RaiseEvent(oldSelection, selection, selectedData);
		}

		private void OnSelectionChanged(object sender, TreeSelectionChangedEventArgs args)
		{
			var oldSelection = GetOldSelection(args);
			var newSelection = GetNewSelection(args);
			// The proxy type descriptor comes from the sender, and args.SelectedData is passed on
			// as a string shared-memory buffer id.
			var selectedDataProxyType = RuntimeAttachedProperties.GetSelectedDataProxyTypeDescriptor((DependencyObject)sender);
			var selectedData = GetSelectedData(selectedDataProxyType, (string)args.SelectedData);

			RaiseEvent(oldSelection, newSelection, selectedData);
		}

		private void RaiseEvent(object oldSelection, object newSelection, object selectedData)
		{
			var nativeData = new TreeSelectionChangedEventNativeData
			{
				Control = (uint)ControlReference,
				OldSelection = oldSelection,
				NewSelection = newSelection,
				SelectedData = selectedData
			};
			// Fire-and-forget: the returned task is discarded, so RaiseEvent returns before the
			// event is handled.
			OccurEventAsync(SelectionChangedEventIndexId, nativeData).IgnoreAwait();
		}

		private object GetNewSelection(JsonObject jsEventData)
		{
			JsonValue newSelectionJsonValue = null;
			// The result of TryGetValue is ignored, and a missing key leaves the value null.
			jsEventData.TryGetValue(NewSelectionKey, out newSelectionJsonValue);
			if (_isMultiSelect)
			{
				// Each JSON element is cast to string, so ["a","b"] becomes a string[] of two
				// items.
				return ((JsonArray)newSelectionJsonValue)
					.Select(x => (string)x)
					.ToArray();
			}
			return (string)newSelectionJsonValue;
		}

		private object GetNewSelection(TreeSelectionChangedEventArgs args)
		{
			var newValue = args.NewValue;
			if (_isMultiSelect)
			{
				return newValue;
			}
			// In single-select mode, the first element is taken, or an empty string when nothing
			// is selected. For example, ["a","b"] gives "a".
			return newValue.Length == 0 ? string.Empty : newValue[0];
		}

		private object GetOldSelection(TreeSelectionChangedEventArgs args)
		{
			var oldValue = args.OldValue;
			if (_isMultiSelect)
			{
				return oldValue;
			}
			return oldValue.Length == 0 ? string.Empty : oldValue[0];
		}

		private object GetOldSelection(JsonObject jsEventData)
		{
			JsonValue oldSelectionJsonValue = null;
			jsEventData.TryGetValue(OldSelectionKey, out oldSelectionJsonValue);
			if (_isMultiSelect)
			{
				return ((JsonArray)oldSelectionJsonValue)
					.Select(x => (string)x)
					.ToArray();
			}
			return (string)oldSelectionJsonValue;
		}

		private object GetSelectedData(string selectedDataRuntimeTypeString, string selectedDataMemoryBufferId)
		{
			// Each as-cast yields null on mismatch, and null passes through the ?. chain. In that
			// case the helper receives null execution interfaces.
			var executableOwner = RuntimePanel as FrontPanelRuntimeOwner;
			var executableFunction = executableOwner?.ExecutableFunction as ITopLevelPanelExecutable;
			var packedDataExecutable = executableFunction as IPackedDataExecutionSupport;
			var dotNetExecution = executableFunction as IDotNetExecutionSupport;

			return TreeControlRuntimeHelpers.UnpackFromSharedMemoryIntoManagedObject(
				selectedDataMemoryBufferId,
				selectedDataRuntimeTypeString,
				packedDataExecutable,
				dotNetExecution);
		}
		
		private object GetSelectedData(JsonObject htmlEventData)
		{
			JsonValue selectedDataJsonValue = null;
			htmlEventData.TryGetValue(SelectedDataKey, out selectedDataJsonValue);
			
			return TreeControlRuntimeHelpers.ConvertJsonRowDataToClusterData(selectedDataJsonValue);
		}
	}
}
