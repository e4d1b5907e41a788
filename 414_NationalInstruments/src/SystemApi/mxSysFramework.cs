using System;
using System.Threading;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;

namespace NationalInstruments.SystemApi
{
    public class mxSysFramework
    {
        /// <summary>
        /// The minimum gap between the starts of two firmware status requests.
        /// </summary>
        private static TimeSpan FirmwareProgressPollingInterval = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Reset, self-test and self-calibration can take long, so they get 5 min (300000 ms)
        /// instead of DefaultTimeout.
        /// </summary>
        private static int DiagnosticTimeoutMsec = 5 * 60 * 1000; // SRDIV001D-867

        private IAuthenticator _authenticator;
        private IRequestFactory _requestFactory;

        /// <summary>
        /// Carries the caller's callback, target and user data through an asynchronous request. The
        /// callback must not be null. Each Parse method casts Callback back to the delegate type
        /// that was passed in, so the two must match.
        /// </summary>
        private class State
        {
            public State(Delegate callback, SysUri uri, object userData)
            {
                if (null == callback) throw new ArgumentNullException("callback");
                // The context is captured on the calling thread when the request is made. Results
                // are later posted back to it, so callbacks run on the thread that started the
                // request.
                SyncContext = SynchronizationContext.Current;
                Callback = callback;
                Uri = uri;
                UserData = userData;
            }

            public SynchronizationContext SyncContext
            {
                get;
                private set;
            }

            public Delegate Callback
            {
                get;
                private set;
            }

            public SysPropertyBag InputData { get; set; }

            public SysUri Uri
            {
                get;
                private set;
            }

            public string Host
            {
                get { return Uri.Host; }
            }

            public object UserData
            {
                get;
                private set;
            }

            /// <summary>
            /// The caller's context is used when one was captured. Otherwise the callback runs
            /// directly on the thread that completed the request.
            /// </summary>
            public void PostOrCall(SendOrPostCallback callback)
            {
                if (null != SyncContext)
                {
                    SyncContext.Post(callback, null);
                }
                else
                {
                    // this is necessary because our browser may run inside a host UI dll,
                    // which CLR loads as its own context, and does not execute in the
                    // context of the Silverlight default app domain.
                    callback.Invoke(null); // per documentation, state param should be null
                }
            }

            
        }


        public delegate void SearchForItemsAndPropertiesCallback(
            List<SysPropertyBag> bags, mxSysErrorCode result, object userData);

        public delegate void SearchForItemNamesCallback(
            IEnumerable<string> uris, mxSysErrorCode result, object userData);

        public delegate void EnumSystemExpertsCallback(
            IEnumerable<mxSysExpertInfo> experts, mxSysErrorCode result, object userData);

        public delegate void GetPropertiesOfItemCallback(
            SysPropertyBag bag, mxSysErrorCode result, object userData);

        public delegate void PopulateOrRefreshPropertiesCallback(
            SysPropertyBag bag, mxSysErrorCode result, object userData);

        public delegate void RenameAliasCallback(
            bool conflictExisted, string conflictChangedURI, string itemChangedUri,
            mxSysErrorCode result, object userData);

        public delegate void PersistPropertyChangesCallback(
            bool requiresRestart, string detailedResult, mxSysErrorCode result, object userData);

        public delegate void PerformDeviceResetCallback(mxSysErrorCode result, object userData);

        public delegate void DeleteItemCallback(
            bool otherItemsAlsoDeleted, string detailedResult, mxSysErrorCode result, object userData);

        public delegate void FirmwareCompleteCallback(
            FirmwareUpdateStatus state,
            string detailedResult, mxSysErrorCode result, object userData);

        public delegate void FirmwareProgressCallback(
            FirmwareUpdateStatus state, int percentComplete,
            mxSysErrorCode result, object userData);

        /// <summary>
        /// Adds a progress callback and the time of the last poll, which is used for rate limiting.
        /// Its Callback is the completion callback and may be null, which ParseCheckFirmwareStatus
        /// checks for. The base constructor still throws on null, however, so a null completion
        /// callback fails in PollFirmwareStatus.
        /// </summary>
        private class FirmwareStatusState : State
        {
            public FirmwareStatusState(
                FirmwareProgressCallback progressCallback,
                FirmwareCompleteCallback completeCallback,
                SysUri uri, object userData)
                : base(completeCallback, uri, userData)
            {
                ProgressCallback = progressCallback;
            }

            public FirmwareCompleteCallback CompleteCallback
            {
                get { return (FirmwareCompleteCallback)Callback; }
            }

            public FirmwareProgressCallback ProgressCallback
            {
                get;
                private set;
            }

            public DateTime LastProgressUpdate
            {
                get;
                set;
            }
        }

        public delegate void DiagnosticCallback(
            string detailedResult,
            mxSysErrorCode result, object userData);

        public delegate void FirmwareUpdateCallback(mxSysErrorCode result, object userData);

        private delegate void BeginFirmwareChangeCallback(string requestTokenID, mxSysErrorCode result);

