/*
 * Wraps the native System API framework COM object in a managed, disposable class that targets one
 * system URI. The public constructor normalizes the target to a //host form and creates the
 * framework through the native library. FromComObject instead adopts an existing instance, which
 * this class then never releases. Operations check for disposal, copy managed PropertyBag data
 * into framework-created COM bags, call the framework and copy results back into managed objects.
 * They release the COM objects they obtained in finally blocks and rethrow COMException as
 * SysApiException. Subscribing to the first of the three events registers a COM callback that
 * forwards add, remove and property-change notifications; removing the last subscriber, or
 * disposing, unregisters it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using norvolin;

namespace NationalInstruments.Internal.SystemApi
{
    public sealed class SysFramework : IDisposable
    {
        /// <summary>
        /// True when the framework came from FromComObject; Dispose then leaves releasing it to
        /// whoever supplied it.
        /// </summary>
        bool _fromExistingComInstance;
        /// <summary>
        /// The framework COM object. It is null after Dispose, which is the condition CheckDisposed
        /// tests.
        /// </summary>
        ImxSysFramework5 _framework;
        /// <summary>
        /// Normalized target such as //localhost; it is passed to framework calls and extended with
        /// /expert lists for some searches.
        /// </summary>
        string _targetUri;

        /// <summary>
        /// Native factory; the two flags choose local or remote access, and the constructor treats
        /// any nonzero return as a failure code.
        /// </summary>
        [DllImport("norvolin.dll", EntryPoint = "nisysInstantiateFramework2", CallingConvention = CallingConvention.Cdecl)]
        static extern int nisysInstantiateFramework2([In, MarshalAs(UnmanagedType.Bool)]bool useLocal, [In, MarshalAs(UnmanagedType.Bool)]bool useRemote, [MarshalAs(UnmanagedType.Interface)] out ImxSysFramework5 framework);

        /// <summary>
        /// Represents a System API Framework object
        /// </summary>
        /// <param name="system">The URI of the system to target. null or "localhost" indicates that SysFramework
        /// will use the local System API framework. Anything else indicates the remote framework.</param>
        public SysFramework(string system)
        {
            // Null, empty and localhost (any letter case, with or without //) count as local,
            // while the loopback address matches only when written exactly as shown.
            bool useLocal = string.IsNullOrEmpty(system) ||
                            system.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
                            system.Equals("//localhost", StringComparison.OrdinalIgnoreCase) ||
                            system == "127.0.0.1" ||
                            system == "//127.0.0.1";
            if (useLocal)
            {
                _targetUri = "//localhost";
            }
            else
            {
                // A remote name with no // anywhere gets the prefix, so rt-target becomes
                // //rt-target; a string that already contains // is kept as is.
                _targetUri = system.Contains("//") ? system : string.Concat("//", system);
            }

            // Exactly one of local and remote access is requested, chosen by the test above.
            int hr = nisysInstantiateFramework2(useLocal, !useLocal, out _framework);
            if (hr != 0)
            {
                throw SysApiException.FromHResult(hr);
            }

            // Marks the framework as created here, so Dispose releases it.
            _fromExistingComInstance = false;
        }

        /// <summary>
        /// Represents a System API Framework object targeting this system
        /// </summary>
        public SysFramework()
            : this(null)
        {
        }

        /// <summary>
        /// Adopts an existing instance and stores the system string unchanged, without the
        /// normalization the public constructor applies.
        /// </summary>
        private SysFramework(string system, ImxSysFramework5 comInstance)
        {
            _framework = comInstance;
            _fromExistingComInstance = true;
            _targetUri = system;
        }
        
        /// <summary>
        /// Uses an existing System API framework instance. The input must be a valid instance of ISysApi.SysFramework.
        /// </summary>
        /// <param name="comObject">An existing instance of the System API framework.</param>
        /// <returns>Returns a managed System API object from the existing instance.</returns>
        public static SysFramework FromComObject(string system, object comObject)
        {
            // The cast throws InvalidCastException when the object does not implement the
            // framework interface.
            return new SysFramework(system, (ImxSysFramework5)comObject);
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// All cleanup happens on the disposing path. A second Dispose finds _framework null and
        /// does nothing. The callback is unregistered before the COM object is released because
        /// unregistering goes through the live framework.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clean up managed objects
                if (_framework != null)
                {
                    UnregisterNotificationHandler();
                    if (!_fromExistingComInstance)
                    {
                        ReleaseComObject(ref _framework);
                    }
                    _framework = null;
                }
            }
        }

        /// <summary>
        /// Framework operations call this first; it throws ObjectDisposedException once Dispose has
        /// cleared _framework.
        /// </summary>
        void CheckDisposed()
        {
            if (_framework == null)
            {
                throw new ObjectDisposedException("SysFramework");
            }
        }
        #endregion

        public String TargetUri
        {
            get { return _targetUri; }
        }

        /// <summary>
        /// Returns the items on the target, with their properties, as managed bags; the COM
        /// enumerator is released in finally whether the call succeeds or fails.
        /// </summary>
        public List<PropertyBag> SearchForItemsAndProperties()
        {
            CheckDisposed();
            ImxSysEnumPropertyBag bagEnum = null;
            try
            {
                bagEnum = _framework.SearchForItemsAndProperties(_targetUri);
                return CreatePropertyBagList(bagEnum);
            }
            catch (COMException ex)
            {
                // Framework failures arrive as COMException and are rethrown as SysApiException
                // with the same code; the methods below repeat this pattern.
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref bagEnum);
            }
        }

        /// <summary>
        /// Same search, narrowed by a filter. The filter mode is cast to the COM enum, so the two
        /// enums must keep matching numeric values.
        /// </summary>
        public List<PropertyBag> SearchForItemsAndProperties(PropertyBag filter, FilterMode filterMode)
        {
            CheckDisposed();
            ImxSysPropertyBag ourFilter = null;
            ImxSysEnumPropertyBag bagEnum = null;
            try
            {
                ourFilter = _framework.CreateFilterBag();
                // The COM call takes an ImxSysPropertyBag rather than the managed PropertyBag, so
                // the filter is copied into a framework-created bag first.
                filter.CopyTo(ourFilter, true);
                bagEnum = _framework.SearchForItemsAndPropertiesFiltered(_targetUri, (mxSysFilterMode)filterMode, ourFilter);
                return CreatePropertyBagList(bagEnum);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref ourFilter);
                ReleaseComObject(ref bagEnum);
            }
        }

        /// <summary>
        /// Drains the enumerator one bag at a time, copying each into a new managed PropertyBag and
        /// releasing the COM bag at once; a null enumerator yields an empty list.
        /// </summary>
        List<PropertyBag> CreatePropertyBagList(ImxSysEnumPropertyBag bagEnum)
        {
            CheckDisposed();
            ImxSysPropertyBag currentBag = null;
            try
            {
                var results = new List<PropertyBag>();
                if (bagEnum != null)
                {
                    // Next returns how many elements it fetched, so asking for one and looping
                    // while it returns 1 stops at the end of the enumeration.
                    while (bagEnum.Next(1, out currentBag) == 1)
                    {
                        PropertyBag propBag = new PropertyBag();
                        propBag.CopyFrom(currentBag, true);
                        results.Add(propBag);
                        ReleaseComObject(ref currentBag);
                    }
                }
                return results;
            }
            finally
            {
                // Releases the one bag still held if CopyFrom throws mid-loop; after a normal
                // pass, ReleaseComObject has already nulled it, so this call does nothing.
                ReleaseComObject(ref currentBag);
            }
        }


        /// <summary>
        /// Lists item names, optionally limited to the given experts, which are appended as a comma
        /// list: experts a and b on //localhost give //localhost/a,b. With no experts, the plain
        /// target URI is searched.
        /// </summary>
        public List<String> SearchForItemNames(params string[] experts)
        {
            CheckDisposed();
            ImxSysEnumStringList stringEnum = null;
            try
            {
                string targetWithExpert = _targetUri;
                if (experts.Length > 0)
                {
                    targetWithExpert = targetWithExpert + "/" + String.Join(",", experts);
                }
                stringEnum = _framework.SearchForItemNames(targetWithExpert);
                var results = new List<String>();
                if (stringEnum != null)
                {
                    string currentString = null;
                    // The enumerator yields managed strings, so only the enumerator itself needs
                    // releasing.
                    while (stringEnum.Next(1, out currentString) == 1)
                    {
                        results.Add(currentString);
                    }
                }
                return results;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref stringEnum);
            }
        }

        /// <summary>
        /// Reads one item's properties into a new managed bag; the COM bag is released in finally.
        /// </summary>
        public PropertyBag GetPropertiesOfItem(string itemUri)
        {
            CheckDisposed();
            ImxSysPropertyBag bag = null;
            try
            {
                bag = _framework.GetPropertiesOfItem(itemUri);
                var converted = new PropertyBag();
                converted.CopyFrom(bag, true);
                
                return converted;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref bag);
            }
        }
        
        /// <summary>
        /// Refreshes a bag in place, using its Alias property as the item URI; the cast requires
        /// that value to be a string.
        /// </summary>
        public void GetPropertiesOfItem(PropertyBag existingBag)
        {
            CheckDisposed();
            ImxSysPropertyBag ourBag = null;
            try
            {
                string temp = (string)existingBag[ResourceAttributeID.Alias];
                ourBag = _framework.GetPropertiesOfItem(temp);
                existingBag.CopyFrom(ourBag, true);
                return;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref ourBag);
            }
        }

        /// <summary>
        /// Returns expert details for the target, optionally limited by name with the same /a,b
        /// suffix as SearchForItemNames. Each COM info object is released once its four values are
        /// read. The finally block covers the enumerator and any info object left over if a getter
        /// throws.
        /// </summary>
        public List<ExpertInfo> EnumSystemExperts(params string[] expertNames)
        {
            CheckDisposed();
            ImxSysEnumExpertInfo expertEnum = null;
            ImxSysExpertInfo expertInfo = null;
            try
            {
                string targetWithExperts = TargetUri;
                if (expertNames.Length > 0)
                {
                    targetWithExperts = targetWithExperts + "/" + String.Join(",", expertNames);
                }
                expertEnum = _framework.EnumSystemExperts(targetWithExperts);
                var results = new List<ExpertInfo>();
                while (expertEnum.Next(1, out expertInfo) == 1)
                {
                    var ret = new ExpertInfo
                        {
                            ProductID = expertInfo.GetProductID(), ProductDisplayName = expertInfo.GetProductDisplayName(),
                            ProductVersion = expertInfo.GetProductVersion(), ProgrammaticName = expertInfo.GetProgrammaticName()
                        };
                    ReleaseComObject(ref expertInfo);
                    results.Add(ret);
                }
                return results;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref expertEnum);
                ReleaseComObject(ref expertInfo);
            }
        }

        /// <summary>
        /// Returns false instead of throwing when the framework reports that the refresh is still
        /// pending.
        /// </summary>
        public bool PopulateOrRefreshProperties(PropertyBag bag, bool allowAsyncNotification, IEnumerable<int> tags)
        {
            return PopulateOrRefreshPropertiesInternal(bag, allowAsyncNotification, tags);
        }

        /// <summary>
        /// Form that takes the tags as params and discards the pending flag.
        /// </summary>
        public void PopulateOrRefreshProperties(PropertyBag bag, params int[] tags)
        {
            PopulateOrRefreshPropertiesInternal(bag, false, tags);
        }

        /// <summary>
        /// Copies the bag into a framework bag, asks the framework to fill the listed tags, then
        /// copies the result back, so the caller's bag changes only when the call completes.
        /// </summary>
        private bool PopulateOrRefreshPropertiesInternal(PropertyBag bag, bool allowAsyncNotification, IEnumerable<int> tags)
        {
            CheckDisposed();
            ImxSysPropertyBag ourPropertyBag = null;
            try
            {
                ourPropertyBag = _framework.CreateFilterBag();
                bag.CopyTo(ourPropertyBag, true);
                
                // The tags are turned into an array so they can be pinned and handed over as one
                // contiguous block.
                int[] tagArray = tags.ToArray();
                unsafe 
                {
                    
                    // fixed pins the array while the call runs, so the address passed as an IntPtr
                    // stays valid while native code reads tagArray.Length ints from it.
                    fixed (int* pointer = &tagArray[0])
                    {
                        _framework.PopulateOrRefreshProperties(ourPropertyBag, (uint)tagArray.Length, new IntPtr(pointer),
                            allowAsyncNotification ? 1 : 0);
                    }
                }
                bag.CopyFrom(ourPropertyBag, true);
                return true;
            }
            catch (COMException ex)
            {
                // A pending refresh is reported as false and leaves the managed bag unchanged.
                if (ex.ErrorCode == SysApiException.E_SYSAPI_REFRESH_PENDING)
                {
                    return false;
                }
                // Other codes become SysApiException. E_NOTIMPL never reaches this handler because
                // the runtime maps that HRESULT to NotImplementedException, which the next catch
                // handles.
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            catch (NotImplementedException)
            {
                // SYSAPI-4768: The PopulateOrRefreshProperties method is not fully implemented on newer systems, so
                // this case is ignored.
                return true;
            }
            finally
            {
                ReleaseComObject(ref ourPropertyBag);
            }
        }

        /// <summary>
        /// Convenience overload that discards the conflicting URI.
        /// </summary>
        public string RenameAlias(string itemUri, string newName, RenameValidationMode mode)
        {
            string conflicting;
            return RenameAlias(itemUri, newName, mode, out conflicting);
        }
        /// <summary>
        /// Renames through the framework with the validation mode cast to the COM enum; it returns
        /// the framework's string and discards the integer out value.
        /// </summary>
        public string RenameAlias(string itemUri, string newName, RenameValidationMode mode, out string conflictingChangedUri)
        {
            CheckDisposed();
            try
            {
                int ignored;
                return _framework.RenameAlias(itemUri, newName, (mxSysRenameValidationMode)mode, out ignored, out conflictingChangedUri);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }


        /// <summary>
        /// Sends the bag's changes to the framework, or only validates them when
        /// validateWithoutSaving is true; the framework's integer restart flag becomes a bool, with
        /// nonzero meaning true.
        /// </summary>
        public string PersistPropertyChanges(PropertyBag bag, bool validateWithoutSaving, out bool requiresUserToRestart)
        {
            CheckDisposed();
            ImxSysPropertyBag ourBag = null;
            try
            {
                ourBag = _framework.CreateFilterBag();
                bag.CopyTo(ourBag, true);
                int restartTemp;
                string result = _framework.PersistPropertyChanges(ourBag, validateWithoutSaving ? 1 : 0, out restartTemp);
                requiresUserToRestart = (restartTemp != 0);
                return result;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref ourBag);
            }
        }

        /// <summary>
        /// Passes the credentials to the framework for the target URI; a rejection surfaces as
        /// SysApiException.
        /// </summary>
        public void Login(string userName, string password)
        {
            CheckDisposed();
            try
            {
                _framework.Login(_targetUri, userName, password);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }

        /// <summary>
        /// The timeout is sent as whole milliseconds, and the cast drops fractions, so 2.5 s
        /// becomes 2500 and 1.9 ms becomes 1.
        /// </summary>
        public void SetRemoteTimeout(TimeSpan timeout)
        {
            CheckDisposed();
            try
            {
                _framework.SetRemoteTimeout(_targetUri, (uint)(timeout.TotalMilliseconds));
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }

        /// <summary>
        /// This is an optional call, typically only needed for a Windows Desktop Application. The System API's error codes are always
        /// preceded by explanatory strings. This call only succeeds if the culture's language is one of:
        /// English, French, German, Japanese, Korean, Chinese-Simplified.
        /// </summary>
        /// <param name="locale"></param>
        public void SetPreferredLocale(CultureInfo locale)
        {
            // Unlike the other methods, this one swallows every failure after the disposed check,
            // so a null locale or a framework error never reaches the caller.
            CheckDisposed();
            try
            {
                mxSysLocale sysApiLocale;
                // The mapping uses the two-letter language name, so de-AT and de-DE both select
                // German; languages not listed fall back to the default value.
                switch (locale.TwoLetterISOLanguageName)
                {
                    case "en":
                        sysApiLocale = mxSysLocale.mxSysLocale_English;
                        break;
                    case "de":
                        sysApiLocale = mxSysLocale.mxSysLocale_German;
                        break;
                    case "fr":
                        sysApiLocale = mxSysLocale.mxSysLocale_French;
                        break;
                    case "ja":
                        sysApiLocale = mxSysLocale.mxSysLocale_Japanese;
                        break;
                    case "ko":
                        sysApiLocale = mxSysLocale.mxSysLocale_Korean;
                        break;
                    case "zh":
                        // Only zh-CN gets a Chinese value; other Chinese cultures, such as zh-TW,
                        // pass 0.
                        sysApiLocale = locale.Name == "zh-CN" ? (mxSysLocale)2052 : 0; // no constant available for chinese
                        break;
                    default:
                        sysApiLocale = mxSysLocale.mxSysLocale_Default;
                        break;
                }

                _framework.SetPreferredLocale(sysApiLocale);
            }
            catch
            { }
        }
        /// <summary>
        /// Cancels outstanding remote calls for the target URI.
        /// </summary>
        public void AbortRemoteCalls()
        {
            CheckDisposed();
            try
            {
                _framework.AbortRemoteCalls(_targetUri, 0);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }


        /// <summary>
        /// Starts a firmware change on an item and returns the framework's string; the optional
        /// length is sent as an unsigned value.
        /// </summary>
        public string BeginFirmwareChange(string itemUri, bool stopTasksAutomatically, int imageLengthInBytes = 0)
        {
            CheckDisposed();
            try
            {
                return _framework.BeginFirmwareChange(itemUri, stopTasksAutomatically ? 1 : 0,
                    (uint)imageLengthInBytes);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }

        /// <summary>
        /// Reads the whole stream into memory before sending it. The buffer is sized from
        /// image.Length, so the stream must support Length. The loop keeps reading because Read may
        /// return fewer bytes than requested, and it stops when the buffer is full or Read returns
        /// 0.
        /// </summary>
        public void UpdateFirmwareImageAsync(string itemUri, string firmwareRequestToken, bool alwaysOverwrite,
            string imageName, Stream image)
        {
            CheckDisposed();
            byte[] buffer = new byte[image.Length];
            int offset = 0;
            int read;
            while (offset < buffer.Length && (read = image.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }

            UpdateFirmwareImageAsyncInternal(itemUri, firmwareRequestToken, alwaysOverwrite, imageName, buffer);
        }

        /// <summary>
        /// Hands the buffer to the framework through BinaryImage, which exposes only a pointer and
        /// a length.
        /// </summary>
        unsafe void UpdateFirmwareImageAsyncInternal(string itemUri, string firmwareRequestToken, bool alwaysOverwrite,
            string imageName, byte[] imageBuffer)
        {
            CheckDisposed();
            try
            {
                // The pointer is valid only inside this fixed block, so the native call must be
                // done with the image before it returns.
                fixed (byte* pointer = &imageBuffer[0])
                {
                    BinaryImage binaryImage = new BinaryImage(pointer, (UInt32)imageBuffer.Length);

                    _framework.UpdateFirmwareImageAsync(itemUri, firmwareRequestToken, alwaysOverwrite ? 1 : 0, imageName,
                        binaryImage);
                }
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }


        /// <summary>
        /// Requests a firmware change by version string instead of by image.
        /// </summary>
        public void UpdateFirmwareVersionAsync(string itemUri, string firmwareRequestToken, bool alwaysOverwrite,
            string firmwareVersion)
        {
            CheckDisposed();
            try
            {
                _framework.UpdateFirmwareVersionAsync(itemUri, firmwareRequestToken, alwaysOverwrite ? 1 : 0,
                    firmwareVersion);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }

        /// <summary>
        /// Asks the framework to erase the item's firmware under the given token.
        /// </summary>
        public void EraseFirmwareAsync(string itemUri, string firmwareRequestToken)
        {
            CheckDisposed();
            try
            {
                _framework.EraseFirmwareAsync(itemUri, firmwareRequestToken);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }

        /// <summary>
        /// Polls firmware progress. The COM status is cast to FirmwareStatus, so the two enums must
        /// keep matching values; the detail text is the framework's return value.
        /// </summary>
        public FirmwareStatus CheckFirmwareStatus(string itemUri, out int percentComplete, out string detailedResult)
        {
            CheckDisposed();
            try
            {
                mxSysFirmwareUpdateStatus status;
                detailedResult = _framework.CheckFirmwareStatus(itemUri, out status, out percentComplete);
                return (FirmwareStatus)status;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
        }
        
        
        /// <summary>
        /// Converts the managed bag to XML through a temporary framework bag, which is released in
        /// finally.
        /// </summary>
        public string SerializePropertyBag(PropertyBag bag)
        {
            CheckDisposed();
            ImxSysPropertyBag ourBag = null;
            try
            {
                ourBag = _framework.CreateFilterBag();
                bag.CopyTo(ourBag, true); 
                return _framework.SerializePropertyBag(ourBag,
                    mxSysBagSerializationType.mxSysBagSerialization_Xml);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref ourBag);
            }
        }
        
        /// <summary>
        /// Parses XML into a framework bag and copies it into a new managed bag.
        /// </summary>
        public PropertyBag DeserializePropertyBag(string xml)
        {
            CheckDisposed();
            ImxSysPropertyBag ourBag = null;
            try
            {
                ourBag = _framework.DeserializePropertyBagFromXml(xml);
                var converted = new PropertyBag();
                converted.CopyFrom(ourBag, true);

                return converted;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref ourBag);
            }
        }

        /// <summary>
        /// Serializes, as XML, the first expert returned for the target URI followed by /expert.
        /// </summary>
        public string SerializeSystemExpert(string expert)
        {
            CheckDisposed();
            ImxSysEnumExpertInfo expertEnum = null;
            ImxSysExpertInfo expertInfo = null;
            try
            {
                string expertUri = TargetUri + "/" + expert;
                expertEnum = _framework.EnumSystemExperts(expertUri);
                if (expertEnum.Next(1, out expertInfo) != 1)
                {
                    // This exception is not a COMException, so it passes the catch below and
                    // reaches the caller unchanged.
                    throw new SysApiException(SysApiException.E_SYSAPI_URI_EXPERT_NOT_EXIST);
                }
                return _framework.SerializeExpertInfoXml(expertInfo);
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref expertEnum);
                ReleaseComObject(ref expertInfo);
            }
        }

        /// <summary>
        /// Rebuilds expert details from XML, reading the same four values as EnumSystemExperts.
        /// </summary>
        public ExpertInfo DeserializeSystemExpert(string xml)
        {
            CheckDisposed();
            ImxSysExpertInfo expert = null;
            try
            {
                expert = _framework.DeserializeExpertInfoFromXml(xml);
                var converted = new ExpertInfo
                    {
                        ProductID = expert.GetProductID(), ProductDisplayName = expert.GetProductDisplayName(),
                        ProductVersion = expert.GetProductVersion(), ProgrammaticName = expert.GetProgrammaticName()
                    };
                return converted;
            }
            catch (COMException ex)
            {
                throw SysApiException.FromHResult(ex.ErrorCode);
            }
            finally
            {
                ReleaseComObject(ref expert);
            }
        }

        /// <summary>
        /// COM-visible callback object handed to the framework; it turns each notification into a
        /// managed event on its owner.
        /// </summary>
        [ComVisible(true)]
        private class InternalNotificationHandler : ImxSysNotificationHandler
        {
            private SysFramework _owner;

            public InternalNotificationHandler(SysFramework owner)
            {
                _owner = owner;
            }
            /// <summary>
            /// Drains the URI list first, then dispatches by reason and ignores reasons not listed;
            /// the list is released once the notification has been handled.
            /// </summary>
            public void NotifySysapiEvent(IntPtr userContext, mxSysNotifyEventType reason, ImxSysEnumStringList itemURIs)
            {

                var uris = new List<string>();
                string currentUri = null;
                while (itemURIs.Next(1, out currentUri) == 1)
                {
                    uris.Add(currentUri);
                }
                switch (reason)
                {
                    case mxSysNotifyEventType.mxSysNotify_MustReregister:
                        // Note: this must be a work item on the thread pool! We may actually be on the STA thread
                        // that created the framework, so the registration is re-run on another thread.
                        ThreadPool.QueueUserWorkItem(unused =>
                        {
                            // Unregistering and then registering replaces the callback with a
                            // fresh forwarder.
                            _owner.UnregisterNotificationHandler();
                            _owner.RegisterNotificationHandler();
                        });
                        break;
                    case mxSysNotifyEventType.mxSysNotify_PlugPlayAdd:
                        _owner.OnItemAdded(uris.ToArray());
                        break;
                    case mxSysNotifyEventType.mxSysNotify_PlugPlayRemove:
                        _owner.OnItemRemoved(uris.ToArray());
                        break;
                    case mxSysNotifyEventType.mxSysNotify_PropertyChange:
                        _owner.OnItemPropertiesChanged(uris.ToArray());
                        break;
                }
                ReleaseComObject(ref itemURIs);
            }
        }
        /// <summary>
        /// Private backing events; the public accessors below wrap them so that framework
        /// registration follows the subscriber count.
        /// </summary>
        event EventHandler<SystemEventArgs> _itemAddedEvent;
        event EventHandler<SystemEventArgs> _itemRemovedEvent;
        event EventHandler<SystemEventArgs> _itemPropertiesChangedEvent;

        /// <summary>
        /// Emptiness is checked before adding, so only the first subscriber across all three events
        /// registers the callback; removing the last subscriber across all three unregisters it.
        /// </summary>
        public event EventHandler<SystemEventArgs> ItemAdded
        {
            add {
                bool wasEmpty = AllHandlersAreEmpty;
                _itemAddedEvent += value;
                if (wasEmpty)
                {
                    RegisterNotificationHandler();
                }
            }
            remove {
                _itemAddedEvent -= value;
                if (AllHandlersAreEmpty)
                {
                    UnregisterNotificationHandler();
                }
            }
        }

        /// <summary>
        /// Follows the same registration rule as ItemAdded and shares its single callback.
        /// </summary>
        public event EventHandler<SystemEventArgs> ItemRemoved
        {
            add {
                bool wasEmpty = AllHandlersAreEmpty;
                _itemRemovedEvent += value;
                if (wasEmpty)
                {
                    RegisterNotificationHandler();
                }
            }
            remove {
                _itemRemovedEvent -= value;
                if (AllHandlersAreEmpty)
                {
                    UnregisterNotificationHandler();
                }
            }
        }

        /// <summary>
        /// Follows the same registration rule as ItemAdded and shares its single callback.
        /// </summary>
        public event EventHandler<SystemEventArgs> ItemPropertiesChanged
        {
            add {
                bool wasEmpty = AllHandlersAreEmpty;
                _itemPropertiesChangedEvent += value;
                if (wasEmpty)
                {
                    RegisterNotificationHandler();
                }
            }
            remove {
                _itemPropertiesChangedEvent -= value;
                if (AllHandlersAreEmpty)
                {
                    UnregisterNotificationHandler();
                }
            }
        }

        /// <summary>
        /// True when none of the three events has a subscriber.
        /// </summary>
        private bool AllHandlersAreEmpty
        {
            get {
                return (_itemAddedEvent == null && _itemRemovedEvent == null && _itemPropertiesChangedEvent == null);
            }
        }

        /// <summary>
        /// Creates a new forwarder for each registration and swallows failures, so a refused
        /// registration, or a disposed instance with a null framework, simply delivers no events.
        /// </summary>
        private void RegisterNotificationHandler()
        {
            // Register with notification with Framework
            InternalNotificationHandler notificationForwarder = new InternalNotificationHandler(this);
            try
            {
                _framework.RegisterNotificationCallback(_targetUri, notificationForwarder, IntPtr.Zero);
            }
            catch
            { }
        }

        private void UnregisterNotificationHandler()
        {
            try
            {
                // Passing null as the callback clears the registration; errors are ignored, so
                // Dispose and event removal never throw from here.
                _framework.RegisterNotificationCallback(_targetUri, null, IntPtr.Zero);
            }
            catch
            { }
        }
        private void OnItemAdded(string[] uris)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot leave a null delegate to invoke.
            var handler = _itemAddedEvent;
            if (handler != null)
            {
                handler(this, new SystemEventArgs(uris));
            }
        }

        private void OnItemRemoved(string[] uris)
        {
            var handler = _itemRemovedEvent;
            if (handler != null)
            {
                handler(this, new SystemEventArgs(uris));
            }
        }

        private void OnItemPropertiesChanged(string[] uris)
        {
            var handler = _itemPropertiesChangedEvent;
            if (handler != null)
            {
                handler(this, new SystemEventArgs(uris));
            }
        }

        /// <summary>
        /// Releases the runtime wrapper's reference and nulls the caller's variable through ref, so
        /// a later release of the same variable, as in the finally blocks, does nothing.
        /// </summary>
        internal static void ReleaseComObject<T>(ref T comObject) where T : class
        {
            if (comObject != null)
            {
                Marshal.ReleaseComObject(comObject);
                comObject = default(T);
            }
        }

        /// <summary>
        /// COM-visible view of a buffer that reports its address and length. It neither owns nor
        /// pins the memory, so it is valid only while the caller's fixed block holds.
        /// </summary>
        [ComVisible(true)]
        struct BinaryImage : ImxSysBinaryImage
        {
            unsafe readonly byte* _pinnedData;
            readonly UInt32 _length;

            public unsafe BinaryImage(byte* pinnedData, UInt32 length)
            {
                _pinnedData = pinnedData;
                _length = length;
            }
            
            public uint GetSizeInBytes()
            {
                return _length;
            }

            public unsafe IntPtr GetImagePointer()
            {
                return new IntPtr(_pinnedData);
            }
        }
    }
}
