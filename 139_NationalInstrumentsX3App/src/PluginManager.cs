using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// Event data for a plugin instance that has been composed.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
    public class PluginComposedEventArgs : AsyncCompletedEventArgs
	{
        /// <summary>
        /// AsyncCompletedEventArgs carrying the created plugin and its display name. For
        /// cancellations both are null.
        /// </summary>
        private object _instancedPlugin;
        private string _userVisibleName;

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "cancelled", Justification = "TODO")]
        public PluginComposedEventArgs(Exception error, bool cancelled, object userState, object instancedPlugin, string userVisibleName)
            : base(error, cancelled, userState)
        {
            _instancedPlugin = instancedPlugin;
            _userVisibleName = userVisibleName;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        public object InstancedPlugin {
            // RaiseExceptionIfNecessary throws when Cancelled is true or Error is set.
            // Cancellation handlers must check e.Cancelled before reading this.
            get { RaiseExceptionIfNecessary(); return _instancedPlugin;}
        }

        /// <summary>
        /// Not guarded by RaiseExceptionIfNecessary, so this can be read after a cancellation. In
        /// that case it is null.
        /// </summary>
        public string UserVisibleName {
            get { return _userVisibleName; }
        } 
	}

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PluginCreationTaskData
    {
        public string UniqueID
        {
            get;
            set;
        }

        public EventHandler<PluginComposedEventArgs> PluginComposedEventHandler
        {
            get;
            set;
        }
    }

    /// <summary>
    /// X3 Implementation of IPluginManager
    /// </summary>
    [Export]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
    public class PluginManager : IPartImportsSatisfiedNotification, INotifyPropertyChanged
    {
        #region Import object name constants

        /// <summary>
        /// Pending requests keyed by userState. Reads and writes are made only under this
        /// dictionary's SyncRoot lock. An entry is removed once its handler has been called for
        /// completion or cancellation.
        /// </summary>
        private readonly Dictionary<object, PluginCreationTaskData> _userStateToTaskData = new Dictionary<object, PluginCreationTaskData>();

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        public const string InstancedPluginTypesName = "InstancedPluginTypes";

        #endregion

        #region Backing fields

        private ObservableCollection<Lazy<IInstancedPluginType, IInstancedPluginTypeInfo>> _instancedPluginTypes;

        #endregion

        #region MEF imports

        /// <summary>
        /// Gets or sets the instanced plugin types.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany(AllowRecomposition = true)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification ="TODO")]
        public ObservableCollection<Lazy<IInstancedPluginType, IInstancedPluginTypeInfo>> InstancedPluginTypes
        {
            get { return _instancedPluginTypes; }
            set
            {
                // MEF recomposition may assign a new collection. Listeners are notified only when
                // the reference actually changes.
                if (value == _instancedPluginTypes)
                    return;

                _instancedPluginTypes = value;

                NotifyPropertyChanged(InstancedPluginTypesName);
                
            }
        }
        #endregion

        /// <summary>
	    /// Creates an instance of a plugin.  
	    /// Will call the handler both if the plugin is already available and immediatelly, and if it is not availalbe
	    /// and we need to wait for its composition.  This also may not get called if it is immediatelly available.
	    /// </summary>
	    /// <param name="uniqueID">The plugin implementation uniqueID.</param>
	    /// <param name="handler">An event handler that will be called when the plugin has been created.</param>
	    /// <returns>An object that represents the plugin creation.  This object will be passed in to the plugin creation event handler 
	    /// so that the client can identify which plugin has been instantiated.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        public object CreateInstancedPluginAsync(string uniqueID, EventHandler<PluginComposedEventArgs> handler)
        {
            // A fresh object is always unique, so this overload never hits the duplicate-userState
            // ArgumentException.
            var userState = new object();

            CreateInstancedPluginAsync(uniqueID, handler, userState);

            return userState;
        }

        /// <summary>
        /// Creates an instance of a plugin.  
        /// Will call the handler both if the plugin is already available and immediatelly, and if it is not availalbe
        /// and we need to wait for its composition.  This also may not get called if it is immediatelly available.
        /// If userState has already been used for the plugin creation (and the plugin creation has not completed) then this function will
        /// throw an ArgumentException.
        /// </summary>
        /// <param name="uniqueID">The plugin implementation uniqueID.</param>
        /// <param name="handler">An event handler that will be called when the plugin has been created.</param>
        /// <param name="userState">An object that represents the plugin creation.  This object must be unique.</param>
        /// <exception cref="ArgumentException">Thrown if an instance of a plugin with user state userState has already been requested 
        /// </exception>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        public void CreateInstancedPluginAsync(string uniqueID, EventHandler<PluginComposedEventArgs> handler, object userState)
        {
            var instancedPluginType = FindInstancedPluginType(uniqueID);
            // When the type is already present, the handler runs synchronously, before this method
            // returns. A null handler always falls through and queues the request.
            if (instancedPluginType != null && handler != null)
                handler(this, new PluginComposedEventArgs(null, false, userState, instancedPluginType.Create(),instancedPluginType.UserVisibleName));
            else
            {
                // Uniqueness is checked only against pending requests, so a userState may be
                // reused once its request has finished. A null userState reaching here makes the
                // Dictionary throw ArgumentNullException.
                lock (((ICollection)_userStateToTaskData).SyncRoot)
                {
                    if (_userStateToTaskData.ContainsKey(userState))
                        throw new ArgumentException("userState parameter must be unique", "userState");
                
                    _userStateToTaskData[userState] = new PluginCreationTaskData { UniqueID = uniqueID, PluginComposedEventHandler = handler };
                }
            }
        }

        /// <summary>
        /// Cancels a CreateInstancedPluginAsync call.  This is pretty much a no-op because we don't yet have the ability
        /// to cancel the composition.  However, it will send an AsyncCompletedEventArgs with the e.Canceled parameter
        /// set to true to indicate that the client no longer wants to wait for the plugin to be created.  If the plugin
        /// is already created (ie the handler has been called) then this method does nothing.
        /// </summary>
        /// <param name="userState">The user state object used to identify the CreateInstancedPluginAsync call that will be cancelled</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        public void CancelCreateInstancedPluginAsync(object userState)
        {
            PluginCreationTaskData data = null;
            lock (((ICollection)_userStateToTaskData).SyncRoot)
            {
                // An unknown or already completed userState does nothing.
                _userStateToTaskData.TryGetValue(userState, out data);
                if (data != null)
                {
                    _userStateToTaskData.Remove(userState); 
                }
            }

            // Call the event handler outside of the lock
            if (data != null && data.PluginComposedEventHandler != null)
                data.PluginComposedEventHandler(this, new PluginComposedEventArgs(null, true, userState, null, null));
        }

        #region private methods

        /// <summary>
        /// Finds the instanced plugin type with the uniqueID.
        /// </summary>
        private IInstancedPluginType FindInstancedPluginType(string uniqueID)
        {
            // The first match wins if several types share a UniqueID. The comparison is ordinal
            // and case-sensitive. Reading Value makes MEF create the lazy export.
            var pluginType = InstancedPluginTypes.FirstOrDefault(type => type.Metadata.UniqueID == uniqueID);
            return pluginType == null ? null : pluginType.Value;
        }

        #endregion

        /// <summary>
        /// Runs after composition and after each recomposition of InstancedPluginTypes, and
        /// completes any pending request whose type is now available. Handlers run while the lock
        /// is held and the dictionary is being enumerated, so they must not add or remove pending
        /// requests on this manager.
        /// </summary>
        public void OnImportsSatisfied()
        {
            lock (((ICollection)_userStateToTaskData).SyncRoot)
            {
                // Keys are collected and removed after the loop, because removing during foreach
                // would break the enumerator.
                var completedTasks = new List<object>();
                foreach (var taskData in _userStateToTaskData)
                {
                    var instancedPluginType = FindInstancedPluginType(taskData.Value.UniqueID);

                    if (instancedPluginType != null)
                    {
                        if (taskData.Value.PluginComposedEventHandler != null)
                        {
                            taskData.Value.PluginComposedEventHandler(
                                this, new PluginComposedEventArgs(null, false, taskData.Key, instancedPluginType.Create(),instancedPluginType.UserVisibleName));
                        }
                        // Entries with a null handler are still removed once their type becomes
                        // available.
                        completedTasks.Add(taskData.Key);
                    }
                }
                foreach(var task in completedTasks)
                {
                    _userStateToTaskData.Remove(task);
                }
            }
        }

        /// <summary>
        /// Notifies the UI so it may update its bound properties to the new values in the backing fields.
        /// </summary>
        /// <param name="property">The property that has changed.</param>
        private void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #region INotifyPropertyChanged Members

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
