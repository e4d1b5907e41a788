namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    using NationalInstruments.Core;
    
    /// <summary>
    /// NIErrorStatus is a managed class which mirrors the CStatus struct in API.json. This class will handle memory
    /// (de)allocation of the Json buffer, and provides optional callable to the user which can log messages whenever
    /// an exception is added. This occurs as a result of having a Dispose method which attempts to call the callback.
    /// Encapsulating the error information allows us to own the memory associated with the json pointer and copy the
    /// json data into something permanent, if we so choose. It also lets us expose nicer wrappers around read and write
    /// of the status struct. It would be very error prone if we exposed the struct directly. Also, since the struct contains
    /// a function pointer, any updates to the pointer in unmanaged land, could damage the memory in managed code.
    /// </summary>
    internal class NIErrStatus : Disposable
    {
        /// <summary>
        /// Raw Utf8 bytes representing the initial contents of the Json
        /// </summary>
        private static readonly byte[] InitialJson = Encoding.UTF8.GetBytes("{}");

        /// <summary>
        /// Used to ensure that our Json is null-terminated.
        /// </summary>
        private static readonly byte JsonTermChar = Encoding.UTF8.GetBytes("J")[0];

        /// <summary>
        /// Maximum size of the status json, also maximum value of memory allocated (2147483647 = 2^31 - 1.)
        /// </summary>
        private const int MaxJsonCapacity = 2147483647;

        /// <summary>
        /// Used to minimize memory fragmentation.
        /// </summary>
        private const int MinJsonSize = 512;

        /// <summary>
        /// The actual json Error Status provided by native code.
        /// </summary>
        private NIError_Status internalStatus;

        /// <summary>
        /// Callback which can be called in the scenario when an exception occurred.
        /// </summary>
        private OnError onError;

        /// <summary>
        /// Constructs an NIErrStatus object with no callback. The user can use this to passed in a function
        /// </summary>
        public NIErrStatus()
            : this(null)
        {
        }

        /// <summary>
        /// Constructs an NIErrStatus object with a specified callback that will be called if a fatal error occurs as a result
        /// of a normal Dispose call. This doesn't guarentee you will get a dispose call, or any particular call order, and so
        /// just because you have a fatal error that's been captured in this class does not mean that the callback will have any
        /// guarantee of being called before termination.
        /// </summary>
        /// <param name="callOnError">Any fatal error will be passed to this parameter when Dispose is called.</param>
        public NIErrStatus(OnError callOnError)
        {
            // The static ReallocCallback is stored as a delegate in the struct and passed to
            // native code on every call.
            this.internalStatus = new NIError_Status(ReallocCallback);
            this.onError = callOnError;
        }

        /// <summary>
        /// Clears the error code.
        /// </summary>
        public void Reset()
        {
            // Frees the buffer as well, so Capacity becomes 0 and GetJson returns an empty string
            // afterwards.
            DeallocJson(ref this.internalStatus);
            this.internalStatus.Code = 0;
        }

        /// <summary>
        /// Clears the error code and sets the json to an empty json object.
        /// </summary>
        public void Clear()
        {
            this.internalStatus.Code = 0;
            // An empty string writes "{}", so after Clear the buffer always holds a valid JSON
            // object.
            this.SetJsonBuffer(string.Empty);
        }

        /// <summary>
        /// This function sets the code and notes: 
        /// - "1. assignment is allowed if the new code is an error, and the old code is not an error;
        ///    2. assignment is allowed if the new code is a warning, and the old code is no status at all;
        ///    3. assignment is not allowed in all other cases. 
        ///    4. When the assignment is allowed, the string will be cleared unless the new code is a warning.
        ///    5. When the new code is a warning, if the old status is an error, don't change anything
        ///    because error takes more precedence."
        /// </summary>
        /// <param name="code">The code to set the internal status to.</param>
        /// <returns>If setting the code was allowed as determined by the rules. If false, this indicates that setting the status had no effect. There is no performance penalty for ignoring
        /// this return value.</returns>
        public bool SetCode(int code)
        {
            if (this.AssignmentAllowed(code))
            {
                this.internalStatus.Code = code;
                // Any accepted code resets the JSON to "{}", including warnings; the "keep the
                // string for warnings" note above is not what this code does.
                this.SetJsonBuffer(string.Empty);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Assigns this NI error status by the one provided as a parameter. Note this function will fail if the code is
        /// reported as positive. If you intend to fully assign to the internal status use AssignPositive or AssignAll instead.
        /// </summary>
        /// <param name="other">A reference to the error status object whose parameters will be copied</param>
        /// <param name="success">
        /// Output parameter in case of a true return value for the function as a whole. Indicates if the copy of json was successful.
        /// </param>
        /// <returns>Returns true if the copy could proceed and was set in this object, returns false otherwise.</returns>
        public bool Assign(NIErrStatus other, ref bool success)
        {
            // The code is copied first; if the rules reject it, the JSON stays as it was.
            if (this.SetCode(other.GetCode()))
            {
                // The success flag reports only the JSON copy; the return value reports only
                // whether the code was accepted.
                success = this.SetJsonBuffer(other.GetJson());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Assigns this NI error status by the one provided as a parameter. Note this function will fail if the code is
        /// reported as positive. If you intend to fully assign to the internal status use AssignPositive or AssignAll instead.
        /// </summary>
        /// <param name="other">A reference to the error status object whose parameters will be copied.</param>
        /// <returns>Returns true if the copy could proceed and was set in this object, returns false otherwise.</returns>
        public bool Assign(NIErrStatus other)
        {
            bool success = true;

            // independent check
            return this.Assign(other, ref success);
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <returns>The error code.</returns>
        public int GetCode()
        {
            return this.internalStatus.Code;
        }

        /// <summary>
        /// Converts the json bytes into a utf8 encoded string, and obtains all valid non-control ASCII characters.
        /// </summary>
        /// <returns>A String of the desctiptive buffer contents.</returns>
        public string GetJson()
        {
            if (this.internalStatus.Capacity == 0)
            {
                return string.Empty;
            }

            // Reads the whole capacity even though the text usually ends much earlier.
            var jsonBytes = new byte[this.internalStatus.Capacity];
            Marshal.Copy(this.internalStatus.Json, jsonBytes, 0, jsonBytes.Length);

            var terminationInd = 0;

            // The scan stops at the first zero or at the last byte, so the final slot, which holds
            // the marker byte, is never included. For example, a capacity of 512 with "{}" gives a
            // length of 2.
            for (; terminationInd < this.internalStatus.Capacity - 1 && jsonBytes[terminationInd] != 0;
                terminationInd++)
            {
                // Do nothing
            }

            // The string may be null terminated somewhere in the middle, so build it explicitly.
            return System.Text.Encoding.UTF8.GetString(jsonBytes, 0, terminationInd);
        }

        /// <summary>
        /// Predicate function that determines if a given code is an error, warning, or informational. This predicate function does not look at the
        /// internal cStatus.
        /// </summary>
        /// <param name="code">Assignment is allowed if the new code is an error, and the old code is not an error (or it is warning).</param>
        /// <returns>True if the assignment is allowed, false otherwise.</returns>
        public bool AssignmentAllowed(int code)
        {
            // A negative code (error) replaces any code that is not an error. A positive code
            // (warning) replaces only 0. A code of 0 is never accepted, so SetCode(0) cannot clear
            // an error; use Reset or Clear instead.
            return (code < 0 && this.internalStatus.Code >= 0) || (code > 0 && this.internalStatus.Code == 0);
        }

        /// <summary>
        /// Returns if the function was successful. This function will return true if the internal status code is 0.
        /// </summary>
        /// <returns>True if the status code is 0, False otherwise.</returns>
        public bool IsSuccess()
        {
            return this.internalStatus.Code == 0;
        }

        /// <summary>
        /// Returns if the function encountered a fatal error that should terminate the parent function.
        /// </summary>
        /// <returns>True if the status code is negative, False otherwise.</returns>
        public bool IsFatal()
        {
            return this.internalStatus.Code < 0;
        }

        /// <summary>
        /// Opposite of IsFatal.
        /// </summary>
        /// <returns>See IsFatal.</returns>
        public bool IsNotFatal()
        {
            return !this.IsFatal();
        }

        /// <summary>
        /// Returns whether or not the function encountered a non-fatal error that should be logged.
        /// </summary>
        /// <returns>True if the status code is greater than 0, false otherwise.</returns>
        public bool IsWarning()
        {
            return this.internalStatus.Code > 0;
        }

        /// <summary>
        /// Opposite of IsWarning.
        /// </summary>
        /// <returns>See IsWarning.</returns>
        public bool IsNotWarning()
        {
            return !this.IsWarning();
        }

        /// <summary>
        /// Sets the contents of the internal cStatus.Json object to the UTF-8 encoded string provided. This function may incur an allocation.
        /// </summary>
        /// <param name="newValue">A string which represents a descriptive JSON (null-terminated).</param>
        /// <returns>True if the function succeeded in allocating extra memory as needed, and setting the string. False otherwise.</returns>
        public bool SetJsonBuffer(string newValue)
        {
            byte[] utf8EncodedString;

            if (string.IsNullOrEmpty(newValue))
            {
                utf8EncodedString = InitialJson;
            }
            else
            {
                utf8EncodedString = Encoding.UTF8.GetBytes(newValue);
            }

            // Next we need to make sure that the buffer is allocated to fit the json data, as well as a null termination character.
            if (utf8EncodedString.Length > (int)(this.internalStatus.Capacity - 2) && !this.internalStatus.ReallocJson(ref this.internalStatus, (uint)(utf8EncodedString.Length + 2)))
            {
                return false;
            }

            // Fills the whole capacity, so stale bytes past the new text are zeroed.
            for (var i = 0; i < this.internalStatus.Capacity; i++)
            {
                byte by;

                if (i < utf8EncodedString.Length)
                {
                    by = utf8EncodedString[i];
                }
                else if (i == this.internalStatus.Capacity - 1)
                {
                    by = JsonTermChar;
                }
                else 
                {
                    // Memory hasn't been initializd yet. Fill with zero.
                    by = (byte)0;
                }

                Marshal.WriteByte(this.internalStatus.Json, i, by);
            }

            return true;
        }

        /// <summary>
        /// Used strictly for interop with C.
        /// </summary>
        /// <returns>The global C status.</returns>
        internal NIError_Status GetCStatus()
        {
            return this.internalStatus;
        }

        /// <summary>
        /// Used strictly for interop with C.
        /// </summary>
        /// <param name="status">The global status to update.</param>
        internal void UpdateCStatus(NIError_Status status)
        {
            // The struct is copied by value, so the buffer pointer and capacity set by native code
            // become owned by this object. Calling this twice with the same struct would free the
            // same buffer twice.
            this.internalStatus = status;
        }

        /// <inheritdoc />
        protected override void DisposeUnmanagedResources()
        {
            // The callback sees the status before its buffer is freed, and only for negative
            // codes.
            if (this.onError != null && this.IsFatal())
            {
                this.onError(this);
            }

            DeallocJson(ref this.internalStatus);
        }

        /// <summary>
        /// Deallocates the memory associated with the given error status, handles the null buffer case as well.
        /// </summary>
        /// <param name="s">Error status to be deallocated, C Error_Status.</param>
        internal static void DeallocJson(ref NIError_Status s)
        {
            // Capacity, not the pointer, decides whether anything is freed; a buffer that is
            // allocated but has Capacity 0 is never released.
            if (s.Capacity != 0)
            {
                Marshal.FreeHGlobal(s.Json);
            }

            s.Capacity = 0;
            s.Json = System.IntPtr.Zero;
        }

        /// <summary>
        /// Callback with C##, reallocates the size of the json buffer, and returns the pointer through the argument parameter.
        /// </summary>
        /// <param name="s">The error status to be modified.</param>
        /// <param name="size">The size to reserve in the given error status.</param>
        /// <returns>True if the function was successful, False otherwise.</returns>
        internal static bool ReallocCallback(ref NIError_Status s, uint size)
        {
            try
            {
                // Careful, a size of 0, means that we want to clear the Json
                if (size == 0)
                {
                    // A requested size of 0 means clear, so the buffer is freed instead of being
                    // resized to nothing.
                    DeallocJson(ref s);
                    return true;
                }

                // The existing buffer is already large enough.
                if (size <= s.Capacity)
                {
                    // The buffer never shrinks; a smaller request keeps the existing memory and
                    // contents.
                    return true;
                }

                // Careful, we don't want to ever accept these values since windows will not allocate
                if (size > MaxJsonCapacity)
                {
                    // Requests above int.MaxValue are refused, because the rounding below would
                    // overflow an unsigned value and the allocation APIs take an int.
                    return false;
                }

                // Rounds to the nearest power of two, we cannot call this if max is 2^31. Which is why
                // we check the size value above for max.
                size = CalcDescSizeToAllocate(size);
                
                // Save our place so we don't clear previous data by accident.
                int offset = 0;

                // A fresh buffer is seeded with "{}" so it holds valid JSON even if native code
                // writes nothing.
                if (s.Capacity == 0)
                {
                    s.Json = Marshal.AllocHGlobal((int)size);
                    for (int i = 0; i < InitialJson.Length; i++)
                    {
                        Marshal.WriteByte(s.Json, i, InitialJson[i]);
                    }

                    offset = InitialJson.Length;
                }
                else
                {
                    // Existing data is kept. The offset starts at the old last byte so the old
                    // marker byte is wiped along with the new space.
                    s.Json = Marshal.ReAllocHGlobal(s.Json, (System.IntPtr)size);
                    offset = (int)s.Capacity - 1;
                }

                // Offset is used to save our place. We clear new data, if any. If the old capacity was nonzero, this also clears the old termination byte.
                // We have to do this here since we are reusing memory, and previous data we don't want to persist.
                for (int i = offset; i < (int)size; i++)
                {
                    // For a fresh 512-byte buffer this zeroes bytes 2 to 511 after the "{}".
                    Marshal.WriteByte(s.Json, i, 0);
                }

                // Ensure that it is null terminated. This stays at the end of the capacity specified.
                Marshal.WriteByte(s.Json, (int)size - 1, JsonTermChar);
                // Capacity is updated only after the writes succeed; if an allocation fails, the
                // old capacity stays.
                s.Capacity = size;
            }
            catch (OutOfMemoryException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the given size and rounds up to the nearest power of two ('be' is forced to be less than the maximum int (2^31 - 1)).
        /// The minimum value is hardcoded as MinJsonSize.
        /// </summary>
        /// <param name="size">The size to capture the function on.</param>
        /// <returns>Returns x such that size &lt;= x &lt;= 2^31 - 1. Also between x &gt;= min_json_size.</returns>
        private static uint CalcDescSizeToAllocate(uint size)
        {
            // Small requests all get 512 bytes, so small messages share one block size.
            if (size <= MinJsonSize)
            {
                return MinJsonSize;
            }

            // Round to the nearest power of 2.
            size--;
            size |= size >> 1;
            size |= size >> 2;
            size |= size >> 4;
            size |= size >> 8;
            size |= size >> 16;
            size++;

            return size;
        }
    }
}
