/*
 * Holds the single, MEF-shared list of tracked native resources that every resource tracking
 * window displays. The public mutators marshal themselves onto the host dispatcher thread before
 * touching the list. Items are added after the debugger frame resolves to a source document, and
 * are removed when their debugger is disposed. They are rebuilt when a source file is renamed, and
 * cleared on request. Each item's BreakOnFree changes are forwarded to its debugger through the
 * PropertyChanged subscriptions that are added and removed alongside the items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ResourceTrackingViewModelSharedData
    {
        private readonly ObservableCollection<ResourceTrackingItem> _items;
        private readonly ReadOnlyObservableCollection<ResourceTrackingItem> _itemsReadOnly;
        private readonly ICompositionHost _host;
        private readonly IDebuggerMessageResolver _resolver;

        [ImportingConstructor]
        public ResourceTrackingViewModelSharedData(ICompositionHost host, IDebuggerMessageResolver resolver)
        {
            _items = new ObservableCollection<ResourceTrackingItem>();
            // Callers see only this read-only wrapper, so every change has to go through the
            // methods below.
            _itemsReadOnly = new ReadOnlyObservableCollection<ResourceTrackingItem>(_items);
            _host = host;
            _resolver = resolver;
        }

        public ReadOnlyObservableCollection<ResourceTrackingItem> Items
        {
            get { return _itemsReadOnly; }
        }

        public void Add(DebuggerResourceInfoMessage info, DebuggerResourceFrameMessage frame, CCodeDebugger debugger)
        {
            if (!_host.Dispatcher.CheckAccess())
            {
                // Re-posts the call to the dispatcher thread and returns, so the collection is
                // only ever changed on that thread.
                _host.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => Add(info, frame, debugger), "Add");
                return;
            }

            _resolver.TryResolve(frame, _host, resolvable =>
            {
                // Frames that cannot be resolved to a document are dropped, except under test
                // code, where the item is added with no file name and the raw range.
                if (resolvable == null && !GlobalTestingState.IsInTestCode)
                {
                    return;
                }

                var fileName = (resolvable != null) ? resolvable.LocationLabel : null;
                // The frame's range is converted to character counts against the resolved
                // document's text.
                PositionRange range = (resolvable != null) ? frame.Range.ToCharCount(resolvable.TextCodeContent) : frame.Range;
                var item = new ResourceTrackingItem(info.Group.Trim(), info.Address, info.Description, info.BreakOnFree, frame, fileName, range, debugger);
                item.PropertyChanged += ItemPropertyChanged;
                _items.Add(item);
                // When this debugger is disposed, every item belonging to it is removed.
                debugger.DebuggerDisposed += DebuggerDisposedHandler;
            });
        }

        // Called everytime user makes changes to a file in CNode that is being debugged and the
        // type of change is 'File Being Renamed' or the source file is being saved to a new name (save as)
        public void RenameSourceFile(string oldFilePath, string newFilePath)
        {
            if (!_host.Dispatcher.CheckAccess())
            {
                _host.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => RenameSourceFile(oldFilePath, newFilePath), "RenameSourceFile");
                return;
            }

            // Store debuggers that need to cleaned up with new file path.
            var debuggers = new SortedSet<CCodeDebugger>();

            // Update the ResourceTrackingViewModelSharedData.Items collection so that
            // the file path has the new name. This view model is later used by
            // ResourceTrackingControl.xaml to render the items in the
            // 'Resource Tracking' window.
            // As ResourceTrackingItem is immutable, we create a new instance from each affected item and
            // refill _items after emptying it.
            var items = new ObservableCollection<ResourceTrackingItem>(_items);
            // Already on the dispatcher thread, this runs at once: it detaches all handlers and
            // empties the list without disposing anything, because the items are re-added below.
            Clear(false);
            foreach (var item in items)
            {
                var updatedItem = item;
                // Only items whose frame points at the old path are rebuilt with the redirected
                // frame and the new file name. Other items are re-added unchanged.
                if (updatedItem.Frame.NodePath == oldFilePath)
                {
                    if (!debuggers.Contains(updatedItem.Debugger))
                    {
                        debuggers.Add(updatedItem.Debugger);
                    }

                    var newFrame = updatedItem.Debugger.RedirectResourceFrame(updatedItem.Frame, newFilePath);
                    updatedItem = new ResourceTrackingItem(
                        updatedItem.Category,
                        updatedItem.Address,
                        updatedItem.Name,
                        updatedItem.BreakOnFree,
                        newFrame,
                        LongPath.GetFileName(newFilePath),
                        updatedItem.Range,
                        updatedItem.Debugger);
                }
                _items.Add(updatedItem);
                // The handler is reattached to every re-added item, because the Clear call above
                // detached them all.
                updatedItem.PropertyChanged += ItemPropertyChanged;
            }

            // Each affected debugger is notified once, since duplicates were skipped when the set
            // was filled.
            debuggers.SafeForEach(debugger => debugger.RenameSourceFileInResource(oldFilePath, newFilePath));
        }

        private void DebuggerDisposedHandler(object sender, DebuggerDisposedEventArgs args)
        {
            if (!_host.Dispatcher.CheckAccess())
            {
                _host.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => DebuggerDisposedHandler(sender, args), "DebuggerDisposedHandler");
                return;
            }

            // Removes every item whose debugger is the one that raised the event.
            _items.RemoveWhere(x => x.Debugger == sender as CCodeDebugger);
        }

        private void ItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // When user changes break status, forward the change to back-end.
            var rti = sender as ResourceTrackingItem;
            if (rti != null && e.PropertyName == "BreakOnFree")
            {
                rti.Debugger.SetResourceBreakOnFree(rti.Address, rti.BreakOnFree);
            }
        }

        public bool CanClear()
        {
            // Clearing is refused while any item's debugger still has a native debugger attached,
            // as well as when the list is empty.
            return Items.Count > 0 && !Items.Any(x => x.Debugger.IsNativeDebuggerAttached);
        }

        public void Clear(bool disposeResources)
        {
            if (!_host.Dispatcher.CheckAccess())
            {
                _host.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => Clear(disposeResources), "Clear");
                return;
            }

            foreach (var item in _items)
            {
                // The handler is detached before BreakOnFree is reset, so that reset is not sent
                // to the debugger.
                item.PropertyChanged -= ItemPropertyChanged;
                if (disposeResources)
                {
                    item.BreakOnFree = false;
                    int retVal = NativeMethods.DisposeCVIResource(new UIntPtr(item.Address));
                    // A negative return value from the native dispose call is logged as a failed
                    // assertion, and processing continues.
                    Log.Assert(2498093303u, retVal >= 0, string.Format(CultureInfo.InvariantCulture, "CNode DisposeCVIResource call failed for resource: 0X{0:X}.", item.Address));

                    // Also clears the debugger-side record of the resource at this address.
                    CCodeDebugger.ClearResource(item.Address);
                }
            }
            // Empties the list only after the loop finishes, so the loop never changes the
            // collection it is walking.
            _items.Clear();
        }

        public void HighlightItem(object sender)
        {
            var item = sender as ResourceTrackingItem;
            if (item == null || item.Frame == null)
            {
                return;
            }

            _resolver.TryResolve(item.Frame, _host, resolvable =>
            {
                if (resolvable != null)
                {
                    var rangeInChars = item.Frame.Range.ToCharCount(resolvable.TextCodeContent);
                    // A range that does not fit the current text is replaced with
                    // PositionRange.Invalid before it is passed to the highlighter.
                    if (!rangeInChars.IsValidForContent(resolvable.TextCodeContent))
                    {
                        rangeInChars = PositionRange.Invalid;
                    }

                    resolvable.HighlightRange(rangeInChars, DocumentEditSite.GuessEditSite(_host));
                }
            });
        }
    }
}
