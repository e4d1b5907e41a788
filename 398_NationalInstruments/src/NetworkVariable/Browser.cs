using System;
using System.ComponentModel;
using System.Security.Permissions;

using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Browses the machines, processes and variables of the network variable engine.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class Browser : IDisposable
    {
        private static readonly object getSubitemsCompletedEventKey = new object();
        private static readonly BrowserItem remoteRoot = new BrowserItem(string.Empty, null, BrowserItemType.Root, false, false);

        private readonly CallbackManager callbacks = new CallbackManager();
        private readonly AsyncBrowseByLocationOperation browseByLocationOperation;
        private readonly AsyncBrowseByItemOperation browseByItemOperation;
        private BrowserHandle handle;

        /// <summary>
        /// Initializes a new instance of the Browser class.
        /// </summary>
        public Browser()
        {
            browseByLocationOperation = new AsyncBrowseByLocationOperation(this, new AsyncOperationCompleteCallback(OnOperationAsyncComplete));
            browseByItemOperation = new AsyncBrowseByItemOperation(this, new AsyncOperationCompleteCallback(OnOperationAsyncComplete));
        }

        /// <summary>
        /// Gets the item above the machines of the network; its subitems are the machines.
        /// </summary>
        public static BrowserItem RemoteRoot
        {
            get { return remoteRoot; }
        }

        /// <summary>
        /// The native browser is made on first use, so a Browser can be created where the engine is absent.
        /// </summary>
        private BrowserHandle Handle
        {
            get
            {
                ThrowExceptionIfDisposed();
                if (handle == null)
                {
                    handle = BrowserHandle.Create();
                }
                return handle;
            }
        }

        /// <summary>
        /// Returns the subitems of an item; RemoteRoot gives the machines of the network.
        /// </summary>
        /// <param name="item">The item to browse.</param>
        /// <returns>The subitems of the item.</returns>
        public BrowserItem[] GetSubitems(BrowserItem item)
        {
            if (item == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("item");
            }
            return Handle.GetSubItems(item == remoteRoot ? null : item);
        }

        /// <summary>
        /// Returns the subitems at a location such as "\\machine\process"; an empty location gives the machines.
        /// </summary>
        /// <param name="location">The location to browse.</param>
        /// <returns>The subitems at the location.</returns>
        public BrowserItem[] GetSubitems(string location)
        {
            if (string.IsNullOrEmpty(location))
            {
                return GetSubitems(remoteRoot);
            }
            if (!location.StartsWith(@"\\", StringComparison.Ordinal))
            {
                throw ExceptionBuilder.InvalidNetworkVariablePath();
            }
            // The path is rebuilt as a chain of items, so the subitems carry their parents as when browsed from the root.
            BrowserItem item = null;
            foreach (string name in location.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                item = new BrowserItem(name, item, item == null ? BrowserItemType.Machine : BrowserItemType.Folder, false, false);
            }
            return item == null ? GetSubitems(remoteRoot) : Handle.GetSubItems(item);
        }

        /// <summary>
        /// Asynchronously browses the subitems of an item; GetSubitemsCompleted reports them.
        /// </summary>
        /// <param name="item">The item to browse.</param>
        /// <param name="userState">A user-defined object that identifies the operation.</param>
        public void GetSubitemsAsync(BrowserItem item, object userState)
        {
            ThrowExceptionIfDisposed();
            browseByItemOperation.StartOperation(callbacks.SynchronizeCallbacks, TimeSpan.Zero, userState, item);
        }

        /// <summary>
        /// Asynchronously browses the subitems at a location; GetSubitemsCompleted reports them.
        /// </summary>
        /// <param name="location">The location to browse.</param>
        /// <param name="userState">A user-defined object that identifies the operation.</param>
        public void GetSubitemsAsync(string location, object userState)
        {
            ThrowExceptionIfDisposed();
            browseByLocationOperation.StartOperation(callbacks.SynchronizeCallbacks, TimeSpan.Zero, userState, location);
        }

        /// <summary>
        /// Occurs when an asynchronous browse completes.
        /// </summary>
        public event EventHandler<GetSubitemsCompletedEventArgs> GetSubitemsCompleted
        {
            add { callbacks.AddEventHandler(getSubitemsCompletedEventKey, value); }
            remove { callbacks.RemoveEventHandler(getSubitemsCompletedEventKey, value); }
        }

        /// <summary>
        /// Raises the GetSubitemsCompleted event.
        /// </summary>
        protected virtual void OnGetSubitemsCompleted(GetSubitemsCompletedEventArgs e)
        {
            callbacks.RaiseGenericEventDirect<GetSubitemsCompletedEventArgs>(getSubitemsCompletedEventKey, this, e);
        }

        private void OnOperationAsyncComplete(NetworkVariableOperation operation, AsyncCompletedEventArgs args)
        {
            CallbackManager.RaiseGenericEventAsync(operation.AsyncOperation, OnGetSubitemsCompleted, args as GetSubitemsCompletedEventArgs);
        }

        private void ThrowExceptionIfDisposed()
        {
            if (callbacks.IsDisposed)
            {
                throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }

        /// <summary>
        /// Releases the native browser.
        /// </summary>
        public void Dispose()
        {
            if (handle != null)
            {
                handle.Dispose();
            }
            callbacks.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