        /// <summary>
        /// Get the current version of the schema that is produced by SDK project.
        /// </summary>
        /// <remarks>See also ConstantsMisc.ReadSchemaVersion</remarks>
        public static int SchemaVersion { get { return _schemaVersion; } }
        private static int _schemaVersion;

        public mxSysFramework()
        {
            Init();
        }

        static mxSysFramework()
        {
            // SRDIV001D-3608
            // xap version str will be: <Silverlight app=NationalInstruments.SystemApi.dll, version=13.8.0.49153
            string[] fullname = Assembly.GetExecutingAssembly().FullName.Split(new char[] { ',' });
            // Splitting "Version=13.8.0.49153" on '=' and '.' gives ["Version", "13", "8", "0",
            // "49153"]. That is why indexes 1 and 2 hold the major and minor fields. This relies
            // on the version being the second comma-separated part of the assembly full name.
            string [] version_fields = fullname[1].Split(new char[] { '=', '.' });
            int v1 = int.Parse(version_fields[1]);
            int v2 = int.Parse(version_fields[2]);
            // Packs two assembly version fields into one int, first in the high 16 bits and second
            // in the low 16 bits. For version 13.8.0.49153 the fields are 13 and 8, so the value
            // is (13 << 16) + 8 = 851976.
            _schemaVersion = (v1 << 16) + v2;
        }

        private void Init()
        {
            // Defaults assume that the target is reachable and its web server is running until the
            // caller says otherwise. This makes HasPermission consult the authenticator.
            IsTargetConnected = true;
            IsWebServerKnown = true;
            IsWebServerRunning = true;
            // The default port and timeout apply until the caller changes them. The timeout is in
            // milliseconds, so 25000 is 25 s.
            ServerPort = 3580;
            DefaultTimeout = 25000;
        }

        public string TargetMacAddress { get; set; }

        public bool UseProxy { get; set; }

        public bool IsTargetConnected { get; set; }

        public bool IsWebServerKnown { get; set; }

        public bool IsWebServerRunning { get; set; }

        public bool IsLocked { get; set; }

        public string LockPassword { get; set; }

        public int ServerPort { get; set; }

        public int DefaultTimeout { get; set; }

        public IAuthenticator Authenticator
        {
            // When no authenticator has been set, every read returns a new default instance, so
            // state kept by the authenticator is not shared between reads.
            get { return _authenticator ?? new DefaultAuthenticator(); }
            set { _authenticator = value; }
        }

        public IRequestFactory RequestFactory
        {
            get
            {
                // The factory is created lazily and cached. Setting null makes the next read
                // create a new WebRequestFactory.
                if (null == _requestFactory)
                {
                    _requestFactory = new WebRequestFactory(this);
                }
                return _requestFactory;
            }
            set
            {
                _requestFactory = value;
            }
        }

        /// <summary>
        /// For reads without connection or server information, the answer is yes. Writes under the
        /// same conditions are refused. When the server is running but credentials are not set,
        /// both are allowed, and the server decides when changes are posted.
        /// </summary>
        private bool HasPermission(bool isRead)
        {
            if (!IsTargetConnected || !IsWebServerKnown)
            {
                // we have no information about the system
                return isRead;
            }
            else if (IsWebServerRunning && Authenticator.IsReadyForUse)
            {
                // web server is running and user credentials have been set
                return Authenticator.HasPermission(isRead ? "GetSystemConfiguration" : "SetSystemConfiguration");
            }
            else if ((!IsWebServerRunning) && IsLocked && String.IsNullOrEmpty(LockPassword))
            {
                // web server is NOT running, system is locked, password has not been set
                return isRead;
            }
            else
            {
                // web server is running but credentials have not been set; 
                // presume that user has permissions until proven differently 
                // on PostChanges
                return true;
            }
        }

        public bool? HasReadPermissions
        {
            get
            {
                IAuthenticator2 auth2 = Authenticator as IAuthenticator2;
                if (auth2 == null)
                {
                    // An authenticator that cannot report whether permissions are known is treated
                    // as always granting read access.
                    return true;
                }

                // Null means the answer cannot be known yet. This happens when the server state is
                // unknown, or when the server is running but permissions have not been fetched.
                if(!IsWebServerKnown || (IsWebServerRunning && !auth2.PermissionsAreKnown))
                {
                    return null;
                }
                return HasPermission(true);
            }
        }

        public bool HasWritePermissions
        {
            get { return HasPermission(false); }
        }

        /// <summary>
        /// Returns detailed information about all system resources.
        /// </summary>
        /// <param name="targetURI">IP address, localhost, etc.</param>
        /// <param name="callback">delegate to be called on completion of rpc</param>
        /// <param name="userData">optional user data</param>
        public void SearchForItemsAndProperties(
            string targetURI, SearchForItemsAndPropertiesCallback callback, object userData)
        {
            SearchForItemsAndPropertiesFiltered(targetURI, FilterMode.All, filter: null, callback: callback, userData: userData);
        }

