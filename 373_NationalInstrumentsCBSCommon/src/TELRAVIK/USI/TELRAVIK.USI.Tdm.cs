/*
 * Wraps a native data storage interface called through Api so that callers work with integer keys
 * instead of raw pointers. Each native handle the class keeps is registered in keys_ under a
 * rising key, looked up again through GetInstance_, and released together by Close. A session
 * first obtains a cached environment; Open then connects a file store and returns keys for the
 * store and its root element. When no store type is given, Open picks one from the file extension.
 * From those keys callers create channel groups, channels and bulks, write or append arrays, read
 * and write element properties, read channel values as managed arrays and commit the store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace TELRAVIK.USI
{
    /// <summary>
    /// Owns the native library session for its lifetime: the constructor initialises the library
    /// and the finalizer closes handles and cleans it up, while Dispose only releases handles.
    /// </summary>
    class Tdm : System.IDisposable
    {
        /// <summary>
        /// Maps each key handed to callers to the native pointer it stands for; Close releases
        /// every pointer listed here.
        /// </summary>
        private Dictionary<int, System.IntPtr> keys_;
        /// <summary>
        /// Last key issued; keys start at 1, so 0 is free to mean "no element" in store, container
        /// and environment checks.
        /// </summary>
        private int nextKey_;
        /// <summary>
        /// Set only at the very end of a successful Open and cleared by Close; a second Open while
        /// it is set throws.
        /// </summary>
        private bool alreadyOpen_;
        /// <summary>
        /// Passed to the native environment request the first time GetEnvironment_ runs.
        /// </summary>
        private uint clientId_;
        /// <summary>
        /// Key of the cached environment, or 0 while none has been obtained; Close resets it so the
        /// next request builds a new environment.
        /// </summary>
        private int environment_ = 0;
        /// <summary>
        /// Text appended unchanged to every connect string built by EnvironmentConnectFileNT_;
        /// empty unless the two-argument constructor is used.
        /// </summary>
        private string additionalStoreParam_ = string.Empty;

        public Tdm(uint clientId)
        {
            // The native library is initialised once per instance here and torn down only in the
            // finalizer.
            Api.usiInit();
            alreadyOpen_ = false;
            nextKey_ = 0;
            keys_ = new Dictionary<int, System.IntPtr>();
            clientId_ = clientId;
        }

        /// <summary>
        /// Same as the single-argument constructor, but also records extra connect-string text for
        /// every later Open.
        /// </summary>
        public Tdm(uint clientId, string additionalStoreParam) : this(clientId)
        {
            additionalStoreParam_ = additionalStoreParam;
        }

        /// <summary>
        /// Runs Close before usiCleanup so that every registered handle is released while the
        /// library is still initialised.
        /// </summary>
        ~Tdm()
        {
            Close();
            Api.usiCleanup();
        }

        /// <summary>
        /// Releases handles only; the library cleanup stays with the finalizer.
        /// </summary>
        public virtual void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Releases every registered handle, including the environment, whether or not a file is
        /// open.
        /// </summary>
        public void Close()
        {
            // Also runs when only keys exist without an open file, for example the environment key
            // registered by GetDataPlugins.
            if(alreadyOpen_ || keys_.Count > 0)
            {
                // close all opened elements
                foreach(KeyValuePair<int, System.IntPtr> entry in keys_)
                {
                    // Each registered pointer is released exactly once here, because the
                    // dictionary is cleared right after the loop.
                    Api.usiRelease(entry.Value);
                }
                keys_.Clear();
                // Resetting the cache key matters: the environment pointer was just released, so a
                // later GetEnvironment_ must request a new one.
                environment_ = 0;
                alreadyOpen_ = false;
            }
        }

        /// <summary>
        /// Exposes the key table itself; replacing it through the setter changes which handles
        /// Close will release.
        /// </summary>
        internal Dictionary<int, System.IntPtr> Keys
        {
            get { return keys_; }
            set { keys_ = value; }
        }

        #region private methods
        /// <summary>
        /// Registers a native pointer and returns its key; keys only grow and are never reused
        /// within an instance, even after Close.
        /// </summary>
        private int GetKey_(System.IntPtr element)
        {
            nextKey_++;
            keys_.Add(nextKey_, element);
            return nextKey_;
        }

        /// <summary>
        /// Turns a caller key back into its pointer; a key that was never issued, or was dropped by
        /// Close, throws instead of returning a zero pointer.
        /// </summary>
        private System.IntPtr GetInstance_(int key)
        {
            System.IntPtr retVal = System.IntPtr.Zero;
            bool res = keys_.TryGetValue(key, out retVal);
            if(false == res)
            {
                throw new System.ApplicationException("Key is no longer valid!");
            }
            return retVal;
        }

        /// <summary>
        /// Copies size elements of an unmanaged array into a new T[] by marshalling each one at
        /// base + k * SizeOf(T); for double and k = 3 the element is read at byte offset 24.
        /// </summary>
        private static void ArrayToObject_<T>(System.IntPtr arrray, uint size, ref object target)
        {
            T[] data = new T[0];
            System.Array.Resize(ref data, (int)size);
            for(uint k = 0; k < size; k++)
            {
                T datak = (T)System.Runtime.InteropServices.Marshal.PtrToStructure(new System.IntPtr(arrray.ToInt64() + k * System.Runtime.InteropServices.Marshal.SizeOf(typeof(T))), typeof(T));
                data[k] = datak;
            }
            target = data;
        }

        // make a string out of an 'unmanaged' UniString (c-type)
        private string StringCStrW_(System.IntPtr usString, ref tUsiStatus stat)
        {
            // Converts a native string object to a managed string, requiring both the object and
            // its wide character buffer to be non-zero before the structure is marshalled.
            if(System.IntPtr.Zero == usString)
            {
                throw new System.ApplicationException("USI: 0 pointer instead of string object!");
            }
            System.IntPtr data = Api.usiStringCStrW(usString, ref stat);
            if(System.IntPtr.Zero == data)
            {
                throw new System.ApplicationException("USI: String has no string pointer!");
            }
            tUsiString usiStr = (tUsiString)Marshal.PtrToStructure(usString, typeof(tUsiString));
            return usiStr.begin;
        }

        /// <summary>
        /// Converts a native container into a managed value: one element gives a boxed scalar, more
        /// than one gives an array of the matching element type. When isTimeVal is set, string
        /// values are treated as formatted times and parsed by GetTime_ into DateTime or TimeSpan
        /// objects. A container of size 0 leaves target unchanged, so callers receive whatever
        /// object they passed in.
        /// </summary>
        private void CopyContainerToObject_(System.IntPtr src, bool isTimeVal, ref object target)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            uint byteSize = Api.usiContainerSize(src, ref stat);
            // A container size of 1 is treated as a scalar; for example, a single Int32 value
            // becomes a boxed int rather than an int[1].
            if(1 == byteSize)
            {
                // scalar
                tUsiType type = Api.usiContainerGetType(src, ref stat);
                switch(type)
                {
                    case tUsiType.eInt8Usi:
                        target = Api.usiContainerGetScalarInt8(src, ref stat);
                        break;
                    case tUsiType.eInt16Usi:
                        target = Api.usiContainerGetScalarInt16(src, ref stat);
                        break;
                    case tUsiType.eInt32Usi:
                        target = Api.usiContainerGetScalarInt32(src, ref stat);
                        break;
                    case tUsiType.eInt64Usi:
                        target = Api.usiContainerGetScalarInt64(src, ref stat);
                        break;
                    case tUsiType.eUInt8Usi:
                        target = Api.usiContainerGetScalarUInt8(src, ref stat);
                        break;
                    case tUsiType.eUInt16Usi:
                        target = Api.usiContainerGetScalarUInt16(src, ref stat);
                        break;
                    case tUsiType.eUInt32Usi:
                        target = Api.usiContainerGetScalarUInt32(src, ref stat);
                        break;
                    case tUsiType.eUInt64Usi:
                        target = Api.usiContainerGetScalarUInt64(src, ref stat);
                        break;
                    case tUsiType.eFloat32Usi:
                        target = Api.usiContainerGetScalarFloat32(src, ref stat);
                        break;
                    case tUsiType.eFloat64Usi:
                        target = Api.usiContainerGetScalarFloat64(src, ref stat);
                        break;
                    // Plain and wide strings share one branch; the native string is freed only
                    // after its text has been copied into a managed string.
                    case tUsiType.eStringUsi:
                    case tUsiType.eUnicodeStringUsi:
                        {
                            IntPtr usiString = Api.usiContainerGetScalarString(src, ref stat);
                            target = (false == isTimeVal) ? StringCStrW_(usiString, ref stat) : GetTime_(StringCStrW_(usiString, ref stat));
                            Api.usiStringFree(usiString, ref stat);
                        }
                        break;
                    // Native time values are first switched to string form, so they reach GetTime_
                    // as text laid out in the time format set on the environment.
                    case tUsiType.eTimeUsi:
                        {
                            Api.usiContainerChangeType(src, tUsiType.eStringUsi, ref stat);
                            IntPtr usiString = Api.usiContainerGetScalarString(src, ref stat);
                            target = GetTime_(StringCStrW_(usiString, ref stat));
                            Api.usiStringFree(usiString, ref stat);
                        }
                        break;
                }
            }
            // Vectors map to typed managed arrays; for example a Float64 container of size 3
            // becomes a double[3] filled element by element by ArrayToObject_.
            if(byteSize > 1)
            {
                // vector
                tUsiType type = Api.usiContainerGetType(src, ref stat);
                switch(type)
                {
                    case tUsiType.eInt8Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayInt8(src, ref stat);
                            ArrayToObject_<sbyte>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eInt16Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayInt16(src, ref stat);
                            ArrayToObject_<Int16>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eInt32Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayInt32(src, ref stat);
                            ArrayToObject_<Int32>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eInt64Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayInt64(src, ref stat);
                            ArrayToObject_<Int64>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eUInt8Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayUInt8(src, ref stat);
                            ArrayToObject_<byte>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eUInt16Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayUInt16(src, ref stat);
                            ArrayToObject_<UInt16>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eUInt32Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayUInt32(src, ref stat);
                            ArrayToObject_<UInt32>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eUInt64Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayUInt64(src, ref stat);
                            ArrayToObject_<UInt64>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eFloat32Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayFloat32(src, ref stat);
                            ArrayToObject_<float>(data, byteSize, ref target);
                        }
                        break;
                    case tUsiType.eFloat64Usi:
                        {
                            IntPtr data = Api.usiContainerGetArrayFloat64(src, ref stat);
                            ArrayToObject_<double>(data, byteSize, ref target);
                        }
                        break;
                    // Time vectors come back as object[] rather than DateTime[], because GetTime_
                    // may return a TimeSpan for any element whose year part is zero.
                    case tUsiType.eTimeUsi:
                        {
                            Api.usiContainerChangeType(src, tUsiType.eStringUsi, ref stat);
                            object[] data = new object[0];
                            System.Array.Resize(ref data, (int)byteSize);
                            for(uint i = 0; i < byteSize; i++)
                            {
                                System.IntPtr tmp = Api.usiContainerGetStringByIndex(src, i, ref stat);
                                data[i] = GetTime_(StringCStrW_(tmp, ref stat));
                            }
                            target = data;
                        }
                        break;
                    // Strings flagged as times are parsed one by one into object[]; all other
                    // string vectors become string[].
                    case tUsiType.eStringUsi:
                    case tUsiType.eUnicodeStringUsi:
                        if(false == isTimeVal)
                        {
                            string[] data = new string[0];
                            System.Array.Resize(ref data, (int)byteSize);
                            for(uint i = 0; i < byteSize; i++)
                            {
                                System.IntPtr tmp = Api.usiContainerGetStringByIndex(src, i, ref stat);
                                data[i] = StringCStrW_(tmp, ref stat);
                            }
                            target = data;
                        }
                        else
                        {
                            object[] data = new object[0];
                            System.Array.Resize(ref data, (int)byteSize);
                            for(uint i = 0; i < byteSize; i++)
                            {
                                System.IntPtr tmp = Api.usiContainerGetStringByIndex(src, i, ref stat);
                                data[i] = GetTime_(StringCStrW_(tmp, ref stat));
                            }
                            target = data;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Parses a fixed-position time string matching the format set in GetEnvironment_: four
        /// year digits, then two digits each for month, day, hour, minute and second, then three
        /// millisecond digits, 17 characters in all. Fields past the end of a shorter string keep
        /// their defaults (month and day 1, others 0).
        /// </summary>
        private object GetTime_(string src)
        {
            int len = src.Length;
            int year = 0;
            int month = 1;
            int day = 1;
            int hour = 0;
            int minute = 0;
            int second = 0;
            int millisecond = 0;
            // Each field is read only if the string is long enough to hold it; a 14-character
            // string, for example, yields a value with 0 milliseconds.
            if(len >= 4)
            {
                year = int.Parse(src.Substring(0, 4));
            }
            if(len >= 6)
            {
                month = int.Parse(src.Substring(4, 2));
            }
            if(len >= 8)
            {
                day = int.Parse(src.Substring(6, 2));
            }
            if(len >= 10)
            {
                hour = int.Parse(src.Substring(8, 2));
            }
            if(len >= 12)
            {
                minute = int.Parse(src.Substring(10, 2));
            }
            if(len >= 14)
            {
                second = int.Parse(src.Substring(12, 2));
            }
            if(len >= 17)
            {
                millisecond = int.Parse(src.Substring(14, 3));
            }
            // A zero year marks a duration rather than a point in time; "00000000123045678" gives
            // a TimeSpan of 12 hours, 30 minutes, 45 seconds and 678 milliseconds.
            if(0 == year)
            {
                return new System.TimeSpan(0, hour, minute, second, millisecond);
            }
            else
            {
                // Any non-zero year produces a local DateTime; out-of-range fields make the
                // constructor throw.
                return new System.DateTime(year, month, day, hour, minute, second, millisecond, System.DateTimeKind.Local);
            }
        }

        /// <summary>
        /// Returns the cached environment key, creating the environment on the first call and
        /// registering its pointer so that Close will release it.
        /// </summary>
        private int GetEnvironment_()
        {
            if(0 != environment_)
            {
                return environment_;
            }
            int env = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            // The native client name string is freed right after the request, because the
            // environment call only needs it for the duration of the call.
            System.IntPtr clientName = Api.usiStringCreateW(".net Interface", ref stat);
            System.IntPtr environmentPtr = Api.usiGetEnvironment(clientId_, clientName, 6553600u, ref stat);
            Api.usiStringFree(clientName, ref stat);
            if(System.IntPtr.Zero != environmentPtr)
            {
                env = GetKey_(environmentPtr);
                // The environment's time format is set to the 17-character layout that GetTime_
                // parses by position; changing one without the other breaks every time conversion.
                System.IntPtr timeFormat = Api.usiStringCreateW("YYYYMMDDhhmmssfff", ref stat);
                System.IntPtr timeFormatContainer = Api.usiCreateContainer(ref stat);
                Api.usiContainerSetScalarString(timeFormatContainer, timeFormat, ref stat);
                Api.usiStringFree(timeFormat, ref stat);
                System.IntPtr paraName = Api.usiStringCreateW("usiFormatStringTime", ref stat);
                Api.usiEnvironmentSetParameter(environmentPtr, paraName, timeFormatContainer, ref stat);
                Api.usiStringFree(paraName, ref stat);
                // The temporary container that held the format is released, since the environment
                // only needed it while the parameter was being set.
                Api.usiRelease(timeFormatContainer);
            }
            // Both a failed status and a null pointer count as failure; on success the key is
            // cached so that later calls skip the native request.
            if(tUsiStatus.eUSI_SUCCESS != stat || System.IntPtr.Zero == environmentPtr)
            {
                throw new System.ApplicationException("USI: Unable to get environment!");
            }
            environment_ = env;
            return env;
        }

        /// <summary>
        /// Connects one file store with a given store type and returns its key, or 0 when the
        /// connection fails, so that Open can move on to the next candidate type instead of
        /// throwing.
        /// </summary>
        private int EnvironmentConnectFileNT_(int environment, string filename, string storeType, tUsiOpenMode openmode)
        {
            int env = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr handle = GetInstance_(environment);
            System.IntPtr storeName = Api.usiStringCreateW(string.Empty, ref stat);
            System.IntPtr datastore = Api.usiStringCreateW(storeType, ref stat);
            // The connect string is assembled in a fixed order: a model element only for
            // create-or-replace, then the filename element with readonly='yes' only in read-only
            // mode, then the native data type flag. additionalStoreParam_ is appended as given.
            // The filename is inserted with its markup characters escaped.
            System.IntPtr connectString = Api.usiStringCreateW((openmode == tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE ? "<model>http://www.ni.com/DataModels/USI/TDM/1_0</model>" : string.Empty) + $"<filename { ((openmode == tUsiOpenMode.eUSI_OPENMODE_READONLY) ? "readonly='yes'" : string.Empty) }>{ System.Security.SecurityElement.Escape(filename) }</filename><nativedatatype>true</nativedatatype>" + additionalStoreParam_, ref stat);
            // The three temporary strings are freed whatever the result, and only a non-null store
            // pointer is registered.
            System.IntPtr storePtr = Api.usiEnvironmentConnectParameter(handle, storeName, datastore, connectString, System.IntPtr.Zero, ref stat);
            Api.usiStringFree(connectString, ref stat);
            Api.usiStringFree(datastore, ref stat);
            Api.usiStringFree(storeName, ref stat);
            if(System.IntPtr.Zero != storePtr)
            {
                env = GetKey_(storePtr);
            }
            return env;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Lists the store types the configuration store reports as import-capable plugins,
        /// together with their names, descriptions and file extensions. Uses the shared
        /// environment, connects the configuration store by name and releases it before returning.
        /// </summary>
        public DataPlugin[] GetDataPlugins()
        {
            DataPlugin[] result = new DataPlugin[0];
            int env = GetEnvironment_();
            System.IntPtr handle = GetInstance_(env);
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr storeName = Api.usiStringCreateW("ni.usi.config.datastore", ref stat);
            System.IntPtr store = Api.usiEnvironmentConnectStoreName(handle, storeName, System.IntPtr.Zero, ref stat);
            Api.usiStringFree(storeName, ref stat);

            // Opening the configuration store is the one failure that throws here; an empty or
            // missing type list just yields an empty array.
            if(tUsiStatus.eUSI_SUCCESS != stat || System.IntPtr.Zero == store)
            {
                throw new System.ApplicationException("Usi: Unable to open config!");
            }
            // query string
            System.IntPtr path = Api.usiStringCreateW(@"/##data_store_manager.storetypes(system=0 model='TDM_1_0' importsupported=1 filefilters.extension='*')", ref stat);
            System.IntPtr list = Api.usiNodeGetInstList(store, path, ref stat);
            Api.usiStringFree(path, ref stat);
            if(System.IntPtr.Zero != list)
            {
                uint size = Api.usiInstListSize(list, ref stat);
                // The result is sized up front from the list size, so an entry whose native
                // element comes back null keeps its default field values.
                System.Array.Resize(ref result, (int)size);
                for(uint i = 0; i < size; i++)
                {
                    System.IntPtr elem = Api.usiInstListGetAt(list, i, ref stat);
                    if(System.IntPtr.Zero != elem)
                    {
                        // name
                        System.IntPtr nameString = Api.usiStringCreateW("name", ref stat);
                        System.IntPtr name = Api.usiNodeGetScalarString(elem, nameString, ref stat);
                        Api.usiStringFree(nameString, ref stat);
                        if(System.IntPtr.Zero != name)
                        {
                            result[i].name = StringCStrW_(name, ref stat);
                            Api.usiStringFree(name, ref stat);
                        }
                        // description
                        System.IntPtr descriptionString = Api.usiStringCreateW("description", ref stat);
                        System.IntPtr description = Api.usiNodeGetScalarString(elem, descriptionString, ref stat);
                        Api.usiStringFree(descriptionString, ref stat);
                        if(System.IntPtr.Zero != description)
                        {
                            result[i].description = StringCStrW_(description, ref stat);
                            Api.usiStringFree(description, ref stat);
                        }
                        // extensions
                        result[i].extensions = new List<string>();
                        // Extensions are read from the filter extensions into a fresh list for each
                        // plugin, so a plugin without filters gets an empty list.
                        System.IntPtr extensionsString = Api.usiStringCreateW("filefilters.extension", ref stat);
                        System.IntPtr extensions = Api.usiNodeGetValue(elem, extensionsString, ref stat);
                        Api.usiStringFree(extensionsString, ref stat);
                        if(System.IntPtr.Zero != extensions)
                        {
                            uint citems = Api.usiContainerSize(extensions, ref stat);
                            for(uint j = 0; j < citems; j++)
                            {
                                System.IntPtr str = Api.usiContainerGetStringByIndex(extensions, j, ref stat);
                                result[i].extensions.Add(StringCStrW_(str, ref stat));
                            }
                            Api.usiRelease(extensions);
                        }
                        // Each plugin element is released once its fields have been copied, and
                        // the list and store are released after the loop.
                        Api.usiRelease(elem);
                    }
                }
                Api.usiRelease(list);
            }
            Api.usiRelease(store);
            return result;
        }

        /// <summary>
        /// Finds the store type names registered for a file's extension, using the same
        /// configuration store query as GetDataPlugins but with a match on the extension. The
        /// leading dot is stripped first, so "run.abc" is queried as "abc". A file without an
        /// extension returns an empty array without touching the environment.
        /// </summary>
        private string[] GetPluginTypes_(string filename)
        {
            string[] result = new string[0];
            string ext = Path.GetExtension(filename);
            if(ext.Length > 0 && '.' == ext[0])
            {
                ext = ext.Substring(1);
            }
            if(0 == ext.Length)
            {
                return result;
            }
            int env = GetEnvironment_();
            System.IntPtr handle = GetInstance_(env);
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr storeName = Api.usiStringCreateW("ni.usi.config.datastore", ref stat);
            System.IntPtr store = Api.usiEnvironmentConnectStoreName(handle, storeName, System.IntPtr.Zero, ref stat);
            Api.usiStringFree(storeName, ref stat);
            if(tUsiStatus.eUSI_SUCCESS != stat || System.IntPtr.Zero == store)
            {
                throw new System.ApplicationException("Usi: Unable to open config!");
            }
            // query string
            System.IntPtr path = Api.usiStringCreateW(@"/##data_store_manager.storetypes(system=0 model='TDM_1_0' importsupported=1 filefilters.extension@='" + ext + "').name", ref stat);
            System.IntPtr list = Api.usiNodeGetValue(store, path, ref stat);
            Api.usiStringFree(path, ref stat);
            if(System.IntPtr.Zero != list)
            {
                // The result stays empty when the query matches no plugin, which Open reports as
                // no plugin registered for the extension.
                uint count = Api.usiContainerSize(list, ref stat);
                if(count > 0)
                {
                    System.Array.Resize(ref result, (int)count);
                    for(uint i = 0; i < count; i++)
                    {
                        System.IntPtr entry = Api.usiContainerGetStringByIndex(list, i, ref stat);
                        result[i] = StringCStrW_(entry, ref stat);
                    }
                }
                Api.usiRelease(list);
            }
            Api.usiRelease(store);
            return result;
        }

        /// <summary>
        /// Opens a file whose store type is inferred from its extension. Candidate types are tried
        /// in the order the configuration returns them, and the first that connects wins and is
        /// reported in storeType. If Open throws after connecting, any keys it registered stay in
        /// keys_ until Close.
        /// </summary>
        public void Open(string filename, out string storeType, tUsiOpenMode openmode, out int store, out int root)
        {
            storeType = string.Empty;
            if(alreadyOpen_)
            {
                throw new System.ApplicationException("Usi: Already opened!");
            }
            int env = GetEnvironment_();
            string[] valStoreTypes = GetPluginTypes_(filename);
            if(0 == valStoreTypes.Length)
            {
                throw new System.ApplicationException("Usi: No plugin registered for file extension!");
            }
            store = 0;
            foreach(string type in valStoreTypes)
            {
                // A failed connection returns 0 rather than throwing, so the loop can continue
                // with the next type.
                store = EnvironmentConnectFileNT_(env, filename, type, openmode);
                if(0 != store)
                {
                    storeType = type;
                    break;
                }
            }
            if(0 == store)
            {
                throw new System.ApplicationException("Usi: Unable to open store!");
            }
            // A create-or-replace store starts empty, so its root element must exist before the
            // root path lookup below can succeed.
            if(openmode == tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
            {
                // create root
                CreateElement_(store, "tdm_root");
            }
            // get root element
            root = ElementGetRelation_(store, @"/##tdm_root");
            // Set only after the root lookup succeeds, so an Open that throws leaves the instance
            // able to try again.
            alreadyOpen_ = true;
        }

        /// <summary>
        /// Opens a file with an explicit store type, with no extension lookup; otherwise it follows
        /// the same root creation and lookup steps as the other overload.
        /// </summary>
        public void Open(string filename, string storeType, tUsiOpenMode openmode, out int store, out int root)
        {
            if(alreadyOpen_)
            {
                throw new System.ApplicationException("Already opened!");
            }
            int env = GetEnvironment_();
            store = EnvironmentConnectFileNT_(env, filename, storeType, openmode);
            if(0 == store)
            {
                throw new System.ApplicationException("Usi: Unable to open store!");
            }
            if(openmode == tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
            {
                // create root
                CreateElement_(store, "tdm_root");
            }
            // get root element
            root = ElementGetRelation_(store, @"/##tdm_root");
            alreadyOpen_ = true;
        }

        /// <summary>
        /// Creates a top-level instance of the named entity in the store and returns its key; both
        /// a bad status and a null pointer throw.
        /// </summary>
        private int CreateElement_(int store, string elementName)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr storePtr = GetInstance_(store);
            System.IntPtr entityName = Api.usiStringCreateW(elementName, ref stat);
            System.IntPtr elementPtr = Api.usiStoreCreateInstanceByEntityName(storePtr, entityName, ref stat);
            Api.usiStringFree(entityName, ref stat);
            CheckStatusAndPtr_(stat, elementPtr, "Usi: Unable to create element!");

            return GetKey_(elementPtr);
        }

        /// <summary>
        /// Resolves a path from a node to exactly one related element and registers it; failure
        /// throws rather than returning 0.
        /// </summary>
        private int ElementGetRelation_(int node, string path)
        {
            int relationPtr = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr nodePtr = GetInstance_(node);
            System.IntPtr pathPtr = Api.usiStringCreateW(path, ref stat);
            System.IntPtr relationPtrUsi = Api.usiNodeGetInstance(nodePtr, pathPtr, ref stat);
            Api.usiStringFree(pathPtr, ref stat);

            if(System.IntPtr.Zero != relationPtrUsi)
            {
                relationPtr = GetKey_(relationPtrUsi);
            }
            if(tUsiStatus.eUSI_SUCCESS != stat || System.IntPtr.Zero == relationPtrUsi)
            {
                throw new System.ApplicationException("Usi: Unable to get related element!");
            }
            return relationPtr;
        }

        /// <summary>
        /// Resolves a path to a list of related elements and returns a new key for each, in list
        /// order. An empty list yields an empty array, and each call registers fresh keys even for
        /// elements already seen.
        /// </summary>
        public int[] ElementGetRelations(int node, string path)
        {
            int[] relations = new int[0];
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr nodePtr = GetInstance_(node);
            System.IntPtr pathPtr = Api.usiStringCreateW(path, ref stat);
            System.IntPtr relationListPtr = Api.usiNodeGetInstList(nodePtr, pathPtr, ref stat);
            Api.usiStringFree(pathPtr, ref stat);
            if(tUsiStatus.eUSI_SUCCESS != stat || System.IntPtr.Zero == relationListPtr)
            {
                throw new System.ApplicationException("Usi: Unable to get related elements!");
            }
            uint count = Api.usiInstListSize(relationListPtr, ref stat);
            if(0 < count)
            {
                System.Array.Resize(ref relations, (int)count);
            }
            // The status is reset before the loop so that only a failure while reading list
            // entries stops it and causes the throw below.
            stat = tUsiStatus.eUSI_SUCCESS;
            for(uint i = 0; i < count; i++)
            {
                System.IntPtr relationPtr = Api.usiInstListGetAt(relationListPtr, i, ref stat);
                if(tUsiStatus.eUSI_SUCCESS != stat)
                {
                    break;
                }
                relations[i] = GetKey_(relationPtr);
            }

            // The list itself is released before any throw; the element pointers taken from it
            // stay registered under their keys.
            Api.usiRelease(relationListPtr);
            if(tUsiStatus.eUSI_SUCCESS != stat)
            {
                throw new System.ApplicationException("Usi: unable to get instances from list!");
            }
            return relations;
        }

        /// <summary>
        /// Creates a channel group as a child of the root under the "channelgroups" relation, sets
        /// its name and returns keys for both the group and its typed matrix. The matrix key is
        /// what CreateChannel needs.
        /// </summary>
        public void CreateChannelGroup(int root, string channelGroupName, out int channelGroupKey, out int matrixKey)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr rootPtr = GetInstance_(root);
            IntPtr entityName = Api.usiStringCreateW("channelgroups", ref stat);
            IntPtr channelGroupPtr = Api.usiInstanceCreateChild(rootPtr, entityName, ref stat);
            Api.usiStringFree(entityName, ref stat);
            CheckStatusAndPtr_(stat, channelGroupPtr, "Usi: Unable to create channel group!");
            channelGroupKey = GetKey_(channelGroupPtr);
            // name 
            System.IntPtr keyString = Api.usiStringCreateW("name", ref stat);
            System.IntPtr valueTsr4 = Api.usiStringCreateW(channelGroupName, ref stat);
            Api.usiNodeSetScalarString(channelGroupPtr, keyString, valueTsr4, ref stat);
            Api.usiStringFree(valueTsr4, ref stat);
            Api.usiStringFree(keyString, ref stat);

            // The same matrix selector value 2 is used by ChannelGetTypeAndSize and
            // ChannelGetValues to find a channel's bulk again.
            IntPtr matrixPtr = Api.usiInstanceGetTypedMatrix(channelGroupPtr, 2, ref stat);
            CheckStatusAndPtr_(stat, matrixPtr, "Usi: Unable to create channel group matrix!");
            matrixKey = GetKey_(matrixPtr);
            CheckStatus_(stat, "Usi: Unable to set matrix property!");
        }

        /// <summary>
        /// Adds a channel of the given data type to a group's matrix and returns keys for the
        /// channel and its bulk; the bulk key is what SetData, AppendData and SetChannelUnit take.
        /// </summary>
        public void CreateChannel(int matrix, string channelName, tUsiType channelDataType, out int channelKey, out int bulkKey)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr matrixPtr = GetInstance_(matrix);
            IntPtr channelNamePtr = Api.usiStringCreateW(channelName, ref stat);
            IntPtr channelPtr = Api.usiMatrixCreateChannel(matrixPtr, channelNamePtr, channelDataType, ref stat);
            Api.usiStringFree(channelNamePtr, ref stat);
            CheckStatusAndPtr_(stat, channelPtr, "Usi: Unable to create channel!");
            channelKey = GetKey_(channelPtr);
            System.IntPtr pBulk = Api.usiMatrixGetBulk(matrixPtr, channelPtr, ref stat);
            CheckStatusAndPtr_(stat, pBulk, "Usi: Unable to create bulk");
            bulkKey = GetKey_(pBulk);
        }

        /// <summary>
        /// Sets the unit text on a channel's bulk, so it takes the bulk key from CreateChannel, not
        /// the channel key.
        /// </summary>
        public void SetChannelUnit(int channelBulkKey, string channelUnit)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr bulkPtr = GetInstance_(channelBulkKey);
            System.IntPtr unitPtr = Api.usiStringCreateW(channelUnit, ref stat);
            Api.usiBulkSetUnitString(bulkPtr, unitPtr, ref stat);
            Api.usiStringFree(unitPtr, ref stat);
            CheckStatusAndPtr_(stat, bulkPtr, "Usi: Unable to set channel unit");
        }

        /// <summary>
        /// Turns a failed status or a null pointer into an ApplicationException carrying the given
        /// message.
        /// </summary>
        private void CheckStatusAndPtr_(tUsiStatus stat, System.IntPtr ptr, string errMsg)
        {
            if(tUsiStatus.eUSI_SUCCESS != stat || System.IntPtr.Zero == ptr)
            {
                throw new System.ApplicationException(errMsg);
            }
        }

        /// <summary>
        /// Status-only variant, for calls that return no pointer.
        /// </summary>
        private void CheckStatus_(tUsiStatus stat, string errMsg)
        {
            if(tUsiStatus.eUSI_SUCCESS != stat)
            {
                throw new System.ApplicationException(errMsg);
            }
        }

        /// <summary>
        /// Fills a reusable Float64 container with data; data must hold at least one element,
        /// because its first element is passed by reference to the native copy.
        /// </summary>
        private System.IntPtr PrepareContainerForWrite(ref int container, double[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPtr = GetContainerPtr(ref container, tUsiType.eFloat64Usi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayFloat64(containerPtr, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPtr;
        }

        /// <summary>
        /// Int32 variant of the container fill; the same non-empty requirement applies.
        /// </summary>
        private System.IntPtr PrepareContainerForWrite(ref int container, int[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPtr = GetContainerPtr(ref container, tUsiType.eInt32Usi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayInt32(containerPtr, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPtr;
        }

        /// <summary>
        /// Time variant of the container fill, taking raw native time values; the same non-empty
        /// requirement applies.
        /// </summary>
        private System.IntPtr PrepareContainerForWrite(ref int container, tUsiTime[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPtr = GetContainerPtr(ref container, tUsiType.eTimeUsi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayTime(containerPtr, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPtr;
        }

        /// <summary>
        /// Supplies the container to write into: when the caller's key is 0, a new container is
        /// created and its key written back through the ref parameter; otherwise the existing
        /// container is cleared. Callers can therefore pass the same variable on every call to
        /// reuse one container.
        /// </summary>
        private System.IntPtr GetContainerPtr(ref int container, tUsiType dataType, uint dataSize, ref tUsiStatus stat)
        {
            IntPtr containerPtr;
            if(0 == container)
            {
                containerPtr = Api.usiCreateContainer(ref stat);
                CheckStatusAndPtr_(stat, containerPtr, "Usi: Unable to create container!");
                container = GetKey_(containerPtr);
            }
            else
            {
                containerPtr = GetInstance_(container);
                Api.usiContainerClear(containerPtr, ref stat);
            }
            return containerPtr;
        }

        /// <summary>
        /// Replaces the bulk's values with data; the container key is kept by the caller between
        /// calls.
        /// </summary>
        public void SetData(ref int container, int bulk, double[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr containerPtr = PrepareContainerForWrite(ref container, data);
            System.IntPtr bulkPtr = GetInstance_(bulk);
            Api.usiBulkSetValues(bulkPtr, containerPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }

        /// <summary>
        /// Int32 variant that replaces a bulk's values.
        /// </summary>
        public void SetData(ref int container, int bulk, int[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr containerPtr = PrepareContainerForWrite(ref container, data);
            System.IntPtr bulkPtr = GetInstance_(bulk);
            Api.usiBulkSetValues(bulkPtr, containerPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }

        /// <summary>
        /// Time variant that replaces a bulk's values.
        /// </summary>
        public void SetData(ref int container, int bulk, tUsiTime[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr containerPtr = PrepareContainerForWrite(ref container, data);
            System.IntPtr bulkPtr = GetInstance_(bulk);
            Api.usiBulkSetValues(bulkPtr, containerPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }

        /// <summary>
        /// Appends data after the bulk's current end: a bulk holding 100 values gets the new ones
        /// at indexes 100 and up. The size is read again on each call, so repeated appends follow
        /// one another.
        /// </summary>
        public void AppendData(ref int container, int bulk, double[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr containerPtr = PrepareContainerForWrite(ref container, data);
            System.IntPtr bulkPtr = GetInstance_(bulk);
            ulong index = Api.usiBulkSize64(bulkPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to get bulk size!");
            Api.usiBulkSetValuesSubset(bulkPtr, index, containerPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }

        /// <summary>
        /// Int32 variant of the append; it computes the write index the same way from the current
        /// bulk size.
        /// </summary>
        public void AppendData(ref int container, int bulk, int[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr containerPtr = PrepareContainerForWrite(ref container, data);
            System.IntPtr bulkPtr = GetInstance_(bulk);
            ulong index = Api.usiBulkSize64(bulkPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to get bulk size!");
            Api.usiBulkSetValuesSubset(bulkPtr, index, containerPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");

        }

        /// <summary>
        /// Time variant of the append; it computes the write index the same way from the current
        /// bulk size.
        /// </summary>
        public void AppendData(ref int container, int bulk, tUsiTime[] data)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr containerPtr = PrepareContainerForWrite(ref container, data);
            System.IntPtr bulkPtr = GetInstance_(bulk);
            ulong index = Api.usiBulkSize64(bulkPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to get bulk size!");
            Api.usiBulkSetValuesSubset(bulkPtr, index, containerPtr, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }

        /// <summary>
        /// Stores a start time on the root element as an instance attribute, creating the attribute
        /// as a time type when it does not exist yet. The attribute's bulk is registered, so Close
        /// releases it.
        /// </summary>
        public void SetFileTime(int root, double secondsSince1904)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr rootPtr = GetInstance_(root);
            System.IntPtr hdStartTimeName = Api.usiStringCreateW("hd_start_time", ref stat);
            System.IntPtr hdStartTimeAttributePtr = Api.usiInstanceGetBulk(rootPtr, hdStartTimeName, ref stat);
            if(hdStartTimeAttributePtr == System.IntPtr.Zero)
            {
                // The failed lookup may have set an error status, so it is reset before the
                // attribute is created and looked up again.
                stat = tUsiStatus.eUSI_SUCCESS;
                Api.usiInstanceCreateInstAttr(rootPtr, hdStartTimeName, tUsiType.eTimeUsi, ref stat);
                hdStartTimeAttributePtr = Api.usiInstanceGetBulk(rootPtr, hdStartTimeName, ref stat);
            }
            CheckStatusAndPtr_(stat, hdStartTimeAttributePtr, "Usi: Unable to create root bulk!");
            int hdStartTimeKey = GetKey_(hdStartTimeAttributePtr);

            // Splits seconds into whole seconds and a 64-bit binary fraction; 10.25 gives sec 10
            // and subsec 0.25 * 2^64 = 2^62.
            tUsiTime usiTime = new tUsiTime();
            usiTime.sec = (Int64)secondsSince1904;
            double tmp = Math.Pow(2, 64);
            usiTime.subsec = (UInt64)((secondsSince1904 - usiTime.sec) * tmp);
            Api.usiBulkScalarSetScalarTime(hdStartTimeAttributePtr, 0, usiTime, ref stat);
            Api.usiStringFree(hdStartTimeName, ref stat);
            CheckStatus_(stat, "Usi: Unable to set file start time");
        }

        /// <summary>
        /// Commits pending changes on the store identified by its key; a non-success status throws.
        /// </summary>
        public void CommitTransaction(int store)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            Api.usiStoreCommitTransaction(GetInstance_(store), ref stat);
            if(tUsiStatus.eUSI_SUCCESS != stat)
            {
                throw new System.ApplicationException("Usi: Unable to commit transaction!");
            }
        }

        /// <summary>
        /// Collects an element's property names: first the entity attributes from the store model,
        /// leaving out instance-typed ones, then its own instance attributes. Names are kept in
        /// that order without removing duplicates.
        /// </summary>
        public string[] ElementPropertyNames(int element)
        {
            System.Collections.Generic.List<string> allNames = new List<string>();
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pElem = GetInstance_(element);
            // attributes
            System.IntPtr pStore = Api.usiInstanceGetStore(pElem, ref stat);
            System.IntPtr pModel = Api.usiStoreGetModel(pStore, ref stat);
            // The store and model handles are only needed to reach the entity, so each is released
            // as soon as the next handle is obtained.
            Api.usiRelease(pStore);
            System.IntPtr pEntity = Api.usiModelGetEntityOfInstance(pModel, pElem, ref stat);
            Api.usiRelease(pModel);
            System.IntPtr listPtr = Api.usiEntityListAttributes(pEntity, ref stat);
            uint listSize = Api.usiContainerSize(listPtr, ref stat);
            for(uint i = 0; i < listSize; i++)
            {
                System.IntPtr sPtr = Api.usiContainerGetStringByIndex(listPtr, i, ref stat);
                // Attributes whose type is an instance are skipped, so only value attributes are
                // listed, not references to other elements.
                if(tUsiType.eInstanceUsi != Api.usiEntityGetAttributeType(pEntity, sPtr, ref stat))
                {
                    allNames.Add(StringCStrW_(sPtr, ref stat));
                }
            }
            Api.usiRelease(pEntity);
            Api.usiRelease(listPtr);
            // instance attributes
            System.IntPtr iaListPtr = Api.usiInstanceGetInstanceAttributes(pElem, ref stat);
            uint iaListSize = Api.usiContainerSize(iaListPtr, ref stat);
            for(uint j = 0; j < iaListSize; j++)
            {
                System.IntPtr iaPtr = Api.usiContainerGetStringByIndex(iaListPtr, j, ref stat);
                allNames.Add(StringCStrW_(iaPtr, ref stat));
            }
            Api.usiRelease(iaListPtr);
            string[] result = new string[0];
            System.Array.Resize(ref result, allNames.Count);
            int k = 0;
            foreach(string nam in allNames)
            {
                result[k++] = nam;
            }
            return result;
        }

        /// <summary>
        /// Reads a property's values through its bulk and returns a boxed scalar or an array, as
        /// CopyContainerToObject_ decides. A missing or empty property returns a plain new
        /// object(), which ElementGetPropertyValueIfExists_ uses to tell that nothing was read.
        /// </summary>
        public object ElementGetPropertyValue(int element, string attributeName)
        {
            object value = new object();
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pElem = GetInstance_(element);
            System.IntPtr pName = Api.usiStringCreateW(attributeName, ref stat);
            // The lookup has its own status variable, so a missing attribute does not affect the
            // status used by the later calls.
            tUsiStatus stat_ret = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pAttr = Api.usiInstanceGetBulk(pElem, pName, ref stat_ret);
            Api.usiStringFree(pName, ref stat);

            if(System.IntPtr.Zero != pAttr)
            {
                if(Api.usiBulkSize(pAttr, ref stat) > 0)
                {
                    bool convertTime = false;
                    // Time attributes are fetched as strings and flagged, so
                    // CopyContainerToObject_ parses them into DateTime or TimeSpan.
                    if(tUsiType.eTimeUsi == Api.usiBulkGetType(pAttr, ref stat))
                    {
                        Api.usiBulkSetRetrievalType(pAttr, tUsiType.eStringUsi, ref stat);
                        convertTime = true;
                    }
                    System.IntPtr pVal = Api.usiBulkGetValues(pAttr, ref stat);
                    if(System.IntPtr.Zero != pVal)
                    {
                        CopyContainerToObject_(pVal, convertTime, ref value);
                        Api.usiRelease(pVal);
                    }
                }
                Api.usiRelease(pAttr);
            }
            return value;
        }

        /// <summary>
        /// Writes a scalar property, mapping T to a native type: int to Int32, double to Float64,
        /// string to String, and a PrecisionDateTime value to Time. Any other type throws
        /// NotImplementedException, including a boxed number passed as T = object. A missing
        /// property is created as an instance attribute of the mapped type. Returns true only when
        /// the final write status is success.
        /// </summary>
        public bool ElementSetPropertyValue<T>(int element, string attributeName, T value)
        {
            tUsiType dataType = tUsiType.eNoTypeUsi;
            switch(System.Type.GetTypeCode(typeof(T)))
            {
                case System.TypeCode.Int32:
                    {
                        dataType = tUsiType.eInt32Usi;
                    }
                    break;
                case System.TypeCode.Double:
                    {
                        dataType = tUsiType.eFloat64Usi;
                    }
                    break;
                case System.TypeCode.String:
                    {
                        dataType = tUsiType.eStringUsi;
                    }
                    break;
                default:
                    {
                        // For T = object, the runtime type of value decides, so only a
                        // PrecisionDateTime passes here.
                        if(value is NationalInstruments.PrecisionDateTime)
                        {
                            dataType = tUsiType.eTimeUsi;
                        }
                        else
                        {
                            throw new System.NotImplementedException("Datatype support for $" + typeof(T).Name + " not implemented.");
                        }
                    }
                    break;
            }

            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pElem = GetInstance_(element);
            System.IntPtr pName = Api.usiStringCreateW(attributeName, ref stat);
            System.IntPtr pAttr = Api.usiInstanceGetBulk(pElem, pName, ref stat);
            if(System.IntPtr.Zero == pAttr)
            {
                // A failed lookup may leave an error status, so it is reset before the attribute
                // is created and fetched again.
                stat = tUsiStatus.eUSI_SUCCESS;
                Api.usiInstanceCreateInstAttr(pElem, pName, dataType, ref stat);
                pAttr = Api.usiInstanceGetBulk(pElem, pName, ref stat);
            }
            Api.usiStringFree(pName, ref stat);

            if(System.IntPtr.Zero != pAttr)
            {
                switch(dataType)
                {
                    case tUsiType.eInt32Usi:
                        {
                            Api.usiBulkScalarSetScalarInt32(pAttr, 0, (System.Int32)(object)value, ref stat);
                        }
                        break;
                    case tUsiType.eFloat64Usi:
                        {
                            Api.usiBulkScalarSetScalarFloat64(pAttr, 0, (System.Double)(object)value, ref stat);
                        }
                        break;
                    case tUsiType.eStringUsi:
                        {
                            System.IntPtr pStr = Api.usiStringCreateW((string)(object)value, ref stat);
                            Api.usiBulkScalarSetScalarString(pAttr, 0, pStr, ref stat);
                            // A separate status is used for freeing the string, so the return
                            // value reflects only the write.
                            tUsiStatus freeStat = tUsiStatus.eUSI_SUCCESS;
                            Api.usiStringFree(pStr, ref freeStat);
                        }
                        break;
                    case tUsiType.eTimeUsi:
                        {
                            tUsiTime time = new tUsiTime();
                            ((NationalInstruments.PrecisionDateTime)(object)value).ToLabViewTime(out time.sec, out time.subsec);
                            Api.usiBulkScalarSetScalarTime(pAttr, 0, time, ref stat);
                        }
                        break;
                }
                Api.usiRelease(pAttr);
                // The attribute bulk is released here because it was not registered as a key.
                return tUsiStatus.eUSI_SUCCESS == stat;
            }
            return false;
        }

        /// <summary>
        /// Checks existence by looking up the property's bulk; a found bulk is released at once
        /// since only its presence matters.
        /// </summary>
        public bool ElementDoesPropertyExist(int element, string propertyName)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pElem = GetInstance_(element);
            System.IntPtr pName = Api.usiStringCreateW(propertyName, ref stat);
            System.IntPtr pAttr = Api.usiInstanceGetBulk(pElem, pName, ref stat);
            Api.usiStringFree(pName, ref stat);
            if(System.IntPtr.Zero != pAttr)
            {
                Api.usiRelease(pAttr);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports a channel's value type and count from its bulk, reached through the group's
        /// typed matrix. The type is then overridden by the channel's channel_data_type property
        /// when it reads as Int32. Codes 9, 10 and unknown values keep the type taken from the
        /// bulk, and size always comes from the bulk.
        /// </summary>
        public void ChannelGetTypeAndSize(int channel, out tUsiType type, out ulong size)
        {
            type = tUsiType.eNoTypeUsi;
            size = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pChannel = GetInstance_(channel);
            System.IntPtr groupString = Api.usiStringCreateW("group", ref stat);
            System.IntPtr pChannelGroup = Api.usiNodeGetInstance(pChannel, groupString, ref stat);
            Api.usiStringFree(groupString, ref stat);
            if(System.IntPtr.Zero == pChannelGroup)
            {
                throw new System.ApplicationException("USI: unable to get group!");
            }
            IntPtr pMatrix = Api.usiInstanceGetTypedMatrix(pChannelGroup, 2, ref stat);
            // A missing matrix or bulk is not an error here; type and size then keep their initial
            // values unless the property lookup below sets the type.
            if(System.IntPtr.Zero != pMatrix)
            {
                System.IntPtr pBulk = Api.usiMatrixGetBulk(pMatrix, pChannel, ref stat);
                if(System.IntPtr.Zero != pBulk)
                {
                    type = Api.usiBulkGetType(pBulk, ref stat);
                    size = Api.usiBulkSize64(pBulk, ref stat);
                    Api.usiRelease(pBulk);
                }
                Api.usiRelease(pMatrix);
            }
            Api.usiRelease(pChannelGroup);
            // property reading even much quicker, bug 637559
            object val = ElementGetPropertyValue(channel, "channel_data_type");
            if(val.GetType() == typeof(Int32))
            {
                switch((int)val)
                {
                    case 1: type = tUsiType.eUInt8Usi; break;
                    case 2: type = tUsiType.eInt16Usi; break;
                    case 3: type = tUsiType.eInt32Usi; break;
                    case 4: type = tUsiType.eInt64Usi; break;
                    case 5: type = tUsiType.eFloat32Usi; break;
                    case 6: type = tUsiType.eFloat64Usi; break;
                    case 7: type = tUsiType.eTimeUsi; break;
                    case 8: type = tUsiType.eStringUsi; break;
                    case 14: type = tUsiType.eInt8Usi; break;
                    case 11: type = tUsiType.eUInt64Usi; break;
                    case 12: type = tUsiType.eUInt32Usi; break;
                    case 13: type = tUsiType.eUInt16Usi; break;
                    case 9:
                    case 10: // complex types -> NYI
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads count values starting after skip values from a channel's bulk and returns them as
        /// a managed scalar or array. The bulk is found through the channel's group and typed
        /// matrix, and time values come back parsed, as in ElementGetPropertyValue. Only a failure
        /// while retrieving values throws, and a missing matrix or bulk returns a plain object.
        /// </summary>
        public object ChannelGetValues(int channel, ulong skip, ulong count)
        {
            object retval = new object();
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            tUsiStatus stat_ret = tUsiStatus.eUSI_SUCCESS;
            System.IntPtr pChannel = GetInstance_(channel);

            System.IntPtr groupString = Api.usiStringCreateW("group", ref stat);
            System.IntPtr pChannelGroup = Api.usiNodeGetInstance(pChannel, groupString, ref stat);
            Api.usiStringFree(groupString, ref stat);
            if(System.IntPtr.Zero == pChannelGroup)
            {
                throw new System.ApplicationException("unable to get group!");
            }
            IntPtr pMatrix = Api.usiInstanceGetTypedMatrix(pChannelGroup, 2, ref stat);
            if(System.IntPtr.Zero != pMatrix)
            {
                System.IntPtr pBulk = Api.usiMatrixGetBulk(pMatrix, pChannel, ref stat);
                if(System.IntPtr.Zero != pBulk)
                {
                    bool convertTime = false;
                    if(tUsiType.eTimeUsi == Api.usiBulkGetType(pBulk, ref stat))
                    {
                        Api.usiBulkSetRetrievalType(pBulk, tUsiType.eStringUsi, ref stat);
                        convertTime = true;
                    }
                    // This call alone uses stat_ret, so errors from earlier calls do not make the
                    // method throw.
                    System.IntPtr pVal = Api.usiBulkGetValuesSubset(pBulk, skip, count, ref stat_ret);
                    if(System.IntPtr.Zero != pVal)
                    {
                        CopyContainerToObject_(pVal, convertTime, ref retval);
                        Api.usiRelease(pVal);
                    }
                    Api.usiRelease(pBulk);
                }
                Api.usiRelease(pMatrix);
            }
            Api.usiRelease(pChannelGroup);

            if(tUsiStatus.eUSI_SUCCESS != stat_ret)
            {
                throw new System.ApplicationException("Usi: Error occured on retrieving values!");
            }
            return retval;
        }

        /// <summary>
        /// Returns defaultValue when the property is missing or empty; this relies on
        /// ElementGetPropertyValue returning an instance of exactly object in that case.
        /// </summary>
        private object ElementGetPropertyValueIfExists_<T>(int element, string propertyName, T defaultValue)
        {
            object value = ElementGetPropertyValue(element, propertyName);
            if(value == null || value.GetType() == typeof(object))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads a channel's waveform properties, returning false with all outputs at their
        /// defaults when wf_samples is absent. Otherwise each property falls back to the same
        /// default when missing. The casts require each stored value to have the matching type; a
        /// value of any other type makes the cast throw.
        /// </summary>
        public bool ChannelGetWaveFormProperties(int channel, out int wf_samples, out double wf_increment, out double wf_start_offset, out string wf_xname, out string wf_xunit_string, out string wf_time_pref, out object wf_start_time)
        {
            wf_samples = 0;
            wf_increment = double.NaN;
            wf_start_offset = double.NaN;
            wf_xname = "NoName";
            wf_xunit_string = "";
            wf_time_pref = "relative";
            // The default start time is the start of 1904, matching the epoch that SetFileTime's
            // argument is measured from.
            wf_start_time = new System.DateTime(1904, 1, 1);

            if(!ElementDoesPropertyExist(channel, "wf_samples"))
            {
                return false;
            }

            wf_samples = (int)ElementGetPropertyValueIfExists_(channel, "wf_samples", 0);
            wf_increment = (double)ElementGetPropertyValueIfExists_(channel, "wf_increment", double.NaN);
            wf_start_offset = (double)ElementGetPropertyValueIfExists_(channel, "wf_start_offset", double.NaN);
            wf_xname = (string)ElementGetPropertyValueIfExists_(channel, "wf_xname", "NoName");
            wf_xunit_string = (string)ElementGetPropertyValueIfExists_(channel, "wf_xunit_string", "");
            wf_time_pref = (string)ElementGetPropertyValueIfExists_(channel, "wf_time_pref", "relative");
            // The start time is returned as object, because a stored time can come back as a
            // DateTime or a TimeSpan.
            wf_start_time = ElementGetPropertyValueIfExists_<object>(channel, "wf_start_time", new System.DateTime(1904, 1, 1));

            return true;
        }

        /// <summary>
        /// Writes the waveform properties onto the channel element; the bulk argument is not used.
        /// Each property is created if missing, and every write's boolean result is ignored.
        /// </summary>
        public void ChannelSetWaveFormProperties(int bulk, int channel, int wf_samples, double wf_increment, double wf_start_offset, string wf_xname, string wf_xunit_string, string wf_time_pref, NationalInstruments.PrecisionDateTime wf_start_time)
        {
            ElementSetPropertyValue(channel, "wf_samples", wf_samples);
            ElementSetPropertyValue(channel, "wf_increment", wf_increment);
            ElementSetPropertyValue(channel, "wf_start_offset", wf_start_offset);
            ElementSetPropertyValue(channel, "wf_xname", wf_xname);
            ElementSetPropertyValue(channel, "wf_xunit_string", wf_xunit_string);
            ElementSetPropertyValue(channel, "wf_time_pref", wf_time_pref);
            ElementSetPropertyValue(channel, "wf_start_time", wf_start_time);
        }

        #endregion
    }
}
