/*
 * Wraps a native USI library behind integer handles, so callers can open, create and read
 * TDM-style data files without holding native pointers. Every native object the class keeps
 * (environment, store, root, channel groups, matrices, channels, bulks, containers) is stored in
 * keys_ under a rising integer that is returned to the caller, and later calls turn that integer
 * back into a pointer through GetInstance_. A lazily created environment is the starting point:
 * Open asks the config store which store types match the file extension, connects the file, and
 * returns store and root keys that CreateChannelGroup, CreateChannel and the SetData and
 * AppendData overloads build on. Reads go the other way: bulk values are pulled into native
 * containers and copied to boxed scalars or .NET arrays, and time values are fetched as text and
 * parsed into DateTime or TimeSpan. Close releases all registered pointers at once, while
 * temporary strings and containers are freed inside the method that made them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using NationalInstruments;

namespace TELRAVIK.USI
{
    /// <summary>
    /// Usi TDM C# frontend
    /// </summary>
    internal class Tdm: IDisposable
    {
        /// <summary>
        /// Maps each handle issued by GetKey_ to its native pointer. This map is the only record of
        /// which native objects Close must release.
        /// </summary>
        private Dictionary<int, IntPtr> keys_;
        /// <summary>
        /// Last key issued. GetKey_ increments it before use, so the first key is 1 and 0 stays
        /// free to mean "no object", which EnvironmentConnectFileNT_ and GetContainerPointer rely
        /// on.
        /// </summary>
        private int nextKey_;
        /// <summary>
        /// Set only after an Open succeeds and cleared by Close. Both Open overloads refuse to run
        /// while it is true, so one instance holds at most one open file at a time.
        /// </summary>
        private bool alreadyOpen_;
        /// <summary>
        /// Passed unchanged to usiGetEnvironment when the environment is first created.
        /// </summary>
        private uint clientId_;
        /// <summary>
        /// Key of the cached environment. It is 0 until GetEnvironment_ first succeeds, and Close
        /// sets it back to 0, so the next call builds a new environment.
        /// </summary>
        private int environment_;
        /// <summary>
        /// Appended as written after the generated connection parameter in
        /// EnvironmentConnectFileNT_. It stays empty unless the second constructor supplies a
        /// value.
        /// </summary>
        private string additionalStoreParam_ = string.Empty;

        /// <summary>
        /// Initialize Tdm object.
        /// </summary>
        /// <param name="clientId">ClientContext Id</param>
        public Tdm(uint clientId)
        {
            // The native library is initialised once per instance, before any other field is set.
            // The finalizer pairs this with usiCleanup.
            Api.usiInit();
            alreadyOpen_ = false;
            nextKey_ = 0;
            keys_ = new Dictionary<int, IntPtr>();
            clientId_ = clientId;
            environment_ = 0;
        }

        /// <summary>
        /// Initialize Tdm object with additionalStoreParam
        /// </summary>
        /// <param name="clientId">ClientContext Id</param>
        /// <param name="additionalStoreParam">additional store parameter</param>
        public Tdm(uint clientId, string additionalStoreParam)
            : this(clientId)
        {
            // Runs after the chained constructor, so native initialisation and the other fields
            // are already in place. A null argument adds nothing to the concatenated parameter
            // string, because C# treats a null operand of + as empty.
            additionalStoreParam_ = additionalStoreParam;
        }

        /// <summary>
        /// Object destructor.
        /// </summary>
        ~Tdm()
        {
            // Handles are released before usiCleanup, so no registered pointer outlives the
            // library teardown.
            Close();
            Api.usiCleanup();
        }

        /// <summary>
        /// Dispose Tdm, close all open files.
        /// </summary>
        public virtual void Dispose()
        {
            // Only releases handles; usiCleanup runs in the finalizer. When the finalizer later
            // calls Close again, the guard in Close finds nothing left and does nothing.
            Close();
        }

        /// <summary>
        /// Release all open objects
        /// </summary>
        public void Close()
        {
        // Releases every native object issued by GetKey_, including the environment, whether or
        // not a file is open.
        if (alreadyOpen_ || keys_.Count > 0)
        {
           // Every key is released, including the environment, store and root. Any key a caller
           // still holds becomes invalid, and GetInstance_ throws for it afterwards.
           foreach (KeyValuePair<int, IntPtr> pair in keys_)
           {
               Api.usiRelease(pair.Value);
           }
           keys_.Clear();
           // The environment pointer was just released in the loop, so resetting the cached key
           // makes GetEnvironment_ build a fresh one on next use.
           environment_ = 0;
           alreadyOpen_ = false;
        }
        }

        /// <summary>
        /// Unmanaged Key-Pointer-Storage
        /// </summary>
        internal Dictionary<int, IntPtr> Keys
        {
            // Returns the live dictionary itself, so changes made through it change what Close
            // releases.
            get
            {
                return keys_;
            }
            set
            {
                // Replacing the map means pointers held only in the old map are no longer released
                // by Close.
                keys_ = value;
            }
        }
        
        /// <summary>
        /// Create Key from Pointer
        /// USI uses pointers, we use interfaces.
        /// Therefor this object maps every pointer to a key, which
        /// is returned to the calling interface.
        /// </summary>
        /// <param name="element">Element</param>
        /// <returns>integer key</returns>
        private int GetKey_(IntPtr element)
        {
            // Keys run 1, 2, 3 and on for the whole life of the object. Close does not reset
            // nextKey_, so a key issued before Close can never match an object registered
            // afterwards.
            nextKey_++;
            // Each call adds a new entry even when the same pointer is already present, so one
            // native object can end up with several keys.
            keys_.Add(nextKey_, element);
            return nextKey_;
        }
        /// <summary>
        /// Get the corresponding pointer vor a key
        /// </summary>
        /// <param name="key">integer key</param>
        /// <returns>Pointer</returns>
        private IntPtr GetInstance_(int key)
        {
            // TryGetValue turns a released or unknown key into an ApplicationException instead of
            // a KeyNotFoundException.
            IntPtr ret = IntPtr.Zero;
            if (!keys_.TryGetValue(key, out ret))
            {
                throw new System.ApplicationException("Key is no longer valid!");
            }
            return ret;
        }
        /// <summary>
        /// Helper function: Copy array of type T to a .net object
        /// </summary>
        /// <typeparam name="T">array member type</typeparam>
        /// <param name="arrray">Pointer to array</param>
        /// <param name="size">size of array</param>
        /// <param name="target">target object</param>
        private static void ArrayToObject_<T>(IntPtr arrray, uint size, ref Object target)
        {
            // Starting from an empty array and resizing it gives an array of exactly size
            // elements. With size 0 the loop does not run and target becomes an empty T[].
            T[] anArray = new T[0];
            Array.Resize<T>(ref anArray, (int)size);
            for (uint i = 0; i < size; i++)
            {
                // Element i is read at base + i × Marshal.SizeOf(T). For Int32 with size 3, the
                // reads are at byte offsets 0, 4 and 8. The native memory is only read here, not
                // freed.
                T o = (T)Marshal.PtrToStructure(new IntPtr(arrray.ToInt64() + i * Marshal.SizeOf(typeof(T))), typeof(T));
                anArray[i] = o;
            }
            // Replaces whatever target held, so the caller's placeholder object gives way to the
            // typed array.
            target = anArray;
        }
        /// <summary>
        /// Extract .net string
        /// </summary>
        /// <param name="usString">Pointer to usi string</param>
        /// <param name="stat">Status</param>
        /// <returns>.net string</returns>
        private string StringCStringW_(IntPtr usString, ref tUsiStatus stat)
        {
            // A zero handle means the native call returned no string, and that is reported here
            // instead of being marshalled.
            if (IntPtr.Zero == usString)
            {
                throw new ApplicationException("USI: 0 pointer instead of string object!");
            }
            // The C-string pointer is only checked for zero. The text itself is then taken from
            // the tUsiString structure that the handle points to.
            IntPtr cString = Api.usiStringCStrW(usString, ref stat);
            if (IntPtr.Zero == cString)
            {
                throw new ApplicationException("USI: String has no string pointer!");
            }
            // Marshalling the handle as tUsiString makes its begin field available as the .NET
            // string this method returns.
            tUsiString stringStruct = (tUsiString)Marshal.PtrToStructure(usString, typeof(tUsiString));
            
            return stringStruct.begin;
        }
        /// <summary>
        /// Copy a usi container to a .net object
        /// </summary>
        /// <param name="src">Pointer to container</param>
        /// <param name="target">.net object</param>
        private void CopyContainerToObject_(IntPtr src, bool isTimeVal, ref object target)
        {
            // stat is passed to every native call in this method but is not inspected here.
            // Callers judge the outcome by the object they receive.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            uint size = Api.usiContainerSize(src, ref stat);
            // Size 1 gives a boxed scalar, size above 1 gives an array, and size 0 leaves target
            // as the caller passed it. For example, a container holding one Int32 yields a boxed
            // int, and one holding three Int32 values yields an int[3].
            if (1 == size)
            {
                // scalar object
                tUsiType type = Api.usiContainerGetType(src, ref stat);
                // A type that has no case here leaves target unchanged.
                switch (type)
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
                    case tUsiType.eStringUsi:
                        {
                            // A string bulk whose retrieval type was switched from time carries
                            // time text, so isTimeVal sends it through GetTime_. Plain text is
                            // returned as it is, and the native string is freed after conversion
                            // either way.
                            IntPtr txtPtr = Api.usiContainerGetScalarString(src, ref stat);
                            target = (isTimeVal ? GetTime_(StringCStringW_(txtPtr, ref stat)) : StringCStringW_(txtPtr, ref stat));
                            Api.usiStringFree(txtPtr, ref stat);
                            break;
                        }
                    case tUsiType.eTimeUsi:
                        // The container is converted to string in place, so the value can be read
                        // as text in the YYYYMMDDhhmmssfff format that GetEnvironment_ sets on the
                        // environment.
                        Api.usiContainerChangeType(src, tUsiType.eStringUsi, ref stat);
                        IntPtr usiStringPtr = Api.usiContainerGetScalarString(src, ref stat);
                        target = GetTime_(StringCStringW_(usiStringPtr, ref stat));
                        Api.usiStringFree(usiStringPtr, ref stat);
                        break;
                }
            }
            // This is a separate if rather than an else, so size 0 matches neither branch.
            if (size > 1)
            {
                // vector object
                tUsiType type = Api.usiContainerGetType(src, ref stat);
                switch (type)
                {
                    // Each numeric case fetches a native array pointer of the matching element
                    // type and copies size elements into a .NET array of the same width. For
                    // example, eUInt16Usi becomes a ushort[] read in 2-byte steps.
                    case tUsiType.eInt8Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayInt8(src, ref stat);
                            ArrayToObject_<SByte>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eInt16Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayInt16(src, ref stat);
                            ArrayToObject_<Int16>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eInt32Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayInt32(src, ref stat);
                            ArrayToObject_<Int32>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eInt64Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayInt64(src, ref stat);
                            ArrayToObject_<Int64>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eUInt8Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayUInt8(src, ref stat);
                            ArrayToObject_<Byte>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eUInt16Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayUInt16(src, ref stat);
                            ArrayToObject_<UInt16>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eUInt32Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayUInt32(src, ref stat);
                            ArrayToObject_<UInt32>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eUInt64Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayUInt64(src, ref stat);
                            ArrayToObject_<UInt64>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eFloat32Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayFloat32(src, ref stat);
                            ArrayToObject_<Single>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eFloat64Usi:
                        {
                            IntPtr array = Api.usiContainerGetArrayFloat64(src, ref stat);
                            ArrayToObject_<Double>(array, size, ref target);
                            break;
                        }
                    case tUsiType.eStringUsi:
                        {
                            // Plain strings give a string[]. Strings carrying time text give an
                            // object[], so each element can hold either the DateTime or the
                            // TimeSpan that GetTime_ returns depending on the year digits.
                            if (!isTimeVal)
                            {
                                string[] anArray = new string[0];
                                Array.Resize<string>(ref anArray, (int)size);
                                for (uint i = 0; i < size; i++)
                                {
                                    IntPtr o = Api.usiContainerGetStringByIndex(src, i, ref stat);
                                    anArray[i] = StringCStringW_(o, ref stat);
                                }
                                target = anArray;
                            }
                            else
                            {
                                object[] anArray = new object[0];
                                Array.Resize(ref anArray, (int)size);
                                for (uint i = 0; i < size; i++)
                                {
                                    IntPtr o = Api.usiContainerGetStringByIndex(src, i, ref stat);
                                    anArray[i] = GetTime_(StringCStringW_(o, ref stat));
                                }


                                target = anArray;
                            }
                        }
                        break;
                    case tUsiType.eTimeUsi:
                        // Uses the same in-place conversion to string as the scalar time case,
                        // then parses each element. The result is always an object[].
                        Api.usiContainerChangeType(src, tUsiType.eStringUsi, ref stat);
                        object[] timeArray = new object[0];
                        Array.Resize(ref timeArray, (int)size);
                        for (uint i = 0; i < size; i++)
                        {
                            IntPtr o = Api.usiContainerGetStringByIndex(src, i, ref stat);
                            timeArray[i] = GetTime_(StringCStringW_(o, ref stat));
                        }

                        target = timeArray;
                        break;
                }
            }
        }

        /// <summary>
        /// Get object instance time from string
        /// </summary>
        /// <returns>time object</returns>
        private object GetTime_(string src)
        {
            // Fields are taken by position from a digit string in YYYYMMDDhhmmssfff order, and any
            // trailing field the string is too short for keeps its default. Example:
            // "00000000010203000" reads year 0, hour 01, minute 02, second 03 and millisecond 000.
            int length = src.Length;
            // Month and day default to 1, so the DateTime constructor stays valid when the string
            // ends right after the year.
            int year = 0, month = 1, day = 1;
            int hour = 0, min = 0, sec = 0, msec = 0;
            // int.Parse throws FormatException for a non-digit character, so every position that
            // is read must hold a digit.
            if (length >= 4) year = int.Parse(src.Substring(0, 4));
            if (length >= 6) month = int.Parse(src.Substring(4, 2));
            if (length >= 8) day = int.Parse(src.Substring(6, 2));
            if (length >= 10) hour = int.Parse(src.Substring(8, 2));
            if (length >= 12) min = int.Parse(src.Substring(10, 2));
            if (length >= 14) sec = int.Parse(src.Substring(12, 2));
            // Milliseconds need all three digits, so lengths 15 and 16 leave msec at 0.
            if (length >= 17) msec = int.Parse(src.Substring(14, 3));
            // A year of 0 marks a duration rather than a point in time. Month and day are ignored,
            // and the example above becomes a TimeSpan of 01:02:03.
            if (0 == year)
            {
                return new TimeSpan(0, hour, min, sec, msec);
            }
            // DateTime throws ArgumentOutOfRangeException for impossible values such as month 13.
            // The kind is Local, so the digits are treated as local time.
            return new DateTime(year, month, day, hour, min, sec, msec, DateTimeKind.Local);
        }

        /// <summary>
        /// Get current usi environment. Creates environment if needed.
        /// </summary>
        private int GetEnvironment_()
        {
            // Once an environment has been created, every later call reuses it until Close resets
            // the key.
            if (0 != environment_)
            {
                return environment_;
            }
            int environment = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            // The name string is freed right after the call, and only the returned environment
            // pointer is kept.
            IntPtr name = Api.usiStringCreateW(".net Interface", ref stat);
            // One stat threads through this call and the parameter setup below, and it is tested
            // only once, after all of them.
            IntPtr env = Api.usiGetEnvironment(clientId_, name, 84148224u, ref stat);
            Api.usiStringFree(name, ref stat);
            if (IntPtr.Zero != env)
            {
                // The environment is registered before the status test. If the method then throws,
                // the pointer stays in keys_ and Close still releases it, but environment_ is set
                // only on success.
                environment = GetKey_(env);

                // set USI time format to get milliseconds
                IntPtr usiFormatStringTime = Api.usiStringCreateW("YYYYMMDDhhmmssfff", ref stat);
                // The format string is placed into a container because usiEnvironmentSetParameter
                // takes a container value. Both temporaries are freed or released once the
                // parameter is set.
                IntPtr usiFormatStringTimeValue = Api.usiCreateContainer(ref stat);
                Api.usiContainerSetScalarString(usiFormatStringTimeValue, usiFormatStringTime, ref stat);
                Api.usiStringFree(usiFormatStringTime, ref stat);
                IntPtr param = Api.usiStringCreateW("usiFormatStringTime", ref stat);
                Api.usiEnvironmentSetParameter(env, param, usiFormatStringTimeValue, ref stat);
                Api.usiStringFree(param, ref stat);
                Api.usiRelease(usiFormatStringTimeValue);
            }
            if ((tUsiStatus.eUSI_SUCCESS != stat) || (IntPtr.Zero == env))
            {
                throw new System.ApplicationException("USI: Unable to get environment!");
            }
            // The key is cached only after the status test passes, so a failed attempt is retried
            // on the next call.
            environment_ = environment;
            return environment;
        }
        /// <summary>
        /// Open TDM/TDMS file in environment
        /// </summary>
        private int EnvironmentConnectFileNT_(int environment, string filename, string storeType, tUsiOpenMode openmode)
        {

            // Returns 0 instead of throwing when the connection fails, so the first Open overload
            // can move on to the next store type.
            int store = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr env = GetInstance_(environment);
            // An empty resource string is passed, and the file location travels only inside the
            // parameter text.
            IntPtr resource = Api.usiStringCreateW(string.Empty, ref stat);
            IntPtr type = Api.usiStringCreateW(storeType, ref stat);
            
            // Builds the parameter text. The model element appears only for create-or-replace,
            // readonly='yes' appears only for read-only opens, and the filename is XML-escaped so
            // characters such as & or < cannot break the markup. With READONLY and a&b.tdm the
            // text is <filename
            // readonly='yes'>a&amp;b.tdm</filename><nativedatatype>true</nativedatatype>, followed
            // by additionalStoreParam_.
            IntPtr param = Api.usiStringCreateW(string.Format("{0}<filename {1}>{2}</filename><nativedatatype>true</nativedatatype>",
                openmode == tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE ? "<model>http://www.ni.com/DataModels/USI/TDM/1_0</model>" : string.Empty,
                openmode == tUsiOpenMode.eUSI_OPENMODE_READONLY ? "readonly='yes'" : string.Empty,
                System.Security.SecurityElement.Escape(filename)) + additionalStoreParam_, ref stat);
            
            // The temporary strings are freed whatever the outcome. stat is not inspected; only
            // the returned pointer decides success.
            IntPtr file = Api.usiEnvironmentConnectParameter(env, resource, type, param, IntPtr.Zero, ref stat);
            Api.usiStringFree(param, ref stat);
            Api.usiStringFree(type, ref stat);
            Api.usiStringFree(resource, ref stat);
            if (IntPtr.Zero != file)
            {
                // Only a non-zero pointer is registered, so a failed attempt adds nothing to
                // keys_.
                store = GetKey_(file);
            }
            return store;
        }

        /// <summary>
        /// Lists store types from the config store. For each instance the query returns, it reads
        /// name, description and every filefilters.extension value into a DataPlugin. The array
        /// length equals the instance list size, and entries whose instance pointer is zero are
        /// left as the array created them.
        /// </summary>
        public DataPlugin[] GetDataPlugins()
        {
            var plugins = new DataPlugin[0];

            // Creates the environment if needed, because the config store is reached through it.
            var environment = GetEnvironment_();
            var env = GetInstance_(environment);
            var stat = tUsiStatus.eUSI_SUCCESS;

            var configNameString = Api.usiStringCreateW("ni.usi.config.datastore", ref stat);
            // The config store is connected by name and released at the end. A failed connection
            // throws before any query runs.
            var clientConfigStore = Api.usiEnvironmentConnectStoreName(env, configNameString, IntPtr.Zero, ref stat);
            Api.usiStringFree(configNameString, ref stat);
            if ((tUsiStatus.eUSI_SUCCESS != stat) || (IntPtr.Zero == clientConfigStore))
            {
                throw new System.ApplicationException("Usi: Unable to open config!");
            }

            // The selection conditions are the ones written into the query text. The instances it
            // returns are read one by one below.
            var queryString = Api.usiStringCreateW("/##data_store_manager.storetypes(system=0 model='TDM_1_0' importsupported=1 filefilters.extension='*')", ref stat);
            var instlist = Api.usiNodeGetInstList(clientConfigStore, queryString, ref stat);
            Api.usiStringFree(queryString, ref stat);
            // A zero list pointer leaves plugins as an empty array instead of throwing.
            if (instlist != IntPtr.Zero)
            {
                var listSize = Api.usiInstListSize(instlist, ref stat);
                Array.Resize(ref plugins, (int)listSize);

                for (uint i = 0; i < listSize; i++)
                {
                    var inst = Api.usiInstListGetAt(instlist, i, ref stat);
                    if (IntPtr.Zero != inst)
                    {
                        // Each attribute lookup creates a temporary name string and frees it right
                        // after the call.
                        var nameString = Api.usiStringCreateW("name", ref stat);
                        var name = Api.usiNodeGetScalarString(inst, nameString, ref stat);
                        Api.usiStringFree(nameString, ref stat);
                        if (IntPtr.Zero != name)
                        {
                            plugins[i].name = StringCStringW_(name, ref stat);
                            Api.usiStringFree(name, ref stat);
                        }

                        var descriptionString = Api.usiStringCreateW("description", ref stat);
                        var description = Api.usiNodeGetScalarString(inst, descriptionString, ref stat);
                        Api.usiStringFree(descriptionString, ref stat);
                        if (IntPtr.Zero != description)
                        {
                            plugins[i].description = StringCStringW_(description, ref stat);
                            Api.usiStringFree(description, ref stat);
                        }

                        // A found instance always gets a fresh list, so extensions is empty rather
                        // than null when the node has no extension values.
                        plugins[i].extensions = new List<string>();
                        var propertiesString = Api.usiStringCreateW("filefilters.extension", ref stat);
                        var properties = Api.usiNodeGetValue(inst, propertiesString, ref stat);
                        Api.usiStringFree(propertiesString, ref stat);
                        if (IntPtr.Zero != properties)
                        {
                            // Each index of the extension container is converted to a .NET string
                            // and added in container order.
                            var propertiesSize = Api.usiContainerSize(properties, ref stat);
                            for (uint n = 0; n < propertiesSize; ++n)
                            {
                                var name2 = Api.usiContainerGetStringByIndex(properties, n, ref stat);
                                plugins[i].extensions.Add(StringCStringW_(name2, ref stat));
                            }
                            Api.usiRelease(properties);
                        }
                        // Each instance is released after use; the list is released after the
                        // loop.
                        Api.usiRelease(inst);
                    }
                }
                Api.usiRelease(instlist);
            }

            Api.usiRelease(clientConfigStore);

            return plugins;
        }

        /// <summary>
        /// Extract types of plugins
        /// </summary>
        private string[] GetPluginTypes_(string filename)
        {
            // Example: "data.tdms" gives the extension "tdms". A name with no extension returns an
            // empty array before any native call, and Open reports that as "No plugin registered".
            string[] nameArray = new string[0];
            string extension = Path.GetExtension(filename);
            if (extension.Length > 0 && '.' == extension[0])
            {
                extension = extension.Substring(1);
            }
            if (extension.Length == 0)
            {
                return nameArray;
            }
            
            // The environment must exist before the config store can be connected through it.
            int environment = GetEnvironment_();
            IntPtr env = GetInstance_(environment);
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;

            IntPtr clientConfigString = Api.usiStringCreateW("ni.usi.config.datastore", ref stat);
            IntPtr clientConfigStore = Api.usiEnvironmentConnectStoreName(env, clientConfigString, IntPtr.Zero, ref stat);
            Api.usiStringFree(clientConfigString, ref stat);
            
            if ((tUsiStatus.eUSI_SUCCESS != stat) || (IntPtr.Zero == clientConfigStore))
            {
                throw new ApplicationException("Usi: Unable to open config!");
            }
            
            // query for matching store types
            IntPtr fileTypeQuery = Api.usiStringCreateW("/##data_store_manager.storetypes(system=0 model='TDM_1_0' importsupported=1 filefilters.extension@='" + extension + "').name", ref stat);
            // The query ends in .name, so the result is a container of store-type names rather
            // than instances.
            IntPtr names = Api.usiNodeGetValue(clientConfigStore, fileTypeQuery, ref stat);
            Api.usiStringFree(fileTypeQuery, ref stat);
            if (IntPtr.Zero != names)
            {
                // An empty container leaves nameArray empty. Names keep the order the config store
                // returns, which is the order Open tries them in.
                uint cSize = Api.usiContainerSize(names, ref stat);
                if (cSize > 0)
                {
                    Array.Resize(ref nameArray, (int)cSize);
                    for (uint i = 0; i < cSize; i++)
                    {
                        IntPtr usString = Api.usiContainerGetStringByIndex(names, i, ref stat);
                        nameArray[i] = StringCStringW_(usString, ref stat);
                    }
                }
                Api.usiRelease(names);
            }
            Api.usiRelease(clientConfigStore);
            return nameArray;
        }
        /// <summary>
        /// Open a TDM/TDMS file.
        /// Error, if file is already open!
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <param name="storeType">storeType</param>
        /// <param name="openmode">Read/Write</param>
        /// <param name="store">ref to data store</param>
        /// <param name="root">ref to root element</param>
        public void Open(string filename, out string storeType, tUsiOpenMode openmode, out int store, out int root)
        {
            storeType = string.Empty;
            // A second Open needs a Close first. Keys from the first file stay valid until that
            // Close.
            if (alreadyOpen_)
            {
                throw new System.ApplicationException("Usi: Already opened!");
            }
            int environment = GetEnvironment_();
            // Runs after the environment exists, because GetPluginTypes_ connects the config store
            // through it.
            string[] storeTypes = GetPluginTypes_(filename);
            if (0 == storeTypes.Length)
            {
                throw new ApplicationException("Usi: No plugin registered for file extension!");
            }
            store = 0;
            // Each candidate store type is tried in turn, and the first that connects is reported
            // back in storeType. Failed attempts register nothing, because
            // EnvironmentConnectFileNT_ only keys non-zero pointers.
            foreach (string st in storeTypes)
            {
               store = EnvironmentConnectFileNT_(environment, filename, st, openmode);
               if (0 != store)
               {
                 storeType = st;
                 break;
               }
            }
            if (0 == store)
            {
                throw new ApplicationException("Usi: Unable to open store!");
            }
            // A file opened for create-or-replace gets a tdm_root instance before the lookup
            // below. The key CreateElement_ returns for it is discarded, and root is obtained
            // separately by path.
            if (tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE == openmode)
            {
                CreateElement_(store, "tdm_root");
            }
            // Throws through ElementGetRelation_ if the lookup finds nothing or reports a failure.
            root = ElementGetRelation_(store, "/##tdm_root");
            // The file is marked open only after every step succeeded. After a failed Open,
            // alreadyOpen_ stays false while keys already registered remain in keys_ until Close.
            alreadyOpen_ = true;
        }
        /// <summary>
        /// Open a TDM/TDMS file with given storeType.
        /// Error, if file is already open!
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <param name="storeType">storeType</param>
        /// <param name="openmode">Read/Write</param>
        /// <param name="store">ref to data store</param>
        /// <param name="root">ref to root element</param>
        public void Open(string filename, string storeType, tUsiOpenMode openmode, out int store, out int root)
        {
            if (alreadyOpen_)
            {
                throw new System.ApplicationException("Already opened!");
            }
            int environment = GetEnvironment_();
            // Skips the extension lookup and uses the given storeType directly. It then follows
            // the same root-creation and lookup steps as the other overload.
            store = EnvironmentConnectFileNT_(environment, filename, storeType, openmode);
            if (0 == store)
            {
                throw new ApplicationException("Usi: Unable to open store!");
            }
            if (tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE == openmode)
            {
                CreateElement_(store, "tdm_root");
            }
            root = ElementGetRelation_(store, "/##tdm_root");
            alreadyOpen_ = true;
        }

        /// <summary>
        /// Create an element of the given entity in the store
        /// </summary>
        private int CreateElement_(int store, string elementName)
        {
            // The name string is freed before the check, so the throw path does not keep it. A
            // non-success status or a zero instance throws.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr storePtr = GetInstance_(store);
            IntPtr elementNameUsi = Api.usiStringCreateW(elementName, ref stat);
            IntPtr instancePtr = Api.usiStoreCreateInstanceByEntityName(storePtr, elementNameUsi, ref stat);
            Api.usiStringFree(elementNameUsi, ref stat);
            CheckStatusAndPointer_(stat, instancePtr, "Usi: Unable to create element!");
            return GetKey_(instancePtr);
        }
        /// <summary>
        /// Get related element of a node
        /// </summary>
        private int ElementGetRelation_(int node, string path)
        {
            int element = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            // path is resolved relative to node. On failure the key is never returned, but a
            // non-zero pointer has already been registered and stays in keys_.
            IntPtr parent = GetInstance_(node);
            IntPtr name = Api.usiStringCreateW(path, ref stat);
            IntPtr instance = Api.usiNodeGetInstance(parent, name, ref stat);
            Api.usiStringFree(name, ref stat);
            if (IntPtr.Zero != instance)
            {
                element = GetKey_(instance);
            }
            if ((tUsiStatus.eUSI_SUCCESS != stat) || (IntPtr.Zero == instance))
            {
                throw new System.ApplicationException("Usi: Unable to get related element!");
            }
            return element;
        }
        /// <summary>
        /// Get relations of element
        /// </summary>
        /// <param name="node">key to node</param>
        /// <param name="path">path for related instance</param>
        /// <returns>Array of relation keys</returns>
        public int[] ElementGetRelations(int node, string path)
        {
            // Returns one new key per instance, in list order. An empty list gives an empty array.
            int[] list = new int[0];
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr parent = GetInstance_(node);
            IntPtr name = Api.usiStringCreateW(path, ref stat);
            IntPtr instList = Api.usiNodeGetInstList(parent, name, ref stat);
            Api.usiStringFree(name, ref stat);
            if ((tUsiStatus.eUSI_SUCCESS != stat) || (IntPtr.Zero == instList))
            {
                throw new System.ApplicationException("Usi: Unable to get related elements!");
            }
            uint size = Api.usiInstListSize(instList, ref stat);
            if (size > 0)
            {
                Array.Resize(ref list, (int)size);
            }
            // stat is reset so a leftover value from usiInstListSize cannot end the loop. The loop
            // stops at the first failing usiInstListGetAt, and the method then throws after
            // releasing the list; keys already issued for earlier instances remain in keys_.
            stat = tUsiStatus.eUSI_SUCCESS;
            for (uint i = 0; i < size; i++)
            {
                IntPtr instance = Api.usiInstListGetAt(instList, i, ref stat);
                if (tUsiStatus.eUSI_SUCCESS != stat)
                {
                    break;
                }
                list[i] = GetKey_(instance);
            }
            // The list is released before the status test, so it is freed on both the success and
            // the throw path.
            Api.usiRelease(instList);
            if (tUsiStatus.eUSI_SUCCESS != stat)
            {
                throw new System.ApplicationException("Usi: unable to get instances from list!");
            }
            return list;
        }

        /// <summary>
        /// Create a channelGroup in root node with matrix
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="channelGroupName">name of channelGroup</param>
        /// <param name="channelGroupKey">new key</param>
        /// <param name="matrixKey">new matrix key</param>
        public void CreateChannelGroup(int root, string channelGroupName, out int channelGroupKey, out int matrixKey)
        {
            // The steps run in order: the group is created as a channelgroups child of root and
            // named, then its typed matrix is fetched with argument 2, and property 2u is set to 1
            // on that matrix. Each pointer is keyed as soon as it is checked, so if a later step
            // throws, the earlier keys stay in keys_.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr rootPtr = GetInstance_(root);
            IntPtr cGroupName = Api.usiStringCreateW("channelgroups", ref stat);
            IntPtr cGroup = Api.usiInstanceCreateChild(rootPtr, cGroupName, ref stat);
            Api.usiStringFree(cGroupName, ref stat);
            CheckStatusAndPointer_(stat, cGroup, "Usi: Unable to create channel group!");
            channelGroupKey = GetKey_(cGroup);
            IntPtr name = Api.usiStringCreateW("name", ref stat);
            IntPtr value = Api.usiStringCreateW(channelGroupName, ref stat);
            // stat from the naming call is not checked on its own. A failure here shows up as the
            // matrix error below.
            Api.usiNodeSetScalarString(cGroup, name, value, ref stat);
            Api.usiStringFree(value, ref stat);
            Api.usiStringFree(name, ref stat);
            // The same typed-matrix call with argument 2 is used by ChannelGetTypeAndSize and
            // ChannelGetValues to find a channel's bulk again.
            IntPtr matrix = Api.usiInstanceGetTypedMatrix(cGroup, 2, ref stat);
            CheckStatusAndPointer_(stat, matrix, "Usi: Unable to create channel group matrix!");
            matrixKey = GetKey_(matrix);
            Api.usiMatrixSetProperty(matrix, 2u, 1, ref stat);
            CheckStatus_(stat, "Usi: Unable to set matrix property!");
        }
        /// <summary>
        /// Createa channel in a channel grup with dataType
        /// </summary>
        /// <param name="matrix">parent matrix</param>
        /// <param name="channelName">name of channel</param>
        /// <param name="channelDataType">data type</param>
        /// <param name="channelKey">new channel key</param>
        /// <param name="bulkKey">new channel bulk key</param>
        public void CreateChannel(int matrix, string channelName, tUsiType channelDataType, out int channelKey, out int bulkKey)
        {
            // The channel is created in the matrix with the requested data type, and the matrix is
            // then asked for that channel's bulk. SetData and AppendData write to the bulk key
            // returned here.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr matrixPtr = GetInstance_(matrix);
            IntPtr cName = Api.usiStringCreateW(channelName, ref stat);
            IntPtr channel = Api.usiMatrixCreateChannel(matrixPtr, cName, channelDataType, ref stat);
            Api.usiStringFree(cName, ref stat);
            CheckStatusAndPointer_(stat, channel, "Usi: Unable to create channel!");
            channelKey = GetKey_(channel);
            IntPtr bulk = Api.usiMatrixGetBulk(matrixPtr, channel, ref stat);
            CheckStatusAndPointer_(stat, bulk, "Usi: Unable to create bulk");
            bulkKey = GetKey_(bulk);
        }
        /// <summary>
        /// Set unit of channelBulk
        /// </summary>
        /// <param name="channelBulkKey">key of channelBulk</param>
        /// <param name="channelUnit">unit</param>
        public void SetChannelUnit(int channelBulkKey, string channelUnit)
        {
            // The unit is set on the bulk, so callers pass the bulk key from CreateChannel rather
            // than the channel key.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr bulk = GetInstance_(channelBulkKey);
            IntPtr usiUnit = Api.usiStringCreateW(channelUnit, ref stat);
            Api.usiBulkSetUnitString(bulk, usiUnit, ref stat);
            Api.usiStringFree(usiUnit, ref stat);
            // The status checked covers both the string creation and the unit call.
            CheckStatusAndPointer_(stat, bulk, "Usi: Unable to set channel unit");
        }

        #region Helper Functions
        /// <summary>
        /// Check if an object is valid
        /// </summary>
        /// <param name="stat">USI status</param>
        /// <param name="pointer">pointer to object</param>
        /// <param name="errorMessage">error message</param>
        private void CheckStatusAndPointer_(tUsiStatus stat, IntPtr pointer, string errorMessage)
        {
            // Throws on either a non-success status or a zero pointer, so callers can check a
            // native result in one call.
            if ((tUsiStatus.eUSI_SUCCESS != stat) || (IntPtr.Zero == pointer))
            {
                throw new System.ApplicationException(errorMessage);
            }
        }
        /// <summary>
        /// Check USI Status
        /// </summary>
        /// <param name="stat">USI Status</param>
        /// <param name="errorMessage">Error message</param>
        private void CheckStatus_(tUsiStatus stat, string errorMessage)
        {
            // Only the status is tested, for calls that return no pointer.
            if (tUsiStatus.eUSI_SUCCESS != stat)
            {
                throw new System.ApplicationException(errorMessage);
            }
        }
        #endregion Helper Functions

        #region SetData
        /// <summary>
        /// Copy a .net array to a USI container
        /// </summary>
        /// <param name="container">container key</param>
        /// <param name="data">array</param>
        /// <returns>pointer tom container</returns>
        private IntPtr CopyArrayToContainer(ref int container, Double[] data)
        {
            // ref data[0] passes the address of the first element, and the native side reads
            // data.Length doubles from there. An empty array makes data[0] throw
            // IndexOutOfRangeException after the container has been created or cleared.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPointer = GetContainerPointer(ref container, tUsiType.eFloat64Usi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayFloat64(containerPointer, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPointer;
        }
        /// <summary>
        /// Copy a .net array to a USI container
        /// </summary>
        /// <param name="container">container key</param>
        /// <param name="data">array</param>
        /// <returns>pointer tom container</returns>
        private IntPtr CopyArrayToContainer(ref int container, Int32[] data)
        {
            // Same pattern for Int32; an empty array throws at data[0].
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPointer = GetContainerPointer(ref container, tUsiType.eInt32Usi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayInt32(containerPointer, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPointer;
        }
        /// <summary>
        /// Copy a .net array to a USI container
        /// </summary>
        /// <param name="container">container key</param>
        /// <param name="data">array</param>
        /// <returns>pointer tom container</returns>
        private IntPtr CopyArrayToContainer(ref int container, Int64[] data)
        {
            // Same pattern for Int64; an empty array throws at data[0].
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPointer = GetContainerPointer(ref container, tUsiType.eInt64Usi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayInt64(containerPointer, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPointer;
        }
        /// <summary>
        /// Copy a .net array to a USI container
        /// </summary>
        /// <param name="container">container key</param>
        /// <param name="data">array</param>
        /// <returns>pointer tom container</returns>
        private IntPtr CopyArrayToContainer(ref int container, string[] data)
        {
            // The container is typed as string and resized to data.Length, then each element is
            // set by index from a temporary native string. An empty array passes through here
            // without error.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPointer = GetContainerPointer(ref container, tUsiType.eStringUsi, (uint)data.Length, ref stat);
            Api.usiContainerChangeType(containerPointer, tUsiType.eStringUsi, ref stat);
            Api.usiContainerResize(containerPointer, (uint)data.Length, ref stat);
            for (uint i = 0; i < data.Length; i++)
            {
                IntPtr item = Api.usiStringCreateW(data[i], ref stat);
                Api.usiContainerSetStringByIndex(containerPointer, i, item, ref stat);
                tUsiStatus freeStatus = tUsiStatus.eUSI_SUCCESS;
                // A separate status for the free keeps a cleanup failure from being reported as a
                // failed set.
                Api.usiStringFree(item, ref freeStatus);
            }
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPointer;
        }
        /// <summary>
        /// Copy a .net array to a USI container
        /// </summary>
        /// <param name="container">container key</param>
        /// <param name="data">array</param>
        /// <returns>pointer tom container</returns>
        private IntPtr CopyArrayToContainer(ref int container, tUsiTime[] data)
        {
            // tUsiTime elements are passed by reference to the first one, so the same empty-array
            // rule applies.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPointer = GetContainerPointer(ref container, tUsiType.eTimeUsi, (uint)data.Length, ref stat);
            Api.usiContainerSetArrayTime(containerPointer, ref data[0], (uint)data.Length, ref stat);
            CheckStatus_(stat, "Usi: Unable to set container values!");
            return containerPointer;
        }
        /// <summary>
        /// Get an existing or new pointer to a container
        /// </summary>
        /// <param name="container">container key(reference)</param>
        /// <param name="dataType">planned data type</param>
        /// <param name="dataSize">data size</param>
        /// <param name="stat">USI status</param>
        /// <returns>pointer to container</returns>
        private IntPtr GetContainerPointer(ref int container, tUsiType dataType, uint dataSize, ref tUsiStatus stat)
        {
            // Key 0 means the caller has no container yet. A new one is created and its key
            // written back through ref, for example container becomes 7, and passing 7 on the next
            // call reuses that native container.
            IntPtr containerPointer;
            if (0 == container)
            {
                containerPointer = Api.usiCreateContainer(ref stat);
                CheckStatusAndPointer_(stat, containerPointer, "Usi: Unable to create container!");
                container = GetKey_(containerPointer);
            }
            else
            {
                // A non-zero key is looked up and its container cleared first, so values from the
                // previous call never mix with the new ones.
                containerPointer = GetInstance_(container);
                Api.usiContainerClear(containerPointer, ref stat);
            }
            return containerPointer;
        }
        /// <summary>
        /// Set or append bulk data
        /// </summary>
        /// <param name="bulk">bulk key</param>
        /// <param name="containerPointer">container pointer</param>
        /// <param name="append">true if append</param>
        private void AddData(int bulk, IntPtr containerPointer, bool append)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr bulkPtr = GetInstance_(bulk);
            if (append)
            {
                // The current length is the start index, so new values follow the existing ones.
                // For example, a bulk holding 100 values receives the next block starting at index
                // 100.
                ulong size64 = Api.usiBulkSize64(bulkPtr, ref stat);
                CheckStatus_(stat, "Usi: Unable to get bulk size!");
                Api.usiBulkSetValuesSubset(bulkPtr, size64, containerPointer, ref stat);
            }
            else
            {
                // Without append, the bulk's contents are replaced by the container's values.
                Api.usiBulkSetValues(bulkPtr, containerPointer, ref stat);
            }
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }
        /// <summary>
        /// Set bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void SetData(ref int container, int bulk, Double[] data)
        {
            // Fills the reusable container, then replaces the bulk's values. container is a key
            // the caller keeps and passes back, 0 on first use.
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, false);
        }
        /// <summary>
        /// Set bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void SetData(ref int container, int bulk, Int32[] data)
        {
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, false);
        }
        /// <summary>
        /// Set bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void SetData(ref int container, int bulk, Int64[] data)
        {
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, false);
        }
        /// <summary>
        /// Set bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void SetData(ref int container, int bulk, string[] data)
        {
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, false);
        }
        /// <summary>
        /// Set bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void SetData(ref int container, int bulk, tUsiTime[] data)
        {
            // Writes directly with usiBulkSetValues and the same error message, which has the same
            // effect as AddData with append false.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            IntPtr bulkPtr = GetInstance_(bulk);
            Api.usiBulkSetValues(bulkPtr, containerPointer, ref stat);
            CheckStatus_(stat, "Usi: Unable to set bulk values!");
        }
        /// <summary>
        /// Append bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void AppendData(ref int container, int bulk, Double[] data)
        {
            // Same container reuse as SetData, but the values are written after the bulk's current
            // end.
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, true);
        }
        /// <summary>
        /// Append bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void AppendData(ref int container, int bulk, Int32[] data)
        {
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, true);
        }
        /// <summary>
        /// Append bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void AppendData(ref int container, int bulk, Int64[] data)
        {
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, true);
        }
        /// <summary>
        /// Append bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void AppendData(ref int container, int bulk, string[] data)
        {
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, true);
        }
        /// <summary>
        /// Append bulk data
        /// </summary>
        /// <param name="container">Reference to container object</param>
        /// <param name="bulk">Bulk object</param>
        /// <param name="data">Bulk data object</param>
        public void AppendData(ref int container, int bulk, tUsiTime[] data)
        {
            // Appends time values through the same AddData path as the other types.
            IntPtr containerPointer = CopyArrayToContainer(ref container, data);
            AddData(bulk, containerPointer, true);
        }
        #endregion SetData

        /// <summary>
        /// Set time of root instance
        /// </summary>
        /// <param name="root">pointer to root instance</param>
        /// <param name="secondsSince1904">seconds since 1904 here understood as linear time offset</param>
        public void SetFileTime(int root, double secondsSince1904)
        {
            // Reads or creates the hd_start_time attribute on root as a time attribute, then
            // writes one time value at index 0.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr rt = GetInstance_(root);
            IntPtr startName = Api.usiStringCreateW("hd_start_time", ref stat);
            IntPtr bulk = Api.usiInstanceGetBulk(rt, startName, ref stat);
            // A missing bulk is not an error. stat is reset, the attribute is created, and the
            // bulk is fetched again.
            if (IntPtr.Zero == bulk)
            {
                stat = tUsiStatus.eUSI_SUCCESS;
                Api.usiInstanceCreateInstAttr(rt, startName, tUsiType.eTimeUsi, ref stat);
                bulk = Api.usiInstanceGetBulk(rt, startName, ref stat);
            }
            CheckStatusAndPointer_(stat, bulk, "Usi: Unable to create root bulk!");
            // The bulk is registered so Close releases it; the key itself is not returned.
            int key = GetKey_(bulk);

            tUsiTime time = new tUsiTime();
            // Whole seconds go into sec, and the fractional part is scaled by 2^64 into subsec.
            // Example: 3.25 gives sec 3 and subsec 0.25 × 2^64 = 4611686018427387904.
            time.sec = (long)secondsSince1904;
            double sixfour = Math.Pow(2.0, 64.0);
            time.subsec = (ulong)((secondsSince1904 - time.sec) * sixfour);
            Api.usiBulkScalarSetScalarTime(bulk, 0, time, ref stat);
            // The attribute name is freed only after the write. The final check covers the status
            // of every step above.
            Api.usiStringFree(startName, ref stat);
            CheckStatus_(stat, "Usi: Unable to set file start time");
        }

        /// <summary>
        /// Commit file to disk!
        /// </summary>
        /// <param name="store">key to store</param>
        public void CommitTransaction(int store)
        {
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            
            // GetInstance_ throws for a stale store key before any native call; otherwise only a
            // non-success status throws.
            Api.usiStoreCommitTransaction(GetInstance_(store), ref stat);
            
            if (tUsiStatus.eUSI_SUCCESS != stat)
            {
                throw new System.ApplicationException("Usi: Unable to commit transaction!");
            }
        }

        /// <summary>
        /// Get an array with names of element's properties
        /// </summary>
        public string[] ElementPropertyNames(int element)
        {
            // Collects names in two passes. First come the attributes of the element's entity in
            // the store model, skipping those of type eInstanceUsi; then come the element's own
            // instance attributes. Both passes keep container order.
            List<string> propertyNames = new List<string>();
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr elem = GetInstance_(element);
            IntPtr store = Api.usiInstanceGetStore(elem, ref stat);
            IntPtr model = Api.usiStoreGetModel(store, ref stat);
            // Store and model are released as soon as the next object has been obtained from them.
            Api.usiRelease(store);
            IntPtr entity = Api.usiModelGetEntityOfInstance(model, elem, ref stat);
            Api.usiRelease(model);
            IntPtr attributesEntity = Api.usiEntityListAttributes(entity, ref stat);
            uint size = Api.usiContainerSize(attributesEntity, ref stat);
            for (uint i = 0; i < size; i++)
            {
                IntPtr strptr = Api.usiContainerGetStringByIndex(attributesEntity, i, ref stat);
                // Each name's type is asked of the entity. Only names whose type is not
                // eInstanceUsi are converted and kept.
                if (tUsiType.eInstanceUsi != Api.usiEntityGetAttributeType(entity, strptr, ref stat))
                {
                    propertyNames.Add(StringCStringW_(strptr, ref stat));
                }
            }
            Api.usiRelease(entity);
            Api.usiRelease(attributesEntity);
            IntPtr attributesInst = Api.usiInstanceGetInstanceAttributes(elem, ref stat);
            size = Api.usiContainerSize(attributesInst, ref stat);
            for (uint i = 0; i < size; i++)
            {
                IntPtr strptr = Api.usiContainerGetStringByIndex(attributesInst, i, ref stat);
                propertyNames.Add(StringCStringW_(strptr, ref stat));
            }
            Api.usiRelease(attributesInst);

            // Copies the list into an array of the same length and order.
            string[] returnValue = new string[0];
            Array.Resize(ref returnValue, propertyNames.Count);
            int j = 0;
            foreach (string str in propertyNames)
            {
                returnValue[j++] = str;
            }

            return returnValue;
        }

        /// <summary>
        /// Get element property value
        /// </summary>
        /// <param name="element">element</param>
        /// <param name="attributeName">property name</param>
        /// <returns>property value</returns>
        public object ElementGetPropertyValue(int element, string attributeName)
        {
            // The placeholder is a plain object. A caller can tell that no value was found by
            // checking whether the result's type is exactly object, as
            // ElementGetPropertyValueIfExists_ does.
            object objGet = new Object();
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr elem = GetInstance_(element);
            IntPtr strPtr = Api.usiStringCreateW(attributeName, ref stat);
            // The lookup has its own status. A missing or empty property returns the placeholder
            // instead of throwing.
            tUsiStatus statBulk = tUsiStatus.eUSI_SUCCESS;
            IntPtr bulk = Api.usiInstanceGetBulk(elem, strPtr, ref statBulk);
            Api.usiStringFree(strPtr, ref stat);
            if (IntPtr.Zero != bulk)
            {
                // An empty bulk also returns the placeholder.
                if (Api.usiBulkSize(bulk, ref stat) > 0)
                {
                    bool isTimeVal = false;
                    // Time values are retrieved as text and parsed by GetTime_. The result is a
                    // DateTime, or a TimeSpan when the year digits are 0000.
                    if (tUsiType.eTimeUsi == Api.usiBulkGetType(bulk, ref stat))
                    {
                        Api.usiBulkSetRetrievalType(bulk, tUsiType.eStringUsi, ref stat);
                        isTimeVal = true;
                    }
                    IntPtr ptr = Api.usiBulkGetValues(bulk, ref stat);
                    if (IntPtr.Zero != ptr)
                    {
                        CopyContainerToObject_(ptr, isTimeVal, ref objGet);
                        Api.usiRelease(ptr);
                    }
                }
                Api.usiRelease(bulk);
            }
            return objGet;
        }
        /// <summary>
        /// Set element property value
        /// </summary>
        /// <param name="element">element</param>
        /// <param name="attributeName">property name</param>
        /// <param name="value">property value</param>
        /// <returns>true if successfull</returns>
        public bool ElementSetPropertyValue<T>(int element, string attributeName, T value)
        {
            // Only int, double, string and PrecisionDateTime are mapped. Any other T throws
            // NotImplementedException before native code is touched.
            tUsiType usiType = tUsiType.eNoTypeUsi;
            switch (Type.GetTypeCode(typeof(T)))
            {
                case System.TypeCode.Int32:
                    usiType = tUsiType.eInt32Usi;
                    break;
                case System.TypeCode.Double:
                    usiType = tUsiType.eFloat64Usi;
                    break;
                case System.TypeCode.String:
                    usiType = tUsiType.eStringUsi;
                    break;
                default:
                    // The check is on the value, so T of object holding a PrecisionDateTime is
                    // also accepted.
                    if (value is PrecisionDateTime)
                    {
                        usiType = tUsiType.eTimeUsi;
                    }
                    else
                    {
                        throw new NotImplementedException("Datatype support for $" + typeof(T).Name + " not implemented.");
                    }
                    break;
            }
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr elem = GetInstance_(element);
            IntPtr strPtr = Api.usiStringCreateW(attributeName, ref stat);
            IntPtr bulk = Api.usiInstanceGetBulk(elem, strPtr, ref stat);
            // An attribute that does not exist yet is created with the mapped type. An existing
            // one keeps its type, and the value goes into it at index 0.
            if (IntPtr.Zero == bulk)
            {
                stat = tUsiStatus.eUSI_SUCCESS;
                Api.usiInstanceCreateInstAttr(elem, strPtr, usiType, ref stat);
                bulk = Api.usiInstanceGetBulk(elem, strPtr, ref stat);
            }
            Api.usiStringFree(strPtr, ref stat);
            if (IntPtr.Zero != bulk)
            {
                switch (usiType)
                {
                    case tUsiType.eInt32Usi:
                        // Casting through object unboxes the generic value. It matches T because
                        // usiType was chosen from T's type code.
                        Api.usiBulkScalarSetScalarInt32(bulk, 0, (int)(object)value, ref stat);
                        break;
                    case tUsiType.eFloat64Usi:
                        Api.usiBulkScalarSetScalarFloat64(bulk, 0, (double)(object)value, ref stat);
                        break;
                    case tUsiType.eStringUsi:
                        IntPtr newStr = Api.usiStringCreateW((string)(object)value, ref stat);
                        Api.usiBulkScalarSetScalarString(bulk, 0, newStr, ref stat);
                        // A separate status for the free keeps a cleanup failure from making the
                        // call report false.
                        tUsiStatus freeStatus = tUsiStatus.eUSI_SUCCESS;
                        Api.usiStringFree(newStr, ref freeStatus);
                        break;
                    case tUsiType.eTimeUsi:
                        tUsiTime time = new tUsiTime();
                        ((PrecisionDateTime)(object)value).ToLabViewTime(out time.sec, out time.subsec);
                        Api.usiBulkScalarSetScalarTime(bulk, 0, time, ref stat);
                        break;
                }
                Api.usiRelease(bulk);
                // Reports native failure as false rather than throwing, judged from the shared
                // stat after the write.
                return tUsiStatus.eUSI_SUCCESS == stat;
            }
            // false also when the attribute could be neither found nor created.
            return false;
        }
        
        /// <summary>
        /// Set a property to string value
        /// </summary>
        /// <param name="element">element</param>
        /// <param name="attributeName">attribute name</param>
        /// <param name="value">attribute value</param>
        public void ElementSetStringProperty(int element, string attributeName, string value)
        {
            // Unlike ElementSetPropertyValue, this throws: when an existing property is not of
            // string type, and when the final status is not success.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            
            IntPtr elem = GetInstance_(element);
            
            // The name string gets its own status, so its creation and free do not affect the
            // status checked at the end.
            tUsiStatus strStat = tUsiStatus.eUSI_SUCCESS;
            IntPtr strPtr = Api.usiStringCreateW(attributeName, ref strStat);
            
            IntPtr bulk = Api.usiInstanceGetBulk(elem, strPtr, ref stat);
            
            if (IntPtr.Zero == bulk)
            {
                stat = tUsiStatus.eUSI_SUCCESS;
                Api.usiInstanceCreateInstAttr(elem, strPtr, tUsiType.eStringUsi, ref stat);
                bulk = Api.usiInstanceGetBulk(elem, strPtr, ref stat);
            }
            
            // Keeps an existing non-string attribute from being written as a string. The name
            // string and bulk are released before the throw.
            if (tUsiType.eStringUsi != Api.usiBulkGetType(bulk,ref stat))
            {
                Api.usiStringFree(strPtr, ref strStat);
                Api.usiRelease(bulk);
                throw new System.ApplicationException("Usi: The type of the property is not string!");
            }

            tUsiStatus usiStat = tUsiStatus.eUSI_SUCCESS;
            IntPtr usiString = Api.usiStringCreateW(value, ref usiStat);

            Api.usiBulkScalarSetScalarString(bulk, 0, usiString, ref stat);
            Api.usiStringFree(strPtr, ref strStat);
            Api.usiRelease(bulk);
            Api.usiStringFree(usiString, ref usiStat);
            
            // The status checked covers the lookup, the creation and the write. Each free uses its
            // own status, so it cannot affect the result.
            CheckStatus_(stat, "Usi: Unable to set property!");
        }
        
        /// <summary>
        /// Check for existance of property.
        /// </summary>
        public bool ElementDoesPropertyExist(int element, string propertyName)
        {
            // A property exists when a bulk can be obtained for its name. The bulk is released at
            // once, and nothing is added to keys_.
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            IntPtr elem = GetInstance_(element);
            IntPtr name = Api.usiStringCreateW(propertyName, ref stat);
            IntPtr bulk = Api.usiInstanceGetBulk(elem, name, ref stat);
            Api.usiStringFree(name, ref stat);
            if (IntPtr.Zero == bulk)
            {
                return false;
            }
            Api.usiRelease(bulk);
            return true;
        }
        #region ChannelData Access
        /// <summary>
        /// Get a channel type and data size
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="type">channel data type</param>
        /// <param name="size">channel data size</param>
        public void ChannelGetTypeAndSize(int channel, out tUsiType type, out ulong size)
        {
            // These defaults stand if the group's matrix or the channel's bulk cannot be reached:
            // eNoTypeUsi and 0.
            type = tUsiType.eNoTypeUsi;
            size = 0;
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;

            IntPtr channelPtr = GetInstance_(channel);

            // The bulk is found through the channel's group: the group instance, then its typed
            // matrix with argument 2, then the bulk of this channel inside it. All three are
            // released here and none is registered.
            IntPtr strName = Api.usiStringCreateW("group", ref stat);
            IntPtr groupInst = Api.usiNodeGetInstance(channelPtr, strName, ref stat);
            Api.usiStringFree(strName, ref stat);

            if (IntPtr.Zero == groupInst)
            {
                throw new System.ApplicationException("USI: unable to get group!");
            }

            IntPtr matrix = Api.usiInstanceGetTypedMatrix(groupInst, 2, ref stat);
            if (IntPtr.Zero != matrix)
            {
                IntPtr bulk = Api.usiMatrixGetBulk(matrix, channelPtr, ref stat);
                if (IntPtr.Zero != bulk)
                {
                    type = Api.usiBulkGetType(bulk, ref stat);
                    size = Api.usiBulkSize64(bulk, ref stat);
                    Api.usiRelease(bulk);
                }
                Api.usiRelease(matrix);
            }

            Api.usiRelease(groupInst);

            // When the stored channel_data_type property is an int, it overrides the type read
            // from the bulk. The code's own case comments name each value, and 9, 10 or any
            // unlisted value keep the bulk's type; for example 3 yields eInt32Usi whatever the
            // bulk reported.
            object typeObj = ElementGetPropertyValue(channel, "channel_data_type");
            // A missing property comes back as a plain object and is ignored here.
            if (typeObj.GetType() == typeof(int))
            {
                switch ((int)typeObj)
                {
                    case 9:     // bool
                    case 10:    // bool
                    default:
                        break;
                    case 1:     // uint8
                        type = tUsiType.eUInt8Usi;
                        break;
                    case 2:     // int16
                        type = tUsiType.eInt16Usi;
                        break;
                    case 3:     // int32
                        type = tUsiType.eInt32Usi;
                        break;
                    case 4:     // int64
                        type = tUsiType.eInt64Usi;
                        break;
                    case 5:     // single
                        type = tUsiType.eFloat32Usi;
                        break;
                    case 6:     // double
                        type = tUsiType.eFloat64Usi;
                        break;
                    case 7:     // timestamp
                        type = tUsiType.eTimeUsi;
                        break;
                    case 8:     // string
                        type = tUsiType.eStringUsi;
                        break;
                    case 11:    // uint64
                        type = tUsiType.eUInt64Usi;
                        break;
                    case 12:     // uint32
                        type = tUsiType.eUInt32Usi;
                        break;
                    case 13:    // uint16
                        type = tUsiType.eUInt16Usi;
                        break;
                    case 14:
                        type = tUsiType.eInt8Usi;
                        break;
                }
            }
        }

        /// <summary>
        /// Get channel values
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="skip">skip count</param>
        /// <param name="count">count</param>
        /// <returns>array/scalar of channel object</returns>
        public object ChannelGetValues(int channel, ulong skip, ulong count)
        {
            // skip is the start index and count the number of values. For example, skip 10 and
            // count 5 returns the values at zero-based indices 10 to 14.
            object objGet = new Object();
            tUsiStatus stat = tUsiStatus.eUSI_SUCCESS;
            // statVals tracks only the values read. If the matrix or bulk cannot be reached, the
            // placeholder is returned without throwing; only a failed subset read throws, after
            // all objects are released.
            tUsiStatus statVals = tUsiStatus.eUSI_SUCCESS;
            IntPtr channelPtr = GetInstance_(channel);

            IntPtr strName = Api.usiStringCreateW("group", ref stat);
            IntPtr groupInst = Api.usiNodeGetInstance(channelPtr, strName, ref stat);
            Api.usiStringFree(strName, ref stat);
            if (IntPtr.Zero == groupInst)
            {
                // Without a group instance there is no route to the channel's bulk, so this case
                // throws.
                throw new System.ApplicationException("unable to get group!");
            }
            
            IntPtr matrix = Api.usiInstanceGetTypedMatrix(groupInst, 2, ref stat);
            if (IntPtr.Zero != matrix)
            {
                IntPtr bulk = Api.usiMatrixGetBulk(matrix, channelPtr, ref stat);
                if (IntPtr.Zero != bulk)
                {
                    bool isTimeVal = false;
                    if (tUsiType.eTimeUsi == Api.usiBulkGetType(bulk, ref stat))
                    {
                        Api.usiBulkSetRetrievalType(bulk, tUsiType.eStringUsi, ref stat);
                        isTimeVal = true;
                    }
                    IntPtr ptr = Api.usiBulkGetValuesSubset(bulk, skip, count, ref statVals);
                    if (IntPtr.Zero != ptr)
                    {
                        // A single value comes back as a boxed scalar and several values as an
                        // array, as CopyContainerToObject_ decides from the container size.
                        CopyContainerToObject_(ptr, isTimeVal, ref objGet);
                        Api.usiRelease(ptr);
                    }
                    Api.usiRelease(bulk);
                }
                Api.usiRelease(matrix);
            }

            Api.usiRelease(groupInst);

            if (tUsiStatus.eUSI_SUCCESS != statVals)
            {
                throw new ApplicationException("Usi: Error occured on retrieving values!");
            }

            return objGet;
        }
        #endregion

        #region WaveFormData Access
        /// <summary>
        /// Get type or default if not exists
        /// </summary>
        /// <typeparam name="T">type</typeparam>
        /// <param name="channel">key</param>
        /// <param name="propertyName">property name</param>
        /// <param name="defaultValue">putative default value</param>
        private object ElementGetPropertyValueIfExists_<T>(int channel, string propertyName, T defaultValue)
        {
            // null, or an object of exactly type object, means the property was absent or empty,
            // so the default is returned instead.
            object ret = ElementGetPropertyValue(channel, propertyName);
            if (ret == null || ret.GetType() == typeof(object))
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// wf_samples decides whether the channel counts as a waveform. Without it the method
        /// returns false with the defaults set above, and with it each other property falls back to
        /// its own default when missing.
        /// </summary>
        public bool ChannelGetWaveFormProperties(int channel, out int samples, out double increment, out double startOffset, out string xname, out string xunitString, out string timePreference, out object startTime)
        {
            samples = 0;
            increment = double.NaN;
            startOffset = double.NaN;
            xname = "NoName";
            xunitString = String.Empty;
            timePreference = "relative";
            startTime = new System.DateTime(1904, 1, 1);

            if (!ElementDoesPropertyExist(channel, "wf_samples"))
            {
                return false;
            }
            // The casts assume each stored property has the matching type. A stored value of any
            // other type makes the cast throw InvalidCastException.
            samples = (int)ElementGetPropertyValueIfExists_<int>(channel, "wf_samples", 0);
            increment = (double)ElementGetPropertyValueIfExists_<double>(channel, "wf_increment", double.NaN);
            startOffset = (double)ElementGetPropertyValueIfExists_<double>(channel, "wf_start_offset", double.NaN);
            xname = (string)ElementGetPropertyValueIfExists_<string>(channel, "wf_xname", "NoName");
            xunitString = (string)ElementGetPropertyValueIfExists_<string>(channel, "wf_xunit_string", String.Empty);
            timePreference = (string)ElementGetPropertyValueIfExists_<string>(channel, "wf_time_pref", "relative");
            // wf_start_time comes back as a DateTime, or a TimeSpan when the stored year digits
            // are 0000, so it is typed as object.
            startTime = (object)ElementGetPropertyValueIfExists_<object>(channel, "wf_start_time", new System.DateTime(1904, 1, 1));
            return true;
        }

        /// <summary>
        /// Writes seven wf_ properties on channel through ElementSetPropertyValue. Any missing one
        /// is created with the type its argument maps to: int, double, double, string, string,
        /// string and time, in that order.
        /// </summary>
        public void ChannelSetWaveFormProperties(int bulk, int channel, int wf_samples, double wf_increment, double wf_start_offset, string wf_xname, string wf_xunit_string, string wf_time_pref, PrecisionDateTime wf_start_time)
        {
            ElementSetPropertyValue<int>(channel, "wf_samples", wf_samples);
            ElementSetPropertyValue<double>(channel, "wf_increment", wf_increment);
            ElementSetPropertyValue<double>(channel, "wf_start_offset", wf_start_offset);
            ElementSetPropertyValue<string>(channel, "wf_xname", wf_xname);
            ElementSetPropertyValue<string>(channel, "wf_xunit_string", wf_xunit_string);
            ElementSetPropertyValue<string>(channel, "wf_time_pref", wf_time_pref);
            ElementSetPropertyValue<PrecisionDateTime>(channel, "wf_start_time", wf_start_time);
        }
        #endregion WaveFormdata Access
    }
}