        public void SearchForItemsAndPropertiesFiltered(
            string targetURI, FilterMode mode, SysPropertyBag filter,
            SearchForItemsAndPropertiesCallback callback, object userData)
        {
            SysUri uri = new SysUri(targetURI);
            HttpPost post = HttpPost.CreateOpenPost(
                this, uri, "SearchForItemsAndProperties", "PropertyBags");
            // invoke parameter FilterMode
            post.AddPostInput("FilterMode", (int)mode);
            // invoke parameter filter
            post.AddPostInput("NbrBags", (null == filter) ? 0 : 1);
            post.AddPostInput(filter);
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseSearchForItemsAndPropertiesFiltered, state);
        }

        private void ParseSearchForItemsAndPropertiesFiltered(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(param =>
            {
                List<SysPropertyBag> bags = new List<SysPropertyBag>();
                // On failure the callback still receives an empty list, never null.
                if ((result == mxSysErrorCode.S_OK) && (null != resultElements))
                {
                    foreach (XElement bagElement in resultElements[0].Elements("PropertyBag"))
                    {
                        SysPropertyBag bag = new SysPropertyBag();

                        foreach (XElement prop in bagElement.Elements("Property"))
                        {
                            bag.SetProperty(prop);
                        }

                        // Item URIs in the returned bags are rewritten to use the host the caller
                        // addressed.
                        bag.FixUri(myState.Host);
                        bags.Add(bag);
                    }
                }

                ((SearchForItemsAndPropertiesCallback)myState.Callback).Invoke(bags, result, myState.UserData);
            });
        }

        /// <summary>
        /// Obtain URIs for all the resources.
        /// </summary>
        /// <param name="targetURI">IP address, localhost, etc.</param>
        /// <param name="callback">delegate to be called on completion of rpc</param>
        /// <param name="userData">optional user data</param>
        public void SearchForItemNames(
            string targetURI, SearchForItemNamesCallback callback, object userData)
        {
            SysUri uri = new SysUri(targetURI);
            HttpPost post = HttpPost.CreateOpenPost(
                this, uri, "SearchForItemNames", "URIs");
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseSearchForItemNames, state);
        }

        private void ParseSearchForItemNames(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(delegate(object param)
            {
                List<string> results = new List<string>();
                if ((result == mxSysErrorCode.S_OK) && (null != resultElements))
                {
                    // Item URIs are returned with the caller's host substituted for the server's.
                    results = resultElements[0].Descendants("URI").Select(u => 
                        SysUri.ChangeHost(u.Value, myState.Host)).ToList();
                }

                ((SearchForItemNamesCallback)myState.Callback).Invoke(results, result, myState.UserData);
            });
        }

        /// <summary>
        /// Obtain the properties of the itemURI.
        /// </summary>
        /// <param name="itemURI">agreed upon URI to the item</param>
        /// <param name="callback">delegate to be called on completion of rpc</param>
        /// <param name="userData">optional user data</param>
        public void GetPropertiesOfItem(
            string itemURI, GetPropertiesOfItemCallback callback, object userData)
        {
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateOpenPost(
                this, uri, "GetPropertiesOfItem", "PropertyBag");
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseGetPropertiesOfItem, state);
        }

        private void ParseGetPropertiesOfItem(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(param =>
            {
                SysPropertyBag bag = new SysPropertyBag();

                // On failure the caller gets an empty bag, not null.
                if ((result == mxSysErrorCode.S_OK) && (null != resultElements))
                {
                    foreach (XElement prop in resultElements[0].Elements("Property"))
                    {
                        bag.SetProperty(prop);
                    }

                    bag.FixUri(myState.Host);
                }

                ((GetPropertiesOfItemCallback)myState.Callback).Invoke(bag, result, myState.UserData);
            });
        }

        /// <summary>
        /// Enumerates all available system experts.
        /// </summary>
        /// <param name="targetURI">The target URI.</param>
        /// <param name="callback">Callback notification.</param>
        /// <param name="userData">User specified paramters to be delivered on Callback.</param>
        public void EnumSystemExperts(
            string targetURI, EnumSystemExpertsCallback callback, object userData)
        {
            SysUri uri = new SysUri(targetURI);
            HttpPost post = HttpPost.CreateOpenPost(
                this, uri, "EnumSystemExperts", "SystemExperts");
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseEnumSystemExperts, state);
        }

        private void ParseEnumSystemExperts(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(param =>
            {
                // Unlike the other search methods, this passes null to the callback on failure,
                // not an empty sequence.
                IEnumerable<mxSysExpertInfo> systemexperts = null;
                if ((result == mxSysErrorCode.S_OK) && (null != resultElements))
                {
                    // The sequence is lazy, so the attributes are read when the callback
                    // enumerates it. A missing attribute throws at that point, inside the
                    // callback.
                    systemexperts = from systemExpert in resultElements[0].Descendants("ExpertInfo")
                                    select new mxSysExpertInfo(
                                    (System.Guid)systemExpert.Attribute("productID"),
                                    systemExpert.Attribute("productDisplayName").Value,
                                    systemExpert.Attribute("productVersion").Value,
                                    systemExpert.Attribute("programmaticName").Value);
                }

                ((EnumSystemExpertsCallback)myState.Callback).Invoke(systemexperts, result, myState.UserData);
            });
        }

        public void RegisterNotificationCallback(string targetURI, mxSysNotificationHandler caller)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Populates a PropertyBag or refreshes an existing PropertyBag.
        /// </summary>
        /// <param name="bag">The to be populated or refreshed PropertyBag.</param>
        /// <param name="callback">The callback to be fired upon completion of function.</param>
        /// <param name="userData">User specified data to be sent to the Callback.</param>
        /// <param name="tags">Tags to be populated.</param>
        public void PopulateOrRefreshProperties(
            SysPropertyBag bag, PopulateOrRefreshPropertiesCallback callback, object userData, params AttributeTagID[] tags)
        {
            // The bag must already hold its ItemURI, since that URI selects the target.
            SysUri uri = new SysUri(bag.GetProperty<string>(AttributeTagID.ItemURI), true);
            HttpPost post = HttpPost.CreateOpenPost(
                this, uri, "PopulateOrRefreshProperties", "PropertyBag");
            post.AddPostInput(tags);
            post.AddPostInput("AllowAsyncNotification", false);
            State state = new State(callback, uri, userData);
            // The caller's bag is kept so the returned properties are written into it, not into a
            // new bag.
            state.InputData = bag;
            post.SendRequest(ParsePopulateOrRefreshProperties, state);
        }

        private void ParsePopulateOrRefreshProperties(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(param =>
            {
                // Here the result is compared with >= S_OK, so S_FALSE-style results also merge
                // properties. Other parsers require exactly S_OK.
                if ((result >= mxSysErrorCode.S_OK) && (null != resultElements))
                {
                    foreach (XElement prop in resultElements[0].Elements("Property"))
                    {
                        myState.InputData.SetProperty(prop);
                    }
                }

                ((PopulateOrRefreshPropertiesCallback)myState.Callback).Invoke(myState.InputData, result, myState.UserData);
            });
        }

        public SysPropertyBag CreateFilterBag()
        {
            return new SysPropertyBag();
        }

        public void SetPreferredLocale(Locale locale)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Renames an item directly in the target system.
        /// If the target system has a configuration store that depends on the 
        /// item being renamed, the caller is responsible for ensuring that the 
        /// configuration store is updated after the item has been renamed.
        /// </summary>
        /// <param name="itemURI">[in] URI to the item to rename.</param>
        /// <param name="newName">[in] new name for the item.</param>
        /// <param name="mode">[in] name validation mode.</param>
        /// <param name="callback">[in] Call back invoked when the method returns.</param>
        /// <param name="userData">[in] user data.</param>
        /// <remarks>
        /// If the item being renamed has aliases, the system will rename the 
        /// aliases to correspond with the new name of the item.
        /// If there are no conflicts between the new name of the item 
        /// and any existing aliases, this method will validate and then rename 
        /// the requested item and (optionally) the aliases.
        /// If there is a conflict between the renamed item name and an existing 
        /// alias, this method will either rename the item and not the alias, or 
        /// it will rename the alias and not the item depending on the 
        /// RenameValidationMode.
        /// If there is a conflict between the new name for the item and a 
        /// resource other than an alias, this method will fail.
        /// If there is a conflict between a renamed alias and an item other 
        /// than a resource alias this method will still rename the alias.
        /// Calling this method does not ensure that the new name will be 
        /// persisted through a system reset or reload.
        /// Callers should call the 
        /// mxSysFramework::PersistPropertyChanges method with the 
        /// PropertyBags associated with the renamed item and the alias to 
        /// ensure that the new name will persist through a system reset or reload.
        /// </remarks>
        public void RenameAlias(
            string itemURI, string newName, RenameValidationMode mode, RenameAliasCallback callback, object userData)
        {
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateAuthenticatedPost(
                this, uri, "RenameAlias", false, "RenameAliasResult");
            post.AddPostInput("ItemName", newName);
            post.AddPostInput("RenameValidationMode", (int)mode);
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseRenameAlias, state);
        }

        private void ParseRenameAlias(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(delegate(object param)
            {
                string conflictChangedURI = null;
                string itemChangedUri = null;
                bool conflictExisted = false;
                // The outputs stay null or false unless the call succeeds.
                if ((result == mxSysErrorCode.S_OK) && (null != resultElements))
                {
                    XElement resultElement = resultElements[0];
                    conflictExisted = ParseBoolAttribute(resultElement, "conflictExisted");
                    XElement urisElement = resultElement.Element("URIs");
                    if (null != urisElement)
                    {
                        var uris = urisElement.Descendants("URI").Select(u =>
                            SysUri.ChangeHost(u.Value, myState.Host)).ToList();
                        // The URIs are assigned only when exactly two come back: the changed
                        // conflict first, then the changed item.
                        if (uris.Count == 2)
                        {
                            conflictChangedURI = uris[0];
                            itemChangedUri = uris[1];
                        }
                    }
                }

                ((RenameAliasCallback)myState.Callback).Invoke(conflictExisted, conflictChangedURI, itemChangedUri, result, myState.UserData);
            });
        }

        /// <summary>
        /// Persists the property changes.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="validateOnlyWithoutSaving">if set to <c>true</c> [validate only without saving].</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userData">The user data.</param>
        public void PersistPropertyChanges(
            SysPropertyBag bag, bool validateOnlyWithoutSaving, PersistPropertyChangesCallback callback, object userData)
        {
            PersistPropertyChanges(bag, validateOnlyWithoutSaving, false, callback, userData);
        }

        /// <summary>
        /// Persists the property changes.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="validateOnlyWithoutSaving">if set to <c>true</c> [validate only without saving].</param>
        /// <param name="shouldEncrypt">if set to <c>true</c> [should encrypt].</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userData">The user data.</param>
        public void PersistPropertyChanges(
            SysPropertyBag bag, bool validateOnlyWithoutSaving, bool shouldEncrypt, PersistPropertyChangesCallback callback, object userData)
        {
            // The cast only works when ChangedTags is a List. Otherwise changedTags is null and
            // the Count check throws.
            ICollection<AttributeTagID> changedTags = bag.ChangedTags as List<AttributeTagID>;
            // When there is nothing to save, no request is made. The callback runs at once on the
            // caller's thread with S_FALSE, not through the SynchronizationContext.
            if (changedTags.Count == 0)
            {
                //no changes to save
                callback(false, String.Empty, mxSysErrorCode.S_FALSE, userData);
                return;
            }
            SysUri uri = new SysUri(bag.GetProperty<string>(AttributeTagID.ItemURI), true);
            HttpPost post = HttpPost.CreateAuthenticatedPost(
                this, uri, "PersistPropertyChanges", shouldEncrypt, "PersistChanges", "DetailedResult"); //"detailedResult" is preferred over this parameter's name though "detailedResults" still works
            post.AddPostInput(bag);
            post.AddPostInput(changedTags); //SDP #2555007
            post.AddPostInput("ValidateOnly", validateOnlyWithoutSaving ? 1 : 0);
            State state = new State(callback, uri, userData);
            state.InputData = bag;
            post.SendRequest(ParsePersistPropertyChanges, state);
        }

        private void ParsePersistPropertyChanges(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;

            myState.PostOrCall(param =>
            {
                bool requiresRestart = false;
                // The second result element holds the detailed text, which is read even on failure
                // so the caller can see why.
                string resultText = GetResultElementValue(resultElements, 1);

                if ((result == mxSysErrorCode.S_OK) && (null != resultElements) && (resultElements.Length > 0))
                {
                    // check for "requires restart result"
                    requiresRestart = ParseBoolAttribute(resultElements[0], "requiresRestart");

                    // inform the bag that the new changes have been persisted
                    // note: this notifies all listeners, including all items in the bags array
                    // exposed via the composite factory.
                    myState.InputData.ClearChangedTags();
                }

                ((PersistPropertyChangesCallback)myState.Callback).Invoke(requiresRestart, resultText, result, myState.UserData);
            });
        }

        /// <summary>
        /// Performs a device reset on the target item.
        /// </summary>
        /// <param name="itemURI">[in] URI to the item to reset.</param>
        /// <param name="mode">[in] mode.</param>
        /// <param name="callback">[in] callback to be invoked upon completion.</param>
        /// <param name="userData">[in] user data provided to callback.</param>
        public void PerformDeviceReset(string itemURI, int mode, PerformDeviceResetCallback callback, object userData)
        {
            // A negative mode is rejected before any request is sent.
            if (mode < 0) // SRDIV001D-857
            {
                throw new ArgumentOutOfRangeException("mode", "The mode must be a positive number");
            }
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateAuthenticatedPost(
                this, uri, "PerformDeviceReset", false, DiagnosticTimeoutMsec, "DeleteResult", "DetailedResult");
            post.AddPostInput("DiagnosticMode", mode);
            State state = new State(callback, uri, userData);
            post.SendRequest(ParsePerformDeviceReset, state);
        }

        private void ParsePerformDeviceReset(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;
            myState.PostOrCall(param =>
            {
                ((PerformDeviceResetCallback)myState.Callback).Invoke(result, myState.UserData);
            });
        }

        /// <summary>
        ///Performs device self test.
        /// </summary>
        /// <param name="itemURI">[in] the target item URI</param>
        /// <param name="mode">[in] diagnostic mode</param>
        /// <param name="callback">[in] callback on completion of RPC</param>
        /// <param name="userData">[in] user data</param>
        public void DiagnosticSelfTest(string itemURI, int mode, DiagnosticCallback callback, object userData)
        {
            // A negative mode is rejected before any request is sent.
            if(mode < 0) // sdp #2356553 fix -> inform about argument is not valid
            {
                throw new ArgumentOutOfRangeException("mode", "The mode must be a positive number");
            }
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateAuthenticatedPost(
                this, uri, "DiagnosticSelfTest", false, DiagnosticTimeoutMsec, "DetailedResult");
            post.AddPostInput("DiagnosticMode", mode);
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseDiagnosticSelfTest, state);
        }

        private void ParseDiagnosticSelfTest(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;
            myState.PostOrCall(param =>
            {
                string detailedResult = GetResultElementValue(resultElements);
                ((DiagnosticCallback)myState.Callback).Invoke(detailedResult, result, myState.UserData);
            });
        }

        /// <summary>
        /// Performs self calibration
        /// </summary>
        /// <param name="itemURI">[in] target item</param>
        /// <param name="callback">[in] callback on completion of RPC</param>
        /// <param name="userData">[in] user data</param>
        public void DiagnosticSelfCalibrate(string itemURI, DiagnosticCallback callback, object userData)
        {
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateAuthenticatedPost(
                this, uri, "DiagnosticSelfCalibrate", false, DiagnosticTimeoutMsec, "DetailedResult");
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseDiagnosticSelfCalibrate, state);
        }

        private void ParseDiagnosticSelfCalibrate(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;
            myState.PostOrCall(param =>
            {
                string detailedResult = GetResultElementValue(resultElements);
                ((DiagnosticCallback)myState.Callback).Invoke(detailedResult, result, myState.UserData);
            });
        }

        /// <summary>
        /// Delete the target item.
        /// </summary>
        /// <param name="itemURI">[in] the target item URI to delete</param>
        /// <param name="mode">[in] controling delete error checking</param>
        /// <param name="callback">[in] callback on completion of RPC</param>
        /// <param name="userData">[in] user data</param>
        public void DeleteItem(string itemURI, DeleteValidationMode mode, DeleteItemCallback callback, object userData)
        {
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateAuthenticatedPost(
                this, uri, "DeleteItem", false, "DeleteResult", "DetailedResult");
            post.AddPostInput("DeleteMode", (int)mode);
            State state = new State(callback, uri, userData);
            post.SendRequest(ParseDeleteItem, state);
        }

        private void ParseDeleteItem(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;
            myState.PostOrCall(param =>
            {
                bool otherItemsDeleted = false;
                // The detailed text comes from the second result element and is passed on even
                // when the call fails.
                string resultText = GetResultElementValue(resultElements,1);

                if ((result == mxSysErrorCode.S_OK) && (null != resultElements) && (resultElements.Length > 0))
                {
                    otherItemsDeleted = ParseBoolAttribute(resultElements[0], "otherItemsDeleted");
                }

                ((DeleteItemCallback)myState.Callback).Invoke(otherItemsDeleted, resultText, result, myState.UserData);
            });
        }

        /// <summary>
        /// Starts the a firmware update
        /// </summary>
        /// <param name="itemURI">The item URI</param>
        /// <param name="stopTasksAutomatically">to stop all tasks thereby stopping all IO activity</param>
        /// <param name="imageLengthInBytes">Image length in bytes to be uploaded</param>
        /// <param name="callback">The callback</param>
        private void InternalBeginFirmwareChange(
            string itemURI, bool stopTasksAutomatically, long imageLengthInBytes,
            BeginFirmwareChangeCallback callback)
        {
            //open post
            SysUri uri = new SysUri(itemURI, true);
            HttpPost post = HttpPost.CreateFirmwarePost(
                this, uri, "BeginFirmwareChange", "DetailedResult");
            post.AddPostInput("StopTasks", stopTasksAutomatically);
            // This cast truncates lengths above int.MaxValue (about 2 GB), so larger images report
            // a wrong length.
            post.AddPostInput("ImageLength", (int)imageLengthInBytes);
            // The internal callback takes no user data. Each public caller captures its own
            // userData in a closure.
            State state = new State(callback, uri, null);
            post.SendRequest(ParseBeginFirmwareChange, state);
        }

        private void ParseBeginFirmwareChange(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;
            myState.PostOrCall(delegate(object param)
            {
                // The text of the first result element is the request token, which is passed as
                // requestTokenID to the second phase.
                string resultText = GetResultElementValue(resultElements);
                ((BeginFirmwareChangeCallback)myState.Callback).Invoke(resultText, result);
            });
        }

        /// <summary>
        /// Performs a firmware version update on an item.
        /// </summary>
        /// <param name="itemURI">[in]</param>
        /// <param name="stopTasksAutomatically">[in]</param>
        /// <param name="alwaysOverwrite">[in] overwrite flag</param>
        /// <param name="firmwareVersion">[in] firmware version</param>        
        /// <param name="callback">[in] callback on completion of RPC</param>
        /// <param name="userData">[in] user data</param>
        public void UpdateFirmwareVersion(
            string itemURI, bool stopTasksAutomatically,
            bool alwaysOverwrite, string firmwareVersion,
            FirmwareUpdateCallback callback, object userData)
        {
            //open post
            InternalBeginFirmwareChange(
                itemURI, stopTasksAutomatically, 0, 
                delegate(string requestTokenID, mxSysErrorCode beginChangeResult)
                {
                    //error
                    if (beginChangeResult != mxSysErrorCode.S_OK)
                    {
                        callback(beginChangeResult, userData);
                        return;
                    }

                    SysUri uri = new SysUri(itemURI, true);
                    HttpPost post = HttpPost.CreateFirmwarePost(
                        this, uri, "UpdateFirmwareVersion");
                    post.AddPostInput("RequestToken", requestTokenID);
                    post.AddPostInput("Overwrite", alwaysOverwrite);
                    post.AddPostInput("FirmwareVersion", firmwareVersion);

                    State state = new State(callback, uri, userData);
                    post.SendRequest(ParseUpdateFirmware, state);
                }
            );
        }

        /// <summary>
        /// Performs a firmware image update on an item.
        /// </summary>
        /// <param name="itemURI">[in] URI to the item to update</param>
        /// <param name="stopTasksAutomatically">[in] method will call SetTasksAdminToDisabled</param>
        /// <param name="alwaysOverwrite">[in] overwrite flag</param>
        /// <param name="imageName">[in] name of the file stored in the user's machine (for the comphost it must be the name of the file stored in the RT target)</param>
        /// <param name="image">[in] buffer containing the firmware image</param>
        /// <param name="callback">[in] callback on completion of RPC</param>
        /// <param name="userData">[in] user data</param>
        public void UpdateFirmwareImage(
            string itemURI, bool stopTasksAutomatically,
            bool alwaysOverwrite, string imageName,
            byte[] image,
            FirmwareUpdateCallback callback, object userData)
        {
            // The array is wrapped in a stream without copying it. The stream overload reads its
            // Length.
            Stream imageStream = new MemoryStream(image);

            UpdateFirmwareImage(
                itemURI, stopTasksAutomatically, 
                alwaysOverwrite, imageName, imageStream, callback, userData);
        }

        /// <summary>
        /// performs a firmware image update on an item
        /// </summary>
        /// <param name="itemURI"></param>
        /// <param name="stopTasksAutomatically"></param>
        /// <param name="alwaysOverwrite"></param>
        /// <param name="imageName">Name of the file stored in the users machine (For the COMPhost it must be the name of the file stored in the RT target)</param>
        /// <param name="image"></param>
        /// <param name="callback"></param>
        /// <param name="userData"></param>
        /// <remarks>User responsibility to only update the firmware using the proper format as stipulated by the target</remarks>
        public void UpdateFirmwareImage(
            string itemURI, bool stopTasksAutomatically,
            bool alwaysOverwrite, string imageName,
            Stream image,
            FirmwareUpdateCallback callback, object userData)
        {
            // An empty image is rejected synchronously, before any request is made.
            if (image.Length == 0)
                SysApiException.throwSysException(mxSysErrorCode.E_SYSAPI_FIRMWARE_BAD_IMAGE);

            //open post
            InternalBeginFirmwareChange(
                itemURI, stopTasksAutomatically, image.Length,
                delegate(string requestTokenID, mxSysErrorCode beginChangeResult)
                {
                    //error
                    if (beginChangeResult != mxSysErrorCode.S_OK)
                    {
                        callback(beginChangeResult, userData);
                        return;
                    }

                    //target must be authenticated now
                    SysUri uri = new SysUri(itemURI, true);
                    HttpPost post = HttpPost.CreateFirmwarePost(
                            this, uri, "UpdateFirmwareImage", -1);
                    post.AddPostInput("RequestToken", requestTokenID);
                    post.AddPostInput("Overwrite", alwaysOverwrite);
                    // The stream is uploaded inside the token callback, so it must remain readable
                    // until then. The caller must not dispose of it before completion.
                    post.SetUploadConents(imageName, image);

                    State state = new State(callback, uri, userData);
                    post.SendRequest(ParseUpdateFirmware, state);
                }
            );
        }

        /// <summary>
        /// Erases the target item's firmware. The target will set itself into a known invalid state
        /// and the system should be reverted to a functional state by an update firmware operation.
        /// </summary>
        /// <param name="itemURI">[in] URI to target item</param>
        /// <param name="stopTasksAutomatically">[in] method will call SetTasksAdminToDisabled</param>
        /// <param name="callback">[in] callback on completion of RPC</param>
        /// <param name="userData">[in] user data</param>
        public void EraseFirmware(
            string itemURI, bool stopTasksAutomatically, FirmwareUpdateCallback callback, object userData)
        {
            //open post
            InternalBeginFirmwareChange(
                itemURI, stopTasksAutomatically, 0,
                delegate(string requestTokenID, mxSysErrorCode beginChangeResult)
                {
                    //error
                    if (beginChangeResult != mxSysErrorCode.S_OK)
                    {
                        callback(beginChangeResult, userData);
                        return;
                    }

                    //target must be authenticated now
                    SysUri uri = new SysUri(itemURI, true);
                    HttpPost post = HttpPost.CreateFirmwarePost(this, uri, "EraseFirmware");
                    post.AddPostInput("RequestToken", requestTokenID);

                    State state = new State(callback, uri, userData);
                    post.SendRequest(ParseUpdateFirmware, state);
                }
            );
        }

        private void ParseUpdateFirmware(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            State myState = (State)state;
            myState.PostOrCall(delegate(object param)
            {
                ((FirmwareUpdateCallback)myState.Callback).Invoke(result, myState.UserData);
            });
        }

        /// <summary>
        /// Begins template execution to poll the firmware update status.
        /// </summary>
        /// <param name="itemURI">[in] target item URI</param>
        /// <param name="progressCallback">[in] callback invoked if S_OK and status has changed</param>
        /// <param name="completeCallback">[in] callback invoked following a terminal state</param>
        /// <param name="userData">[in] context to user data</param>
        public void PollFirmwareStatus(
            string itemURI, FirmwareProgressCallback progressCallback,
            FirmwareCompleteCallback completeCallback, object userData)
        {
            SysUri uri = new SysUri(itemURI, true);
            FirmwareStatusState state = new FirmwareStatusState(
                progressCallback, completeCallback, uri, userData);
            InternallPollFirmwareStatus(state);
        }

        /// <summary>
        /// Each response schedules the next request, so there is exactly one poll in flight per
        /// PollFirmwareStatus call. Polling stops only on a non-negative state, which means there
        /// is no cancellation path.
        /// </summary>
        private void InternallPollFirmwareStatus(FirmwareStatusState state)
        {
            HttpPost post = HttpPost.CreateOpenPost(
                this, state.Uri, "CheckFirmwareStatus", "CheckFirmwareResult", "DetailedResult");
            // The send time is stored here because ParseCheckFirmwareStatus uses it to work out
            // how long to wait before the next poll.
            state.LastProgressUpdate = DateTime.Now;
            post.SendRequest(ParseCheckFirmwareStatus, state);
        }

        private void ParseCheckFirmwareStatus(XElement[] resultElements, mxSysErrorCode result, object state)
        {
            FirmwareStatusState myState = (FirmwareStatusState)state;
            myState.PostOrCall(param =>
            {
                // This default is reported when the response carries no status element.
                FirmwareUpdateStatus updateStatus = FirmwareUpdateStatus.ReadyPendingAutoRestart;
                int percentComplete = 0;

                if ((null != resultElements) && (resultElements.Length > 0))
                {
                    XElement checkFirmwareResult = resultElements[0];
                    if (null != checkFirmwareResult)
                    {
                        try
                        {
                            updateStatus = (FirmwareUpdateStatus)ParseIntAttribute(checkFirmwareResult, "state");
                            percentComplete = ParseIntAttribute(checkFirmwareResult, "percentComplete");
                        }
                        catch (Exception)
                        {
                            // A transport or server failure code already present is kept. Only a
                            // success code is replaced with the syntax error, so the first failure
                            // is the one reported.
                            if (result >= mxSysErrorCode.S_OK)
                            {
                                result = mxSysErrorCode.E_SYSAPI_RESPONSE_SYNTAX;
                            }
                        }
                    }
                }

                // Non-negative states are terminal and end polling. Negative states mean the
                // update is still in progress and lead to another poll. With no result elements,
                // or when parsing fails, the default ReadyPendingAutoRestart is kept, so polling
                // stops unless that value is negative.
                if (updateStatus >= 0)
                {
                    //finished
                    if (null != myState.CompleteCallback)
                    {
                        string resultText = GetResultElementValue(resultElements, 1);
                        myState.CompleteCallback(updateStatus, resultText, result, myState.UserData);
                    }
                }
                else
                {
                    //not finished
                    if ((null != myState.ProgressCallback) && (percentComplete > 0))
                    {
                        myState.ProgressCallback(updateStatus, percentComplete, result, myState.UserData);
                    }

                    //wait at least FirmwareProgressPollingInterval before retrying
                    TimeSpan delta = myState.LastProgressUpdate + FirmwareProgressPollingInterval - DateTime.Now;
                    if (delta <= TimeSpan.Zero)
                    {
                        //poll immediately
                        InternallPollFirmwareStatus(myState);
                    }
                    else
                    {
                        //delayed repoll, use dispatch timer as a poor man's event-agent
                        var timer = new DispatcherTimer();
                        timer.Interval = delta;
                        timer.Tick += (sender, args) =>
                        {
                            // The timer is stopped before polling again so that each timer fires
                            // exactly once. Without the stop it would keep ticking and start
                            // duplicate poll chains.
                            timer.Stop();
                            InternallPollFirmwareStatus(myState);
                        };
                        timer.Start();
                    }
                }
            });
        }

        /// <summary>
        /// Returns null, not an empty string, when the index is out of range, the array is null, or
        /// the element is missing. An element that is present but empty gives an empty string.
        /// </summary>
        private static string GetResultElementValue(XElement[] resultElements, int elementIndex = 0)
        {
            if ((null != resultElements) && (elementIndex < resultElements.Length))
            {
                XElement element = resultElements[elementIndex];
                if (null != element)
                {
                    return element.Value;
                }
            }
            return null;
        }

        // returns false if not present
        private bool ParseBoolAttribute(XElement element, string attributeName)
        {
            if (null != element)
            {
                string attributeValue = (string)element.Attribute(attributeName);
                // A missing attribute, an empty value or "0" reads as false. Any other text,
                // including "false", reads as true.
                return (!(string.IsNullOrEmpty(attributeValue) || (attributeValue == "0")));
            }
            else
            {
                return false;
            }
        }

        private int ParseIntAttribute(XElement element, string attributeName)
        {
            if (null != element)
            {
                // Attributes are parsed as hexadecimal, so "10" reads as 16. A missing attribute
                // makes int.Parse throw. The caller catches that and turns it into a syntax error.
                return int.Parse((string)element.Attribute(attributeName), // SRDIV001D-3289
                                  System.Globalization.NumberStyles.HexNumber);
            }
            return 0;
        }
    }
}
